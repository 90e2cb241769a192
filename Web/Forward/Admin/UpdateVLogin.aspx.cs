/*
 * Admin page that updates the view login name and password. Both boxes must be filled; values are
 * trimmed before being saved through VLogin, and the boxes are cleared only when UpdateVloginData
 * returns true.
 */
using BusinessLayer;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_UpdateVLogin : System.Web.UI.Page
{
    VLogin vLogin = new VLogin();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)//For Authentication
        {
            Response.Redirect("adminlogout.aspx");
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The emptiness check runs before trimming, so a box holding only spaces passes and is
        // saved as an empty string.
        if (txtLogin.Text == string.Empty || txtPassword.Text == string.Empty)
        {
            Page.RegisterClientScriptBlock("Message", "<script language=javascript>alert('Please enter View Login and Password.');</script>");
            return;
        }
        vLogin.LName = txtLogin.Text.Trim();
        vLogin.LPwd = txtPassword.Text.Trim();
        // On a false result the boxes keep their text and no message is shown.
        if (vLogin.UpdateVloginData())
        {
            txtLogin.Text = "";
            txtPassword.Text = "";
            Page.RegisterClientScriptBlock("Message", "<script language=javascript>alert('Successfully Updated.');</script>");
        }
    
    }






}
