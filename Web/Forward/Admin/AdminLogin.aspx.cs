/*
 * Handles the admin sign-in page. Page_Init and Page_PreLoad guard postbacks with an anti-forgery
 * token that is kept in a cookie and echoed back through view state. The login image button runs
 * UserLoginCheck, which first checks a captcha held in session. It then fills a
 * BusinessLayer.UserLoginn with the typed credentials, the remote address and a MAC string, and
 * asks it to validate. It records the attempt unless the remote address equals one fixed value,
 * and redirects to AdminPage.aspx on success. The MAC helpers read either the server's first
 * IP-enabled adapter through WMI or the client's adapter through an ARP request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccess;
using System.Management;
using System.Web.Management;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

public partial class Forward_Admin_AdminLogin : System.Web.UI.Page
{
    #region CSRF Protection
    private const string AntiXsrfTokenKey = "__AntiXsrfToken";
    private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";

    /// <summary>
    /// Token for this request. Page_Init sets it from the cookie or makes a new one, and
    /// Page_PreLoad compares against it on postbacks.
    /// </summary>
    private string _antiXsrfTokenValue;

    /// <summary>
    /// Reuses the cookie token when it parses as a GUID; otherwise it issues a new 32-hex-digit
    /// token (format "N") in an HttpOnly cookie. Setting ViewStateUserKey ties the view state MAC
    /// to the token, so view state posted with a different cookie fails validation.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        var requestCookie = Request.Cookies[AntiXsrfTokenKey];
        Guid requestCookieGuidValue;
        if (requestCookie != null && Guid.TryParse(requestCookie.Value, out requestCookieGuidValue))
        {
            _antiXsrfTokenValue = requestCookie.Value;
            Page.ViewStateUserKey = _antiXsrfTokenValue;
        }
        else
        {
            _antiXsrfTokenValue = Guid.NewGuid().ToString("N");
            Page.ViewStateUserKey = _antiXsrfTokenValue;
            var responseCookie = new HttpCookie(AntiXsrfTokenKey)
            {
                HttpOnly = true,
                Value = _antiXsrfTokenValue
            };

            // The cookie is marked Secure only when forms authentication demands SSL and this
            // request arrived over HTTPS.
            if (FormsAuthentication.RequireSSL && Request.IsSecureConnection)
            {
                responseCookie.Secure = true;
            }

            Response.Cookies.Set(responseCookie);
        }

        // PreLoad runs after view state has been restored, which is why the comparison is hooked
        // there rather than done here.
        Page.PreLoad += Page_PreLoad;
    }

    protected void Page_PreLoad(object sender, EventArgs e)
    {
        // On the first GET, stamp the token and the current user name (empty for anonymous) into
        // view state so the postback echoes them back.
        if (!IsPostBack)
        {
            ViewState[AntiXsrfTokenKey] = Page.ViewStateUserKey;
            ViewState[AntiXsrfUserNameKey] = Context.User.Identity.Name ?? String.Empty;
        }
        else
        {
            // A postback passes only if both the token and the user name still match; a changed
            // login or a swapped cookie raises the exception.
            if ((string)ViewState[AntiXsrfTokenKey] != _antiXsrfTokenValue
                || (string)ViewState[AntiXsrfUserNameKey] != (Context.User.Identity.Name ?? String.Empty))
            {
                throw new InvalidOperationException("Validation of Anti-XSRF token failed.");
            }
        }
    }
    #endregion

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {


    }

    protected void IbtnLogin_Click(object sender, ImageClickEventArgs e)
    {
        UserLoginCheck();

    }
    #endregion

    #region Defined Methods
    /// <summary>
    /// Queries WMI on the web server, not on the client, and keeps the MacAddress of the first
    /// adapter whose IPEnabled is true; for example "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E".
    /// Returns an empty string when no adapter is IP-enabled, and disposes each management object
    /// as the loop passes it.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        string _macAddress = string.Empty;
        foreach (ManagementObject mo in moc)
        {
            if (_macAddress == string.Empty)
            {
                if ((bool)mo["IPEnabled"] == true) _macAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }

        _macAddress = _macAddress.Replace(":", "");
        return _macAddress;
    }

    //To get the client IP address
    public string GetIPAddress()
    {
        System.Web.HttpContext context = System.Web.HttpContext.Current;
        string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

        if (!string.IsNullOrEmpty(ipAddress))
        {
            string[] addresses = ipAddress.Split(',');
            if (addresses.Length != 0)
            {
                return addresses[0];
            }
        }

        return context.Request.ServerVariables["REMOTE_ADDR"];
    }
    [DllImport("Iphlpapi.dll")]
    private static extern int SendARP(Int32 dest, Int32 host, ref Int64 mac, ref Int32 length);
    [DllImport("Ws2_32.dll")]
    private static extern Int32 inet_addr(string ip);
    /// <summary>
    /// Sends an ARP request for the given IPv4 address and formats the 6 returned bytes as
    /// dash-separated hex pairs. Any exception is rethrown as a plain Exception carrying the
    /// original message after a fixed prefix.
    /// </summary>
    private static string GetClientMAC(string strClientIP)
    {
        string mac_dest = "";
        try
        {
            Int32 ldest = inet_addr(strClientIP);
            Int32 lhost = inet_addr("");
            Int64 macinfo = new Int64();
            Int32 len = 6;
            int res = SendARP(ldest, 0, ref macinfo, ref len);
            // The hex text of the 64-bit buffer is left-padded to 12 digits so that a leading zero
            // byte keeps its place.
            string mac_src = macinfo.ToString("X");


            while (mac_src.Length < 12)
            {
                mac_src = mac_src.Insert(0, "0");
            }

            // Steps over the even offsets 0 to 10 and prepends each pair, so the pairs come out
            // reversed. For "AABBCCDDEEFF" the text builds "-AA", then "-BB-AA", and so on, ending
            // at offset 10 as "FF-EE-DD-CC-BB-AA". On a little-endian machine this puts the bytes
            // back in the order SendARP wrote them.
            for (int i = 0; i < 11; i++)
            {
                if (0 == (i % 2))
                {
                    if (i == 10)
                    {
                        mac_dest = mac_dest.Insert(0, mac_src.Substring(i, 2));
                    }
                    else
                    {
                        mac_dest = "-" + mac_dest.Insert(0, mac_src.Substring(i, 2));
                    }
                }
            } 

        }
        catch (Exception err)
        {
            throw new Exception("L?i " + err.Message);
        }
        return mac_dest;
    }


    /// <summary>
    /// To validate User's Login
    /// </summary>
    private void UserLoginCheck()
    {
        try
        {

            // Session ImageID holds the expected captcha text. If it is missing, ToString throws,
            // the empty catch absorbs it, and only the finally block's clearing takes effect.
            if (txtCaptcha.Text.ToString() == Session["ImageID"].ToString())
            {
                // Removing the value straight away makes each captcha good for a single attempt.
                Session.Remove("ImageID");
                string LoginStatus = string.Empty;
                BusinessLayer.UserLoginn objlogin = new BusinessLayer.UserLoginn();
                objlogin.UserName = txtUsername.Text.Trim();
                objlogin.Password = txtPassword.Text.Trim();
                objlogin.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
                objlogin.MacAddress = hdnFldId.Value.ToString();
                objlogin.MacAddress = GetMACAddress();  
                // Only this last assignment reaches GetValidloginForAdmin, so the MAC passed on is
                // the one from the client ARP lookup.
                objlogin.MacAddress = GetClientMAC(GetIPAddress()); 

                LoginStatus  = objlogin.GetValidloginForAdmin();
                // Any status other than this exact text counts as a successful login.
                if (LoginStatus != "Invalid UserName or Password.")
                {
                    lblmessage.Text = string.Empty;  

                             // Both the success and the failure path record the attempt through
                             // insertadmintrack, except when the remote address equals this fixed
                             // value.
                             if (objlogin.ipaddress != "203.0.113.64")
                    {
                        objlogin.insertadmintrack();
                    }
                    // Redirect ends the response by aborting the thread. The catch below cannot
                    // stop that, and finally still runs.
                    Response.Redirect("AdminPage.aspx");
                }
                else
                {
                    objlogin.UserName = txtUsername.Text.Trim();
                    objlogin.Password = txtPassword.Text.Trim();
                    objlogin.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
                             if (objlogin.ipaddress != "203.0.113.64")
                    {
                        objlogin.insertadmintrack();
                    }
                    lblmessage.Text = "Invalid Username/Password";
                    lblmessage.CssClass = "Error";
                    txtUsername.Text = string.Empty;
                    txtPassword.Text = string.Empty;
                    txtUsername.Focus();
                }
            }
            else
            {
                // A wrong captcha shows a browser alert and clears only the captcha box here;
                // finally clears the credentials as well.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Invalid captcha code!');</script>", false);
                txtCaptcha.Text = "";
                return;
            }
        }
        catch
        {

        }
        finally
        {
            // Runs on every path, including success and exceptions, so the typed credentials are
            // never sent back into the rendered page.
            txtUsername.Text = string.Empty;
            txtPassword.Text = string.Empty;
            txtUsername.Focus();
        }
    }
    #endregion
}
