using System;
using System.Collections.Generic;
using Xunit;

namespace CarGallery.Tests
{
    public class PublicPagesTests : IDisposable
    {
        readonly Browser browser = new Browser();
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
            Assert.Contains("slides/" + slidePost + ".jpg", html);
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
    }
}
