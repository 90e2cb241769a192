/*
 * Drives a one-time-password check for a logged-in member. A generate or resend button makes a
 * four-digit code, stores it in session and through the business layer, and mails it to the
 * address typed in txtMobileno. The verify button compares the four OTP boxes with the session
 * code and, on a match, marks the session verified and redirects to the forward home page. Send
 * counts, expiry and failed attempts come from UserLoginn calls keyed on the session's memberid
 * and AuthToken, and the button handlers consult them before acting. Button enablement and colours
 * show whether a new code may be requested.
 */
using System;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using BusinessLayer;
using System.Data;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Web.Configuration;
using System.Web;
public partial class Forward_otpverification : System.Web.UI.Page
{
    static string otpvalue;


    /// <summary>
    /// Runs only on first load. It sets the enabled button colours, sends members with no session
    /// id to the logout page, and sends members whose CheckValidBuyerSupplier result has rows in
    /// its second table straight to the home page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            btnresend.BackColor = ColorTranslator.FromHtml("#999999");
            btnresend0.BackColor = ColorTranslator.FromHtml("#38761D");
            btnresend0.ForeColor = Color.White;
            btnresend.ForeColor = Color.White;
            if (Session["MemberId"] == null)
            {
                // Response.Redirect ends the request here, so the conversion below never runs on a
                // null session value.
                Response.Redirect("indexlogout.aspx");
            }
            int MemberId = Convert.ToInt32(Session["MemberId"].ToString());
            UserLoginn bll = new UserLoginn();
            bll.Memberid = MemberId;
            DataSet dt = new DataSet();
            dt = bll.CheckValidBuyerSupplier();
            // Tables[1] is the second result set of the call; any row in it skips the OTP step
            // entirely.
            if (dt.Tables[1].Rows.Count > 0)
            {
                Response.Redirect("Forward/Home.aspx");
            }
            
           
        }
    }
    /// <summary>
    /// Reads the SMS API link from the first row of getsmsapilinkas, appends the mobile number,
    /// message text and a JSON format parameter, and issues a GET through GetResponse without
    /// reading the reply; exceptions go back to the caller.
    /// </summary>
    private void SendMsg(string SMS, string Mob)
    {
        try
        {
            DataTable ds = new DataTable();
            RegisterMember.Sender = "STLDOT";
            ds = RegisterMember.getsmsapilinkas();
            // An empty link table makes Rows[0] throw, and that error is rethrown by the catch
            // below.
            string smslink = ds.Rows[0]["APIlink"].ToString();
            String url;
            WebRequest myWebRequest;
            url = smslink + Mob + "&message=" + SMS + "&format=json";
            myWebRequest = WebRequest.Create(url);
            WebResponse myWebResponse = myWebRequest.GetResponse();
        }
        catch (Exception ex)
        {
            throw ex; ;
        }
    }
    /// <summary>
    /// Posts the fixed SOAP envelope below as UTF-8 XML with a SOAPAction header, then writes the
    /// reply, or the server's error reply from a WebException, to the console; other exception
    /// types propagate.
    /// </summary>
    private void SendMsgtsl(string SMS, string Mob)
    {
        string url = "https://sms-gateway.client.example/InstantSMS01/Service.asmx?op=ValidateAndSendInstantSMS01";
        string soapEnvelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"\r\n               xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"\r\n               xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n  <soap:Body>\r\n    <ValidateAndSendInstantSMS01 xmlns=\"http://tempuri.org/\">\r\n      <mobNo>9000000000</mobNo>\r\n      <imeiNo></imeiNo>\r\n      <strMSG>hello from team</strMSG>\r\n      <validCode><SMS_VALID_CODE></validCode>\r\n    </ValidateAndSendInstantSMS01>\r\n  </soap:Body>\r\n</soap:Envelope>";
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // ContentLength must equal the encoded byte count rather than the string length,
            // because UTF-8 can use several bytes per character.
            request.ContentLength = bytes.Length;
            // SOAP 1.1 expects the action URI in quotes in this header, matching the operation
            // element in the body.
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/ValidateAndSendInstantSMS01\"");
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string result = reader.ReadToEnd();
                    Console.WriteLine("Response:");
                    Console.WriteLine(result);
                }
            }
        }
        catch (WebException ex)
        {
            Console.WriteLine("Error:");
            // A WebException from a timeout or name lookup failure carries no Response, so only
            // server error replies are printed.
            if (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                {
                    Console.WriteLine(reader.ReadToEnd());
                }
            }
        }
    }
    /// <summary>
    /// Generate handler. Checks run in a fixed order: address entered, send count, active OTP, then
    /// address accepted for this member. Each failure shows one alert and returns before any code
    /// is made.
    /// </summary>
    protected void btnresend0_Click(object sender, EventArgs e)
    {
        if (txtMobileno.Text == "" || txtMobileno.Text.Length == 0)
        {
            
            // Every alert on this page is registered under the key "temp" with this page type, and
            // each check returns right after registering, so one alert reaches the browser per
            // postback.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Mobile Number');</script>", false);
            return;
        }
        UserLoginn bll2 = new UserLoginn();
        bll2.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll2.authenticationkey = Session["AuthToken"].ToString();
        DataTable dt2 = new DataTable();
        dt2 = bll2.optsendcountbymemberid();
        // The first cell of optsendcountbymemberid is the send count. A count of 4 still allows a
        // send; 5 or more disables both buttons, and the script sends the browser to the logout
        // page.
        if (Convert.ToInt32(dt2.Rows[0][0].ToString()) > 4)
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your attempt limit for OTP is over, kindly relogin again');window.location='indexlogout.aspx'</script>", false);
            return;
        }
        DataTable dt1 = new DataTable();
        dt1 = bll2.checkoptexiredate();
        // A first cell of "1" goes with the not-expired alert. The second column holds the expiry
        // text that is shown, and no new code is made until it lapses.
        if (dt1.Rows[0][0].ToString() == "1")
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            lblexprirydate.Text = dt1.Rows[0][1].ToString();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Current OTP time is not expired');</script>", false);
            return;
        }
        UserLoginn bll = new UserLoginn();


        bll.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        // The text box feeds the Email property. verifyemailid must return 1 in its first cell,
        // and the code is then mailed to that same value.
        bll.Email = txtMobileno.Text;
        DataTable dt = bll.verifyemailid();
        if (Convert.ToInt32(dt.Rows[0][0].ToString()) == 1)
        {
            bll.Memberid = Convert.ToInt32(Session["memberid"].ToString());
            bll.authenticationkey = Session["AuthToken"].ToString();
            sendotpandmail();
            txtOTP1.Focus();
            // After a send, both buttons are greyed and disabled so this rendering cannot request
            // another code; lnkRefresh_Click or an expired-OTP verify enables them again.
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Invalid Email Address');</script>", false);
        }
    }
    /// <summary>
    /// Verify handler. The expiry check comes first: an expired OTP resets the buttons and clears
    /// the four boxes so a new code must be generated, even if the typed digits were right.
    /// </summary>
    protected void btnClick_Click(object sender, EventArgs e)
    {
        DataTable dt1 = new DataTable();
        UserLoginn bll2 = new UserLoginn();
        bll2.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll2.authenticationkey = Session["AuthToken"].ToString();
        dt1 = bll2.checkoptexiredate();
        // Here "0" from checkoptexiredate is the expired case, the opposite of the "1" that the
        // send handlers refuse on.
        if (dt1.Rows[0][0].ToString() == "0")
        {
            btnresend.Enabled = true;
            btnresend0.Enabled = true;
            btnresend.BackColor = ColorTranslator.FromHtml("#999999");
            btnresend0.BackColor = ColorTranslator.FromHtml("#38761D");
            btnresend0.ForeColor = Color.White;
            btnresend.ForeColor = Color.White;
            lblexprirydate.Text = "";
            txtOTP1.Text = "";
            txtOTP2.Text = "";
            txtOTP3.Text = "";
            txtOTP4.Text = "";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Current OTP  expired, kindly regenrate OTP.');</script>", false);
            return;
        }


        if (txtMobileno.Text == "" || txtMobileno.Text.Length == 0)
        {
            
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Mobile Number');</script>", false);
            return;
        }
        // Session["otpvalue"] is set only by sendotpandmail and removed after too many failures,
        // so null means this session holds no live code.
        if (Session["otpvalue"] == null)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Click on Generate OTP button , to generate OTP.');</script>", false);
            return;
        }
        // All four boxes must be filled; a partly typed code is rejected without counting as a
        // failed attempt.
        if (txtOTP1.Text == "" || txtOTP2.Text == "" || txtOTP3.Text == "" || txtOTP4.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Click on Generate OTP button , to generate OTP.');</script>", false);
            return;
        }
        UserLoginn bll = new UserLoginn();
        // Joining the boxes in order rebuilds the code, e.g. 4, 7, 8, 9 gives "4789", which is
        // compared as a string with the session value.
        string stotp = txtOTP1.Text + txtOTP2.Text + txtOTP3.Text + txtOTP4.Text;
        if (Session["otpvalue"].ToString().ToString() == stotp)
        {
            
            // This session flag is the only state set on success; the redirect then ends the
            // request.
            Session["otpverifieduser"] = "completed";
            Response.Redirect("Forward/Home.aspx");
            
        }
        else
        {
            bll.Memberid = Convert.ToInt32(Session["memberid"].ToString());
            bll.otpval = Session["otpvalue"].ToString();
            bll.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
            // getotpattempt is asked for the failure count for this member, code and client IP
            // before the new failure is recorded.
            DataTable dt = bll.getotpattempt();
            if (dt.Rows.Count > 0)
            {
                // The first cell is compared to 3. With a count of 3, one more wrong entry is
                // recorded; at 4 or more, the session code is removed, so later verifies stop at
                // the null check, and the browser goes to logout. An empty result is handled like
                // a low count.
                if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 3)
                {
                    Session.Remove("otpvalue");
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your attempt limit for OTP is over, kindly relogin again');window.location='indexlogout.aspx'</script>", false);
                }
                else
                {
                    bll.updateotpvalue();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Incorrect OTP. Please enter the correct one.');</script>", false);
                }
            }
            else
            {
                bll.updateotpvalue();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Incorrect OTP. Please enter the correct one.');</script>", false);
            }
          
        }
    }
    /// <summary>
    /// Resend handler. It runs the same limit, expiry and address checks as btnresend0_Click, but
    /// the address check comes after the limit and expiry checks, and the buttons keep their state
    /// after a successful send.
    /// </summary>
    protected void btnresend_Click(object sender, EventArgs e)
    {
        UserLoginn bll2 = new UserLoginn();
        bll2.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll2.authenticationkey = Session["AuthToken"].ToString();
        DataTable dt2 = new DataTable();
        dt2 = bll2.optsendcountbymemberid();
        if (Convert.ToInt32(dt2.Rows[0][0].ToString()) > 4)
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your attempt limit for OTP is over, kindly relogin again');window.location='indexlogout.aspx'</script>", false);
            return;
        }
        DataTable dt1 = new DataTable();
        dt1 = bll2.checkoptexiredate();
        if (dt1.Rows[0][0].ToString() == "1")
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            lblexprirydate.Text = dt1.Rows[0][1].ToString();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Current OTP time is not expired');</script>", false);
            return;

        }
        UserLoginn bll = new UserLoginn();
        if (txtMobileno.Text == "" || txtMobileno.Text.Length == 0)
        {
            
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Mobile Number');</script>", false);
            return;
        }

        bll.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll.Email = txtMobileno.Text;
        DataTable dt = bll.verifyemailid();
        if (Convert.ToInt32(dt.Rows[0][0].ToString()) == 1)
        {
            sendotpandmail();

        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Invalid Mobile Number');</script>", false);
        }
    }
    /// <summary>
    /// Makes the code, stores it, mails it and refreshes the expiry label. The session value and
    /// database row are written before mailing, so a mail failure still leaves a stored code and
    /// returns before the expiry label and success alert.
    /// </summary>
    protected void sendotpandmail()
    {
        UserLoginn bll = new UserLoginn();
        int num;
        // Four random bytes form a uint, and % 9000 plus 1000 keeps the result in 1000..9999,
        // always four digits for the four boxes. Example: 123456789 % 9000 = 3789, so the code is
        // 4789.
        using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            byte[] randomBytes = new byte[4];
            rng.GetBytes(randomBytes);
            num = 1000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 9000);
        }
        Session["otpvalue"] = num.ToString();

        bll.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
        bll.otpval = Session["otpvalue"].ToString();
        bll.authenticationkey = Session["AuthToken"].ToString();
        // Stores the member, client IP, code and auth token; the count and expiry checks in the
        // other handlers query by the same member id and token.
        bll.insertoptvalues();
        BLBuyerRegistration bll1 = new BLBuyerRegistration();
        string mailbody = "Dear User,<br/><br/>Your One Time Password (OTP) for  https://auction.client.example is  " + Session["otpvalue"].ToString() + " <br/><br/>Vendor Solutions Ltd<br/><br/>";
        String curSite = Request.Url.AbsoluteUri;
        try
        {
        // The page URL picks the mail path: local runs and the one listed host use the
        // credentialed sender, and every other host uses the default configured SmtpClient.
        if (curSite.Contains("localhost") || curSite.Contains("https://vendor.example/portal/"))
        {
            Triggermailsynise("OTP for TSLRA", mailbody, txtMobileno.Text.Trim());
        }
        else
        {
            Triggermail("OTP for TSLRA", mailbody, txtMobileno.Text.Trim());
        }
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Unable to send OTP mail, kindly try again.');</script>", false);
            return;
        }

        DataTable dts1 = bll1.getemsmsonoff();
        // With the flag "Y", the second assignment replaces the first, leaving TLS 1.2 alone as
        // the process-wide protocol for later outgoing HTTPS calls; any other value leaves the
        // setting unchanged.
        if (dts1.Rows[0][0].ToString().Trim() == "Y")
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }
        DataTable dt1 = new DataTable();
        dt1 = bll.getxpriraydate();
        // The first cell is shown as the expiry; with no rows, the label keeps whatever text it
        // had.
        if (dt1.Rows.Count > 0)
        {
            lblexprirydate.Text = dt1.Rows[0][0].ToString();
        }
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('OTP send successfully on Mail Id');</script>", false);
    }

    /// <summary>
    /// Sends an HTML mail from the fixed noreply sender. Host and port come from the SmtpClient
    /// defaults in configuration, and the credentials pair the user name "apikey" with a key read
    /// from app settings. The bare throw keeps the original stack, so sendotpandmail's catch shows
    /// the failure alert.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)
    {

        try
        {


            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();
            MailAddress fromAddress = new System.Net.Mail.MailAddress("noreply@vendor.example");
            message.From = fromAddress;
            message.To.Add(useremail.ToString());
            message.Subject = subject.ToString();
            message.Body = body.ToString();

            smtpClient.Credentials = new NetworkCredential("apikey", WebConfigurationManager.AppSettings["SendGridApiKey"]);
            message.IsBodyHtml = true;

            smtpClient.EnableSsl = false;
            smtpClient.Send(message);
        }
        catch (Exception APPEx)
        {
            throw;



        }
    }
    /// <summary>
    /// Sends the HTML mail using only the SmtpClient settings from configuration, with no explicit
    /// credentials, then disposes the message; any failure is rethrown to sendotpandmail.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)
    {
        try
        {

            HttpContext context = System.Web.HttpContext.Current;
            string ReturnMsg = string.Empty;

            #region UAT EMail - Intra Network
            SmtpClient objMail = new SmtpClient();
            #endregion

            #region QA

            MailMessage objAlert = new MailMessage();
            objAlert.IsBodyHtml = true;

            objAlert.From = new MailAddress("noreply.portal@client.example");
            objAlert.Subject = subject;
            objAlert.Body = body;
            #endregion
            objAlert.To.Add(useremail);
            objMail.Send(objAlert);
            objAlert.Dispose();

        }
        catch (Exception APPEx)
        {
            throw;

        }
    }

    /// <summary>
    /// Refresh link. Unlike the send handlers, it checks expiry before the send count. Only when
    /// the OTP has expired and fewer than 5 sends are recorded are both buttons enabled with their
    /// normal colours and the expiry label cleared.
    /// </summary>
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        UserLoginn bll2 = new UserLoginn();
        bll2.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll2.authenticationkey = Session["AuthToken"].ToString();
        DataTable dt  = new DataTable();
        dt = bll2.checkoptexiredate();
        if (dt.Rows[0][0].ToString() == "1")
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            lblexprirydate.Text = dt.Rows[0][1].ToString();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Current OTP time is not expired');</script>", false);
            return;

        }
        bll2.Memberid = Convert.ToInt32(Session["memberid"].ToString());
        bll2.authenticationkey = Session["AuthToken"].ToString();
        DataTable dt2 = new DataTable();
        dt2 = bll2.optsendcountbymemberid();
        if (Convert.ToInt32(dt2.Rows[0][0].ToString()) > 4)
        {
            btnresend.Enabled = false;
            btnresend0.Enabled = false;
            btnresend.BackColor = Color.Yellow;
            btnresend0.BackColor = Color.Yellow;
            btnresend0.ForeColor = Color.Gray;
            btnresend.ForeColor = Color.Gray;
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your attempt limit for OTP is over, kindly relogin again');window.location='indexlogout.aspx'</script>", false);
            return;
        }
        else
        {
            btnresend.Enabled = true;
            btnresend0.Enabled = true;
            btnresend.BackColor = ColorTranslator.FromHtml("#999999");
            btnresend0.BackColor = ColorTranslator.FromHtml("#38761D");
            btnresend0.ForeColor = Color.White;
            btnresend.ForeColor = Color.White;
            lblexprirydate.Text = "";

        }
    }

    /// <summary>
    /// Redirects only; this handler does not clear the session itself.
    /// </summary>
    protected void lnklogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("indexlogout.aspx");
    }
}
