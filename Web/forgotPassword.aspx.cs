/*
 * Lets a user recover their password by login name and email. Each page load first applies a
 * per-address rate limit. Page_Init and Page_PreLoad bind view state to an anti-XSRF token cookie
 * and reject postbacks whose token or user name no longer match. On retrieval the stored email
 * must equal the typed one before the stored password is mailed, and the page's own URL picks
 * between the default configured SMTP client and an explicitly configured relay.
 */
using System;
using System.Web;
using System.Web.UI;
using BusinessLayer;
using System.Data;
using System.Net;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Net.Mail;

public partial class forgotPassword : System.Web.UI.Page
{
    PasswordManager passwordmanager = new PasswordManager();
    #region constant values

    private const string AntiXsrfTokenKey = "__AntiXsrfToken";
    private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";
    #endregion
    int result = 0;
    string _antiXsrfTokenValue;
    protected void Page_Load(object sender, EventArgs e)
    {
        string ipAddress;
        // The limit is keyed on the direct client address. TryAcquire receives that address and
        // 20, and a false result ends the request with HTTP 429 before any button handler runs.
        ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();
        RateLimiter rateLimiter = new RateLimiter();

        bool isUnderRateLimit = rateLimiter.TryAcquire(ipAddress, 20);

        if (!isUnderRateLimit)

        {
            throw new HttpException(429, "Too many requests. Please try again later.");
        }
    }

    protected void ibtnRetrive_Click(object sender, ImageClickEventArgs e)
    {
        retriveForgotPassword();
    }
    private void retriveForgotPassword()
    {
        string LoginName = Server.UrlEncode(txtUserName.Text.ToString());
        // The typed name is URL-decoded before lookup, so a sequence such as "%41" in it reaches
        // the business layer as "A".
        passwordmanager.UserName = Server.UrlDecode(txtUserName.Text.ToString());
        DataTable dt = new DataTable();
        dt = passwordmanager.getemailidPassword();
        if (dt.Rows.Count > 0)
        {
            // Both sides are trimmed but compared case-sensitively, so typing "Abc" against a
            // stored "abc" is rejected.
            if (dt.Rows[0]["EmailAddress"].ToString().Trim() != txtEmailId.Text.Trim())
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Information", "<SCRIPT LANGUAGE='javascript'>window.alert('You Have entered wrong login name or email ID. Kindly Contact system administrator for more details.');</script>");
                return;
            }
            // This check is reached only after the typed email matched, so a stored "-" or blank
            // address is reported as unavailable only when the user typed that same value.
            if (dt.Rows[0]["EmailAddress"].ToString() == "-" || dt.Rows[0]["EmailAddress"].ToString() == null || dt.Rows[0]["EmailAddress"].ToString().Trim() == "")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Information", "<SCRIPT LANGUAGE='javascript'>window.alert('Your email id is not available.Kindly Contact system administrator for more details.');</script>");
                return;
            }
            string email = dt.Rows[0]["EmailAddress"].ToString();
            string password = dt.Rows[0]["IePassword"].ToString();
            string subject = "Retrieve Your Password";
            string msg = "Dear " + txtUserName.Text + @", <br/><br/><html><p style=font-weight:bold>Website :-  https://auction.example </br>Your Login Details for the Auction Engine website is:</p><br/></html><html><table border=1><tr><td style=font-weight:bold>Loginname:-</td><td> " + txtUserName.Text + "</td></tr><tr><td style=font-weight:bold>Password:-</td><td>" + password + "</td></tr></table></html><br/><br/>With Regards,<br/>Auction Engine Team</br>";

            string CurrentURL = Request.Url.AbsoluteUri;
            // Requests whose URL contains "localhost" or the fixed prefix in this test go through
            // Triggermailsynise; every other host uses Triggermail.
            if (CurrentURL.Contains("localhost") || CurrentURL.Contains("https://vendor.example/auction/"))
                Triggermailsynise(subject, msg, email);
            else
                Triggermail(subject, msg, email);

            ClientScript.RegisterStartupScript(this.GetType(), "Information", "<SCRIPT LANGUAGE='javascript'>window.alert('Your Password has been sent to by  E-mail Id successfully.!!');</script>");
            txtUserName.Text = "";
            txtEmailId.Text = "";

        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Information", "<SCRIPT LANGUAGE='javascript'>window.alert('Invalid information. Please try again.');</script>");
        }
    }
    protected void Page_Init(object sender, EventArgs e)
    {
        // The code below helps to protect against XSRF attacks
        var requestCookie = Request.Cookies[AntiXsrfTokenKey];
        Guid requestCookieGuidValue;
        if (requestCookie != null && Guid.TryParse(requestCookie.Value, out requestCookieGuidValue))
        {
            // Use the Anti-XSRF token from the cookie
            _antiXsrfTokenValue = requestCookie.Value;
            // Setting ViewStateUserKey makes ASP.NET tie the view state MAC to this token, so view
            // state issued under a different token fails validation on postback.
            Page.ViewStateUserKey = _antiXsrfTokenValue;
        }
        else
        {
            // Generate a new Anti-XSRF token and save to the cookie
            _antiXsrfTokenValue = Guid.NewGuid().ToString("N");
            Page.ViewStateUserKey = _antiXsrfTokenValue;

            var responseCookie = new HttpCookie(AntiXsrfTokenKey)
            {
                HttpOnly = true,
                Value = _antiXsrfTokenValue
            };
            // The cookie is marked Secure only when forms authentication requires SSL and this
            // request itself came over HTTPS.
            if (FormsAuthentication.RequireSSL && Request.IsSecureConnection)
            {
                responseCookie.Secure = true;
            }
            Response.Cookies.Set(responseCookie);
        }

        // PreLoad fires after view state is restored, so the handler can compare the stored token
        // before Load and control events run.
        Page.PreLoad += Page_PreLoad;

    }
    protected void Page_PreLoad(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Set Anti-XSRF token
            ViewState[AntiXsrfTokenKey] = Page.ViewStateUserKey;
            // An anonymous user's name may be empty or null; a null is stored as an empty string,
            // so the later comparison treats both cases alike.
            ViewState[AntiXsrfUserNameKey] = Context.User.Identity.Name ?? String.Empty;
        }
        else
        {
            // Validate the Anti-XSRF token
            if ((string)ViewState[AntiXsrfTokenKey] != _antiXsrfTokenValue
                || (string)ViewState[AntiXsrfUserNameKey] != (Context.User.Identity.Name ?? String.Empty))
            {
                // A mismatch in either stored value throws before any click handler runs, for
                // example when a form is posted back after the token cookie was replaced.
                throw new InvalidOperationException("Validation of Anti-XSRF token failed.");
            }
        }
    }

    protected void ibtnback_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/index.aspx");

    }
    private void Triggermail(string subject, string body, string useremail)
    {
        HttpContext context = HttpContext.Current;
        // The parameterless SmtpClient takes its host, port and credentials from the application's
        // mail settings in configuration.
        System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient();
        System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
        mail.IsBodyHtml = true;
        mail.From = new System.Net.Mail.MailAddress("noreply@auction.example");
        mail.Subject = subject;
        mail.Body = body;
        mail.To.Add(useremail);
        SmtpServer.Send(mail);
        mail.Dispose();
    }
    private void Triggermailsynise(string subject, string body, string useremail)
    {
        try
        {
            MailMessage mail = new MailMessage();

            // This route sets the host, port 587 and an API-key credential from app settings in
            // code. It also sends a blind copy of every message to a fixed archive address.
            System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient("smtp.sendgrid.net");

            mail.From = new System.Net.Mail.MailAddress("noreply@vendor.example");
            mail.To.Add(useremail.ToString());
            mail.Bcc.Add("archive@vendor.example");
            mail.Subject = subject.ToString();
            mail.Body = body.ToString();
            SmtpServer.Port = 587;
            SmtpServer.Credentials = new System.Net.NetworkCredential("apikey", WebConfigurationManager.AppSettings["SendGridApiKey"]);
            mail.IsBodyHtml = true;
            SmtpServer.EnableSsl = false;
            SmtpServer.Send(mail);
        }
        catch (Exception ex)
        {
            // The bare throw rethrows the original exception with its stack trace, so send
            // failures reach the caller unchanged.
            throw;
        }
    }

}
