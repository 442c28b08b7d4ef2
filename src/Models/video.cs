/*
 * Entity with an Id, a videoName and its comments, which the constructor sets empty so adds need
 * no null check.
 */
namespace Tutorial_Site.Models
{
    using System.Collections.Generic;
    
    public class video
    {
        public video()
        {
            this.comments = new HashSet<comment>();
        }
    
        public int Id { get; set; }
        public string videoName { get; set; }
    
        public virtual ICollection<comment> comments { get; set; }
    }
}
