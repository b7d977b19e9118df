/*
 * Binds the gallery data from DatabaseRepository.getGallery to a DataList on every load, including
 * postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class Gallery : System.Web.UI.Page
    {
        protected DataList dtList;
        protected void Page_Load(object sender, EventArgs e)
        {
            DatabaseRepository repo = new DatabaseRepository();
            dtList.DataSource = repo.getGallery();

            dtList.DataBind();

        }
    }
}
