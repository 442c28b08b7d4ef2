/*
 * Declares a lookup that returns a content string for a concept.
 */
namespace Tutorial_Site.Models
{
    public interface IContentRepository
    {
        string  getContent(string Concept);

    }
}
