/*
 * Admin grid of posts, filtered by a dropdown and loaded by getInfo from
 * DatabaseRepository.postsManage. Row commands send a post id to the edit or delete page through
 * Session["post_id"], open the public post view, or call the one-argument slide and comment
 * methods. A batch button applies a chosen action to every checked row. Handlers that change data,
 * paging or the filter call getInfo to rebind the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class AdminManagePosts : System.Web.UI.Page
    {
        DatabaseRepository repo;
        string sess;
        protected DropDownList drdlFilter;
        protected DropDownList drdnPageSize;
        protected GridView gridView1;
        protected DropDownList drdlBatchAction;
        protected Button btnBatchAction;
        /// <summary>
        /// Casts the page's master to mstr2 so its members can be used with that type.
        /// </summary>
        public mstr2 Master
        {
            get { return (mstr2)base.Master; }
        }

        void getInfo()
        {
            // The filter values must fit a byte, 0 to 255, or byte.Parse throws.
            gridView1.DataSource = repo.postsManage(byte.Parse(drdlFilter.SelectedValue));
            gridView1.DataBind();
        }

        // All Delete and Edit Actions are available
        protected void Page_Load(object sender, EventArgs e)
        {
            repo = new DatabaseRepository();
            // A missing session value converts to "", so anonymous requests go to Login.aspx.
            sess = Convert.ToString(Session["username"]);
            if (sess != "")
            { 
                if (!IsPostBack) getInfo(); 
            }
            else Response.Redirect("~/Login.aspx");
        }

        protected void gridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Edit, Delete and View redirect and end the request, so only Slide, Comment and other
            // command names reach the rebind below.
            if (e.CommandName == "Edit")
            {
                Session["post_id"] = e.CommandArgument;
                Response.Redirect("AdminEditPost.aspx");
            }
            else if (e.CommandName == "Delete")
            {
                Session["post_id"] = e.CommandArgument;
                Response.Redirect("AdminDeletePost.aspx");
            }
            else if (e.CommandName == "View")
            {
                Response.Redirect("~/ViewSinglePost.aspx?post_id=" + e.CommandArgument);
            }
            else if(e.CommandName=="Slide")repo.postsSlideAllow(e.CommandArgument.ToString());
            else if(e.CommandName=="Comment")repo.postsCommentAllow(e.CommandArgument.ToString());
            gridView1.DataSource = null;
            gridView1.DataBind();
            getInfo();
        }

        protected void gridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            gridView1.EditIndex = e.NewEditIndex;
        }

        protected void gridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gridView1.PageIndex = e.NewPageIndex;
            getInfo();
        }
        protected void drdnPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {

            gridView1.PageSize = int.Parse(drdnPageSize.SelectedValue);
            getInfo();
        }

        protected void btnBatchAction_Click(object sender, EventArgs e)
        {
            // Only the rows on the current grid page are walked, and the hidden field "hid" holds
            // each post id. Values 0 and 1 set the slide flag to true or false, values 2 and 3 do
            // the same for the comment flag, and value 4 calls postsDelete.
            for (int i = 0; i < gridView1.Rows.Count; i++)
            {
                CheckBox chkBatchAction = (CheckBox)gridView1.Rows[i].FindControl("chkBatchAction");
                HiddenField hid = (HiddenField)gridView1.Rows[i].FindControl("hid");
                if (chkBatchAction.Checked)
                {
                    if (drdlBatchAction.SelectedValue == "0")
                    {
                        repo.postsSlideAllow(hid.Value,true);
                    }
                    else if (drdlBatchAction.SelectedValue == "1")
                    {
                        repo.postsSlideAllow(hid.Value,false);
                    }
                    else if (drdlBatchAction.SelectedValue == "2")
                    {
                        repo.postsCommentAllow(hid.Value,true);
                    }
                    else if (drdlBatchAction.SelectedValue == "3")
                    {
                        repo.postsCommentAllow(hid.Value,false);
                    }
                    else if (drdlBatchAction.SelectedValue == "4")
                    {
                        // This delete goes straight to the repository, without the confirmation
                        // page and the file archiving that AdminDeletePost does.
                        repo.postsDelete(hid.Value);
                    }

                }
            }
            getInfo();
        }

        protected void drdlFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            getInfo();
        }
    }
}
