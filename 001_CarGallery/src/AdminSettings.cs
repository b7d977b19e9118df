/*
 * Account settings for the session user. The first load shows the stored name. Save either updates
 * the name alone or, when a new password is typed, checks it and then changes the password as
 * well. Messages go to lblMsg, in green on success and in red on failure.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace CarGallery
{
    public class AdminSettings : System.Web.UI.Page
    {
        DatabaseRepository repo;
        string sess;
        protected TextBox txtName;
        protected TextBox txtCurrentPass;
        protected TextBox txtNewPass;
        protected TextBox txtNewPassConfirm;
        protected Label lblMsg;
        protected Button btnSave;
        protected Button btnCancel;
        public mstr2 Master
        {
            get { return (mstr2)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null || Session["username"].ToString() == "") Response.Redirect("Default.aspx");
            sess = Session["username"].ToString();
            repo = new DatabaseRepository();
            // The name is loaded only on the first request, so a name typed before a postback is
            // kept.
            if (!IsPostBack) txtName.Text = repo.getName(sess);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The checks run in a fixed order and the first failing one sets the message: the
            // current password through isUserExist, then the length, then the confirmation, then
            // the name. For example, a wrong current password with a three-letter new one reports
            // the wrong password.
            if (txtNewPass.Text != "")
            {
                if (repo.isUserExist(sess, txtCurrentPass.Text))
                {
                    // Five characters already pass this test.
                    if (txtNewPass.Text.Length >= 5)
                    {
                        if (txtNewPass.Text == txtNewPassConfirm.Text)
                        {
                            if (txtName.Text != "")
                            {
                                // The name and password are saved only after every check passes,
                                // so a failed check saves neither.
                                repo.updateName(sess, txtName.Text);
                                repo.updatePassword(sess, txtNewPass.Text);
                                lblMsg.ForeColor = Color.Green;
                                lblMsg.Text = "Changes are saved.";
                            }
                            else
                            {
                                lblMsg.ForeColor = Color.Red;
                                lblMsg.Text = "Name is required !";
                            }
                        }
                        else
                        {
                            lblMsg.ForeColor = Color.Red;
                            lblMsg.Text = "New password and Confirm Password are not mach !";
                        }
                    }
                    else
                    {
                        lblMsg.ForeColor = Color.Red;
                        lblMsg.Text = "Password must be more than 5 characters !";
                    }
                }
                else
                {
                    lblMsg.ForeColor = Color.Red;
                    lblMsg.Text = "Current Password is Wrong !";
                }
            }
            else if (txtName.Text != "")
            {
                repo.updateName(sess, txtName.Text);
                lblMsg.ForeColor = Color.Green;
                lblMsg.Text = "Changes are saved.";
            }
            else
            {
                lblMsg.ForeColor = Color.Red;
                lblMsg.Text = "Name is required !";
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
           // Redirecting to the same page starts a fresh request, which reloads the stored name
           // and drops any unsaved input.
           Response.Redirect("AdminSettings.aspx");
        }

    }
}
