/*
 * Handles market-maker sign-in: the login button first checks the typed captcha against the code
 * held in session, then asks the business layer to validate the trimmed username and password. Any
 * result other than the exact invalid-credentials message redirects to MarketMaker.aspx; otherwise
 * an alert is shown. Session keeps the captcha code under ImageID and the entered name under
 * LoginName.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Data;
using BusinessLayer;

public partial class Forward_Marketmaker_MMLogin : System.Web.UI.Page
{
    BLProductRegistration objproductregistration = new BLProductRegistration();
    DataTable dtMatSubCat;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            pnlCaptcha.Visible = true;
        }
    }

    protected void IbtnLogin_Click(object sender, ImageClickEventArgs e)
    {

        MMLoginCheck();

    }

    private void MMLoginCheck()
    {
        try
        {
            string result = string.Empty;
            BusinessLayer.MarketMakerLogin objMMLogin = new BusinessLayer.MarketMakerLogin();
            objMMLogin.UserName = txtUsername.Text.Trim();
            // LoginName is stored before the captcha and credential checks and is cleared only
            // when the credentials fail.
            Session["LoginName"] = txtUsername.Text.Trim();
            objMMLogin.Password = txtPassword.Text.Trim();

            if (txtCaptcha.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page,this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter captcha code!');</script>", false);
                return;
            }

            if (txtCaptcha.Text.ToString() != Session["ImageID"].ToString())
            {
                ScriptManager.RegisterStartupScript(this.Page,this.GetType(), "temp", "<script type='text/javascript'> alert('Invalid captcha code!');</script>", false);
                txtCaptcha.Text = "";
                return;
            }

            // Removing the matched code means the same captcha cannot be reused for another
            // attempt.
            Session.Remove("ImageID");
            result = objMMLogin.GetValidMMLogin();
            // Success means any result except this exact message.
            if (result != "Invalid UserName or Password.")
            {
                // Passing false lets the request go on, so the finally block still runs.
                Response.Redirect("MarketMaker.aspx", false);
            }
            else
            {
                Session["LoginName"] = null;

                ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Sorry, invalid Username or Password .');</script>");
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
            // Runs on every path, including the early captcha returns.
            txtUsername.Text = string.Empty;
            txtPassword.Text = string.Empty;
            txtUsername.Focus();
        }

    }
}
