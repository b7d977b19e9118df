/*
 * Post detail page that reads post_id from the request, loads the post and its comments from
 * DatabaseRepository, and lets visitors submit comments. A missing or empty post_id, or a failing
 * lookup, sends the visitor to Default.aspx. Page_Load runs on every request, including postbacks
 * from paging and the comment button, so the labels and the comment grid are refilled each time.
 * The visit counter is increased only on the first request. New comments are stored with an empty
 * confirmed value, and the visitor is told they appear after confirmation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public partial class ViewSinglePost : System.Web.UI.Page
    {
        DatabaseRepository repo;
        protected void Page_Load(object sender, EventArgs e)
        {
            repo = new DatabaseRepository();

            if (Request.Params["post_id"] != ""
                && Request.Params["post_id"] != null)
            {
                // get the post
                System.Data.DataTable post = null;
                
                try
                {
                    post = repo.postGetSingle(Request.Params["post_id"]); 
                }
                catch
                {
                    // Response.Redirect ends the request here, so the code below never runs with a
                    // null post.
                    Response.Redirect("Default.aspx");
                }

                // Columns are read by position: 0 creator, 1 title, 2 description, 3 image file, 4
                // visits, 6 date, 7 comments allowed. Reordering the query's columns breaks these
                // lines.
                lblPostCreator.Text = "Posted By : " + HttpUtility.HtmlEncode(post.Rows[0][0].ToString());
                lblTitle.Text =  HttpUtility.HtmlEncode(post.Rows[0][1].ToString());
                // Encoding comes first, so the only raw HTML in the label is the br tags that
                // replace the line breaks.
                lbldescription.Text ="<br>" + HttpUtility.HtmlEncode(post.Rows[0][2].ToString()).Replace("\r\n", "<br/>");
                image.ImageUrl = "./photos/" + post.Rows[0][3].ToString();
                // One is added for display because the stored count is only increased further
                // down, after this read.
                lblvisits.Text = "Visits : " + (int.Parse(post.Rows[0][4].ToString()) + 1).ToString();
                lblDateTime.Text = "Date : " + post.Rows[0][6].ToString() ;

                // disable the comment form if comments are not allowed

                if (post.Rows[0][7].ToString().ToLower() =="false")
                {
                    txtEmail.Enabled = false;
                    txtMessage.Enabled = false;
                    txtName.Enabled = false;
                    txtEmail.Text = "Comments are disabled for this post";
                    txtMessage.Text = "Comments are disabled for this post";
                    txtName.Text = "Comments are disabled for this post";
                    btnSubmit.Enabled = false;
                }

                
                // get the comments
                gridView1.DataSource = repo.commentsGet(Request.Params["post_id"]);
                gridView1.DataBind();
            }
            else
            {

                Response.Redirect("Default.aspx");
            }

            // Postbacks from paging or comment submission do not count as new visits.
            if (!IsPostBack)
            {
                repo.postVisitPlus(Request.Params["post_id"]);
            }
        }

        protected void lbtnViewFull_Click(object sender, EventArgs e)
        {
            Response.Redirect(image.ImageUrl);
        }
        protected void gridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void gridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Only the edit index changes; the grid is not rebound in this handler.
            gridView1.EditIndex = e.NewEditIndex;
        }

        private class postGet
        {


            public string name { get; set; }
            public string title { get; set; }
            public string description { get; set; }
            public string img { get; set; }
            public long visits { get; set; }
            public int commentsCount { get; set; }
            public DateTime datetime { get; set; }
        }

        protected void gridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gridView1.PageIndex = e.NewPageIndex;
            // Paging rebinds from the repository because the grid's rows are not cached between
            // requests.
            gridView1.DataSource = repo.commentsGet(Request.Params["post_id"]);
            gridView1.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Name and message are required; email may be left empty.
            if (txtName.Text != "" && txtMessage.Text != "")
            {
                tbl_comments comment = new tbl_comments();
                comment.confirmed = "";
                comment.datetime = DateTime.Now;
                comment.description = txtMessage.Text;
                comment.email = txtEmail.Text;
                comment.ip = Request.UserHostAddress;
                comment.id = comment.ip.Replace(".", "") + DateAndTime.getID();
                comment.name = txtName.Text;
                comment.post_id = Request.Params["post_id"];

                repo.commentCreate(comment);
                lblMessage.Text = "your message has been sent. it will be shown after confirmation";
                txtEmail.Text = "";
                txtMessage.Text = "";
                txtName.Text = "";
            }
            else
            {
                lblMessage.Text = "Your name and Message are Important !";

            }
        }
    }
}
