/*
 * Drives a member's first login with three panel controls: activation code, registered email, and
 * change password. A valid activation code stores the member id in session and shows the
 * change-password panel. Submitting an email asks the business layer for a generated password,
 * then mails it with a link back to this page that carries an lgncd value. Changing the password
 * needs the member id in session and a passing strength flag. On success it sets the session user
 * and a fresh AuthToken in both session and cookie, then redirects home.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Web.Configuration;
using AjaxControlToolkit;
using System.Net.Mail;
using System.Security.Cryptography;

public partial class Forward_FirstLogin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // An lgncd value shows the change-password panel, but the session check below runs
            // afterwards and sets all three panels again. On first load, therefore, the presence
            // of a member id decides what is visible.
            if (Request.QueryString.Count > 0)
            {
                if (Request.QueryString["lgncd"].ToString() != string.Empty)
                {
                    tdchangepassword.Visible = true;
                    tbfirstlogincode.Visible = false;
                    tbregemail.Visible = false;
                }
                else
                {
                    tbfirstlogincode.Visible = true;
                    tbregemail.Visible = true;
                    tdchangepassword.Visible = false;
                }
            }
            if (Session["MemberId"] != null && Session["MemberId"].ToString() != string.Empty)
            {
                tdchangepassword.Visible = true;
                tbfirstlogincode.Visible = false;
                tbregemail.Visible = false;
            }
            else
            {
                tdchangepassword.Visible = false;
                tbfirstlogincode.Visible = true;
                tbregemail.Visible = true;
            }
        }
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        BusinessLayer.UserLoginn userlogin = new BusinessLayer.UserLoginn();
        userlogin.Autopass = txtactivationcode.Text;
        // A non-zero result is taken as the member id that matches the activation code; zero means
        // no match.
        int result = userlogin.CheckAutopassword();
        if (result != 0)
        {
            Session["Memberid"] = result.ToString();
            tbfirstlogincode.Visible = false;
            tbregemail.Visible = false;
            tdchangepassword.Visible = true;
        }
        else
        {
            Master.InlineError.SetErrorMessage("Invalid activation code.");
            tbfirstlogincode.Visible = true;
            tbregemail.Visible = true;
            tdchangepassword.Visible = false;
        }
    }
    protected void ibtnemailsubmit_Click(object sender, ImageClickEventArgs e)
    {
        BusinessLayer.UserLoginn userlogin = new BusinessLayer.UserLoginn();

        userlogin.Autopass = txtactivationcode.Text;//to get sure user data(autopass) is valid
        userlogin.Email = txtemail.Text;
        string Randomstring = string.Empty;
        string password = string.Empty;
        int result = 0;
        // Success needs all three outputs: a non-zero result, a non-empty random string and a
        // non-empty password. Only the password is passed to Sendmail.
        userlogin.CheckValidEmailid(out Randomstring, out password, out result);
        if (result != 0 && Randomstring != string.Empty && password != string.Empty)
        {
            Sendmail(password);
            tbfirstlogincode.Visible = true;
            tbregemail.Visible = true;
            tdchangepassword.Visible = false;
            Master.InlineError.SetSuccessMessage("Password sent to you registered email address successfully.");
        }
        else
        {
            Master.InlineError.SetErrorMessage("Invalid emailid.");
            tbfirstlogincode.Visible = true;
            tbregemail.Visible = true;
            tdchangepassword.Visible = false;
        }
    }
    protected void ibtnSubmitpass_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            DataSet ds = new DataSet();
            BusinessLayer.PasswordManager pswdmanger = new BusinessLayer.PasswordManager();
            pswdmanger.Memberid = Convert.ToInt32(Session["Memberid"]);
            // Spaces anywhere in the new password are removed, not just trimmed from the ends; for
            // example, " ab c1! " becomes "abc1!".
            pswdmanger.NewPassword = txtNewPassword.Text.ToString().Trim().Replace(" ", "");
            pswdmanger.OldPassword = txtOldPassword.Text.ToString();
            // The change is attempted only when the strength control's value is exactly "true";
            // otherwise only the alert is registered.
            if (passwordstrengthid.Value == "true")
            {
                ds = pswdmanger.ChangeUserPasswordAtFirstLogin();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Password must containMinimum 8 characters atleast 1 Alphabet, 1 Number and 1 Special Character');</script>", false);
            }
            // A first cell of "0" from the business layer means the old password did not match.
            // Any other value is a success row carrying the Memberid and Icname columns.
            if (ds.Tables[0].Rows[0][0].ToString() != "0")
            {
                HttpContext.Current.Session["uid"] = ds.Tables[0].Rows[0]["Memberid"].ToString();
                HttpContext.Current.Session["UserName"] = ds.Tables[0].Rows[0]["Icname"].ToString();
                // One new GUID is written to both session and cookie under AuthToken, so both hold
                // the same value.
                string MachineId = System.Guid.NewGuid().ToString();
                Session["AuthToken"] = MachineId;
                Response.Cookies["AuthToken"].Value = MachineId;

                Response.Redirect("Home.aspx");
            }
            else if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Incorrect existing password');</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Password not changed');</script>");
            }
        }
        catch
        {
        }
    }
    private void Sendmail(string password)
    {
        SmtpClient SmtpServer = new SmtpClient();
        MailMessage mail = new MailMessage();
        string Randomstring;
        // lgncd is read from Session["Randomstring"], and Convert.ToString gives an empty string
        // when that entry is absent. The link points back to this page's path, and Page_Load shows
        // the change-password panel for a non-empty lgncd.
        Randomstring = Convert.ToString(Session["Randomstring"]);
        string mes = "<p><h1>Welcome to vendor.example</h1></p> Your Password is :" + password + "<br /></h2><br>";
        mes += "<p>Please click to following link or visit to www.vendor.example to login to your account.</p><p>Thank you.</p>";
        mes = mes + "<A HREF=" + Request.Url.GetLeftPart(UriPartial.Path) + "?lgncd=" + Randomstring + "> Click here</a> to login";
        mail = new MailMessage("accounts@vendor.example", txtemail.Text, "Password for Vendor.example!", mes);
        mail.IsBodyHtml = true;
        mail.Priority = MailPriority.High;
        SmtpServer.Send(mail);
    }
}
