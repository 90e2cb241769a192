/*
 * Runs a member registration form, checking each request against an anti-XSRF token and then a
 * per-address rate limiter. On the first GET it fills the drop-down lists from the business layer
 * and shows or hides a captcha. On submit it checks the agreement box and the login, mobile, PIN,
 * fax, phone and state values, and asks the business layer whether the mobile, e-mail, PAN and GST
 * values are already taken. A failing check clears its box or registers an alert under the script
 * key temp, then stops. Otherwise SetPageValues generates a password and verification code in
 * session, registers the member and adds buyer or product details by role.
 */
#region

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using AjaxControlToolkit;
using BusinessLayer;

#endregion

public partial class Forward_Registration : System.Web.UI.Page
{
    /// <summary>
    /// Shared by the uniqueness checks: each one sets ChkFlag and ChkFld on it, then calls
    /// Uniqueflds, so its values belong to whichever check ran last.
    /// </summary>
    private BusinessLayer.RegisterMember mRegistration = new BusinessLayer.RegisterMember();
    private BussinessLayer.ErrorMessage errorMessage = new BussinessLayer.ErrorMessage();
    private DataSet dsSelectedSubCat = new DataSet();
    private BusinessLayer.BLBuyerRegistration BBuyerCat = new BusinessLayer.BLBuyerRegistration();
    private BusinessLayer.BLProductRegistration objproductregistration = new BusinessLayer.BLProductRegistration();
    private string strRes = string.Empty;
    private int GetMembId;
    /// <summary>
    /// Member id returned by GetMemberRegistration in SetPageValues; zero is treated as a failed
    /// registration and any other value is used as the new member's id.
    /// </summary>
    private int strResult;
    private static string lastmemberid = string.Empty;
    /// <summary>
    /// Scratch table reused by two methods: GetCaptha reads the captcha status into it, and
    /// CreateSelectedMaterialStructure replaces it with an empty copy of the sub-category schema.
    /// </summary>
    private DataTable dtMatSubCat;

    #region " Xsrf Security "

    /// <summary>
    /// Used both as the cookie name that carries the token and as the view state key it is compared
    /// against on postbacks.
    /// </summary>
    private const string AntiXsrfTokenKey = "__AntiXsrfToken";
    private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";
    /// <summary>
    /// Token for this request, set in Page_Init from the cookie or freshly made, and compared with
    /// the view state copy in Page_PreLoad.
    /// </summary>
    private string _antiXsrfTokenValue;

    /// <summary>
    /// Picks the anti-XSRF token for this request: it reuses a well-formed GUID from the cookie or
    /// makes and sets a new one, and in both cases keys the page's view state to it.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // The code below helps to protect against XSRF attacks
        var requestCookie = Request.Cookies[AntiXsrfTokenKey];
        Guid requestCookieGuidValue;
        // A cookie whose value does not parse as a GUID is handled as if there were no cookie, so
        // a malformed value is replaced rather than reused.
        if (requestCookie != null && Guid.TryParse(requestCookie.Value, out requestCookieGuidValue))
        {
            // Use the Anti-XSRF token from the cookie
            _antiXsrfTokenValue = requestCookie.Value;
            // Setting ViewStateUserKey ties the view state MAC to this token, so view state posted
            // back under a different token fails validation.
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
            // Secure is set only when forms authentication requires SSL and this request itself
            // arrived over HTTPS; otherwise the cookie may also be sent over plain HTTP.
            if (FormsAuthentication.RequireSSL && Request.IsSecureConnection)
            {
                responseCookie.Secure = true;
            }
            Response.Cookies.Set(responseCookie);
        }

        // Wiring PreLoad here makes the token check run after view state has been restored and
        // before Page_Load or any control event handler.
        Page.PreLoad += Page_PreLoad;
    }

    protected void Page_PreLoad(object sender, EventArgs e)
    {
        // On the first GET the token and current user name are stored in view state; on each later
        // postback both are read back and compared.
        if (!IsPostBack)
        {
            // Set Anti-XSRF token
            ViewState[AntiXsrfTokenKey] = Page.ViewStateUserKey;
            ViewState[AntiXsrfUserNameKey] = Context.User.Identity.Name ?? String.Empty;
        }
        else
        {
            // Validate the Anti-XSRF token
            if ((string) ViewState[AntiXsrfTokenKey] != _antiXsrfTokenValue
                || (string) ViewState[AntiXsrfUserNameKey] != (Context.User.Identity.Name ?? String.Empty))
            {
                // A mismatch, for example view state carrying another token or a user who has
                // since logged in or out, aborts the postback before any handler runs.
                throw new InvalidOperationException("Validation of Anti-XSRF token failed.");
            }
        }
    }

    #endregion

    #region "Page Load Event"

    /// <summary>
    /// Each request is first counted against the caller's address; only the first GET then fills
    /// the lists, creates the session sub-category table and sets the captcha panel.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        RateLimiter limiter = new RateLimiter();
        // REMOTE_ADDR is the direct peer address, so clients reaching the site through the same
        // proxy pass the same key to the limiter.
        string reqIp = Request.ServerVariables["REMOTE_ADDR"].ToString();
        // max 20 requests per IP
        bool allowed = limiter.TryAcquire(reqIp, 20);
        if (!(allowed))
        {
            // 429 is Too Many Requests; Response.End ends the request here, so none of the binding
            // below or any postback handler runs.
            Response.StatusCode = 429;
            Response.End();
        }
        //max requests reached; reject the request
        if (!IsPostBack)
        {
            // These bindings run only on the first GET; on postbacks the lists keep their items
            // through view state.
            SetupPage();
            BindMatCat();
            BindDesignation();
            BindPurTurnOverId();
            BindImpTurnOverId();
            BindCurrency();
            CreateSelectedMaterialStructure();
            GetCaptha();
            lblSubCategories.Text = "None";
            // The placeholder is inserted after SetupPage bound the state list, so it sits first
            // with value -1, which btnSubmit_Click refuses when the country value is 54.
            ddlState.Items.Insert(0, new ListItem("Select State", "-1"));
        }
    }


    #endregion

    #region "Function To Get Captcha Status"

    /// <summary>
    /// Reads the captcha switch from the business layer and sets pnlCaptcha.Visible, which
    /// SetPageValues later checks to decide whether a captcha answer is required.
    /// </summary>
    protected void GetCaptha()
    {
        //This function is used to get whether Captcha Active or not
        try
        {
            dtMatSubCat = new DataTable();
            dtMatSubCat = objproductregistration.GetCaptchaStatus();
            // Only the first row is read; an empty table throws here, and the empty catch then
            // leaves the panel as the markup declares it.
            string CaptchaStatus = dtMatSubCat.Rows[0]["Status"].ToString().Trim();
            // Status 1 shows the panel and 2 hides it; any other value leaves its visibility
            // unchanged.
            if (CaptchaStatus == "1")
            {
                pnlCaptcha.Visible = true;
            }
            else if (CaptchaStatus == "2")
            {
                pnlCaptcha.Visible = false;
            }
        }
        catch (Exception)
        {
        }
    }

    #endregion

    /// <summary>
    /// Returns true when every character equals the first, e.g. 999999 gives true and 98765 gives
    /// false; an empty or one-character string also gives true because the loop never runs.
    /// </summary>
    private static bool allCharactersSame(string s)
    {
        for (int i = 1, n = s.Length; i < n; i++)
        {
            if (s[i] != s[0])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs the checks in a fixed order and returns at the first refusal: login, mobile, PIN, fax,
    /// phone, state, e-mail, then PAN and GST when given. Uniqueness checks signal a refusal by
    /// clearing their box, so each is followed by a test for empty text.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (chkAggreement.Checked)
        {
            //This Is function is used to check whether login id already exist or not
            checkuniqueloginid();
            // checkuniqueloginid clears the box when the login is taken, so empty text here means
            // the login was refused or never entered.
            if (txtLogin.Text == "")
            {
                return;
            }
            //This Function is used to check whether Mobile Number already exists or not 
            UniqueMOB();
            //Checking Valid mobile numbers
            if (txtMobile.Text.ToString().StartsWith("0"))
            {
                txtMobile.Text = "";
                txtMobile.Focus();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                return;
            }

            // If UniqueMOB just cleared the box as already registered, the empty text counts as
            // all-same here, so the flow stops at this point too.
            var IsRepeatative = allCharactersSame(txtMobile.Text);

            if (IsRepeatative)
            {
                txtMobile.Text = "";
                txtMobile.Focus();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                return;
            }
            //Checking Valid PIN code - starts
            if (txtPinCode.Text.StartsWith("0"))
            {
                txtPinCode.Text = "";
                txtPinCode.Focus();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false);
                return;
            }

            // Same rule as the mobile number: a PIN such as 111111 is refused, and so is an empty
            // PIN.
            IsRepeatative = allCharactersSame(txtPinCode.Text);

            if (IsRepeatative)
            {
                txtPinCode.Text = "";
                txtPinCode.Focus();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false);
                return;
            }
            //Checking Valid PIN code - ends

            //Checking Valid FAX number - starts
            if (txtFax.Text != "")
            {
                // Only the first three hyphen-separated groups are examined, and only the first
                // has its plus signs removed before testing.
                var splitfaxno = txtFax.Text.ToString().Split('-');
                for (int j = 0; j <= 2 && j < splitfaxno.Length; j++)
                {
                    string firstgroup;
                    if (j == 0)
                    {
                        firstgroup = splitfaxno[j].ToString().Replace("+", "");
                    }
                    else
                    {
                        firstgroup = splitfaxno[j].ToString();
                    }
                    // A group is refused only when it both starts with 0 and repeats that digit,
                    // e.g. +000-1234 gives first group 000 and is refused, while 0441-1234 passes.
                    if (firstgroup.StartsWith("0"))
                    {
                        IsRepeatative = allCharactersSame(firstgroup);
                        if (IsRepeatative)
                        {
                            txtFax.Text = "";
                            txtFax.Focus();
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                                "<script type='text/javascript'> alert('Please enter valid FAX number');</script>",
                                false);
                            return;
                        }
                    }
                }
            }
            //Checking Valid FAX number - ends

            //Checking Valid Phone number - starts                   
            if (txtPhone.Text != "")
            {
                // The phone number is optional; when given, it is refused only if all its
                // characters are the same, e.g. 5555555.
                IsRepeatative = allCharactersSame(txtPhone.Text);

                if (IsRepeatative)
                {
                    txtPhone.Text = "";
                    txtPhone.Focus();
                    ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                        "<script type='text/javascript'> alert('Please enter valid Phone number');</script>", false);
                    return;
                }
            }
            //Checking Valid Phone number - ends

            //Validating State for Inda and Other Countries = Starts here
            if (ddlCountry.SelectedItem.Value != "54" && ddlState.SelectedItem.Value != "0")
            {
                //Please select state for otehr countries
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please  select valid state');</script>", false);
                // With any country value other than 54 the state must be the entry with value 0;
                // for example state value -1 or 7 with such a country is refused.
                ddlState.Focus();
                return;
            }
            // For India
            if (ddlCountry.SelectedItem.Value == "54" && (ddlState.SelectedItem.Value == "0" || ddlState.SelectedItem.Value == "-1"))
            {
                //Please select state for India
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Please  select valid state');</script>", false);
                // With country value 54 both the 0 entry and the -1 placeholder are refused, so an
                // actual state has to be picked.
                ddlState.Focus();
                return;
            }
            //Validating State for Inda and Other Countries = Ends here

            //' Check whether Email address exists or not 
            UniqueEmail();
            // UniqueEmail clears the box when the address is already registered, and that empty
            // text is the signal to stop here.
            if (txtEmail.Text == "")
            {
                return;
            }

            //Check whether PAN number exists or not
            if (txtPANNo.Text != "")
            {
                // PAN and GST are optional: their uniqueness is checked only when something was
                // typed, and a cleared box means a duplicate was found.
                UniquePAN();
                if (txtPANNo.Text == "")
                {
                    return;
                }
            }
            //Check whether GST number exists or not
            if (txtGSTNo.Text != "")
            {
                UniqueGST();
                if (txtGSTNo.Text == "")
                {
                    return;
                }
            }

            if (ClientScript.IsStartupScriptRegistered(GetType(), "temp")) return; // a check above refused a field
            // Reached only when the checks above passed; SetPageValues then does the captcha test,
            // the registration and the redirect.
            SetPageValues();
            return;
        }
        // Reached only when the agreement box is unchecked; nothing is checked or saved.
        ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
            "<script type='text/javascript'> alert('You must have to accept agreement...!');</script>", false);
    }

    /// <summary>
    /// Binds the country, state, designation, turnover, employee and currency lists in that order;
    /// an exception from one ends the block, and the empty catch leaves the later lists unbound
    /// without any message.
    /// </summary>
    private void SetupPage()
    {
        try
        {
            BindCountry();
            BindState();
            BindDesignation();
            BindAnnualTurnover();
            BindNumberofEmployees();
            BindCurrency();
        }
        catch (Exception emException)
        {
        }
    }

    /// <summary>
    /// Asks the business layer how many members already use this login; a positive count alerts and
    /// clears txtLogin, which is how btnSubmit_Click learns of it.
    /// </summary>
    private void checkuniqueloginid()
    {
        //This Function is used to check whether login id already exist or not 
        int count = 0;
        // All spaces are removed, not only the ends, so john smith is checked as johnsmith, the
        // same form SetPageValues stores.
        mRegistration.IELoginName = txtLogin.Text.Trim().Replace(" ", "");
        count = mRegistration.checkuniqueloginid();
        if (count > 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('Login id already exist.');</script>", false);
            txtLogin.Text = "";
        }
    }

    /// <summary>
    /// Clone copies the columns of the sub-category details but no rows; keeping the copy in
    /// session lets it survive postbacks until the seller path reads it in SetPageValues.
    /// </summary>
    private void CreateSelectedMaterialStructure()
    {
        //'Create Structure of the DataTable to select the SubCategories 
        dtMatSubCat = new DataTable("MaterialSelected");
        dtMatSubCat = BBuyerCat.GetMatSubCatDetails().Clone();
        Session["dtSelectSubCat"] = dtMatSubCat;
    }

    /// <summary>
    /// Each Bind method assigns a business-layer source, names its text and value columns and calls
    /// DataBind; the value column is what SetPageValues later parses with Convert.ToInt32.
    /// </summary>
    private void BindCountry()
    {
        ddlCountry.DataSource = BusinessLayer.MasterEntryClass.GetCountries();
        ddlCountry.DataTextField = "CountryName";
        ddlCountry.DataValueField = "CountryId";
        ddlCountry.DataBind();
    }

    private void BindState()
    {
        ddlState.DataSource = BusinessLayer.MasterEntryClass.GetState();
        ddlState.DataSource = BusinessLayer.MasterEntryClass.GetState();
        ddlState.DataTextField = "StateName";
        ddlState.DataValueField = "StateId";
        ddlState.DataBind();
    }

    private void BindDesignation()
    {
        ddlDesignation.DataSource = BusinessLayer.MasterEntryClass.GetDesignation();
        ddlDesignation.DataTextField = "DesigDesc";
        ddlDesignation.DataValueField = "DesigId";
        ddlDesignation.DataBind();
    }

    private void BindAnnualTurnover()
    {
        ddlAnnualTrunover.DataSource = BusinessLayer.MasterEntryClass.GetAnnualTurnOver();
        ddlAnnualTrunover.DataTextField = "Name";
        ddlAnnualTrunover.DataValueField = "AnnualTurnoverCd";
        ddlAnnualTrunover.DataBind();
    }

    private void BindNumberofEmployees()
    {
        ddlNumofEmployee.DataSource = BusinessLayer.MasterEntryClass.GetNumberofEmployee();
        ddlNumofEmployee.DataTextField = "EmpRange";
        ddlNumofEmployee.DataValueField = "NoofEmpId";
        ddlNumofEmployee.DataBind();
    }

    private void BindCurrency()
    {
        ddlCurrency.DataSource = BusinessLayer.MasterEntryClass.GetCurrency();
        ddlCurrency.DataTextField = "Currency";
        ddlCurrency.DataValueField = "CurrencyId";
        ddlCurrency.DataBind();
    }

    /// <summary>
    /// The selected main category value is later put into a one-row table and parsed as an int on
    /// the Supplier path.
    /// </summary>
    private void BindMatCat()
    {
        BusinessLayer.BLBuyerRegistration ObjMat = new BusinessLayer.BLBuyerRegistration();

        // Fill Category in Dropdown.
        ddlMainCategory.DataSource = BusinessLayer.BLBuyerRegistration.GetMatCatList();
        ddlMainCategory.DataTextField = "MainCatDesc";
        ddlMainCategory.DataValueField = "MainCatId";
        ddlMainCategory.DataBind();
    }


    /// <summary>
    /// The imports and purchase lists are bound from the same turnover source, so they offer the
    /// same choices and values.
    /// </summary>
    private void BindImpTurnOverId()
    {
        ddlImports.DataSource = BusinessLayer.BLBuyerRegistration.GetFARAAnnualTurnOver();
        ddlImports.DataTextField = "TurnOverDesc";
        ddlImports.DataValueField = "TurnOverId";
        ddlImports.DataBind();
    }

    private void BindPurTurnOverId()
    {
        ddlPurchase.DataSource = BusinessLayer.BLBuyerRegistration.GetFARAAnnualTurnOver();
        ddlPurchase.DataTextField = "TurnOverDesc";
        ddlPurchase.DataValueField = "TurnOverId";
        ddlPurchase.DataBind();
    }

    /// <summary>
    /// Builds the member record from the form, generates password and verification code, applies
    /// the captcha test when the panel is shown, registers, and then branches on the registration
    /// role.
    /// </summary>
    private void SetPageValues()
    {
        //Below Function is used for Normal Registration for Buyer and Seller
        BusinessLayer.RegisterMember objReg = new BusinessLayer.RegisterMember();
        objReg.ICName = txtCompanyName.Text.Trim();
        // Defaults to Y, then is set from the company radio button: Y when it is checked, N
        // otherwise.
        objReg.ICStatus = 'Y';
        if (rbtCompany.Checked)
        {
            objReg.ICStatus = 'Y';
        }
        else
        {
            objReg.ICStatus = 'N';
        }
        objReg.GCSName = txtGroupCompany.Text.Trim();
        objReg.IELoginName = txtLogin.Text.Trim().Replace(" ", "");
        // RandomStringPassword writes the new password into session and it is read straight back;
        // the same value later goes into the mail body and the SMS text.
        RandomStringPassword();
        string psd = Convert.ToString(Session["RandomStringPassword"]);
        objReg.IEPassword = psd;
        objReg.EmailAddress = txtEmail.Text.Trim();
        objReg.Address1 = txtOfficeAddress.Text.Trim();
        objReg.City = txtCity.Text.Trim();
        objReg.Address2 = "";
        objReg.PinZipCode = txtPinCode.Text.ToString();
        // These Convert.ToInt32 calls throw FormatException if a list has no items and
        // SelectedValue is empty; the -1 placeholder parses.
        objReg.CountryId = Convert.ToInt32(ddlCountry.SelectedValue);
        objReg.StateId = Convert.ToInt32(ddlState.SelectedValue);
        objReg.Phone = txtPhone.Text.Trim();
        objReg.Fax = txtFax.Text.Trim();
        objReg.Mobile = txtMobile.Text.Trim();

        objReg.BuyerType = "";

        // The region id is fixed at 1 for every registration made through this form.
        objReg.RegionId = Convert.ToInt32("1");
        objReg.MajorAwards = txtMajorProduct.Text.Trim();
        objReg.AnnualTurnoverid = Convert.ToInt32(ddlAnnualTrunover.SelectedValue);
        objReg.CurrencyId = Convert.ToInt32(ddlCurrency.SelectedValue);
        objReg.NoofEmpId = Convert.ToInt32(ddlNumofEmployee.SelectedValue);
        objReg.CompanyProfile = txtCompanyProfile.Text;
        objReg.MajorCustomers = "";
        objReg.DUNSNo = txtDBDUNSNo.Text;
        if (rbtDBIRS.Checked)
        {
            objReg.DBIRS = 'Y';
        }
        else
        {
            objReg.DBIRS = 'N';
        }
        objReg.ISO = ddlISOCertification.Text.ToString();
        objReg.OtherCertName1 = txtOtherCertName1.Text;
        objReg.OtherCertVlaue1 = txtOtherCertValue1.Text;
        objReg.OtherCertName2 = txtOtherCertName2.Text;
        objReg.OtherCertValue2 = txtOtherCertValue2.Text;
        objReg.OtherCertName3 = txtOtherCertName3.Text;
        objReg.OtherCertValue3 = txtOtherCertValue3.Text;
        objReg.BankACNo = "";
        objReg.BankIFSC = "";
        objReg.bankname = "";
        objReg.bankadd = "";
        objReg.UserName = txtYourName.Text;
        objReg.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
        objReg.UserDepartment = txtDepartment.Text;
        HttpContext domaincontext = HttpContext.Current;
        // The client's direct address is stored with the record, the same source the rate limiter
        // in Page_Load keys on.
        objReg.Ipaddress = domaincontext.Request.ServerVariables["REMOTE_ADDR"].ToString();

        //Optoins Choosen By the user
        if (chkNewsletter.Checked)
        {
            // Each subscription check box maps to Y when checked and N otherwise.
            objReg.GCSubscription = 'Y';
        }
        else
        {
            objReg.GCSubscription = 'N';
        }
        if (chkNewProduct.Checked)
        {
            objReg.NPSubscription = 'Y';
        }
        else
        {
            objReg.NPSubscription = 'N';
        }
        if (chkexclusivedeals.Checked)
        {
            objReg.EDSubscription = 'Y';
        }
        else
        {
            objReg.EDSubscription = 'N';
        }

        //Credientials related to the export house
        objReg.CPCNo = "";
        // Export-house credentials are not collected on this form, so every one of them is sent as
        // an empty string.
        objReg.CPCNoExpFrom = "";
        objReg.CPCNoExpTo = "";
        objReg.SPCNo = "";
        objReg.SPCNoExpFrom = "";
        objReg.SPCNoExpTo = "";
        objReg.EWaistLicNo = "";
        objReg.EWaistLicNoExpFrom = "";
        objReg.EWaistLicNoExpTo = "";

        // The verification code is a separate 10-character string from RandomString, also handed
        // over through session.
        RandomString();
        objReg.VerificationCode = Convert.ToString(Session["Randomstring"]);
        int selectedindex = ddlRegisteras.SelectedIndex;
        // When the captcha panel is hidden the member is registered without a captcha test and
        // without the details mail.
        if (pnlCaptcha.Visible)
        {
            // The answer must equal Session ImageID exactly, case included; a missing session
            // value counts as a wrong answer.
            if (Session["ImageID"] != null && txtCaptcha.Text.ToString() == Session["ImageID"].ToString())
            {
                // Removing ImageID before registering makes each captcha image good for one submit
                // only.
                Session.Remove("ImageID");
                strResult = objReg.GetMemberRegistration();
                var vrfUrl = Request.Url.AbsoluteUri;
                // User-typed values are HTML-encoded before going into the HTML body, which
                // carries the login name and the generated password.
                string body = "Dear Sir,<br/>"
                              + "Greetings from Zenleno Technologies Ltd. to " + HttpUtility.HtmlEncode(txtCompanyName.Text) + "<br/>" +
                              "Your are successful Registered  in our website   https://auction.example/ <br/></br/> You details are as follows:-<br/> "
                              +
                              "<table border = 1>\r\n<tr>\r\n<th> User Name </th> <th> Password </th></tr>\r\n<th>" +
                              HttpUtility.HtmlEncode(txtLogin.Text) + "</th> <th>" + HttpUtility.HtmlEncode(psd.ToString()) +
                              "</th></tr></table><br/> Please Click Here to Login<br><a href=\" https://auction.example/\">" +
                              "  https://auction.example/ </a><br/>Regards,<br/>Auction Admin<br/> Contact :9000000000<br/>";

                // Mail is skipped when the page URL contains localhost or the listed host path, so
                // registrations made there are stored without sending the details mail.
                if (!(vrfUrl.Contains("localhost") || vrfUrl.Contains("https://vendor.example/auction/")))
                {
                    Triggermail(
                        "Registration Details.",
                        body,
                        txtEmail.Text.Trim()
                    );
                }
            }
            else
            {
                // A wrong answer clears the box and returns before any registration call, so
                // nothing is stored for this submit.
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Invalid captcha code!');</script>", false);
                txtCaptcha.Text = "";
                return;
            }
        }
        else
        {
            strResult = objReg.GetMemberRegistration();
        }
        // Zero means the business layer did not register the member; the captcha failure case
        // returned earlier and never reaches here.
        if (strResult != 0)
        {
            // The Supplier value takes the BLBuyerRegistration path, adding purchase, import, tax
            // and up to three contact rows for the new member id.
            if (ddlRegisteras.SelectedValue == "Supplier" && strResult != 0)
            {
                // The member id and company name are kept in session so later requests in this
                // session can read them.
                ViewState["LastMemberId"] = strResult;
                Session["MemberId"] = strResult;
                Session["CompanyName"] = txtCompanyName.Text;
                DataTable dtInsert = new DataTable();
                BusinessLayer.BLBuyerRegistration objbr = new BusinessLayer.BLBuyerRegistration();
                objbr.MemberId = Convert.ToInt32(strResult);

                objbr.TotPurchaseId = Convert.ToInt32(ddlPurchase.SelectedValue);
                objbr.TotImportId = Convert.ToInt32(ddlImports.SelectedValue);
                objbr.CurrencyId = Convert.ToInt32(ddlCurrency.SelectedValue);
                objbr.MajorImpcountries = txtMajorImports.Text.Trim();
                objbr.MajorCatImport = txtMajorCategories.Text.Trim();
                objbr.ImpExpNumber = txtIENumber.Text.Trim();
                objbr.PlantLocation = txtLocationPlant.Text.Trim();
                objbr.PaymentTerms = txtPaymentterms.Text.Trim();
                objbr.EmailAdderss = txtEmail.Text.Trim();
                objbr.HeadOfProcurement = txtHead.Text.Trim();
                objbr.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
                objbr.Phone = txtPhone.Text.Trim();
                objbr.lstno = "";
                objbr.cst = "";
                objbr.vatno = "";
                objbr.panno = txtPANNo.Text.Trim();
                objbr.GSTNo = txtGSTNo.Text.Trim();
                objbr.BankACNo = "";
                objbr.BankIFSC = "";
                objbr.eccreg = "";
                objbr.bankname = "";
                objbr.bankadd = "";
                objbr.name1 = txtName1.Text;
                objbr.design1 = txtDesignation1.Text;
                objbr.mobile1 = txtMobile1.Text.Trim();
                objbr.email11 = txtEmail1.Text;
                objbr.fax1 = txtFax1.Text.Trim();
                objbr.name2 = txtName2.Text;
                objbr.design2 = txtDesignation2.Text;
                objbr.mobile2 = txtMobile2.Text.Trim();
                objbr.email12 = txtEmail2.Text;
                objbr.fax2 = txtFax2.Text.Trim();
                objbr.name3 = txtName3.Text;
                objbr.design3 = txtDesignation3.Text;
                objbr.mobile3 = txtMobile3.Text.Trim();
                objbr.email13 = txtEmail3.Text;
                objbr.fax3 = txtFax3.Text.Trim();
                objbr.excduty = "";
                objbr.MMID = 0;

                //To insert the Sub Cat Id in the BusinessLayer.
                DataTable dt = new DataTable();
                // A one-column, one-row table carries the selected main category as the
                // sub-category list, and MainCat is parsed from that same cell.
                DataRow dr = dt.NewRow();
                DataColumn dc = new DataColumn();

                dt.Columns.Add(dc);
                dr[0] = ddlMainCategory.SelectedValue.ToString();
                dt.Rows.Add(dr);
                objbr.dtSubCatId = dt;
                // Convert.ToInt32 throws FormatException if the main category value is not
                // numeric.
                objbr.MainCat = Convert.ToInt32(dt.Rows[0][0].ToString());

                // The SMS text reuses the password stored in session by RandomStringPassword, so
                // it matches the one registered and mailed.
                string msg = "USER ID : " + txtLogin.Text + ", PASSWORD : " + Session["RandomStringPassword"].ToString()
                             +
                             " Please Don't Share With any one. Login to https://vendor.example/portal Zenleno Technologies Ltd";
                string mobilenumber = txtMobile.Text.Trim();
                objbr.GetBuyerRegistration();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Buyer Registered Successfully...!');</script>", false);
                string a = "N";
                if (a.Trim() == "Y")
                {
                    SendMsg(msg, mobilenumber);
                }
                // Response.Redirect ends the response by default, so nothing after it runs in this
                // request; the member id is URL-encoded into the query.
                Response.Redirect("..//ForWard//Buyer//RegistrationThankyou.aspx?LastMemberId=" +
                                  Server.UrlEncode(strResult.ToString()));
            }
            else if (ddlRegisteras.SelectedValue == "Seller")
            {
                // The Seller path fills BLProductRegistration largely from the same boxes the
                // buyer path uses and passes the session table from
                // CreateSelectedMaterialStructure as the sub-category list.
                ViewState["LastMemberId"] = strResult;
                Session["MemberId"] = strResult;
                objproductregistration.MemeberId = Convert.ToInt32(strResult);
                objproductregistration.TypeOfSupplier = "";
                objproductregistration.ProductDesc = "";
                objproductregistration.CollaborationPartner = txtIENumber.Text.ToString();
                objproductregistration.Brand = txtMajorImports.Text.Trim();
                objproductregistration.Specification = txtHead.Text.Trim();
                objproductregistration.PlantLocation = txtLocationPlant.Text.Trim();
                objproductregistration.ProdCapacity = txtPhone.Text.Trim();
                objproductregistration.ProdApproval = txtName1.Text;
                objproductregistration.DelivaryTerms = txtName1.Text;
                objproductregistration.PaymentTerms = txtPaymentterms.Text.Trim();
                objproductregistration.KeymaterialInput = txtName1.Text;
                objproductregistration.KeySupplier = txtName1.Text;
                objproductregistration.MajorCustomer = "";
                objproductregistration.ExceptionDealer = txtName1.Text;
                objproductregistration.ExceptionService = txtName1.Text;
                objproductregistration.ImpExpNumber = txtIENumber.Text.ToString();
                objproductregistration.ContactPerson = txtYourName.Text.ToString();
                objproductregistration.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
                objproductregistration.EmailAddress = txtEmail.Text.Trim();
                objproductregistration.MarketingChief = txtName1.Text;
                objproductregistration.ChiefDesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
                objproductregistration.Phone = txtPhone.Text;
                objproductregistration.Keywords = txtName1.Text;
                objproductregistration.AdditionalInfo = txtName1.Text;
                objproductregistration.dtSubCatId = (DataTable) Session["dtSelectSubCat"];
                objproductregistration.panno = txtPANNo.Text.Trim();
                objproductregistration.GSTNo = txtGSTNo.Text.Trim();
                objproductregistration.GetProductRegistraion();
                objproductregistration.PRDID = strResult;
                Response.Redirect("ProductRegistrationTahnks.aspx?LastMemberId=" + Server.UrlEncode(strResult.ToString()));
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('Member Registration Not Completed...!');</script>", false);
        }
    }

    /// <summary>
    /// Sends an HTML mail through a named SMTP host on port 587, authenticating with the key read
    /// from the SendGridApiKey app setting; any failure, including a missing key or recipient, is
    /// swallowed.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)
    {
        //Used to trigger Mails
        try
        {
            System.Net.Mail.MailMessage mMail = new System.Net.Mail.MailMessage();

            var smtp = new SmtpClient("smtp.sendgrid.net");

            mMail.From = new MailAddress("noreply@vendor.example");
            mMail.To.Add(useremail.ToString());
            mMail.Subject = subject.ToString();
            mMail.Body = body.ToString();
            smtp.Port = 587;
            smtp.Credentials = new NetworkCredential("apikey", System.Web.Configuration.WebConfigurationManager.AppSettings["SendGridApiKey"]);
            mMail.IsBodyHtml = true;

            smtp.EnableSsl = false;

            smtp.Send(mMail);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Sends an HTML mail through the host and port that SmtpClient's default constructor reads
    /// from configuration; exceptions are swallowed, so a failed mail never undoes a registration
    /// that already succeeded.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)
    {
        //Used to trigger Mails
        try
        {
            HttpContext currentHttpContext = HttpContext.Current;

            System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient(); // host and port from Web.config's mailSettings (Mono throws on UseDefaultCredentials = true)

            System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();
            mailMessage.IsBodyHtml = true;
            mailMessage.From = new System.Net.Mail.MailAddress("noreply@auction.example");
            mailMessage.Subject = subject;
            mailMessage.Body = body;
            mailMessage.To.Add(useremail);
            smtpClient.Send(mailMessage);
            mailMessage.Dispose();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Builds a GET URL by appending the mobile number, the message and a json format flag to the
    /// link in the first row of the business-layer table, then sends it without reading the
    /// response; an empty table throws at Rows[0] and nothing here catches it.
    /// </summary>
    private void SendMsg(string SMS, string Mob)
    {
        var dt = new System.Data.DataTable();
        // The sender name is set on a static member of RegisterMember, so the value is shared by
        // every request in the process.
        BusinessLayer.RegisterMember.Sender = "ZENLENO";
        dt = BusinessLayer.RegisterMember.getsmsapilinkas();  

        var urlink = dt.Rows[0]["APIlink"].ToString();

        string url =
            urlink +
            Mob +
            "&message=" +
            SMS +
            "&format=json";
        WebRequest request = WebRequest.Create(url);

        WebResponse response = request.GetResponse();
    }

    /// <summary>
    /// Returns an index from 0 to maxExclusive minus one drawn from the cryptographic generator,
    /// redrawing values that would bias the modulo.
    /// </summary>
    private static int SecureIndex(int maxExclusive)
    {
        using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            byte[] bytes = new byte[4];
            // limit is the largest multiple of maxExclusive that fits in a uint; for 62 that is
            // 4294967292, so the 4 values from there up are redrawn and each index keeps an equal
            // share. maxExclusive must be positive, since 0 throws DivideByZeroException here.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint) maxExclusive);
            uint value;
            do
            {
                rng.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);
            return (int) (value % (uint) maxExclusive);
        }
    }

    /// <summary>
    /// Splits a comma list of 26 lower-case letters, 26 upper-case letters and ten digits into 62
    /// one-character entries and draws 10 of them with SecureIndex, storing the result in Session
    /// Randomstring for SetPageValues to use as the verification code.
    /// </summary>
    private void RandomString()
    {
        string strList = "";
        strList = "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
        strList = strList + "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
        strList = strList + "1,2,3,4,5,6,7,8,9,0";

        char[] delimiters = new char[] {','};
        string[] arrList = strList.Split(delimiters);

        string strNewPass = "";
        string strTemp = "";

        for (int i = 0, loopTo = 10 - 1; i <= loopTo; i++)
        {
            strTemp = arrList[SecureIndex(arrList.Length)];
            strNewPass += strTemp;
        }

        Session["Randomstring"] = strNewPass;
    }

    /// <summary>
    /// Asks the business layer for the password type: Hard gives a password starting with @, any
    /// other value one starting with S, each followed by 10 draws from the split list, and the
    /// result goes to Session RandomStringPassword for SetPageValues.
    /// </summary>
    private void RandomStringPassword()
    {
        //To Generate Passwords based on Type of Password  
        BusinessLayer.RegisterMember objReg = new BusinessLayer.RegisterMember();
        string passwordtype = objReg.CheckPasswordType();

        if (passwordtype == "Hard")
        {
            string strList = "";

            strList = "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
            strList = strList + "1,2,3,4,5,6,7,8,9,0";
            strList = strList + "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
            char[] delimiters = new char[] {','};
            string[] arrList = strList.Split(delimiters);

            string strNewPass = "@";
            string strTemp = "";

            for (int i = 0, loopTo = 10 - 1; i <= loopTo; i++)
            {
                strTemp = arrList[SecureIndex(arrList.Length)];
                strNewPass += strTemp;
            }

            Session["RandomStringPassword"] = strNewPass;
        }
        else
        {
            string strList = "";

            strList = "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
            strList = strList + "1,2,3,4,5,6,7,8,9,0";
            strList = strList + "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
            char[] delimiters = new char[] {','};
            string[] arrList = strList.Split(delimiters);

            string strNewPass = "S";
            string strTemp = "";

            for (int i = 0, loopTo = 10 - 1; i <= loopTo; i++)
            {
                strTemp = arrList[SecureIndex(arrList.Length)];
                strNewPass += strTemp;
            }

            Session["RandomStringPassword"] = strNewPass;
        }
    }

    protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void btnAddSubCat_Click(object sender, ImageClickEventArgs e)
    {
    }

    protected void ibtnRemove_Click(object sender, ImageClickEventArgs e)
    {
    }

    protected void lnkbtnClick0_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Compares the visible text, not the value, with Seller: that choice hides the price label and
    /// shows seller agreement wording, while any other choice shows the price label and buyer
    /// wording.
    /// </summary>
    protected void ddlRegisteras_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlRegisteras.SelectedItem.Text.ToString() == "Seller")
        {
            lblPrice.Visible = false;
            lblAgreementid.Text = "Seller Agreement";
            lblTermsandconditions.Text = "Zenleno terms and condition for Seller.";
            return;
        }
        lblPrice.Visible = true;
        lblAgreementid.Text = "Buyer Agreement";
        lblTermsandconditions.Text = "Zenleno terms and condition for Buyer.";
    }

    protected void lbtnavailable_Click(object sender, EventArgs e)
    {
        //Checks the login availability
        checkavailibility();
    }

    /// <summary>
    /// Sends the login trimmed only at its ends; a returned string false is shown as available and
    /// any other value, null included, as not available. Blank input is refused without calling the
    /// business layer.
    /// </summary>
    public void checkavailibility()
    {
        if (txtLogin.Text.Trim() != string.Empty)
        {
            string loginID = txtLogin.Text.Trim();
            BusinessLayer.RegisterMember objCheck = new BusinessLayer.RegisterMember();
            objCheck.IELoginName = loginID;
            string strvalue = objCheck.CheckAvailabillity();
            if (strvalue == "false")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Loginid is available. You can continue with same LoginID!');</script>",
                    false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                    "<script type='text/javascript'> alert('Loginid is not available. Please choose another!');</script>",
                    false);
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('Loginid should not be blank.');</script>", false);
        }
    }
    #region "Mobile Number Uniqueness Function"

    /// <summary>
    /// Runs the same mobile check when the box posts back on change, so a taken number is cleared
    /// before submit.
    /// </summary>
    protected void txtMobile_TextChanged(object sender, EventArgs e)
    {
        UniqueMOB();
    }

    /// <summary>
    /// Flag 4 with the GST text goes to Uniqueflds; a return of 0 is treated as already registered,
    /// so the attempt is logged with reason GST, role, company and contact name, and the box is
    /// cleared, which btnSubmit_Click reads as refusal.
    /// </summary>
    private void UniqueGST()
    {
        //GST number unique
        mRegistration.ChkFlag = 4;
        mRegistration.ChkFld = txtGSTNo.Text;
        int intVal = mRegistration.Uniqueflds();
        if (intVal == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "GST";
            mRegistration.FailedRegistrationDetails();
            txtGSTNo.Text = "";
            txtGSTNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('GST No. already Registered , Try Different GST No.');</script>",
                false);
        }
    }

    /// <summary>
    /// Same pattern with flag 3 and the PAN text: a 0 from Uniqueflds logs a failed attempt with
    /// reason PAN and clears the box.
    /// </summary>
    private void UniquePAN()
    {
        mRegistration.ChkFlag = 3;
        mRegistration.ChkFld = txtPANNo.Text;
        int intVal = mRegistration.Uniqueflds();
        if (intVal == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "PAN";
            mRegistration.FailedRegistrationDetails();
            txtPANNo.Text = "";
            txtPANNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('PAN No. already Registered , Try Different PAN No.');</script>",
                false);
        }
    }

    /// <summary>
    /// Same pattern with flag 2 and the e-mail text, untrimmed; a 0 logs reason eMail and clears
    /// the box that btnSubmit_Click then tests.
    /// </summary>
    private void UniqueEmail()
    {
        mRegistration.ChkFlag = 2;
        mRegistration.ChkFld = txtEmail.Text;
        int intVal = mRegistration.Uniqueflds();
        if (intVal == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "eMail";
            mRegistration.FailedRegistrationDetails();
            txtEmail.Text = "";
            txtEmail.Focus();
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('eMail ID. already Registered , Try Different eMail ID.');</script>",
                false);
        }
    }

    /// <summary>
    /// Same pattern with flag 1 and the mobile text; a 0 logs reason Mobile and clears the box,
    /// which the all-same test in btnSubmit_Click then refuses.
    /// </summary>
    private void UniqueMOB()
    {
        mRegistration.ChkFlag = 1;
        mRegistration.ChkFld = txtMobile.Text;
        int intVal = mRegistration.Uniqueflds();
        if (intVal == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "Mobile";
            mRegistration.FailedRegistrationDetails();
            txtMobile.Text = "";
            txtMobile.Focus();
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('Mobile No. already Registered , Try Different mobile No.');</script>",
                false);
        }
    }

    #endregion

    #region "Address Uniqueness Function"

    /// <summary>
    /// Same pattern with flag 5 and the office address; a 0 logs reason Address and clears the
    /// address box.
    /// </summary>
    private void UniqueAddress1()
    {
        mRegistration.ChkFlag = 5;
        mRegistration.ChkFld = txtOfficeAddress.Text;
        int intVal = mRegistration.Uniqueflds();
        if (intVal == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "Address";
            mRegistration.FailedRegistrationDetails();
            txtOfficeAddress.Text = "";
            txtOfficeAddress.Focus();
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                "<script type='text/javascript'> alert('Office Address already Registered , Try Different Address.');</script>",
                false);
        }
    }

    #endregion

    /// <summary>
    /// Each of these change handlers reruns the matching uniqueness check, so a taken value is
    /// cleared as soon as its box posts back.
    /// </summary>
    protected void txtPANNo_TextChanged(object sender, EventArgs e)
    {
        UniquePAN();
    }

    protected void txtGSTNo_TextChanged(object sender, EventArgs e)
    {
        UniqueGST();
    }

    protected void txtEmail_TextChanged(object sender, EventArgs e)
    {
        UniqueEmail();
    }

    protected void txtLogin_TextChanged(object sender, EventArgs e)
    {
    }

    protected void capt(object sender, EventArgs e)
    {
    }

    protected void txtOfficeAddress_TextChanged(object sender, EventArgs e)
    {
    }

    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Leaves the form for the site's index page without saving anything entered.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/index.aspx");
    }
}
