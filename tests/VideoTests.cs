/*
 * Integration tests drive the site over HTTP through the shared client and fixture. Upload posts
 * files as an admin and then recovers each video's id from its search result link. The tests use
 * those ids to check the video list, case-insensitive search, the player page and the served file.
 * They also check admin-only and video-only uploads, and that a user's comment appears only under
 * its own video.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tutorial_Site.Tests
{
    public class VideoTests : SiteTests
    {
        public VideoTests(SiteFixture site) : base(site)
        {
        }

        // Uploads the files in one form as an admin, as the upload page does, and returns the id that searchVideo links to each.
        private async Task<string[]> Upload(params string[] names)
        {
            // Save answers a guest with Forbidden, so the admin login must come before the post.
            await site.LogInAsAdmin(client);
            var form = new MultipartFormDataContent();
            foreach (var name in names)
            {
                // Every part shares the field name video, and its body text is what the Videos
                // path later serves back.
                form.Add(new StringContent("video of " + name), "video", name);
            }
            (await client.PostAsync("/Home/Save", form)).EnsureSuccessStatusCode();
            var ids = new List<string>();
            foreach (var name in names)
            {
                var found = await client.GetStringAsync("/Home/searchVideo?search=" + name);
                // Takes the digits of the link whose text is exactly this name; when nothing
                // matches, Groups[1].Value is an empty string.
                ids.Add(Regex.Match(found, $"VideoTutorial/(\\d+)\">{name}<").Groups[1].Value);
            }
            return ids.ToArray();
        }

        [Fact]
        public async Task UploadedVideosAreListedSearchedAndPlayed()
        {
            var ids = await Upload($"intro-{tag}.mp4", $"loops-{tag}.mp4");
            var list = await client.GetStringAsync("/Home/HomeVideoPage");
            Assert.Contains($"/Home/VideoTutorial/{ids[0]}\">intro-{tag}.mp4<", list);
            Assert.Contains($"/Home/VideoTutorial/{ids[1]}\">loops-{tag}.mp4<", list);
            // An upper-case query still finds the lower-case name, so matching ignores case.
            var found = await client.GetStringAsync($"/Home/searchVideo?search=INTRO-{tag}");
            Assert.Contains($"intro-{tag}.mp4", found);
            Assert.DoesNotContain($"loops-{tag}.mp4", found);
            Assert.Contains($"<video src=\"/Videos/intro-{tag}.mp4\"", await client.GetStringAsync($"/Home/VideoTutorial/{ids[0]}"));
            Assert.Equal($"video of intro-{tag}.mp4", await client.GetStringAsync($"/Videos/intro-{tag}.mp4"));
        }

        [Fact]
        public async Task OnlyAnAdminUploadsAndOnlyVideos()
        {
            // Posted before any login, so the client acts as a guest.
            var form = new MultipartFormDataContent { { new StringContent("video"), "video", $"guest-{tag}.mp4" } };
            Assert.Equal(HttpStatusCode.Forbidden, (await client.PostAsync("/Home/Save", form)).StatusCode);
            // A non-video name gets no search link, so its id comes back empty and no file is
            // stored.
            Assert.Equal("", (await Upload($"page-{tag}.aspx"))[0]);
            Assert.False(File.Exists($"{site.Root}/src/Videos/page-{tag}.aspx"));
        }

        [Fact]
        public async Task CommentShowsWithItsUserUnderThatVideoOnly()
        {
            var ids = await Upload($"one-{tag}.mp4", $"two-{tag}.mp4");
            var email = await site.CreateAccount(client);
            await site.LogIn(client, email);
            await Post($"/Home/submitComment/{ids[0]}", "comment", "Clear, thanks " + tag);
            Assert.Contains($"{email}: Clear, thanks {tag}", await client.GetStringAsync($"/Home/VideoTutorial/{ids[0]}"));
            // The comment's paragraph ends with the tag, so its absence here shows the comment
            // stays on the first video.
            Assert.DoesNotContain(tag + "</p>", await client.GetStringAsync($"/Home/VideoTutorial/{ids[1]}"));
        }
    }
}
