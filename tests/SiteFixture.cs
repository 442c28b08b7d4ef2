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

        public void Dispose()
        {
            foreach (var pid in Directory.GetFiles($"{Root}/run/{Port}", "*.pid"))
            {
                Process.GetProcessById(int.Parse(File.ReadAllText(pid))).Kill(true);
            }
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
