/*
 * Lets a signed-in admin register a new member company. On first load the page fills its drop-down
 * lists from the business layer and decides whether a captcha is shown. On submit, btnSubmit_Click
 * checks the phone, pin code, fax and state fields on the server and runs five uniqueness checks
 * through the shared mRegistration object. Only if none of these raises an alert does it hand over
 * to SetPageValues. SetPageValues puts a generated password and verification code into session,
 * saves the member, then passes buyer or product details keyed by the new member id to the
 * business layer and redirects to a thank-you page. Every problem reaches the browser as a startup
 * alert script registered under the key "temp".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using System.Net;
using BusinessLayer;
using System.Web.UI.WebControls;

using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text;

public partial class Forward_Admin_Registration : System.Web.UI.Page
{
    /// <summary>
    /// Shared by the five Unique* checks. Each check overwrites ChkFlag and ChkFld before calling
    /// Uniqueflds, but the logging properties set by a failed check stay on the object for the
    /// checks that follow.
    /// </summary>
    BusinessLayer.RegisterMember mRegistration = new BusinessLayer.RegisterMember();
    BussinessLayer.ErrorMessage errorMessage = new BussinessLayer.ErrorMessage();
    DataSet dsSelectedSubCat = new DataSet();
    BusinessLayer.BLBuyerRegistration BBuyerCat = new BusinessLayer.BLBuyerRegistration();
    /// <summary>
    /// Used both by GetCaptha to read the captcha status and by the "Buyer" branch of SetPageValues
    /// to pass the product details on.
    /// </summary>
    BusinessLayer.BLProductRegistration objproductregistration = new BusinessLayer.BLProductRegistration();
    private string strRes = string.Empty;
    private int GetMembId;
    /// <summary>
    /// Member id returned by GetMemberRegistration. Zero means the member was not saved; any other
    /// value is used as the new member's id for the follow-up details and the redirect.
    /// </summary>
    private int strResult;
    /// <summary>
    /// Scratch table. GetCaptha loads the captcha status into it, and
    /// CreateSelectedMaterialStructure later replaces it with the empty sub-category structure.
    /// </summary>
    private DataTable dtMatSubCat;
    public Forward_Admin_Registration()
    { }

    private static string lastmemberid = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A request without "adminid" in session is sent to the admin page before any control is
        // filled.
        if (Session["adminid"] == null)
        {
            Response.Redirect("~/admin.aspx");
            return;
        }
        // Lists are bound only on the first request. On postbacks their items and selections come
        // back from view state, so binding again here would reset what the user picked.
        if (this.IsPostBack == false)
        {

            this.SetupPage();
            BindMatCat();
            BindDesignation();
            BindPurTurnOverId();
            BindImpTurnOverId();
            BindCurrency();
            this.CreateSelectedMaterialStructure();
            GetCaptha();
            lblSubCategories.Text = "None";
            // The "Select State" entry is inserted after binding so that it sits at index 0 with
            // value "-1". btnSubmit_Click rejects this value for country "54".
            ddlState.Items.Insert(0, new ListItem("Select State", "-1"));
        }
    }
    /// <summary>
    /// Reads the Status column of the first row of the captcha setting. "1" shows the captcha
    /// panel, "2" hides it, and any other value leaves the panel as declared in the markup. Any
    /// exception, such as a result with no row 0, is swallowed and also leaves the panel unchanged.
    /// </summary>
    protected void GetCaptha()
    {
        try
        {
            dtMatSubCat = new DataTable();
            dtMatSubCat = objproductregistration.GetCaptchaStatus();
            string status = dtMatSubCat.Rows[0]["Status"].ToString().Trim();
            if (status == "1")
            {
                pnlCaptcha.Visible = true;
            }
            else if (status == "2")
            {
                pnlCaptcha.Visible = false;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Runs the checks in order and stops at the first failure. A failure clears the bad field,
    /// focuses it and registers an alert under the "temp" key. Only when the agreement box is
    /// ticked and every check passes is SetPageValues called to save the member.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (chkAggreement.Checked)
        {
            // A mobile number with a leading zero, such as "0987654321", is refused outright.
            if (txtMobile.Text.StartsWith("0"))
            {
                txtMobile.Text = "";
                txtMobile.Focus();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                return;
            }
            if (txtPinCode.Text.StartsWith("0"))
            {
                txtPinCode.Text = "";
                txtPinCode.Focus();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid Pin code');</script>", false);

                return;
            }

            // allCharactersSame is also true for an empty string, so an empty pin code or mobile
            // number is refused by these two checks. An empty phone is skipped by the length test
            // below.
            bool ischarsame = allCharactersSame(txtPinCode.Text);
            if (ischarsame == true)
            {
                txtPinCode.Text = "";
                txtPinCode.Focus();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid Pin code');</script>", false);
                return;
            }
            ischarsame = allCharactersSame(txtMobile.Text);

            if (ischarsame == true)
            {
                txtMobile.Text = "";
                txtMobile.Focus();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                return;
            }

            if (txtPhone.Text.Length > 0)
            {
                ischarsame = allCharactersSame(txtPhone.Text);
                if (ischarsame == true)
                {
                    txtPhone.Text = "";
                    txtPhone.Focus();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid phone number');</script>", false);
                    return;
                }
            }
            // The fax number is split on '-'. A part is refused only if it starts with "0" and all
            // its characters are equal. For example, "+00-22-1234" fails on "00" once the '+' is
            // stripped, while "+91-022-1234" passes because "022" has mixed digits.
            if (txtFax.Text != "")
            {
                string str = txtFax.Text.ToString();
                string[] strarr;

                char[] spildchar = { '-' };
                strarr = str.Split(spildchar);
                string number;
                // Up to the first three '-' separated parts of the fax number are checked.
                for (int i = 0; i <= 2 && i < strarr.Length; i++)
                {
                    if (i == 0)
                    {
                        number = strarr[i].ToString().Replace("+", "");
                    }
                    else
                    {
                        number = strarr[i].ToString();
                    }
                    if (number.StartsWith("0"))
                    {
                        ischarsame = allCharactersSame(number);
                        if (ischarsame == true)
                        {
                            txtFax.Text = "";
                            txtFax.Focus();
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid FAX number');</script>", false);
                            return;
                        }
                    }

                }

            }

            // For any country other than "54", the state must be the entry with value "0".
            // ddlCountry_SelectedIndexChanged selects that entry when the country changes.
            if (ddlCountry.SelectedItem.Value != "54" && ddlState.SelectedItem.Value != "0")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please  select valid state');</script>", false);
                ddlState.Focus();
                return;
            }
            // For country "54", the state "0" and the "Select State" entry ("-1") are rejected and a real state must be picked.
            if (ddlCountry.SelectedItem.Value == "54" && (ddlState.SelectedItem.Value == "0" || ddlState.SelectedItem.Value == "-1"))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please  select valid state');</script>", false);
                ddlState.Focus();
                return;
            }
            // Each uniqueness check sends its own alert under the same "temp" key and clears the
            // offending field; the first alert stops the registration.
            UniqueMOB();
            UniqueEmail();
            UniquePAN();
            UniqueGST();
            UniqueAddress1();
            if (ClientScript.IsStartupScriptRegistered(GetType(), "temp")) return; // a check above refused a field
            // Every local and uniqueness check has passed at this point. The captcha is checked
            // later, inside SetPageValues, just before the member is saved.
            SetPageValues();
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You must have to accept agreement...!');</script>", false);
            return;
        }
    }

    /// <summary>
    /// Method performs character sequence checker
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    private static bool allCharactersSame(string s)
    {
        // Compares every character with the first one. Strings of length 0 or 1 never enter the
        // loop and count as all the same. For example, "1111" gives true, and "1121" returns false
        // at index 2.
        int n = s.Length;
        for (int i = 1; i < n; i++)
            if (s[i] != s[0])
                return false;

        return true;
    }

    /// <summary>
    /// Binds country, state and several lookup lists. Any exception from the business layer is
    /// caught and ignored, so a failed lookup leaves that list empty or partly bound instead of
    /// stopping the page.
    /// </summary>
    private void SetupPage()
    {
        try
        {
            this.BindCountry();
            this.BindState();
            this.BindDesignation();
            this.BindAnnualTurnover();
            this.BindNumberofEmployees();
            this.BindCurrency();
        }
        catch (Exception ex)
        {

        }

    }

    private void CreateSelectedMaterialStructure()
    {
        this.dtMatSubCat = new DataTable("MaterialSelected");
        // Clone copies only the columns of the sub-category details, so the session holds an empty
        // table with that schema. The "Buyer" branch of SetPageValues passes this session table on
        // as dtSubCatId.
        this.dtMatSubCat = this.BBuyerCat.GetMatSubCatDetails().Clone();
        Session["dtSelectSubCat"] = this.dtMatSubCat;
    }

    /// <summary>
    /// Each Bind method names the text and value columns before DataBind. The value columns hold
    /// ids that SetPageValues later converts with Convert.ToInt32.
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
    private void BindMatCat()
    {
        BusinessLayer.BLBuyerRegistration MLTrans = new BusinessLayer.BLBuyerRegistration();
        ddlMainCategory.DataSource = BusinessLayer.BLBuyerRegistration.GetMatCatList();
        ddlMainCategory.DataTextField = "MainCatDesc";
        ddlMainCategory.DataValueField = "MainCatId";
        ddlMainCategory.DataBind();
    }
    private void BindImpTurnOverId()
    {
        // The imports and purchase lists are bound from the same turnover lookup, each through its
        // own call.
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
    /// Builds the member record from the form, checks the captcha when its panel is visible, and
    /// saves the member. RandomStringPassword must run before the password is read from
    /// Session["RandomStringPassword"]. That same session value is reused in the SMS text of the
    /// "Bidder" branch.
    /// </summary>
    private void SetPageValues()
    {

        BusinessLayer.RegisterMember objmember = new BusinessLayer.RegisterMember();
        objmember.ICName = txtCompanyName.Text.Trim();
        // ICStatus starts as 'Y' and is then set from rbtCompany: 'Y' when it is checked, 'N'
        // otherwise.
        objmember.ICStatus = 'Y';
        if (rbtCompany.Checked == true)
        {
            objmember.ICStatus = 'Y';
        }
        else
        {
            objmember.ICStatus = 'N';
        }
        objmember.GCSName = txtGroupCompany.Text.Trim();
        // Spaces anywhere in the login name are removed, not just at the ends, so " ab cd "
        // becomes "abcd".
        objmember.IELoginName = txtLogin.Text.Trim().Replace(" ", "");
        RandomStringPassword();
        string strPassword = Convert.ToString(Session["RandomStringPassword"]);
        objmember.IEPassword = strPassword;
        objmember.EmailAddress = txtEmail.Text.Trim();
        objmember.Address1 = txtOfficeAddress.Text.Trim();
        objmember.City = txtCity.Text.Trim();
        objmember.Address2 = "";
        objmember.PinZipCode = txtPinCode.Text.ToString();
        // These conversions expect numeric values in the bound lists. A non-numeric selected value
        // throws FormatException here, before anything is saved.
        objmember.CountryId = Convert.ToInt32(ddlCountry.SelectedValue);
        objmember.StateId = Convert.ToInt32(ddlState.SelectedValue);
        objmember.Phone = txtPhone.Text.Trim();
        objmember.Fax = txtFax.Text.Trim();
        objmember.Mobile = txtMobile.Text.Trim();
        objmember.BuyerType = "";
        objmember.RegionId = Convert.ToInt32("1");
        objmember.MajorAwards = txtMajorProduct.Text.Trim();
        objmember.AnnualTurnoverid = Convert.ToInt32(ddlAnnualTrunover.SelectedValue);
        objmember.CurrencyId = Convert.ToInt32(ddlCurrency.SelectedValue);
        objmember.NoofEmpId = Convert.ToInt32(ddlNumofEmployee.SelectedValue);
        objmember.CompanyProfile = txtCompanyProfile.Text;
        objmember.MajorCustomers = "";
        objmember.DUNSNo = txtDBDUNSNo.Text;
        if (rbtDBIRS.Checked == true)
        {
            objmember.DBIRS = 'Y';
        }
        else
        {
            objmember.DBIRS = 'N';
        }
        objmember.ISO = ddlISOCertification.Text.ToString();
        objmember.OtherCertName1 = txtOtherCertName1.Text;
        objmember.OtherCertVlaue1 = txtOtherCertValue1.Text;
        objmember.OtherCertName2 = txtOtherCertName2.Text;
        objmember.OtherCertValue2 = txtOtherCertValue2.Text;
        objmember.OtherCertName3 = txtOtherCertName3.Text;
        objmember.OtherCertValue3 = txtOtherCertValue3.Text;
        objmember.BankACNo = "";
        objmember.BankIFSC = "";
        objmember.bankname = "";
        objmember.bankadd = "";
        HttpContext context;
        context = HttpContext.Current;
        // The client IP address comes from the REMOTE_ADDR server variable of the current request.
        objmember.Ipaddress = context.Request.ServerVariables["REMOTE_ADDR"].ToString();
        objmember.UserName = txtYourName.Text;
        objmember.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
        objmember.UserDepartment = txtDepartment.Text;
        if (chkNewsletter.Checked == true)
        {
            objmember.GCSubscription = 'Y';
        }
        else
        {
            objmember.GCSubscription = 'N';
        }
        if (chkNewProduct.Checked == true)
        {
            objmember.NPSubscription = 'Y';
        }
        else
        {
            objmember.NPSubscription = 'N';
        }
        if (chkexclusivedeals.Checked == true)
        {
            objmember.EDSubscription = 'Y';
        }
        else
        {
            objmember.EDSubscription = 'N';
        }
        objmember.CPCNo = "";
        objmember.CPCNoExpFrom = "";
        objmember.CPCNoExpTo = "";
        objmember.SPCNo = "";
        objmember.SPCNoExpFrom = "";
        objmember.SPCNoExpTo = "";
        objmember.EWaistLicNo = "";
        objmember.EWaistLicNoExpFrom = "";
        objmember.EWaistLicNoExpTo = "";
        // RandomString runs here so that Session["Randomstring"] holds a fresh 10-character code
        // for this member before it is copied into VerificationCode.
        this.RandomString();
        objmember.VerificationCode = Convert.ToString(Session["Randomstring"]);



        // When the panel is visible and the text does not match, nothing is saved; the captcha box
        // is cleared and an alert is shown.
        if (pnlCaptcha.Visible == true)
        {
            // The comparison is exact and case-sensitive. A captcha text counts for one registration only.
            if (Session["ImageID"] != null && txtCaptcha.Text.ToString() == Session["ImageID"].ToString())
            {
                Session.Remove("ImageID");
                strResult = objmember.GetMemberRegistration();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Invalid captcha code!');</script>", false);
                txtCaptcha.Text = "";
                return;
            }
        }
        else
        {
            strResult = objmember.GetMemberRegistration();
        }



        // A zero result shows only a failure alert. Any other value is the new member id and
        // becomes the key for the role-specific details below.
        if (strResult != 0)
        {

            // The "Bidder" value passes buyer details to BLBuyerRegistration, while the "Buyer"
            // value passes product details to BLProductRegistration. Any other selected value
            // saves only the member and shows no message.
            if (ddlRegisteras.SelectedValue == "Bidder" && strResult != 0)
            {
                // The new id goes to both ViewState and Session. Only the session values MemberId
                // and CompanyName are still available after the redirect below.
                this.ViewState["LastMemberId"] = strResult;
                Session["MemberId"] = strResult;
                Session["CompanyName"] = txtCompanyName.Text;
                BusinessLayer.BLBuyerRegistration mbuyer = new BusinessLayer.BLBuyerRegistration();
                mbuyer.MemberId = Convert.ToInt32(strResult);
                mbuyer.TotPurchaseId = Convert.ToInt32(ddlPurchase.SelectedValue);
                mbuyer.TotImportId = Convert.ToInt32(ddlImports.SelectedValue);
                mbuyer.CurrencyId = Convert.ToInt32(ddlCurrency.SelectedValue);
                mbuyer.MajorImpcountries = txtMajorImports.Text.Trim();
                mbuyer.MajorCatImport = txtMajorCategories.Text.Trim();
                mbuyer.ImpExpNumber = txtIENumber.Text.Trim();
                mbuyer.PlantLocation = txtLocationPlant.Text.Trim();
                mbuyer.PaymentTerms = txtPaymentterms.Text.Trim();
                mbuyer.EmailAdderss = txtEmail.Text.Trim();
                mbuyer.HeadOfProcurement = txtHead.Text.Trim();
                mbuyer.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
                mbuyer.Phone = txtPhone.Text.Trim();
                mbuyer.lstno = "";
                mbuyer.cst = "";
                mbuyer.vatno = "";
                mbuyer.panno = txtPANNo.Text.Trim(); ;
                mbuyer.GSTNo = txtGSTNo.Text.Trim(); ;
                mbuyer.BankACNo = "";
                mbuyer.BankIFSC = "";
                mbuyer.eccreg = "";
                mbuyer.bankname = "";
                mbuyer.bankadd = "";
                mbuyer.name1 = txtName1.Text;
                mbuyer.design1 = txtDesignation1.Text;
                mbuyer.mobile1 = txtMobile1.Text.Trim();
                mbuyer.email11 = txtEmail1.Text;
                mbuyer.fax1 = txtFax1.Text.Trim();
                mbuyer.name2 = txtName2.Text;
                mbuyer.design2 = txtDesignation2.Text;
                mbuyer.mobile2 = txtMobile2.Text.Trim();
                mbuyer.email12 = txtEmail2.Text;
                mbuyer.fax2 = txtFax2.Text.Trim();
                mbuyer.name3 = txtName3.Text;
                mbuyer.design3 = txtDesignation3.Text;
                mbuyer.mobile3 = txtMobile3.Text.Trim();
                mbuyer.email13 = txtEmail3.Text;
                mbuyer.fax3 = txtFax3.Text.Trim();
                mbuyer.excduty = "";
                mbuyer.MMID = 0;
                // The main category is sent as a one-row, one-column table whose only cell holds
                // the selected main category id. MainCat is parsed back from that cell, so a
                // non-numeric value throws here.
                DataTable dtSubCategory = new DataTable();
                DataRow drow = dtSubCategory.NewRow();
                DataColumn column = new DataColumn();

                dtSubCategory.Columns.Add(column);
                drow[0] = ddlMainCategory.SelectedValue.ToString();
                dtSubCategory.Rows.Add(drow);
                mbuyer.dtSubCatId = dtSubCategory;
                mbuyer.MainCat = Convert.ToInt32(dtSubCategory.Rows[0][0].ToString());

                //get details for smsstring SMS;
                string SMS = "USER ID : " + txtLogin.Text + ", PASSWORD : " + Session["RandomStringPassword"].ToString() + " Please Don't Share With any one. Login to https://www.dallero.com";
                string Mob = txtMobile.Text.Trim();

                mbuyer.GetBuyerRegistration();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Buyer Registered Successfully...!');</script>", false);

                // The SMS is sent only when GetSendMsgOnoff returns exactly "Y". SendMsg catches
                // errors from the request and response, so a failed send still reaches the
                // redirect.
                string strsendmsg = objmember.GetSendMsgOnoff();
                if (strsendmsg == "Y")
                {
                    SendMsg(SMS, Mob);
                }

                // The new member id is passed to the thank-you page in the LastMemberId query
                // string.
                Response.Redirect(@"../Buyer/RegistrationThankyou.aspx?LastMemberId=" + strResult.ToString());
            }
            else if (ddlRegisteras.SelectedValue == "Buyer")
            {

                this.ViewState["LastMemberId"] = strResult;
                Session["MemberId"] = strResult;
                // Several product fields take the text of txtName1 or of buyer-labelled boxes such
                // as txtMajorImports, txtHead and txtPhone. The stored values follow these
                // assignments exactly.
                objproductregistration.MemeberId = Convert.ToInt32(strResult); // MemId
                objproductregistration.TypeOfSupplier = ""; // TOS
                objproductregistration.ProductDesc = "";
                objproductregistration.CollaborationPartner = txtIENumber.Text.ToString();
                objproductregistration.Brand = txtMajorImports.Text.Trim();
                objproductregistration.Specification = txtHead.Text.Trim();
                objproductregistration.PlantLocation = txtLocationPlant.Text.Trim();
                objproductregistration.ProdCapacity = txtPhone.Text.Trim();
                objproductregistration.ProdApproval = txtName1.Text;
                objproductregistration.DelivaryTerms = txtName1.Text;  //PD
                objproductregistration.PaymentTerms = txtPaymentterms.Text.Trim();  //TP
                objproductregistration.KeymaterialInput = txtName1.Text; //NMI
                objproductregistration.KeySupplier = txtName1.Text;  //KS
                objproductregistration.MajorCustomer = ""; //MC
                objproductregistration.ExceptionDealer = txtName1.Text; //ED
                objproductregistration.ExceptionService = txtName1.Text; //ES
                objproductregistration.ImpExpNumber = txtIENumber.Text.ToString(); //IE
                objproductregistration.ContactPerson = txtYourName.Text.ToString();//MarketingChiefName
                objproductregistration.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);  //DesigMarketingChief
                objproductregistration.EmailAddress = txtEmail.Text.Trim();        //EmailMarketingChief
                objproductregistration.MarketingChief = txtName1.Text; //ManchinaryMarketing
                objproductregistration.ChiefDesigId = Convert.ToInt32(ddlDesignation.SelectedValue); //DesigMachinery
                objproductregistration.Phone = txtPhone.Text; //MobileMachinery
                objproductregistration.Keywords = txtName1.Text; //KeywordManufacturer
                objproductregistration.AdditionalInfo = txtName1.Text; // AdditionalInformation
                // The session table created by CreateSelectedMaterialStructure on first load.
                objproductregistration.dtSubCatId = (DataTable)(Session["dtSelectSubCat"]);
                objproductregistration.panno = txtPANNo.Text.Trim(); //panno
                objproductregistration.GSTNo = txtGSTNo.Text.Trim(); // gstno
                objproductregistration.GetProductRegistraion();
                // PRDID is assigned after GetProductRegistraion has already run, so that call does
                // not see this value.
                objproductregistration.PRDID = strResult;


                // The thank-you pages are in the parent folder (Forward/), as for the buyer path.
                Response.Redirect("../ProductRegistrationTahnks.aspx?LastMemberId=" + strResult.ToString());



            }
        }
        else
        {


            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Member Registration Not Completed...!');</script>", false);
        }


    }

    /// <summary>
    /// Builds the request URL from the APIlink value in the first row returned by getsmsapilinkas.
    /// It appends the escaped mobile number, "&amp;message=" and the escaped text, so the stored
    /// link must end where the mobile value begins. Reading row 0 and creating the request happen
    /// outside the try block, so errors there are not caught.
    /// </summary>
    private void SendMsg(string SMS, string Mob)
    {
        DataTable dtResult = new DataTable();
        dtResult = BusinessLayer.RegisterMember.getsmsapilinkas();
        string strListing = dtResult.Rows[0][("APIlink")].ToString();

        string strMsgForSent = strListing + Uri.EscapeDataString(Mob) + "&message=" + Uri.EscapeDataString(SMS);
        string xmlString = "xmlstring";
        ///Creating Web Request
        HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(strMsgForSent);
        ///Converting string to ASCII Encoding
        ASCIIEncoding encoding = new ASCIIEncoding();
        ///converting to bytes
        byte[] bytes = encoding.GetBytes(xmlString);
        // ContentLength must be set before GetRequestStream is called. The body is the ASCII bytes
        // of the fixed text in xmlString, while the number and message travel in the URL.
        myReq.Method = "post";
        myReq.ContentType = "application/x-www-form-urlencoded";
        myReq.ContentLength = bytes.Length;
        // Failures while writing the body or reading the answer are caught, so a failed SMS call
        // does not stop the registration after the member has been saved.
        try
        {
            using (Stream stream = myReq.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        using (HttpWebResponse httpWebResponse = (HttpWebResponse)myReq.GetResponse())
        {
            // The response body is read to the end and not used further.
            using (StreamReader httpWebStreamReader = new StreamReader(httpWebResponse.GetResponseStream()))
            {
                //read all information
                string results = httpWebStreamReader.ReadToEnd();
                //release
                httpWebStreamReader.Close();
                httpWebResponse.Close();
                httpWebStreamReader.Close();
            }
        }
        }
        catch (Exception ex)
        { string errmsg = ex.Message; }
    }

    /// <summary>
    /// Returns an index in 0..maxValue-1 drawn from a cryptographic generator. Values at or above
    /// limit, the largest multiple of maxValue that fits in a uint, are drawn again so that the
    /// final modulo has no bias. For 62, uint.MaxValue % 62 is 3, limit is 4294967292, and only the
    /// top four values are redrawn. maxValue must be positive, because zero throws
    /// DivideByZeroException.
    /// </summary>
    private static int NextSecureIndex(int maxValue)
    {
        byte[] buffer = new byte[4];
        uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
        uint value;
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
        }
        return (int)(value % (uint)maxValue);
    }

    /// <summary>
    /// This routine is used to generate random string for verification
    /// code & password
    /// </summary>
    private void RandomString()
    {
        // The list splits into 62 one-character entries (26 lower-case letters, 26 upper-case
        // letters and 10 digits), so each of the 10 draws adds exactly one character.
        string passwordParameters = "";
        passwordParameters = "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
        passwordParameters += "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
        passwordParameters += "1,2,3,4,5,6,7,8,9,0";
        char[] delimite = { ',' };
        string[] parameter = passwordParameters.Split(delimite);
        string strRandomPassword = "";
        string strCurrentChar = "";
        for (int i = 0; i < 10; i++)
        {
            strCurrentChar = parameter[NextSecureIndex(parameter.Length)];
            strRandomPassword += strCurrentChar;
        }
        Session["Randomstring"] = strRandomPassword;
    }

    /// <summary>
    /// Asks the business layer for the password type. "Hard" starts the password with "@" and any
    /// other answer starts it with "S". The result goes to Session["RandomStringPassword"], where
    /// SetPageValues reads it.
    /// </summary>
    private void RandomStringPassword()
    {
        BusinessLayer.RegisterMember mpass = new BusinessLayer.RegisterMember();
        string strPassword = mpass.CheckPasswordType();
        if (strPassword == "Hard")
        {
            string passwordParameters = "";
            // The digit group is followed by the upper-case group without a comma, so the split
            // gives 62 entries, including "0A" and a trailing empty entry. Each draw therefore
            // adds two, one or zero characters, and the part after the prefix is 0 to 20
            // characters long.
            passwordParameters = "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
            passwordParameters += "1,2,3,4,5,6,7,8,9,0";
            passwordParameters += "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
            char[] delimite = { ',' };
            string[] parameter = passwordParameters.Split(delimite);

            string strRandomPassword = "@";
            string strCurrentChar = "";


            for (int i = 0; i < 10; i++)
            {
                strCurrentChar = parameter[NextSecureIndex(parameter.Length)];
                strRandomPassword += strCurrentChar;
            }
            Session["RandomStringPassword"] = strRandomPassword;
        }
        else {
            // Uses the same character list and draw count as the "Hard" branch. Only the first
            // character differs.
            string passwordParameters = "";
            passwordParameters = "";
            passwordParameters += "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,";
            passwordParameters += "1,2,3,4,5,6,7,8,9,0";
            passwordParameters += "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
            char[] delimite = { ',' };
            string[] parameter = passwordParameters.Split(delimite);

            string strRandomPassword = "S";
            string strCurrentChar = "";


            for (int i = 0; i < 10; i++)
            {
                strCurrentChar = parameter[NextSecureIndex(parameter.Length)];
                strRandomPassword += strCurrentChar;
            }
            Session["RandomStringPassword"] = strRandomPassword;

        }

    }


#region Material Category and Sub Category
    protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void btnAddSubCat_Click(object sender, ImageClickEventArgs e)
    {
        

    }

   
    protected void ibtnRemove_Click(object sender, ImageClickEventArgs e)
    {
       

    }
#endregion
    protected void lnkbtnClick0_Click(object sender, EventArgs e)
    {
       
    }

    protected void ddlRegisteras_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Compares the visible item text, not the value, with "Seller". "Seller" hides the price
        // label and sets the seller agreement labels; every other choice shows the label and sets
        // the buyer labels. The submit logic instead branches on the values "Bidder" and "Buyer".
        if (ddlRegisteras.SelectedItem.Text.ToString() == "Seller")
        {
            lblPrice.Visible = false;
            lblAgreementid.Text = "Seller Agreement";
            lblTermsandconditions.Text = "Zenleno terms and condition for Seller.";
        }
        else
        {
            lblPrice.Visible = true;
            lblAgreementid.Text = "Buyer Agreement";
            lblTermsandconditions.Text = "Zenleno terms and condition for Buyer.";
        }
    }
    protected void lbtnavailable_Click(object sender, EventArgs e)
    {
        checkavailibility();
    }
    /// <summary>
    /// A blank or whitespace-only login is refused before the business layer is called. An answer
    /// of "false" from CheckAvailabillity is shown as the login being free; any other answer is
    /// shown as taken.
    /// </summary>
    public void checkavailibility()
    {
        if (txtLogin.Text.Trim() != string.Empty)
        {
            string login = (txtLogin.Text.Trim());
            BusinessLayer.RegisterMember mlogins = new RegisterMember();
            mlogins.IELoginName = login;
            string strvalue = mlogins.CheckAvailabillity();
            if (strvalue == "false")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Loginid is available. You can continue with same LoginID!');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Loginid is not available. Please choose another!');</script>", false);
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Loginid should not be blank.');</script>", false);
        }
    }

    
    /// <summary>
    /// Runs the same uniqueness check as submit, so a duplicate mobile number is reported and
    /// cleared as soon as the field posts back.
    /// </summary>
    protected void txtMobile_TextChanged(object sender, EventArgs e)
    {
        UniqueMOB();
    }
    /// <summary>
    /// Each Unique* method sends a different ChkFlag (1 mobile, 2 e-mail, 3 PAN, 4 GST, 5 address)
    /// with the field text in ChkFld. A result of 0 from Uniqueflds is treated as already
    /// registered. The attempt is then logged through FailedRegistrationDetails with a reason text,
    /// and the field is cleared with an alert.
    /// </summary>
    private void UniqueGST()
    {

        mRegistration.ChkFlag = 4;
        // The check sends the raw text, while SetPageValues saves the trimmed text. Surrounding
        // spaces therefore reach Uniqueflds but not the saved record. The PAN, e-mail, mobile and
        // address checks work the same way.
        mRegistration.ChkFld = txtGSTNo.Text;
        int flag = mRegistration.Uniqueflds();
        if (flag == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "GST";
            mRegistration.FailedRegistrationDetails();
            txtGSTNo.Text = "";
            txtGSTNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('GST No. already Registered , Try Different GST No.');</script>", false);
        }


    }
    private void UniquePAN()
    {
        mRegistration.ChkFlag = 3;
        mRegistration.ChkFld = txtPANNo.Text;
        int flag = mRegistration.Uniqueflds();
        if (flag == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "PAN";
            mRegistration.FailedRegistrationDetails();
            txtPANNo.Text ="";
            txtPANNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PAN No. already Registered , Try Different PAN No.');</script>", false);
        }
    }
  
    private void UniqueEmail()
    {

        mRegistration.ChkFlag = 2;
        mRegistration.ChkFld = txtEmail.Text;
        int flag = mRegistration.Uniqueflds();
        if (flag == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "eMail";
            mRegistration.FailedRegistrationDetails();
            txtEmail.Text = "";
            txtEmail.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('eMail ID. already Registered , Try Different eMail ID.');</script>", false);
        }
    }
    private void UniqueMOB()
    {

        mRegistration.ChkFlag = 1;
        mRegistration.ChkFld = txtMobile.Text;
        int flag = mRegistration.Uniqueflds();
        if (flag == 0)
        {
            // The registration type, company name and contact person are copied into mRegistration
            // only on failure, so FailedRegistrationDetails logs who tried to register with the
            // duplicate value.
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "Mobile";
            mRegistration.FailedRegistrationDetails();
            txtMobile.Text = "";
            txtMobile.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Mobile No. already Registered , Try Different mobile No.');</script>", false);
        }

    }
    private void UniqueAddress1()
    {

        mRegistration.ChkFlag = 5;
        mRegistration.ChkFld = txtOfficeAddress.Text;
        int flag = mRegistration.Uniqueflds();
        if (flag == 0)
        {
            mRegistration.Reg_As = ddlRegisteras.SelectedItem.Text;
            mRegistration.Comp_NAme = txtCompanyName.Text.Trim();
            mRegistration.Contact_Person = txtYourName.Text.Trim();
            mRegistration.Reason = "Address";
            mRegistration.FailedRegistrationDetails();
            txtOfficeAddress.Text = "";
            txtOfficeAddress.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Office Address already Registered , Try Different Address.');</script>", false);
        }
    }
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
        UniqueAddress1();
    }
    protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Any country other than "54" forces the state to the entry with value "0", which the
        // submit check requires. Setting SelectedValue to a value missing from the list throws, so
        // the state list must contain "0".
        if (ddlCountry.SelectedItem.Value != "54")
        {
            ddlState.SelectedValue = "0";
        }
    }
    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
