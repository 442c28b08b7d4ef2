/*
 * Contract for checking the session's login against stored user records.
 */
using System.Web;

namespace Tutorial_Site.Models
{
    public interface ILoginRepository
    {
        int loginVerify();

    }
}
