/*
 * Drives the admin comment page through a logged-in Browser session and checks each outcome
 * straight in tbl_comments through Db. xUnit builds a new instance for every test, so each test
 * gets two fresh posts, and Dispose deletes them with their comments. A test first filters the
 * grid so that RowOf can find a comment's row prefix in the current HTML. It then posts back a
 * control name built from that prefix.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace CarGallery.Tests
{
    public class AdminCommentsTests : IDisposable
    {
        readonly Browser browser = new Browser();
        /// <summary>
        /// Field initializers run before the constructor body, so both posts exist before the
        /// login.
        /// </summary>
        readonly string post = Db.AddPost("Commented car", false, true);
        readonly string otherPost = Db.AddPost("Other car", false, true);

        public AdminCommentsTests()
        {
            browser.Login("admin", "admin123");
        }

        public void Dispose()
        {
            Db.DeletePost(post);
            Db.DeletePost(otherPost);
        }

        void filter(string filter, string postId)
        {
            browser.Get("AdminManageComments.aspx");
            // The filter values follow from FiltersListTheRightComments: "2" lists waiting
            // comments and "1" lists confirmed ones. An empty post id lists comments of every
            // post.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$drdlFilter", filter }, { "ctl00$cphMain$txtPostID", postId }, { "ctl00$cphMain$btnFilter", "Filter" } });
        }

        void click(Dictionary<string, object> fields)
        {
            // Every click resends filter "0" and this test's post, which matches the grid that
            // filter("0", post) set up. The prefix from RowOf therefore still names the same row.
            fields["ctl00$cphMain$drdlFilter"] = "0";
            fields["ctl00$cphMain$txtPostID"] = post;
            browser.Post(fields);
        }

        static string confirmed(string comment)
        {
            // The confirmed column holds the confirming username, or "" while the comment waits.
            // Scalar gives null once the row is gone, which the delete tests rely on.
            return (string)Db.Scalar("SELECT confirmed FROM tbl_comments WHERE id = @p0", comment);
        }

        [Fact]
        public void ConfirmToggleShowsTheCommentOnItsPostAndHidesItAgain()
        {
            string comment = Db.AddComment(post, "");
            filter("0", post);
            // An image button is posted as its name plus ".x" and ".y" coordinates. That is how
            // the page recognises the click on that row's confirm button.
            click(new Dictionary<string, object> { { browser.RowOf(comment) + "ibtnConfirm.x", "1" }, { browser.RowOf(comment) + "ibtnConfirm.y", "1" } });
            Assert.Equal("admin", confirmed(comment));
            // Db.AddComment stores the id as the message text as well, so finding the id on the
            // public page means the comment is shown there. A new Browser has no admin session.
            Assert.Contains(comment, new Browser().Get("ViewSinglePost.aspx?post_id=" + post));

            // RowOf now reads the grid returned by the first click. Clicking the same button again
            // turns confirmed back to "".
            click(new Dictionary<string, object> { { browser.RowOf(comment) + "ibtnConfirm.x", "1" }, { browser.RowOf(comment) + "ibtnConfirm.y", "1" } });
            Assert.Equal("", confirmed(comment));
            Assert.DoesNotContain(comment, new Browser().Get("ViewSinglePost.aspx?post_id=" + post));
        }

        [Fact]
        public void FiltersListTheRightComments()
        {
            string shown = Db.AddComment(post, "admin");
            string waiting = Db.AddComment(post, "");
            string otherWaiting = Db.AddComment(otherPost, "");

            filter("2", "");
            // RowOf returns "" when no row holds the id, so this asserts that the confirmed
            // comment is not listed.
            Assert.Equal("", browser.RowOf(shown));
            Assert.NotEqual("", browser.RowOf(waiting));
            Assert.NotEqual("", browser.RowOf(otherWaiting));

            filter("2", post);
            Assert.NotEqual("", browser.RowOf(waiting));
            Assert.Equal("", browser.RowOf(otherWaiting));

            filter("1", post);
            Assert.NotEqual("", browser.RowOf(shown));
            Assert.Equal("", browser.RowOf(waiting));
        }

        [Fact]
        public void BatchActionsTouchTheCheckedRowsOnly()
        {
            string first = Db.AddComment(post, "");
            string second = Db.AddComment(post, "");
            string untouched = Db.AddComment(post, "");
            filter("0", post);

            // The asserts give the meaning of the batch actions: "0" sets confirmed to "admin",
            // "1" clears it to "", and "2" deletes the row (confirmed reads null). Only the
            // checked rows change, so untouched stays "".
            click(new Dictionary<string, object> { { browser.RowOf(first) + "chkBatchAction", "on" }, { browser.RowOf(second) + "chkBatchAction", "on" }, { "ctl00$cphMain$drdlBatchAction", "0" }, { "ctl00$cphMain$btnBatchAction", "Apply to checked" } });
            Assert.Equal(new[] { "admin", "admin", "" }, new[] { confirmed(first), confirmed(second), confirmed(untouched) });

            click(new Dictionary<string, object> { { browser.RowOf(first) + "chkBatchAction", "on" }, { "ctl00$cphMain$drdlBatchAction", "1" }, { "ctl00$cphMain$btnBatchAction", "Apply to checked" } });
            Assert.Equal(new[] { "", "admin", "" }, new[] { confirmed(first), confirmed(second), confirmed(untouched) });

            click(new Dictionary<string, object> { { browser.RowOf(second) + "chkBatchAction", "on" }, { "ctl00$cphMain$drdlBatchAction", "2" }, { "ctl00$cphMain$btnBatchAction", "Apply to checked" } });
            Assert.Equal(new[] { "", null, "" }, new[] { confirmed(first), confirmed(second), confirmed(untouched) });
        }

        [Fact]
        public void DeleteAsksAndNoKeepsTheComment()
        {
            string comment = Db.AddComment(post, "");
            filter("0", post);
            // Delete does not act at once. It leads to a confirmation page that quotes the comment
            // id.
            click(new Dictionary<string, object> { { browser.RowOf(comment) + "btnDelete", "Delete" } });
            Assert.Equal("AdminDeleteComment.aspx", browser.Page);
            Assert.Contains("Are you sure you want to Delete Comment : " + comment + " ?", browser.Html);
            // The post goes to the confirmation page, with that page's hidden fields. Answering No
            // returns to the grid and leaves the row as it was.
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$btnNo", "No" } });
            Assert.Equal("AdminManageComments.aspx", browser.Page);
            Assert.Equal("", confirmed(comment));

            // The grid is filtered again so that RowOf can find the row before the second delete,
            // which is answered Yes.
            filter("0", post);
            click(new Dictionary<string, object> { { browser.RowOf(comment) + "btnDelete", "Delete" } });
            browser.Post(new Dictionary<string, object> { { "ctl00$cphMain$btnYes", "Yes" } });
            Assert.Equal("AdminManageComments.aspx", browser.Page);
            Assert.Null(confirmed(comment));
        }
    }
}
