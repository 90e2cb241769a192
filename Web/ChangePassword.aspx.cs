/*
 * Handles the change-password form: on submit it copies the typed user name, new password and old
 * password into a PasswordManager, calls ChangeUserPassword, and shows a browser alert with the
 * outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class UserChangePassword : System.Web.UI.Page
{
    int result = 0;
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    PasswordManager passwordmanager;
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        passwordmanager = new PasswordManager();
        passwordmanager.UserName = txtUserName.Text.ToString();
        passwordmanager.NewPassword = txtNewPassword.Text.ToString();
        passwordmanager.OldPassword = txtOldPassword.Text.ToString();
        result = passwordmanager.ChangeUserPassword();
        // Only a return value of 1 counts as success; zero or any other value shows the same
        // generic error, so the user is not told which field was wrong.
        if (result == 1)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Information", "<SCRIPT LANGUAGE='javascript'>window.alert('Your Password has been changed.');</script>");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Invalid information. Please try again.');</script>");
        }

    }
}
