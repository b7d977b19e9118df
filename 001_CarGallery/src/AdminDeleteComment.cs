/*
 * Confirmation page for deleting one comment, whose id AdminManageComments puts in
 * Session["comment_id"]. Page_Load sends users without a session user to Login.aspx and requests
 * without an id back to the list. Yes deletes through DatabaseRepository.commentDelete, No clears
 * the id, and both return to AdminManageComments.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class AdminDeleteComment : System.Web.UI.Page
    {
        protected Label lblQuestion;
        protected Button btnYes;
        protected Button btnNo;
        protected Label lblMessage;
        protected void Page_Load(object sender, EventArgs e)
        {
            //  Some securit actions
            if (Session["username"] == null || Session["username"].ToString() == "") Response.Redirect("Login.aspx");

            if (Session["comment_id"] == null || Session["comment_id"].ToString() == "") Response.Redirect("AdminManageComments.aspx");
            // Both redirects above end the request, so ToString here never sees a null id.
            lblQuestion.Text = "Are you sure you want to Delete Comment : " + Session["comment_id"].ToString() + " ?";
        }

        protected void btnNo_Click(object sender, EventArgs e)
        {
            Session["comment_id"] = null;
            Response.Redirect("AdminManageComments.aspx");
        }

        protected void btnYes_Click(object sender, EventArgs e)
        {
            var repo = new DatabaseRepository();
            repo.commentDelete(Session["comment_id"].ToString());
            Response.Redirect("AdminManageComments.aspx");
        }
    }
}
