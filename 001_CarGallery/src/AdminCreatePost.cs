/*
 * Creates a gallery post from an admin form. It checks the upload extensions and stores the main
 * image under a name built from ImageProcessor.getFileHash. It then writes a 200x200 thumbnail,
 * plus a 900x450 slide image made from that image or from an optional second upload. Last, it
 * fills a tbl_posts from the form and the session user and saves it through
 * DatabaseRepository.postsCreate. Page_Load must run first, because it sets the repository and the
 * session user that the click handler reads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Drawing.Imaging;

namespace CarGallery
{
    public class AdminCreatePost : System.Web.UI.Page
    {
        DatabaseRepository repo;
        protected TextBox txtTitle;
        protected TextBox txtDescription;
        protected FileUpload fileUpload1;
        protected FileUpload fileUpload2;
        protected RadioButton rbtnSlideTrue;
        protected RadioButton rbtnSlideFalse;
        protected RadioButton rbtnCommentsTrue;
        protected RadioButton rbtnCommentsFalse;
        protected Button btnCreate;
        tbl_posts post;
        string sess;
        protected void Page_Load(object sender, EventArgs e)
        {
            repo = new DatabaseRepository();
            // If user is not admin temporary
            if (Session["username"] == null || Session["username"].ToString() == "") Response.Redirect("Default.aspx");
            // Response.Redirect ends the request, so this line only runs when the session user is
            // not empty.
            sess = Session["username"].ToString();
        }

        /// <summary>
        /// Compares the file's extension with each decoder's pattern list; for example the pattern
        /// "*.JPG" trims to ".JPG" and matches ".jpg" ignoring case. A name with no extension
        /// returns false.
        /// </summary>
        private static bool hasImageExtension(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(ext)) return false;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                foreach (string pattern in codec.FilenameExtension.Split(';'))
                    if (string.Equals(pattern.Trim().TrimStart('*'), ext, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        protected void btnCreate_Click(object sender, EventArgs e)
        {
            post = new tbl_posts();
            // A main image without a known image extension stops the click with no message and
            // nothing saved. The second upload is optional and is checked only when a file name
            // was given.
            if (!hasImageExtension(fileUpload1.FileName)) return;
            if (!(fileUpload2.FileName == "" || fileUpload2.FileName == null) && !hasImageExtension(fileUpload2.FileName)) return;
            
                fileUpload1.PostedFile.SaveAs(Server.MapPath("/") + "/tmp/" + fileUpload1.FileName);
                //   Hashing helps us to have a unique name for every file , so files with the same name can be
                //   stored in Server.
                var hashcode = ImageProcessor.getFileHash(Server.MapPath("/") + "/tmp/" + fileUpload1.FileName) + Path.GetExtension(fileUpload1.FileName);

                //   The same photo again has the same name: the stored file already holds it.
                if (!File.Exists(Server.MapPath("/") + @"photos\" + hashcode))
                    File.Copy(Server.MapPath("/") + @"tmp\" + fileUpload1.FileName, Server.MapPath("/") + @"photos\" + hashcode);
                // The thumbnail and the slide reuse the hash-based name, so the photos, thumbs and
                // slides folders each hold a file with the same name, and AdminDeletePost relies
                // on that.
                ImageProcessor.Resize(File.OpenRead(Server.MapPath("/") + @"photos\" + hashcode), 200, 200, Server.MapPath("/") + "thumbs/" + hashcode);
                if (!(fileUpload2.FileName == "" || fileUpload2.FileName == null))
                {
                    fileUpload2.PostedFile.SaveAs(Server.MapPath("/") + "/tmp/" + fileUpload2.FileName);
                    ImageProcessor.Resize(File.OpenRead(Server.MapPath("/") + @"tmp\" + fileUpload2.FileName), 900, 450, Server.MapPath("/") + "slides/" + hashcode);
                    File.Delete(Server.MapPath("/") + "tmp/" + fileUpload2.FileName);
                }
                else ImageProcessor.Resize(File.OpenRead(Server.MapPath("/") + @"photos\" + hashcode), 900, 450, Server.MapPath("/") + "slides/" + hashcode);
                post.datetime = DateTime.Now;
                post.description = txtDescription.Text;
                // The id joins the user name with a second-resolution timestamp; for example user
                // "a" gets "a" followed by fourteen digits.
                post.id = sess + DateAndTime.getID();
                post.img = hashcode;
                if (rbtnSlideTrue.Checked) post.slide = true;
                else post.slide = false;
                if (rbtnCommentsTrue.Checked) post.comment = true;
                else post.comment = false;
                post.title = txtTitle.Text;
                post.username = sess;
                post.visits = 0;
                repo.postsCreate(post);
        }
    }
}
