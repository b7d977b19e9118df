/*
 * Checks the admin post pages as a logged-in admin: creating a post with an uploaded JPEG,
 * filtering and toggling the grid, editing, deleting one post or a batch, and turning away
 * visitors without a session. The id of each post a test makes is collected in posts and deleted
 * in Dispose. Tests that use posts[0] need create to be their first post-adding call. Jpeg builds
 * test photos in memory (ImageProcessorTests uses it too), and sizeOf reads back the size of a
 * stored image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using Xunit;

namespace CarGallery.Tests
{
    public class AdminPostsTests : IDisposable
    {
        readonly Browser browser = new Browser();
        readonly List<string> posts = new List<string>();

        public AdminPostsTests()
        {
            browser.Login("admin", "admin123");
        }

        public void Dispose()
        {
            // Dispose deletes the rows with their comments through Db.DeletePost. It does not
            // touch the image files.
            posts.ForEach(Db.DeletePost);
        }

        public static byte[] Jpeg(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                // The low 24 bits are a random colour and the alpha byte is forced to 0xff.
                // Because the site names a photo by its SHA-256, differently coloured photos get
                // different file names.
                graphics.Clear(Color.FromArgb(new Random().Next(0x1000000) | unchecked((int)0xff000000)));
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        static Size sizeOf(byte[] image)
        {
            // The size is read inside the using block, before the bitmap is disposed.
            using (var bitmap = new Bitmap(new MemoryStream(image)))
            {
                return bitmap.Size;
            }
        }

        // Creates a post through AdminCreatePost.aspx and returns its photo's file name. Post ids
        // are the username and the time to the second, so creations are a second apart.
        string create(string title, byte[] photo, string fileName)
        {
            Thread.Sleep(1100);
            browser.Get("AdminCreatePost.aspx");
            browser.Post(new Dictionary<string, object>
            {
                { "ctl00$cphMain$txtTitle", title },
                { "ctl00$cphMain$txtDescription", "About " + title },
                { "ctl00$cphMain$fileUpload1|" + fileName, photo },
                { "ctl00$cphMain$slide", "rbtnSlideTrue" },
                { "ctl00$cphMain$comments", "rbtnCommentsTrue" },
                { "ctl00$cphMain$btnCreate", "Create" }
            });
            // The post is found by its title, which callers make unique with a Guid. If the site
            // refused the upload, id is null and nothing is added to posts. The img query below
            // then also gives null.
            string id = (string)Db.Scalar("SELECT id FROM tbl_posts WHERE title = @p0", title);
            if (id != null) posts.Add(id);
            return (string)Db.Scalar("SELECT img FROM tbl_posts WHERE title = @p0", title);
        }

        [Fact]
        public void CreateStoresPhotoThumbnailAndSlideNamedByHash()
        {
            byte[] photo = Jpeg(800, 600);
            string title = "Created " + Guid.NewGuid();
            string img = create(title, photo, "car.jpg");

            // BitConverter.ToString gives uppercase hex pairs joined by "-". Removing the hyphens
            // and adding ".jpg" gives the name the site is expected to store.
            Assert.Equal(BitConverter.ToString(SHA256.Create().ComputeHash(photo)).Replace("-", "") + ".jpg", img);
            Assert.Equal(photo, browser.Bytes("photos/" + img));
            // An 800x600 photo fits a 200x200 box at scale 0.25, which gives 200x150. The slide is
            // expected at a fixed 900x450, which does not keep the 4:3 ratio.
            Assert.Equal(new Size(200, 150), sizeOf(browser.Bytes("thumbs/" + img)));
            Assert.Equal(new Size(900, 450), sizeOf(browser.Bytes("slides/" + img)));
            // "slide AND comment" is 1 only when both flags are set. Convert.ToInt64 accepts
            // whatever integer type the driver returns.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT slide AND comment FROM tbl_posts WHERE img = @p0", img)));
            Assert.Contains(title, browser.Get("AdminManagePosts.aspx"));
            // The same bytes uploaded under another file name get the same img, so the name comes
            // from the content and not from the upload. This also adds a second id to posts.
            Assert.Equal(img, create("Again " + title, photo, "again.jpg"));
        }

        [Fact]
        public void CreateRefusesAFileThatIsNoImage()
        {
            string title = "Not an image " + Guid.NewGuid();
            // Refused bytes leave no row with this title, so create returns null.
            Assert.Null(create(title, new byte[] { 1, 2, 3 }, "notes.txt"));
        }

        [Fact]
        public void AdminPagesSendAVisitorWithoutSessionAway()
        {
            var visitor = new Browser();
            foreach (string page in new[] { "AdminCreatePost.aspx", "AdminManagePosts.aspx", "AdminEditPost.aspx", "AdminDeletePost.aspx", "AdminManageComments.aspx", "AdminDeleteComment.aspx", "AdminSettings.aspx" })
            {
                visitor.Get(page);
                // HttpClient follows redirects, so Page is where the visitor ended up. Either the
                // login page or the home page counts as sent away.
                Assert.Contains(visitor.Page, new[] { "Login.aspx", "Default.aspx" });
            }
        }

        [Fact]
        public void FilterAndToggleChangeTheGrid()
        {
            string slide = Db.AddPost("Slide " + Guid.NewGuid(), true, true);
            string plain = Db.AddPost("Plain " + Guid.NewGuid(), false, true);
            posts.AddRange(new[] { slide, plain });

            browser.Get("AdminManagePosts.aspx");
            // __EVENTTARGET names the dropdown, so the postback is treated as that control's
            // change. Filter "1" then lists the slide post and not the plain one. Page size "50"
            // is sent with every grid postback here.
            browser.Post(new Dictionary<string, object> { { "__EVENTTARGET", "ctl00$cphMain$drdlFilter" }, { "ctl00$cphMain$drdlFilter", "1" }, { "ctl00$cphMain$drdnPageSize", "50" } });
            Assert.NotEqual("", browser.RowOf(slide));
            Assert.Equal("", browser.RowOf(plain));

            // RowOf(slide) reads the filtered page from the previous post. Toggling the slide
            // image of a slide post clears its flag, so the post leaves the slide-only grid and
            // its column becomes 0.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "1" }, { "ctl00$cphMain$drdnPageSize", "50" }, { browser.RowOf(slide) + "ibtnSlide.x", "1" }, { browser.RowOf(slide) + "ibtnSlide.y", "1" } });
            Assert.Equal("", browser.RowOf(slide));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT slide FROM tbl_posts WHERE id = @p0", slide)));
        }

        [Fact]
        public void EditSavesTitleDescriptionAndFlags()
        {
            string post = Db.AddPost("Before " + Guid.NewGuid(), false, false);
            posts.Add(post);

            browser.Get("AdminManagePosts.aspx");
            // The post was added with both flags false. Saving both radio buttons as true must
            // therefore change them, giving "1|1" below.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "0" }, { browser.RowOf(post) + "btnEdit", "Edit" } });
            Assert.Equal("AdminEditPost.aspx", browser.Page);
            Assert.Contains("Before ", browser.Html);

            browser.Post(new Dictionary<string, object>
            {
                { "ctl00$cphMain$txtTitle", "After" },
                { "ctl00$cphMain$txtDescription", "New text" },
                { "ctl00$cphMain$slide", "rbtnSlideTrue" },
                { "ctl00$cphMain$comments", "rbtnCommentsTrue" },
                { "ctl00$cphMain$btnSave", "Save" }
            });
            Assert.Equal("AdminManagePosts.aspx", browser.Page);
            // CONCAT_WS joins the four columns with "|", and the flags come out as 1 or 0.
            Assert.Equal("After|New text|1|1", Db.Scalar("SELECT CONCAT_WS('|', title, description, slide, comment) FROM tbl_posts WHERE id = @p0", post));
        }

        void assertDeleted(string img)
        {
            Assert.Null(Db.Scalar("SELECT id FROM tbl_posts WHERE img = @p0", img));
            // posts[0] must be the post that owns img. Callers make it with create before anything
            // else.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM tbl_comments WHERE post_id = @p0", posts[0]));
            foreach (string folder in new[] { "photos/", "thumbs/", "slides/" })
            {
                // A 404 in each of the three folders shows that the photo, thumbnail and slide
                // files were all removed.
                Assert.Equal(HttpStatusCode.NotFound, browser.Status(folder + img));
            }
        }

        [Fact]
        public void DeleteAsksThenRemovesPostCommentsAndFiles()
        {
            string img = create("To delete " + Guid.NewGuid(), Jpeg(300, 400), "delete.jpg");
            // A comment is added so the test can check that deleting the post also removes its
            // comments.
            Db.AddComment(posts[0], "");

            browser.Get("AdminManagePosts.aspx");
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "0" }, { browser.RowOf(posts[0]) + "btnDelete", "Delete" } });
            Assert.Equal("AdminDeletePost.aspx", browser.Page);
            Assert.Contains("Are you sure you want to Delete post : " + posts[0] + " ?", browser.Html);

            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$btnYes", "Yes" } });
            Assert.Equal("AdminManagePosts.aspx", browser.Page);
            assertDeleted(img);
        }

        [Fact]
        public void DeleteKeepsTheFilesOfAPhotoThatAnotherPostShows()
        {
            string img = create("Shown " + Guid.NewGuid(), Jpeg(300, 300), "shown.jpg");
            string batch = Db.AddPost("Same photo " + Guid.NewGuid(), false, false);
            string single = Db.AddPost("Same photo " + Guid.NewGuid(), false, false);
            posts.AddRange(new[] { batch, single });
            // Db.Scalar runs an UPDATE here, and the result is ignored. Afterwards three posts
            // show the same photo: the created one, batch and single.
            Db.Scalar("UPDATE tbl_posts SET img = @p0 WHERE id IN (@p1, @p2)", img, batch, single);

            browser.Get("AdminManagePosts.aspx");
            // Batch action "4" deletes the checked posts. One of the two posts is deleted this way
            // and the other through Delete and Yes below.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "0" }, { browser.RowOf(batch) + "chkBatchAction", "on" }, { "ctl00$cphMain$drdlBatchAction", "4" }, { "ctl00$cphMain$btnBatchAction", "Apply to checked" } });
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "0" }, { browser.RowOf(single) + "btnDelete", "Delete" } });
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$btnYes", "Yes" } });

            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM tbl_posts WHERE id IN (@p0, @p1)", batch, single));
            foreach (string folder in new[] { "photos/", "thumbs/", "slides/" })
            {
                // The created post still shows the photo, so after both deletions its files must
                // still be served.
                Assert.Equal(HttpStatusCode.OK, browser.Status(folder + img));
            }
        }

        [Fact]
        public void BatchDeleteRemovesCheckedPostsAndFiles()
        {
            string img = create("Batch " + Guid.NewGuid(), Jpeg(400, 400), "batch.jpg");
            Db.AddComment(posts[0], "");

            browser.Get("AdminManagePosts.aspx");
            // The batch delete has no confirmation page; its effects are checked right after this
            // one post.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", "0" }, { browser.RowOf(posts[0]) + "chkBatchAction", "on" }, { "ctl00$cphMain$drdlBatchAction", "4" }, { "ctl00$cphMain$btnBatchAction", "Apply to checked" } });
            assertDeleted(img);
        }
    }
}
