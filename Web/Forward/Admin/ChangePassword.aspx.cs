/*
 * Lets a signed-in supplier change their login password. The first load fills the login id from
 * the session's member id. Submit passes the current and new passwords to the business layer and,
 * on success, shows an alert that sends the browser to the logout page. A site flag derived from
 * the request URL is sent with the change and also decides whether a confirmation email is sent. A
 * mail failure never stops the success alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Net.Mail;

public partial class Forward_Admin_ChangePassword : System.Web.UI.Page
{
    BusinessLayer.BuyerProfile buyerprofile = new BusinessLayer.BuyerProfile();
    BusinessLayer.BuyerPasswordManager buyerpasswordmanager = new BusinessLayer.BuyerPasswordManager();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a supplier id in session the user is sent to the logout page before any control
        // is filled.
        if (Session["Supplierid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            return;
        }

        // Runs only on the first load, so a postback keeps what the user typed in the login box.
        if (!IsPostBack)
        {
            txtloginid.Focus();
            try
            {
                var ul = new BusinessLayer.UserLoginn();
                // A non-numeric session value makes Convert.ToInt32 throw; the catch below turns
                // that, or any failed lookup, into a re-login message.
                ul.Memberid = Convert.ToInt32(Session["Supplierid"]);
                txtloginid.Text = ul.GetIeloginname();
            }
            catch (Exception)
            {
                lblMessage.Text = "Unable to load user details. Please re-login.";
            }
        }

    }

    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Validator failures stop here, so ChangePassword runs only with input that passed the
        // page's validators.
        if (!Page.IsValid) return;
        ChangePassword();
    }

    private void ChangePassword()
    {
        try
        {
            var userLogin = new BusinessLayer.UserLoginn();
            // Surrounding spaces are trimmed from all three inputs, so a password typed with
            // leading or trailing blanks is checked and stored without them.
            userLogin.UserName = txtloginid.Text.Trim();
            userLogin.Password = txtcurrpass.Text.Trim();
            userLogin.NewPassword = txtnewpass.Text.Trim();

            // Determine site flag from current page URL
            string currentUrl = Request.Url.AbsoluteUri;
            // A request URL that contains localhost or the fixed portal address, matched
            // case-insensitively, gives ZENLENO; any other URL gives CYNENIA. For example, a page
            // served from localhost yields ZENLENO, so no confirmation mail is sent.
            string siteFlag = (currentUrl.IndexOf("localhost", StringComparison.OrdinalIgnoreCase) >= 0 ||
                              currentUrl.IndexOf("https://portal-one.example/", StringComparison.OrdinalIgnoreCase) >= 0)
                              ? "ZENLENO" : "CYNENIA";
            userLogin.SiteFlag = siteFlag;

            // Only the exact string "true" counts as success; any other result is reported to the
            // user as a wrong old password.
            string Result = userLogin.ChangeBuyerSellerPasswordNEW();

            if (Result == "true")
            {
                if (siteFlag == "CYNENIA")
                {
                    // Masked placeholders are passed instead of the real passwords, so the mail
                    // confirms the change without carrying either value. Companyname and Email are
                    // read from userLogin after the change call returns.
                    string body = BuildPasswordChangeMailBody("********", "********", userLogin.Companyname);
                    Triggermail("PASSWORD UPDATED", body, userLogin.Email);
                }
                // The alert sends the browser to the logout page so the user signs in again with
                // the new password.
                ClientScript.RegisterStartupScript(this.GetType(), "pwok", "alert('Password changed successfully. You need to relogin website.');window.location='../../Indexlogout.aspx';", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "pwfail", "alert('Enter correct old password');", true);
            }
        }
        catch (Exception)
        {
            lblMessage.Text = "Something went wrong. Please try again.";
        }
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/Forward/Homepage.aspx");
    }

    /// <summary>
    /// Sends one HTML message from a fixed no-reply sender, using the parameterless SmtpClient,
    /// which takes host and port from the application's mail settings. Any error, including a null
    /// or malformed recipient, is swallowed so the caller carries on.
    /// </summary>
    private void Triggermail(string subject, string body, string toAddresses)
    {
        try
        {
            SmtpClient smtpClientObj = new SmtpClient();
            using (smtpClientObj)
            using (MailMessage mailMsg = new MailMessage())
            {
                mailMsg.IsBodyHtml = true;
                mailMsg.From = new MailAddress("noreply@mailer.example");
                mailMsg.Subject = subject;
                mailMsg.Body = body;
                // MailAddressCollection.Add accepts a comma-separated list, so toAddresses may
                // name several recipients.
                mailMsg.To.Add(toAddresses);
                smtpClientObj.Send(mailMsg);
            }
        }
        catch (Exception)
        {
            // Silently fail - don't block the user flow;
        }
    }

    /// <summary>
    /// Builds the confirmation HTML as one concatenated string. Every caller-supplied value goes
    /// through HtmlEncode, so markup in a company name shows as plain text.
    /// </summary>
    private string BuildPasswordChangeMailBody(string oldPassword, string newPassword, string Companyname)
    {
        return "<body style=\"margin:0;padding:0;font-family:Segoe UI,Arial,sans-serif;background:#f4f4f4;\">" +
            "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"background:#f4f4f4;padding:20px 0;\">" +
            "<tr><td align=\"center\">" +
            "<table width=\"500\" cellpadding=\"0\" cellspacing=\"0\" style=\"background:#ffffff;border-radius:6px;overflow:hidden;border:1px solid #ddd;\">" +
            "<tr><td style=\"background:#004101;padding:16px 24px;text-align:center;\">" +
            "<span style=\"color:#fff;font-size:18px;font-weight:bold;\">Password Updated</span>" +
            "</td></tr>" +
            "<tr><td style=\"padding:24px;\">" +
            "<p style=\"font-size:15px;color:#333;margin:0 0 12px;\">Dear " + HttpUtility.HtmlEncode(Companyname) + ",</p>" +
            "<p style=\"font-size:14px;color:#333;line-height:1.5;margin:0 0 20px;\">" +
            "Password has been updated. Details are shown below." +
            "</p>" +
            "<table width=\"100%\" cellpadding=\"8\" cellspacing=\"0\" style=\"border-collapse:collapse;margin-bottom:20px;\">" +
            "<tr><td align=\"center\" style=\"background:#f8f8f8;border:1px solid #e0e0e0;font-size:13px;font-weight:bold;color:#555;text-align:center;width:40%;\">Old Password</td>" +
            "<td align=\"center\" style=\"border:1px solid #e0e0e0;font-size:13px;color:#333;text-align:center;\">" + HttpUtility.HtmlEncode(oldPassword) + "</td></tr>" +
            "<tr><td align=\"center\" style=\"background:#f8f8f8;border:1px solid #e0e0e0;font-size:16px;font-weight:bold;color:#555;text-align:center;\">New Password</td>" +
            "<td align=\"center\" style=\"border:1px solid #e0e0e0;font-size:16px;color:#333;text-align:center;\">" + HttpUtility.HtmlEncode(newPassword) + "</td></tr>" +
            "</table>" +
            "<p style=\"font-size:14px;color:#333;margin:0;\">Regards,<br /><b>Example Metals Limited</b><br /><a href=\"https://auction-portal.example/\">auction-portal.example</a></p>" +
            "</td></tr>" +
            "<tr><td style=\"background:#f8f8f8;padding:12px 24px;border-top:1px solid #eee;text-align:center;\">" +
            "<span style=\"font-size:11px;color:#999;\">This is an automated email, please do not reply.</span>" +
            "</td></tr>" +
            "</table></td></tr></table></body>";
    }
}
