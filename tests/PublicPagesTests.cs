/*
 * Visits the public pages in an anonymous Browser against two fresh posts. The slide post has
 * comments off and the plain post has comments on, and Db.AddPost gives each one an image named
 * after its id. Tests check the home, gallery and post pages, visit counting, the comment flow up
 * to confirmation, and login and logout.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace CarGallery.Tests
{
    public class PublicPagesTests : IDisposable
    {
        readonly Browser browser = new Browser();
        /// <summary>
        /// The arguments are title, slide flag and comment flag.
        /// </summary>
        readonly string slidePost = Db.AddPost("Slide car", true, false);
        readonly string plainPost = Db.AddPost("Plain car", false, true);

        public void Dispose()
        {
            Db.DeletePost(slidePost);
            Db.DeletePost(plainPost);
        }

        [Fact]
        public void HomeShowsSlidePostsOnly()
        {
            string html = browser.Get("Default.aspx");
            Assert.Contains("ViewSinglePost.aspx?post_id=" + slidePost, html);
            // AddPost stores the image as id plus ".jpg", so the slide path can be built from the
            // id.
            Assert.Contains("slides/" + slidePost + ".jpg", html);
            // The plain post's id must not occur anywhere on the home page.
            Assert.DoesNotContain(plainPost, html);
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            browser.Login("admin", "wrong");
            Assert.Contains("Incorrect username or password", browser.Html);
            Assert.Equal("Login.aspx", browser.Page);

            browser.Login("admin", "admin123");
            Assert.Equal("Default.aspx", browser.Page);
            Assert.Contains(">Admin</a>", browser.Html);
            Assert.Contains(">Logout</a>", browser.Html);
            Assert.DoesNotContain(">Login</a>", browser.Html);
        }

        [Fact]
        public void GalleryListsEveryPostWithItsLink()
        {
            string html = browser.Get("Gallery.aspx");
            foreach (string post in new[] { slidePost, plainPost })
            {
                Assert.Contains("href='ViewSinglePost.aspx?post_id=" + post + "'", html);
                Assert.Contains("src='/thumbs/" + post + ".jpg'", html);
            }
        }

        [Fact]
        public void PostPageShowsThePostAndCountsTheFirstLoadOnly()
        {
            string html = browser.Get("ViewSinglePost.aspx?post_id=" + plainPost);
            Assert.Contains("Plain car", html);
            // AddPost's description is "first line\r\n<b>second</b>". The page is expected to
            // HTML-encode it and to turn the CRLF into <br/>.
            Assert.Contains("<br>first line<br/>&lt;b&gt;second&lt;/b&gt;", html);
            Assert.Contains("src=\"./photos/" + plainPost + ".jpg\"", html);
            Assert.Contains("Visits : 1", html);
            Assert.Equal(1L, Db.Scalar("SELECT visits FROM tbl_posts WHERE id = @p0", plainPost));

            // A postback of the same page must not count another visit, so visits stays 1.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$btnSubmit", "Send" } });
            Assert.Equal(1L, Db.Scalar("SELECT visits FROM tbl_posts WHERE id = @p0", plainPost));
        }

        [Fact]
        public void MissingOrUnknownPostGoesHome()
        {
            browser.Get("ViewSinglePost.aspx");
            Assert.Equal("Default.aspx", browser.Page);
            // Browser follows the redirect, so Page shows that both a missing id and an unknown id
            // end on the home page.
            browser.Get("ViewSinglePost.aspx?post_id=nosuchpost");
            Assert.Equal("Default.aspx", browser.Page);
        }

        [Fact]
        public void CommentNeedsNameAndMessageAndShowsOnceConfirmed()
        {
            browser.Get("ViewSinglePost.aspx?post_id=" + plainPost);
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$txtName", "" }, { "ctl00$cphMain$txtMessage", "Nice" }, { "ctl00$cphMain$btnSubmit", "Send" } });
            Assert.Contains("Your name and Message are Important !", browser.Html);

            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$txtName", "Sam" }, { "ctl00$cphMain$txtMessage", "Nice\r\ncar" }, { "ctl00$cphMain$btnSubmit", "Send" } });
            Assert.Contains("your message has been sent. it will be shown after confirmation", browser.Html);
            // The comment waits for confirmation, so its text, with CRLF shown as <br/>, is not on
            // the page yet.
            Assert.DoesNotContain("Nice<br/>car", browser.Get("ViewSinglePost.aspx?post_id=" + plainPost));

            // Confirming straight in the database stands in for the admin page here.
            Db.Scalar("UPDATE tbl_comments SET confirmed = 'admin' WHERE post_id = @p0", plainPost);
            Assert.Contains("<td>Sam</td>", browser.Get("ViewSinglePost.aspx?post_id=" + plainPost));
            // browser.Html still holds the page fetched on the previous line.
            Assert.Contains("Nice<br/>car", browser.Html);
        }

        [Fact]
        public void CommentFormIsDisabledWhenThePostAllowsNoComments()
        {
            // The slide post was added with comments off, so its comment form renders disabled.
            Assert.Contains("disabled=\"disabled\"", browser.Get("ViewSinglePost.aspx?post_id=" + slidePost));
            Assert.DoesNotContain("disabled=\"disabled\"", browser.Get("ViewSinglePost.aspx?post_id=" + plainPost));
        }

        [Fact]
        public void AboutAndDefault2()
        {
            Assert.Contains("<h2>About</h2>", browser.Get("About.aspx"));
            // A separate client with redirects turned off lets the test read Default2.aspx's
            // Location header instead of following it.
            var response = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }).GetAsync(Browser.Site + "Default2.aspx").Result;
            Assert.EndsWith("127.0.0.1", response.Headers.Location.ToString());
        }

        [Fact]
        public void LogoutShowsLoginAgain()
        {
            browser.Login("admin", "admin123");
            browser.Get("AdminDefault.aspx");
            Assert.Equal("AdminDefault.aspx", browser.Page);
            // status=logout ends the session and redirects to Login.aspx. The later Get shows the
            // admin page stays closed afterwards.
            browser.Get("AdminDefault.aspx?status=logout");
            Assert.Equal("Login.aspx", browser.Page);
            Assert.Contains(">Login</a>", browser.Get("Default.aspx"));
            browser.Get("AdminDefault.aspx");
            Assert.Equal("Login.aspx", browser.Page);
        }
    }
}
