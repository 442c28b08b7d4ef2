/*
 * Tests asking, answering, liking and searching questions. They post forms and read ids back out
 * of the returned HTML with regular expressions. Each test instance gets a fresh tag, so the texts
 * it posts are unique and cannot match questions left in the shared database by other tests.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tutorial_Site.Tests
{
    public class QuestionTests : SiteTests
    {
        public QuestionTests(SiteFixture site) : base(site)
        {
        }

        [Fact]
        public async Task AskedQuestionIsAnsweredAndLiked()
        {
            Assert.Contains("action=\"/Home/getQuestion\"", await client.GetStringAsync("/Home/AskQuestion"));
            var page = await Post("/Home/getQuestion", "question1", $"What is {tag}?");
            // The question id is the number in the answer form's action that directly follows the
            // question's heading; asking needs no login.
            var qid = Regex.Match(page, $"<h3>What is {tag}\\?</h3>\\s*<form method=\"post\" action=\"/Home/submitAns/(\\d+)\"").Groups[1].Value;
            var email = await site.CreateAccount(client);
            await site.LogIn(client, email);
            page = await Post($"/Home/submitAns/{qid}", "comment", "A keyword");
            // The answer line shows the logged-in email, the text and 0 likes, then a rateAns link
            // whose number is the answer id.
            var answer = Regex.Match(page, $"<h3>What is {tag}\\?</h3>\\s*<p>{email}: A keyword \\(0 likes\\) <a href=\"/Home/rateAns/(\\d+)\"");
            Assert.True(answer.Success);
            var aid = answer.Groups[1].Value;
            // Each request returns the page, so the like count can be read right away: rateAns
            // takes it from 0 to 1.
            Assert.Contains($"{email}: A keyword (1 likes)", await client.GetStringAsync($"/Home/rateAns/{aid}"));
            // Expects likeQuestion with the answer id to return false, and /Home/test with it to
            // add the second like.
            Assert.Equal("false", await client.GetStringAsync($"/Home/likeQuestion/{aid}"));
            Assert.Contains($"{email}: A keyword (2 likes)", await client.GetStringAsync($"/Home/test/{aid}"));
        }

        [Fact]
        public async Task SearchListsOnlyTheQuestionsThatContainTheText()
        {
            await Post("/Home/getQuestion", "question1", $"Why use generics {tag}?");
            await Post("/Home/getQuestion", "question1", $"Why use events {tag}?");
            // The search text pairs a word with the tag, so only this test's generics question can
            // match.
            var found = await client.GetStringAsync($"/Home/searchQ?search=generics {tag}");
            Assert.Contains($"Why use generics {tag}?", found);
            Assert.DoesNotContain($"Why use events {tag}?", found);
        }

        [Fact]
        public async Task LikeQuestionNeedsALoggedInUser()
        {
            // A fresh client has no session, so likeQuestion returns false until an account logs
            // in.
            Assert.Equal("false", await client.GetStringAsync("/Home/likeQuestion"));
            await site.LogIn(client, await site.CreateAccount(client));
            Assert.Equal("true", await client.GetStringAsync("/Home/likeQuestion"));
        }
    }
}
