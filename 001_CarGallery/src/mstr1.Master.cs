using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public partial class mstr1 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Runs for every page that uses this master, so the session value set at login decides
        /// which links show.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            object username = this.Session["username"];

            // hide admin and logout buttons if no user is logged in
            if (username == null || username == "")
            {
                lbtnAdmin.Visible = false;
                lbtnLogout.Visible = false;
            }
            else
            {
                // hide login button if a user is logged in
                lbtnLogin.Visible = false;
            }
        }
    }
}
