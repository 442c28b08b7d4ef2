/*
 * Checks that the home page shows concept text. The root path renders a default concept, and the
 * concept query parameter selects another section of content.
 */
using Xunit;

namespace Tutorial_Site.Tests
{
    public class HomePageTests : SiteTests
    {
        public HomePageTests(SiteFixture site) : base(site)
        {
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
