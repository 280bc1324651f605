/*
 * Drives the running example site over HTTP with three page reads. A cookie-keeping client signs
 * in by POST, then reads the page again. A separate client with no cookies reads it anonymously.
 * Both signed-in pages must show the user's ids and the template, and the anonymous page must show
 * only the template.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace PelvoDor.Objects.Tests
{
    // needs the example site of example/ on 127.0.0.1:8080, as run.sh starts it
    public class ExampleSiteTests
    {
        const string Page = "http://127.0.0.1:8080/Default.aspx";
        const string Template = "Welcome to the PelvoDor dealers' portal.";

        [Fact]
        public async Task SignedInUserIsLookedUpKeptInSessionAndShownWithTemplate()
        {
            // The cookie container carries the session cookie from the POST into the later GET, so
            // the second read is seen as the same signed-in session.
            HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { ["login"] = "dealer1" });

            string signedIn = await (await client.PostAsync(Page, form)).Content.ReadAsStringAsync();
            string again = await client.GetStringAsync(Page);
            // A fresh client shares no cookies, so this read has no session.
            string anonymous = await new HttpClient().GetStringAsync(Page);

            foreach (string html in new[] { signedIn, again })
            {
                // These are the ids UserLookupTests expects for the same login.
                Assert.Contains("<p>UserID: 7</p>", html);
                Assert.Contains("<p>UserType: 2</p>", html);
                Assert.Contains("<p>DealerID: 31</p>", html);
                Assert.Contains(Template, html);
            }
            // Checks for the label rather than a value, so any user block at all fails it.
            Assert.DoesNotContain("UserID", anonymous);
            Assert.Contains(Template, anonymous);
        }
    }
}
