/*
 * Login page that treats a session "username" value as a signed-in user. Page_Load sends anyone
 * who already has one to Default.aspx and creates repo, which the button handler needs because
 * Page_Load runs before click events on postback. The handler checks the credentials with
 * isUserExist and, on success, stores the username in session and redirects; otherwise it shows an
 * error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public partial class Login : System.Web.UI.Page
    {
        DatabaseRepository repo;
        protected void Page_Load(object sender, EventArgs e)
        {
            repo = new DatabaseRepository();
            object username = Session["username"];
            if (username != null && username != "")
            {
                Response.Redirect("Default.aspx");
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (repo.isUserExist(txtUsername.Text , txtPassword.Text))
            {
                Session["username"] = txtUsername.Text;
                Response.Redirect("Default.aspx");
            }
            else
            {
                lblMessage.Text = "Incorrect username or password";
            }
        }
    }
}
