/*
 * Entity with an Id, a question1 string and its answeredQs, which the constructor sets empty so
 * adds need no null check.
 */
namespace Tutorial_Site.Models
{
    using System.Collections.Generic;
    
    public class question
    {
        public question()
        {
            this.answeredQs = new HashSet<answeredQ>();
        }
    
        public int Id { get; set; }
        public string question1 { get; set; }
    
        public virtual ICollection<answeredQ> answeredQs { get; set; }
    }
}
