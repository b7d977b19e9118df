/*
 * Master page class mstr2, holding the form and the main content placeholder; AdminManagePosts and
 * AdminSettings cast their Master to it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class mstr2 : System.Web.UI.MasterPage
    {
        protected HtmlForm form1;
        protected ContentPlaceHolder cphMain;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
