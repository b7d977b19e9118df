/*
 * Admin landing page: a request whose status parameter is "logout" clears the session user, and
 * any request without a session user goes to Login.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class AdminDefault : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.Params["status"] == "logout") Session["username"] = null;

            var username = Session["username"];
            if (username == null || username == "") Response.Redirect("Login.aspx");
        }
    }
}
