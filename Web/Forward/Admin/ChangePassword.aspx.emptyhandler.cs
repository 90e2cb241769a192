/*
 * Lets a signed-in user change their password and sends an HTML notice by mail. Page_Load sends
 * visitors without a "uid" session value to the logout page. Otherwise it fills the login id box
 * from a business-layer lookup. The submit click runs ChangePassword, which passes the trimmed box
 * values to the business layer and treats only the exact string "true" as success. On success it
 * mails the notice through Triggermail, alerts the user and sends the browser to the logout page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
public partial class Forward_Admin_ChangePassword : System.Web.UI.Page
{
    
    BusinessLayer.BuyerProfile buyerprofile = new BusinessLayer.BuyerProfile();
    BusinessLayer.BuyerPasswordManager buyerpasswordmanager = new BusinessLayer.BuyerPasswordManager();
    #region Events
    /// <summary>
    /// Runs on every request, postbacks included, and ASP.NET calls it before click handlers. So
    /// the login id box is refilled from the lookup before ChangePassword reads it, replacing
    /// whatever the browser posted.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["uid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            // Stops the lookup below from running without a uid, where Session["uid"].ToString()
            // would throw.
            return;
        }

        txtloginid.Focus();
        BusinessLayer.UserLoginn objuserLoginn1 = new BusinessLayer.UserLoginn();
        // A session value that is not a whole number makes Convert.ToInt32 throw, and nothing on
        // this page catches it.
        objuserLoginn1.Memberid = Convert.ToInt32(Session["uid"].ToString());
        string whssname = objuserLoginn1.GetIeloginname();
        txtloginid.Text = whssname.ToString();
    }
    #endregion

    protected void ibtnsubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

        ChangePassword();
    }
    /// <summary>
    /// Success is decided by the business-layer call alone. Mail problems never reach the catch
    /// below, because Triggermail handles its own exceptions.
    /// </summary>
    private void ChangePassword()
    {
        try
        {
            BusinessLayer.UserLoginn objuserLoginn = new BusinessLayer.UserLoginn();
            objuserLoginn.UserName = txtloginid.Text.Trim();
            objuserLoginn.Password = txtcurrpass.Text.Trim();
            objuserLoginn.NewPassword = txtnewpass.Text.Trim();
            objuserLoginn.SiteFlag = "CYNENIA";
            string result = objuserLoginn.ChangeBuyerSellerPasswordNEW();
            // The comparison is ordinal and case-sensitive, so "True", "1" or null all take the
            // failure branch.
            if (result == "true")
            {
                // Both password cells get the fixed mask text. Company name and address are read
                // back from the same object after the call returned.
                string mailBody = BuildPasswordChangeMailBody("********", "********", objuserLoginn.Companyname);
                Triggermail("PASSWORD UPDATED", mailBody, objuserLoginn.Email);
                // Distinct script keys ("pwok", "pwfail") let each alert register once per
                // response. The relative path climbs two folders to reach the logout page.
                ClientScript.RegisterStartupScript(this.GetType(), "pwok", "alert('Password changed successfully. You need to relogin website.');window.location='../../Indexlogout.aspx';", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "pwfail", "alert('Sorry!!! Password not changed');", true);
            }

        }
        catch (Exception ex)
        {
            
            // Catches failures from building the request or the business-layer call and shows a
            // generic message in place of either alert.
            lblMessage.Text = "Something went wrong. Please try again.";
        }
    }
    protected void ImgBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Response.Redirect("..\\HomepageSupplier.aspx");
    }
    protected void ibtnChangePassword_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

    }
    /// <summary>
    /// Sends over plain SMTP on port 25 with the process's default credentials.
    /// MailAddressCollection.Add accepts a comma-separated list, so several addresses in one string
    /// each get the message. Any exception, such as a null or badly formed address, is swallowed,
    /// so the caller goes on to its success alert.
    /// </summary>
    private void Triggermail(string subject, string body, string toAddresses)
    {
        try
        {
            using (SmtpClient smtpClient = new SmtpClient("203.0.113.25"))
            {
                smtpClient.UseDefaultCredentials = true;
                smtpClient.Port = 25;
                using (MailMessage mailMessage = new MailMessage())
                {
                    mailMessage.IsBodyHtml = true;
                    mailMessage.From = new MailAddress("noreply@contoso-auctions.example");
                    mailMessage.Subject = subject;
                    mailMessage.Body = body;
                    mailMessage.To.Add(toAddresses);
                    smtpClient.Send(mailMessage);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Every inserted value is HTML-encoded, so markup characters appear as text; a company name
    /// "A&amp;B" is written as "A&amp;amp;B".
    /// </summary>
    private string BuildPasswordChangeMailBody(string oldPassword, string newPassword, string Companyname)
    {
        return "<body style=\"margin:0;padding:0;font-family:Segoe UI,Arial,sans-serif;background:#f4f4f4;\">" +
               "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"background:#f4f4f4;padding:20px 0;\"><tr><td align=\"center\">" +
               "<table width=\"500\" cellpadding=\"0\" cellspacing=\"0\" style=\"background:#ffffff;border-radius:6px;overflow:hidden;border:1px solid #ddd;\">" +
               "<tr><td style=\"background:#004101;padding:16px 24px;text-align:center;\"><span style=\"color:#fff;font-size:18px;font-weight:bold;\">Password Updated</span></td></tr>" +
               "<tr><td style=\"padding:24px;\">" +
               "<p style=\"font-size:15px;color:#333;margin:0 0 12px;\">Dear " + System.Web.HttpUtility.HtmlEncode(Companyname) + ",</p>" +
               "<p style=\"font-size:14px;color:#333;line-height:1.5;margin:0 0 20px;\">Password has been updated. Details are shown below.</p>" +
               "<table width=\"100%\" cellpadding=\"8\" cellspacing=\"0\" style=\"border-collapse:collapse;margin-bottom:20px;\">" +
               "<tr><td align=\"center\" style=\"background:#f8f8f8;border:1px solid #e0e0e0;font-size:13px;font-weight:bold;color:#555;text-align:center;width:40%;\">Old Password</td>" +
               "<td align=\"center\" style=\"border:1px solid #e0e0e0;font-size:13px;color:#333;text-align:center;\">" + System.Web.HttpUtility.HtmlEncode(oldPassword) + "</td></tr>" +
               "<tr><td align=\"center\" style=\"background:#f8f8f8;border:1px solid #e0e0e0;font-size:16px;font-weight:bold;color:#555;text-align:center;\">New Password</td>" +
               "<td align=\"center\" style=\"border:1px solid #e0e0e0;font-size:16px;color:#333;text-align:center;\">" + System.Web.HttpUtility.HtmlEncode(newPassword) + "</td></tr>" +
               "</table>" +
               "<p style=\"font-size:14px;color:#333;margin:0;\">Regards,<br /><b>Contoso Industries</b><br /><a href=\"https://auctions.contoso-auctions.example/\">auctions.contoso-auctions.example</a></p>" +
               "</td></tr>" +
               "<tr><td style=\"background:#f8f8f8;padding:12px 24px;border-top:1px solid #eee;text-align:center;\"><span style=\"font-size:11px;color:#999;\">This is an automated email, please do not reply.</span></td></tr>" +
               "</table></td></tr></table></body>";
    }

}
