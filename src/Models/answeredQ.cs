/*
 * Entity for an answer. It records the answering username and the answer text, links to its
 * question through qid, and holds the likes attached to it.
 */
namespace Tutorial_Site.Models
{
    using System.Collections.Generic;
    
    public partial class answeredQ
    {
        public answeredQ()
        {
            // Starting with an empty set lets likes be added to a new answer without a null check.
            this.QuestionLikes = new HashSet<QuestionLike>();
        }
    
        public int Id { get; set; }
        public int qid { get; set; }
        public string answer { get; set; }
        public string username { get; set; }
    
        public virtual ICollection<QuestionLike> QuestionLikes { get; set; }
        public virtual question question { get; set; }
    }
}
