/*
 * Registers a new admin account from the form fields and offers a separate check of username
 * availability. Both paths report through the master page's InlineError control. A successful
 * registration clears every field with ClearControls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Admin_Reg_admin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            // Redirect already ends the request. The return keeps Page_Load from going on if it
            // did not.
            return;
        }
    }

    protected void lbtnChkavailable_Click(object sender, EventArgs e)
    {
        CheckUsername();
    }

    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        AddAdminMemeber();
    }

    protected void CheckUsername()
    {
        try
        {
            string strS = string.Empty;
            BLadminLogin objadminlogin = new BLadminLogin();
            if (txtUsername.Text.Trim() != string.Empty)
            {
                objadminlogin.UserName = txtUsername.Text.Trim();
                strS = objadminlogin.Checkusername();
                // Checkusername answers "Yes" when the name is taken. Any other answer is shown as
                // available.
                if (strS == "Yes")
                {
                    lblavailableusername.Text = "Username already exists";
                    lblavailableusername.ForeColor = System.Drawing.Color.Red;
                    lblavailableusername.Font.Name = "Century";
                }
                else
                {
                    lblavailableusername.Text = "Username available";
                    lblavailableusername.ForeColor = System.Drawing.Color.Green;
                    lblavailableusername.Font.Name = "Century";
                }
            }
            else
            {
                lblavailableusername.Text = "Please enter username";
                lblavailableusername.ForeColor = System.Drawing.Color.Red;
                lblavailableusername.Font.Name = "Century";
                // Only the blank-name message sets a 10pt font size. The other two messages keep
                // the label's current size.
                lblavailableusername.Font.Size = FontUnit.Parse("10pt");
            }
        }
        catch (Exception ex)
        {
            Master.InlineError.SetErrorMessage(ex.Message);
        }
    }

    protected void AddAdminMemeber()
    {
        try
        {

            string strResult = string.Empty;
            BLfaadminReg objadminreg = new BLfaadminReg();
            objadminreg.FirstName = txtFirstname.Text.Trim();
            objadminreg.LastName = txtLastname.Text.Trim();
            objadminreg.Username = txtUsername.Text.Trim();
            objadminreg.Password = txtPassword.Text.Trim();
            objadminreg.ContactNo = txtContactnumber.Text.Trim();

            // GetFAAdminRegistration returns "True", with a capital T, on success. Any other
            // string is shown as the error text itself.
            strResult = objadminreg.GetFAAdminRegistration();

            if (strResult == "True")
            {
                Master.InlineError.SetSuccessMessage("Admin user registered successfully.");
                ClearControls();
            }
            else
            {
                Master.InlineError.SetErrorMessage(strResult);
            }
        }
        catch (Exception ex)
        {
            // The exception message is shown through the same control, and the form fields keep
            // their values.
            Master.InlineError.SetErrorMessage(ex.Message);


        }
    }

    protected void ClearControls()
    {
        txtFirstname.Text = string.Empty;
        txtLastname.Text = string.Empty;
        txtUsername.Text = string.Empty;
        txtPassword.Text = string.Empty;
        // The confirm box and the availability label are cleared as well, although neither is
        // passed to GetFAAdminRegistration.
        txtConfirmpassword.Text = string.Empty;
        txtContactnumber.Text = string.Empty;
        lblavailableusername.Text = string.Empty;
    }
}
