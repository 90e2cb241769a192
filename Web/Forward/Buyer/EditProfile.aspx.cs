/*
 * Lets a signed-in buyer view and edit their stored profile and change their password. On first
 * load it fills the country and designation lists, then reads the profile row for the
 * Session["Supplierid"] member into the form; without that session value it sends the user to
 * Index.aspx. Saving first runs format checks on mobile, PIN, fax, phone and the required fields.
 * Then, for each of mobile, e-mail, PAN, GST and Address1 that differs from the stored row, it
 * asks mRegistration whether the value is free, and the shared field no records any clash. Only
 * when no clash is found does setUpdatedValues copy the form into buyerprofile and the update run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Forward_Buyer_EditProfile : System.Web.UI.Page
{
    /// <summary>
    /// Shared by SetPageValues, ibtnSave_Click and setUpdatedValues: it reads the stored profile
    /// and also carries the values written back.
    /// </summary>
    BusinessLayer.BuyerProfile buyerprofile = new BusinessLayer.BuyerProfile();
    /// <summary>
    /// Return code of the password change; 1 means success and any other value is reported as
    /// invalid information.
    /// </summary>
    int result;
    BusinessLayer.BuyerPasswordManager buyerpasswordmanager = new BusinessLayer.BuyerPasswordManager();
    /// <summary>
    /// Runs the per-field uniqueness checks; each Unique method sets MemberId, ChkFlag and ChkFld
    /// on it before calling UniqueUpdateflds.
    /// </summary>
    BusinessLayer.RegisterMember mRegistration = new BusinessLayer.RegisterMember();
    DataTable dtBuyerDetails;
    /// <summary>
    /// Save outcome flag: ibtnSave_Click sets it to 1 before the uniqueness checks, and any Unique
    /// method that finds its value taken sets it to 2, which stops the update.
    /// </summary>
    int no;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists and form values are filled only on the first request, so postbacks keep the
        // user's edits instead of reloading the stored profile over them.
        if (!IsPostBack)
        {
            if (Session["Supplierid"] != null)
            {
                // BindData must run first, because SetPageValues selects country, state and
                // designation by value or index and needs the list items to exist.
                BindData();
                SetPageValues();
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }
    protected void ibtnPrview_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("../Homepage.aspx");
    }
    protected void lbtnEditBuyerProfile_Click(object sender, EventArgs e)
    {
    }
    protected void ibtnChangePassword_Click(object sender, ImageClickEventArgs e)
    {
        // The buyer name comes from lblLoginName, which SetPageValues fills from ViewState on
        // first load, so the password change relies on the profile having been shown.
        buyerpasswordmanager.BuyerName = lblLoginName.Text;
        buyerpasswordmanager.OldPassword = txtOldPassword.Text.ToString();
        buyerpasswordmanager.NewPassword = txtNewPassword.Text.ToString();
        result = buyerpasswordmanager.ChangeBuyerPassword();

        if (result == 1)
        {
            lblPasswordMessage.Text = "Password has been changed !";
        }
        else
        {
            lblPasswordMessage.Text = "Sorry, Invalid information !";
        }
    }
    private void SetPageValues()
    {
        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofile.retriveBidderProfile(Session["Supplierid"].ToString());

        // With no row for the member, every field is left as the markup renders it.
        if (dtBuyerDetails.Rows.Count > 0)
        {
            // An icstatus of "c" shows as Company; every other value, including an empty one,
            // shows as Individual.
            if (dtBuyerDetails.Rows[0]["icstatus"].ToString() == "c")
            {
                lblRegisterAs.Text = "Company";
            }
            else
            {
                lblRegisterAs.Text = "Individual";
            }

            lblLoginId.Text = dtBuyerDetails.Rows[0]["IEloginname"].ToString();
            this.ViewState[("Loginid")] = dtBuyerDetails.Rows[0]["IEloginname"].ToString();
            lblCompanyName.Text = dtBuyerDetails.Rows[0]["ICname"].ToString();
            txtGroupOf.Text = dtBuyerDetails.Rows[0]["GCSname"].ToString();
            txtEmailAddress.Text = dtBuyerDetails.Rows[0]["EmailAddress"].ToString();
            txtAddress1.Text = dtBuyerDetails.Rows[0]["Address1"].ToString();
            txtAddress2.Text = dtBuyerDetails.Rows[0]["Address2"].ToString();
            txtCity.Text = dtBuyerDetails.Rows[0]["City"].ToString();
            txtpincode.Text = dtBuyerDetails.Rows[0]["PinZipcode"].ToString();
            ddlCounrty.SelectedValue = dtBuyerDetails.Rows[0]["CountryId"].ToString(); // the list holds the countries by name, so an index is not an id

            // BindState fills the state list only when the country value is "54"; for other
            // countries the list is not rebound before StateId is assigned.
            if (ddlCounrty.SelectedItem.Text == "India")
            {
                BindState();
                ddlState.SelectedValue = dtBuyerDetails.Rows[0]["StateId"].ToString();
            }
            else
            {
                ddlState.SelectedValue = dtBuyerDetails.Rows[0]["StateId"].ToString();
            }

            txtphoneno.Text = dtBuyerDetails.Rows[0]["phone"].ToString();
            txtFax.Text = dtBuyerDetails.Rows[0]["Fax"].ToString();
            txtmobileNo.Text = dtBuyerDetails.Rows[0]["Mobile"].ToString();
            txtYourName.Text = dtBuyerDetails.Rows[0]["UserName"].ToString();
            // The designation is stored as its position in ddlDesignation, not its DesigId, and
            // restored the same way. Index 0 is the inserted "Not Specified" entry, so the list
            // order must match between save and load.
            ddlDesignation.SelectedIndex = Convert.ToInt32(dtBuyerDetails.Rows[0]["desigId"]);
            txtDepartment.Text = dtBuyerDetails.Rows[0]["UserDepartment"].ToString();
            txtPan.Text = dtBuyerDetails.Rows[0]["PanNo"].ToString();
            txtGSTNo.Text = dtBuyerDetails.Rows[0]["GSTNo"].ToString();
            // The login name is read back from ViewState, and ibtnChangePassword_Click later uses
            // lblLoginName as the buyer name.
            lblLoginName.Text = this.ViewState[("Loginid")].ToString();

            txtGroupOf.Focus();
        }
    }

    /// <summary>
    /// Copies the form into buyerprofile for updateBidderProfile and also keeps the same object in
    /// Session["buyerprofile"]. Fields this page does not edit are set to empty strings and BIRS to
    /// "N", so these values go to the update with every save.
    /// </summary>
    private void setUpdatedValues()
    {

        buyerprofile.MemberId = Session["Supplierid"].ToString();
        buyerprofile.CompanyName = lblCompanyName.Text;

        buyerprofile.CompanyGroup = txtGroupOf.Text.ToString();
        buyerprofile.EmailAddress = txtEmailAddress.Text.ToLower();
        buyerprofile.AddressLine1 = txtAddress1.Text.ToString();

        buyerprofile.AddressLine2 = txtAddress2.Text.ToString();
        buyerprofile.City = txtCity.Text.ToString();

        buyerprofile.Pincode = txtpincode.Text.ToString();

        buyerprofile.Country = ddlCounrty.SelectedItem.ToString();
        // The state name is set only when the selected country text, trimmed, is "India";
        // otherwise State is not set here.
        if(ddlCounrty.SelectedItem.ToString().Trim()== "India")
        {
            buyerprofile.State = ddlState.SelectedItem.ToString();            
        }
        buyerprofile.Fax = "";
        buyerprofile.PhoneNo = txtphoneno.Text.ToString();
        buyerprofile.MobileNo = txtmobileNo.Text.ToString();
        buyerprofile.MajorProductRange = "";
        buyerprofile.AnnualTurnover = "";
        buyerprofile.Currency = "";
        buyerprofile.NoOfEmployees = "";
        buyerprofile.CompanyProfile = "";
        buyerprofile.Majorcustomers = "";
        buyerprofile.MajorAwards = "";
        buyerprofile.YourBankers = "";

        buyerprofile.YourName = txtYourName.Text.ToString();
        buyerprofile.Designation = ddlDesignation.SelectedItem.ToString();
        buyerprofile.Department = txtDepartment.Text.ToString();

        buyerprofile.DunsNumber = "";
        buyerprofile.BIRS = "N";

        buyerprofile.ISOCertification = "";
        buyerprofile.Certification1 = "";
        buyerprofile.Certification2 = "";
        buyerprofile.Certification3 = "";
        buyerprofile.OthCertValue1 = "";
        buyerprofile.OthCertValue2 = "";
        buyerprofile.OthCertValue3 = "";


        buyerprofile.CountryId = ddlCounrty.SelectedValue.ToString();
        // StateId follows the country value "54" rather than its text; any other country saves
        // StateId "0".
        if (ddlCounrty.SelectedValue.ToString() == "54")
        {
            buyerprofile.StateId = ddlState.SelectedValue.ToString();
        }
        else
        {
            buyerprofile.StateId = "0";
        }
        buyerprofile.TurnoverId = "";
        buyerprofile.NoOfEmployeesId = "";
        // Saved as the list position, matching how SetPageValues restores it.
        buyerprofile.DesignationId = ddlDesignation.SelectedIndex.ToString();
        buyerprofile.CurrencyId = "";

        buyerprofile.panno = txtPan.Text.ToString();
        buyerprofile.GstNo = txtGSTNo.Text.ToString();
        Session["buyerprofile"] = buyerprofile;
    }

    /// <summary>
    /// Fills the country and designation lists from the master data; this must run before
    /// SetPageValues.
    /// </summary>
    private void BindData()
    {
        ddlCounrty.DataSource = BusinessLayer.MasterEntryClass.GetCountries();
        ddlCounrty.DataTextField = "Countryname";
        ddlCounrty.DataValueField = "CountryId";
        ddlCounrty.DataBind();

        // The state list is bound here only if a country after the first entry is already
        // selected; otherwise SetPageValues binds it, or the country change handler does.
        if (ddlCounrty.SelectedIndex > 0)
        {
            BindState();
        }

        ddlDesignation.DataSource = BusinessLayer.MasterEntryClass.GetDesignation();
        ddlDesignation.DataTextField = "DesigDesc";
        ddlDesignation.DataValueField = "DesigId";
        ddlDesignation.DataBind();
        // "Not Specified" is inserted after binding, so it takes index 0 and moves each database
        // designation down one position.
        ddlDesignation.Items.Insert(0, "Not Specified");
    }

    /// <summary>
    /// Compares each character with the first. An empty or one-character string counts as all the
    /// same, so "" and "7" return true, as does "1111", while "1121" returns false.
    /// </summary>
    private static bool allCharactersSame(String s)
    {
        int n = s.Length;
        for (int i = 1; i < n; i++)
            if (s[i] != s[0])
                return false;

        return true;
    }
    protected void ibtnSave_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            
            // The mobile checks run in order: a leading 0 is rejected first, then an empty value,
            // then a value made of one repeated digit such as "9999999999". Each rejection shows
            // an alert and returns before anything is saved.
            if (txtmobileNo.Text.ToString().StartsWith("0"))
            {
                txtmobileNo.Text = "";
                txtmobileNo.Focus();
                // Every alert on this page uses the key "temp" with the same type, so
                // ScriptManager treats a second registration in one request as a duplicate and
                // shows only the first message.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                return;
            }
            else if (txtmobileNo.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Mobile No.');</script>", false);
                return;
            }
            else
            {
                bool isAllSame = allCharactersSame(txtmobileNo.Text);
                if (isAllSame)
                {
                    txtmobileNo.Text = "";
                    txtmobileNo.Focus();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false);
                    return;
                }
            }
            // An empty PIN passes the leading-zero test but then fails allCharactersSame, so it is
            // rejected as invalid.
            if (txtpincode.Text.StartsWith("0"))
            {
                txtpincode.Text = "";
                txtpincode.Focus();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false);
                return;
            }
            else
            {
                bool isAllSame = allCharactersSame(txtpincode.Text);
                if (isAllSame)
                {
                    txtpincode.Text = "";
                    txtpincode.Focus();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false);
                    return;
                }
            }    
            // The fax is optional. When filled, it is split on '-' and at most the first three
            // parts are checked, the first with '+' removed. A part is rejected only if it starts
            // with 0 and is made entirely of that digit: "+00-22" fails and "+91-022-1234" passes.
            if (txtFax.Text != "")
            {
                
                String[] strlist = txtFax.Text.ToString().Split('-');
                for (int i = 0; i <= 2 && i < strlist.Length; i++)
                {
                    String x;
                    if (i == 0)
                    {
                        x = strlist[i].ToString().Replace("+", "");
                    }
                    else
                    {
                        x = strlist[i].ToString();
                    }
                    if (x.StartsWith("0"))
                    {
                        bool isAllSame = allCharactersSame(x);
                        if (isAllSame)
                        {
                            txtFax.Text = "";
                            txtFax.Focus();
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid FAX number');</script>", false);
                            return;
                        }
                    }
                }
                
            }
            {
                // The phone check has no emptiness test of its own, but allCharactersSame("") is
                // true, so a blank phone field is rejected here.
                bool isAllSame = allCharactersSame(txtphoneno.Text);
                if (isAllSame)
                {
                    txtphoneno.Text = "";
                    txtphoneno.Focus();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid Phone number');</script>", false);
                    return;
                }
            }

            if (txtEmailAddress.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter MAil ID.');</script>", false);
                return;
            }
            else if (txtPan.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter PAN No.');</script>", false);
                return;
            }
            else if (txtGSTNo.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter GST No.');</script>", false);
                return;
            }
            else if (txtAddress1.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Address.');</script>", false);
                return;
            }
            else if (ddlCounrty.SelectedItem.Value == "54" && ddlState.SelectedItem.Value == "0")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please  select valid state');</script>", false);
                ddlState.Focus();
                return;
            }
            {


                no = 1;

                DataTable dt2 = new DataTable();

                // Reloads the stored profile so the uniqueness checks run only for fields the user
                // changed, and an unchanged value is never tested against itself. If no row comes
                // back, Rows[0] throws and the catch below reports it.
                dt2 = buyerprofile.retriveBidderProfile(Session["Supplierid"].ToString());

                if (txtmobileNo.Text.Trim() != dt2.Rows[0]["Mobile"].ToString().Trim())
                {
                    // Each Unique method clears its field and sets no to 2 when the value is
                    // taken. All changed fields are still checked, but only the first alert
                    // reaches the page.
                    UniqueMOB();
                }
                if (txtEmailAddress.Text.Trim() != dt2.Rows[0]["EmailAddress"].ToString().Trim())
                {
                    UniqueEmail();
                }
                if (txtPan.Text.Trim() != dt2.Rows[0]["PanNo"].ToString().Trim())
                {
                    UniquePAN();
                }
                if (txtGSTNo.Text.Trim() != dt2.Rows[0]["GSTNo"].ToString().Trim())
                {
                    UniqueGST();
                }
                if (txtAddress1.Text.Trim() != dt2.Rows[0]["Address1"].ToString().Trim())
                {
                    UniqueAddress1();
                }              

                // Only a save with no clash reaches the update; otherwise the cleared fields wait
                // for the user to retry.
                if (no == 1)
                {
                    setUpdatedValues();
                    buyerprofile.updateBidderProfile();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Profile updated successfully');</script>", false);

                }
            }
        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode escapes quotes and line breaks in the message so it cannot
            // end the script string early.
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "' );</script>");

        }
    }
    /// <summary>
    /// ChkFlag picks which field UniqueUpdateflds tests: 1 mobile, 2 e-mail, 3 PAN, 4 GST, 5
    /// Address1, 6 Address2. A return of 0 means the value is taken. Session["Supplierid"] must
    /// parse as an int, or Convert.ToInt32 throws.
    /// </summary>
    void UniqueAddress1()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 5;
        mRegistration.ChkFld = txtAddress1.Text;
        int value = mRegistration.UniqueUpdateflds();
        if (value == 0)
        {
            txtAddress1.Text = "";
            txtAddress1.Focus();
            no = 2;
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Address1 already Registered , Try Different Address.');</script>", false);
        }

    }
    /// <summary>
    /// An empty Address2 is not checked at all. This check runs only from txtAddress2_TextChanged,
    /// not from the save.
    /// </summary>
    void UniqueAddress2()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 6;
        mRegistration.ChkFld = txtAddress2.Text;
        if (txtAddress2.Text != "")
        {
            int value = mRegistration.UniqueUpdateflds();
            if (value == 0)
            {
                txtAddress2.Text = "";
                txtAddress2.Focus();
                no = 2;
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Address2 already Registered , Try Different Address.');</script>", false);
            }

        }
    }
    void UniqueGST()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 4;
        mRegistration.ChkFld = txtGSTNo.Text;
        int value = mRegistration.UniqueUpdateflds();
        if (value == 0)
        {
            txtGSTNo.Text = "";
            no = 2;
            txtGSTNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('GST No. already Registered , Try Different GST No.');</script>", false);
        }
    }
    void UniquePAN()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 3;
        mRegistration.ChkFld = txtPan.Text;
        int value = mRegistration.UniqueUpdateflds();
        if (value == 0)
        {
            txtPan.Text = "";
            txtPan.Focus();
            no = 2;
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PAN No. already Registered , Try Different PAN No.');</script>", false);
        }
    }
    void UniqueEmail()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 2;
        mRegistration.ChkFld = txtEmailAddress.Text;
        int value = mRegistration.UniqueUpdateflds();
        if (value == 0)
        {
            no = 2;
            txtEmailAddress.Text = "";
            txtEmailAddress.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('eMail ID. already Registered , Try Different eMail ID.');</script>", false);
        }

    }

    void UniqueMOB()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Supplierid"].ToString());
        mRegistration.ChkFlag = 1;
        mRegistration.ChkFld = txtmobileNo.Text;
        int value = mRegistration.UniqueUpdateflds();
        if (value == 0)
        {
            no = 2;
            txtmobileNo.Text = "";
            txtmobileNo.Focus();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Mobile No. already Registered , Try Different mobile No.');</script>", false);
        }

    }

    protected void lbtnChangePassword_Click(object sender, EventArgs e)
    {
        txtNewPassword.Focus();
        pnlExport.Focus();
    }
    /// <summary>
    /// The state list is rebound only when the text India is picked, and BindState also requires
    /// the value "54"; other countries leave the list as it was. Any exception here is swallowed so
    /// the page still renders.
    /// </summary>
    protected void ddlCounrty_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (ddlCounrty.SelectedItem.Text == "India")
            {
                BindState();
            }

        }
        catch (Exception)
        {

        }
    }
    private void BindState()
    {
        if (ddlCounrty.SelectedValue.ToString() == "54")
        {
            ddlState.DataSource = BusinessLayer.MasterEntryClass.GetState();
            ddlState.DataTextField = "StateName";
            ddlState.DataValueField = "StateId";
            ddlState.DataBind();
        }

    }
    protected void txtEmailAddress_TextChanged(object sender, EventArgs e)
    {
    }
    protected void txtmobileNo_TextChanged(object sender, EventArgs e)
    {
    }
    protected void txtPan_TextChanged(object sender, EventArgs e)
    {
    }
    protected void txtGst_TextChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Runs the Address1 uniqueness check as soon as the text changes, without comparing it to the
    /// stored address, so a clash clears the box before Save is pressed.
    /// </summary>
    protected void txtAddress1_TextChanged(object sender, EventArgs e)
    {
        UniqueAddress1();
    }
    protected void txtAddress2_TextChanged(object sender, EventArgs e)
    {
        UniqueAddress2();
    }
}
