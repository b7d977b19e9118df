/*
 * Edit form for the post whose id is in Session["post_id"]. The first GET fills the fields from
 * DatabaseRepository.postGetSingle. Save writes the title, description and both flags back through
 * postUpdate, then returns to AdminManagePosts.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace CarGallery
{
    public class AdminEditPost : System.Web.UI.Page
    {
        protected TextBox txtTitle;
        protected TextBox txtDescription;
        protected RadioButton rbtnSlideTrue;
        protected RadioButton rbtnSlideFalse;
        protected RadioButton rbtnCommentsTrue;
        protected RadioButton rbtnCommentsFalse;
        protected Button btnSave;
        protected Button btnCancel;
        DatabaseRepository repo = new DatabaseRepository();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Some security actions

            if (Session["username"] == null || Session["username"].ToString() == "") Response.Redirect("Login.aspx");

            if (Session["post_id"] == null || Session["post_id"].ToString() == "") Response.Redirect("AdminManagePosts.aspx");

            // The fields are filled only on the first request, so the user's edits stay in the
            // controls for btnSave_Click; filling them on a postback would overwrite the edits
            // with the stored values.
            if (!IsPostBack)
            {
                DataTable dt = repo.postGetSingle(Session["post_id"].ToString());
                // Fixed column positions: 1 is the title, 2 the description, 7 the comment flag
                // and 8 the slide flag. The casts need non-null boolean values in columns 7 and 8.
                txtTitle.Text = dt.Rows[0][1].ToString();
                txtDescription.Text = dt.Rows[0][2].ToString();
                bool comment = (bool)dt.Rows[0][7];
                bool slide = (bool)dt.Rows[0][8];
                // Each radio pair is set both ways so that exactly one button of the pair is
                // checked.
                if (slide) { rbtnSlideTrue.Checked = true; rbtnSlideFalse.Checked = false; }
                else { rbtnSlideFalse.Checked = true; rbtnSlideTrue.Checked = false; }
                if (comment) { rbtnCommentsTrue.Checked = true; rbtnCommentsFalse.Checked = false; }
                else { rbtnCommentsFalse.Checked = true; rbtnCommentsTrue.Checked = false; }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            repo.postUpdate(Session["post_id"].ToString(), txtTitle.Text, txtDescription.Text, rbtnSlideTrue.Checked, rbtnCommentsTrue.Checked);
            Response.Redirect("AdminManagePosts.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdminManagePosts.aspx");
        }
    }
}
