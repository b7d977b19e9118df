/*
 * On load, reads the client's host address, encrypts a fixed string with the "key" app setting
 * through Crypto.Encrypt, then redirects the response to that host address.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public partial class Default2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string ipAddress = Request.UserHostAddress;
            var k = Crypto.Encrypt("<PASSWORD>", System.Configuration.ConfigurationManager.AppSettings["key"]);

            Response.Redirect(ipAddress);
        }
    }
}
