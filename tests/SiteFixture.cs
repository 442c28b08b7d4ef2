using System.Diagnostics;
using System.Net;
using Xunit;

namespace Tutorial_Site.Tests
{
    // Starts the site with the README's start command on a port of its own, and stops it by its process ids.
    public class SiteFixture : IDisposable
    {
        private const int Port = 8091;
        public readonly string Root = AppContext.BaseDirectory;

        public SiteFixture()
        {
            while (!File.Exists(Path.Combine(Root, "start.sh")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd('/'))!;
            }
            var start = Process.Start("bash", $"{Root}/start.sh {Port}");
            start.WaitForExit();
            Assert.Equal(0, start.ExitCode);
        }

        // A browser of its own: it keeps the session cookie.
        public HttpClient Client()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { BaseAddress = new Uri($"http://127.0.0.1:{Port}/") };
        }

        // Creates an account through the form's action and returns its email; its password is "secret".
        public async Task<string> CreateAccount(HttpClient client)
        {
            var email = $"{Guid.NewGuid():N}@example.test";
            var form = new Dictionary<string, string> { ["firstName"] = "Ada", ["email"] = email, ["password"] = "secret", ["dateOfBirth"] = "1990-01-02" };
            (await client.PostAsync("/Home/getInfo", new FormUrlEncodedContent(form))).EnsureSuccessStatusCode();
            return email;
        }

        public async Task<string> LogIn(HttpClient client, string email, string password = "secret")
        {
            var form = new Dictionary<string, string> { ["username"] = email, ["password"] = password };
            return await (await client.PostAsync("/Home/login", new FormUrlEncodedContent(form))).Content.ReadAsStringAsync();
        }

        // Creates an account, makes it an admin and logs it in; returns the page that the login shows.
        public async Task<string> LogInAsAdmin(HttpClient client)
        {
            var email = await CreateAccount(client);
            Sql("UPDATE userInfo SET admin = 1 WHERE email = @email;", email);
            return await LogIn(client, email);
        }

        // Runs SQL on the site's database with the sqlite3 shell, as an operator would; email is bound to @email.
        public string Sql(string sql, string email)
        {
            var shell = Process.Start(new ProcessStartInfo("sqlite3", $"{Root}/src/App_Data/tutorial.db") { RedirectStandardInput = true, RedirectStandardOutput = true })!;
            shell.StandardInput.WriteLine($".parameter set @email '{email}'");
            shell.StandardInput.WriteLine(sql);
            shell.StandardInput.Close();
            return shell.StandardOutput.ReadToEnd();
        }

        public void Dispose()
        {
            foreach (var pid in Directory.GetFiles($"{Root}/run/{Port}", "*.pid"))
            {
                Process.GetProcessById(int.Parse(File.ReadAllText(pid))).Kill(true);
            }
        }
    }

    // What the test classes share: the started site and a browser of their own.
    [Collection("site")]
    public abstract class SiteTests
    {
        protected readonly SiteFixture site;
        protected readonly HttpClient client;
        protected readonly string tag = Guid.NewGuid().ToString("N");

        protected SiteTests(SiteFixture site)
        {
            this.site = site;
            client = site.Client();
        }

        protected async Task<string> Post(string path, string field, string value)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { [field] = value });
            return await (await client.PostAsync(path, form)).Content.ReadAsStringAsync();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
