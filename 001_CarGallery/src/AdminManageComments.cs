/*
 * Admin grid of comments, filtered by a dropdown value and an optional post id, and loaded by
 * getInfo from DatabaseRepository.commentsManage. Row commands either confirm a comment or pass
 * its id to AdminDeleteComment.aspx through Session["comment_id"]. The batch button applies one
 * action to every checked row. Each handler that changes data or paging calls getInfo again to
 * rebind the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarGallery
{
    public class AdminManageComments : System.Web.UI.Page
    {
        DatabaseRepository repo;
        string sess;
        protected DropDownList drdlFilter;
        protected TextBox txtPostID;
        protected Button btnFilter;
        protected DropDownList drdnPageSize;
        protected GridView gridView1;
        protected DropDownList drdlBatchAction;
        protected Button btnBatchAction;

        void getInfo()
        {
            // The filter dropdown's values must parse as integers, or int.Parse throws.
            gridView1.DataSource = repo.commentsManage(int.Parse(drdlFilter.SelectedValue) , txtPostID.Text);
            gridView1.DataBind();
        }

        // All Delete and Edit Actions are available
        protected void Page_Load(object sender, EventArgs e)
        {
            repo = new DatabaseRepository();
            // Convert.ToString turns a missing session value into "", so both a null and an empty
            // user reach the redirect.
            sess = Convert.ToString(Session["username"]);
            if (sess != "")
            { 
                // The grid is bound only on the first request; postbacks rely on its view state
                // until a handler rebinds it.
                if (!IsPostBack) getInfo(); 
            }
            else Response.Redirect("~/Login.aspx");
        }

        protected void gridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                Session["comment_id"] = e.CommandArgument;
                // The redirect ends the request, so the rebind below runs only for the other
                // commands.
                Response.Redirect("AdminDeleteComment.aspx");
            }
            else if(e.CommandName=="Confirm") repo.commentConfirm(1,e.CommandArgument.ToString(), Session["username"].ToString());
            gridView1.DataSource = null;
            gridView1.DataBind();
            getInfo();
        }

        protected void gridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Sets only the edit index, without rebinding.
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
            // Rows holds only the rows on the current grid page, so checked rows on other pages
            // are not touched. Each row's hidden field "hid" carries the comment id. Dropdown
            // value 0 calls commentConfirm with 2, value 1 calls it with 3, and value 2 deletes
            // the comment.
            for (int i = 0; i < gridView1.Rows.Count; i++)
            {
                CheckBox chkBatchAction = (CheckBox)gridView1.Rows[i].FindControl("chkBatchAction");
                HiddenField hid = (HiddenField)gridView1.Rows[i].FindControl("hid");
                if (chkBatchAction.Checked)
                {
                    if (drdlBatchAction.SelectedValue == "0")
                    {
                        repo.commentConfirm(2, hid.Value, Session["username"].ToString());
                    }
                    else if (drdlBatchAction.SelectedValue == "1")
                    {
                        repo.commentConfirm(3, hid.Value, Session["username"].ToString());
                    }
                    else if (drdlBatchAction.SelectedValue == "2")
                    {
                        repo.commentDelete(hid.Value);
                    }

                }
            }
            getInfo();
        }

        protected void btnFilter_Click(object sender, EventArgs e)
        {
            getInfo();
        }


    }
}
