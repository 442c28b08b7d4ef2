/*
 * Entity for a comment's text and author, with the vid column beside the navigation property to
 * its video.
 */
namespace Tutorial_Site.Models
{
    public partial class comment
    {
        public int Id { get; set; }
        public string comment1 { get; set; }
        public int vid { get; set; }
        public string username { get; set; }
    
        public virtual video video { get; set; }
    }
}
