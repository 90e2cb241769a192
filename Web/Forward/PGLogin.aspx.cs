/*
 * Handles a second login step for a purchasing group. A member already in session enters a
 * username and password, which are checked against the group id held in session. On first load,
 * anyone without a MemberId session value is sent to the logout page. Clicking the login image
 * runs the check, which either redirects to the supplier auction type page or shows an error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using System.Data.SqlClient;
using System.Web.Services;

public class Forward_PGLogin : System.Web.UI.Page
{
    protected Label lblmessage;
    protected TextBox txtUsername;
    protected RequiredFieldValidator rfvUsername;
    protected TextBox txtPassword;
    protected RequiredFieldValidator rfvPassword;
    protected Label Label1;
    protected ImageButton IbtnLogin;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // This runs only on the first request, so postbacks skip the session test.
            if (Session["MemberId"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
            object Id = Session["purgpid"];
        }
    }

    protected void IbtnLogin_Click(object sender, ImageClickEventArgs e)
    {
        UserLoginCheck();
    }

    private void UserLoginCheck()
    {
        try
        {
            // Convert.ToString turns a missing session value into an empty string rather than
            // null, so the check still runs, with an empty group id.
            string Id = Convert.ToString(Session["purgpid"]);

            UserLoginn objLogin = new UserLoginn();
            string strloginStatus = string.Empty;
            objLogin.UserName = txtUsername.Text.Trim();
            objLogin.Password = txtPassword.Text.Trim();
            objLogin.PurchasingGroupId = Id;
            strloginStatus = objLogin.GetValidloginForPG();
            // Any returned text other than this exact message counts as a valid login, including
            // an empty string.
            if (strloginStatus != "Invalid UserName or Password.")
            {
                lblmessage.Text = string.Empty;
                Response.Redirect("../Forward/supplier/AuctionType.aspx");
            }
            else
            {
                lblmessage.Text = "Invalid Username/Password";
                lblmessage.CssClass = "Error";
                txtUsername.Text = string.Empty;
                txtPassword.Text = string.Empty;
                txtUsername.Focus();
            }
        }
        catch (Exception)
        {

        }
        finally
        {
            // This runs on every path, so both boxes are cleared and focus returns to the username
            // field after an error or a failed check as well.
            txtUsername.Text = string.Empty;
            txtPassword.Text = string.Empty;
            txtUsername.Focus();
        }
    }
}
