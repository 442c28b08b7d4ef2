using Xunit;

namespace Tutorial_Site.Tests
{
    [Collection("site")]
    public class HomePageTests
    {
        private readonly HttpClient client;

        public HomePageTests(SiteFixture site)
        {
            client = site.Client();
        }

        [Fact]
        public async Task HomePageShowsTheConceptsOfContentFile()
        {
            Assert.Contains("C# is a modern, object-oriented language", await client.GetStringAsync("/"));
            Assert.Contains("A class groups data", await client.GetStringAsync("/Home/HomePage?concept=classes"));
            Assert.Contains("<p>casey</p>", await client.GetStringAsync("/Home/HomePage?concept=generics"));
        }
    }
}
