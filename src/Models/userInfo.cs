/*
 * Entity for a user account, with profile fields and the user's QuestionLikes, which the
 * constructor starts as an empty set.
 */
namespace Tutorial_Site.Models
{
    using System;
    using System.Collections.Generic;
    
    public class userInfo
    {
        public userInfo()
        {
            this.QuestionLikes = new HashSet<QuestionLike>();
        }
    
        public int Id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Must hold a Crypto hash, since loginVerify compares it with VerifyHashedPassword.
        /// </summary>
        public string password { get; set; }
        public string country { get; set; }
        public string cellNo { get; set; }
        public string gender { get; set; }
        public System.DateTime dateOfBirth { get; set; }
        /// <summary>
        /// loginVerify reads 1 as admin, while null or any other value counts as a regular user.
        /// </summary>
        public Nullable<int> admin { get; set; }
    
        public virtual ICollection<QuestionLike> QuestionLikes { get; set; }
    }
}
