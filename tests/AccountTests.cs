/*
 * Exercises account creation, login and logout against the running site through the shared
 * fixture. Each test uses its own cookie-keeping client, so sessions do not mix. The tests check
 * pages by substrings of their HTML, and session state by the text that /Home/getSession returns.
 */
using Xunit;

namespace Tutorial_Site.Tests
{
    public class AccountTests : SiteTests
    {
        public AccountTests(SiteFixture site) : base(site)
        {
        }

        [Fact]
        public async Task CreateAccountLogInAndLogOut()
        {
            Assert.Contains("action=\"/Home/getInfo\"", await client.GetStringAsync("/Home/CreateAccount"));
            var email = await site.CreateAccount(client);
            var page = await site.LogIn(client, email);
            // The database must not hold the plain password "secret" that CreateAccount sets; the
            // test reads the sqlite3 shell's output directly.
            Assert.DoesNotContain("secret", site.Sql("SELECT password FROM userInfo WHERE email = @email;", email));
            Assert.Contains("/Home/logout1", page);
            Assert.DoesNotContain("/Home/uploadVideo", page);
            Assert.Equal("true", await client.GetStringAsync("/Home/getSession"));
            Assert.Equal("true", await client.GetStringAsync("/Home/logout"));
            Assert.Equal("false", await client.GetStringAsync("/Home/getSession"));
            await site.LogIn(client, email);
            // Visiting logout1 also ends the session, and it shows the login form.
            Assert.Contains("action=\"/Home/login\"", await client.GetStringAsync("/Home/logout1"));
            Assert.Equal("false", await client.GetStringAsync("/Home/getSession"));
        }

        [Fact]
        public async Task WrongPasswordOrUnknownEmailIsRefused()
        {
            var email = await site.CreateAccount(client);
            Assert.Contains("invalid user id or password", await site.LogIn(client, email, "wrong"));
            // An email that was never registered gets the same message as a wrong password.
            Assert.Contains("invalid user id or password", await site.LogIn(client, "nobody@example.test"));
            Assert.Equal("false", await client.GetStringAsync("/Home/getSession"));
        }

        [Fact]
        public async Task AdminSeesTheUploadLink()
        {
            // LogInAsAdmin sets admin = 1 before logging in, so its page must offer the upload
            // link that an ordinary account's page lacks.
            Assert.Contains("/Home/uploadVideo", await site.LogInAsAdmin(client));
        }
    }
}
