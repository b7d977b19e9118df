/*
 * Confirmation page for deleting the post whose id AdminManagePosts stores in Session["post_id"].
 * On Yes it removes the post row, and also its photo, thumbnail and slide files unless another
 * post shares the image.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace CarGallery
{
    public class AdminDeletePost : System.Web.UI.Page
    {
        protected Label lblQuestion;
        protected Button btnYes;
        protected Button btnNo;
        protected Label lblMessage;
        protected void Page_Load(object sender, EventArgs e)
        {
            //  Some securit actions

            if (Session["username"] == null || Session["username"].ToString() == "") Response.Redirect("Login.aspx");

            if (Session["post_id"] == null || Session["post_id"].ToString() == "") Response.Redirect("AdminManagePosts.aspx");
            lblQuestion.Text = "Are you sure you want to Delete post : "+Session["post_id"].ToString()+" ?";
        }

        protected void btnNo_Click(object sender, EventArgs e)
        {
            Session["post_id"] = null;
            Response.Redirect("AdminManagePosts.aspx");
        }

        protected void btnYes_Click(object sender, EventArgs e)
        {
            var repo = new DatabaseRepository();
            // Column 3 of the post row holds the stored image name; this assumes postGetSingle
            // returns at least one row.
            string img = repo.postGetSingle(Session["post_id"].ToString()).Rows[0][3].ToString();
            // When postsImgShared is true, only the row is deleted and the redirect ends the
            // request, so the shared files stay in place.
            if (repo.postsImgShared(img))
            {
                repo.postDelete(Session["post_id"].ToString());
                Response.Redirect("AdminManagePosts.aspx");
            }
            // Each file is first moved into an archived subfolder. A move throws if the file is
            // locked or missing, so the flags record which of the three files could be taken.
            bool FlagSlide=false , FlagImg=false ,FlagThumb=false;
            try
            {
                File.Move(Server.MapPath("/") + "photos\\" + img, Server.MapPath("/") + "photos\\archived\\" + img);
                FlagImg = true;
            }
            catch { }
            try
            {
                File.Move(Server.MapPath("/") + "slides\\" + img, Server.MapPath("/") + "slides\\archived\\" + img);
                FlagSlide = true;
            }
            catch { }
            try
            {
                File.Move(Server.MapPath("/") + "thumbs\\" + img, Server.MapPath("/") + "thumbs\\archived\\" + img);
                FlagThumb = true;
            }
            catch { }
            // The archived copies and the row are deleted only when all three moves worked, so a
            // post never loses just some of its files.
            if (FlagImg && FlagSlide && FlagThumb)
            {
                File.Delete(Server.MapPath("/") + "photos\\archived\\" + img);
                File.Delete(Server.MapPath("/") + "slides\\archived\\" + img);
                File.Delete(Server.MapPath("/") + "thumbs\\archived\\" + img);
                repo.postDelete(Session["post_id"].ToString());
                Response.Redirect("AdminManagePosts.aspx");
            }
            else
            {
                lblMessage.Text = "ERROR ! One or more file(s) are locked ! Please try again later.";
                // Moves back each file that was archived; for a file that was never moved, this
                // move fails silently.
                try { File.Move(Server.MapPath("/") + "photos\\archived\\" + img, Server.MapPath("/") + "photos\\" + img); }
                catch { }
                try { File.Move(Server.MapPath("/") + "slides\\archived\\" + img, Server.MapPath("/") + "slides\\" + img); }
                catch { }
                try { File.Move(Server.MapPath("/") + "thumbs\\archived\\" + img, Server.MapPath("/") + "thumbs\\" + img); }
                catch { }
            }
        }
    }
}
