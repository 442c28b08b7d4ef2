namespace Tutorial_Site.Models
{
    public interface IContentPrository
    {
        /// <summary>
        /// Implementations return the content string for the given Comcept.
        /// </summary>
        string  getContent(string Comcept);

    }
}
