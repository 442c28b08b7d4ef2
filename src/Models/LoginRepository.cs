/*
 * Checks the username and password held in session against the userInfoes table, returning 0 for a
 * failed login, 1 for an admin and 2 for any other user.
 */
namespace Tutorial_Site.Models
{
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;

    public class LoginRepository:ILoginRepository
    {
        public int loginVerify() {
            // Both session entries must be set before the call, or ToString on a missing entry
            // throws.
            string username = HttpContext.Current.Session["username"].ToString();
            string password = HttpContext.Current.Session["password"].ToString();
            int i;
            using (var entities = new CTutorialEntities4())
            {
                // The session username is matched against the email column, and no match gives 0.
                var entity = entities.userInfoes.FirstOrDefault(x => x.email == username);
                if (entity != null)
                {
                    // The stored password is a Crypto hash that is checked against the plain
                    // session value.
                    if (Crypto.VerifyHashedPassword(entity.password, password))
                    {
                        // admin is nullable, so null or any value other than 1 gives 2.
                        if (entity.admin == 1)
                        {
                            i = 1;
                        }
                        else { i = 2; }

                    }
                    else
                    { i = 0; }


                }
                else { i = 0; }
            }
            return i;

        }
    }
    
}
