/*
 * Entity recording a nullable like value from a user for an answeredQ, with virtual navigation
 * properties to both.
 */
namespace Tutorial_Site.Models
{
    using System;
    
    public class QuestionLike
    {
        public int Id { get; set; }
        public int aid { get; set; }
        public string username { get; set; }
        public Nullable<int> like { get; set; }
    
        public virtual answeredQ answeredQ { get; set; }
        public virtual userInfo userInfo { get; set; }
    }
}
