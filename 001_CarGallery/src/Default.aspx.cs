/*
 * Home page code-behind that, on every load, fills Repeater1 with the slide posts returned by
 * DatabaseRepository.postGetSlide and binds it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // get the slide post 
            Repeater1.DataSource = new DatabaseRepository().postGetSlide();
            Repeater1.DataBind();
        }
    }
}
