/*
 * Lets a signed-in buyer view and edit a stored profile and change the password. On first load
 * Page_Load checks for Buyerid in the session, fills the country, state and designation lists
 * through BindData, then copies the stored profile row into the controls through SetPageValues.
 * That order matters, because selected values can only be set on items that already exist. Saving
 * runs format checks, then uniqueness checks for a changed mobile, email, PAN, GST or first
 * address line, any of which can clear its box and set the no flag to 2. The control values are
 * copied into buyerprofile and written back only while no is still 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Web.UI.HtmlControls;

public partial class Forward_Buyer_EditProfile : System.Web.UI.Page
{
    /// <summary>
    /// Holds the outcome of ChangeBuyerPassword, where 1 means the change went through;
    /// ibtnSave_Click declares its own bool result, which hides this field there.
    /// </summary>
    int result;
    /// <summary>
    /// Filled by SetPageValues with the stored profile for the session buyer; only its first row is
    /// read.
    /// </summary>
    DataTable dtBuyerDetails;
    /// <summary>
    /// Save gate: ibtnSave_Click sets it to 1, each Unique* check that finds a clash sets it to 2,
    /// and the profile is written only while it is 1. As a page field it starts at 0 on every
    /// request, so nothing set during an earlier postback carries over.
    /// </summary>
    int no;
    /// <summary>
    /// Used both to read the stored profile and, after setUpdatedValues, to carry the edited values
    /// into updateBuyerProfile.
    /// </summary>
    BuyerProfile buyerprofile = new BuyerProfile();
    BuyerPasswordManager buyerpasswordmanager = new BuyerPasswordManager();
    /// <summary>
    /// Runs the per-field uniqueness checks; each Unique* method sets MemberId, ChkFlag and ChkFld
    /// again before calling, so their results do not depend on the order they run in.
    /// </summary>
    RegisterMember mRegistration = new RegisterMember();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the form; on postbacks the controls keep the user's edits
        // through view state, and refilling them here would overwrite those edits before the click
        // handlers read them.
        if (!IsPostBack)
        {
            if (this.Session.Count > 0 && this.Session["Buyerid"] != null)
            {
                // BindData has to come first, because SetPageValues sets SelectedValue on the
                // country and state lists, and setting a value that is not among the bound items
                // throws.
                BindData();
                SetPageValues();
            }
            else
            {
                // Without a buyer in the session the form is never shown.
                Response.Redirect("~/Index.aspx");

            }
        }
    }

    protected void ibtnPrview_Click(object sender, ImageClickEventArgs e)
    {

        Response.Redirect("../Homepagesupplier.aspx");

    }

    protected void lbtnEditBuyerProfile_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The login name comes from lblLoginName, which SetPageValues filled on first load and view
    /// state carries to this postback; only a return of 1 counts as success, and any other value
    /// shows the failure message.
    /// </summary>
    protected void ibtnChangePassword_Click(object sender, ImageClickEventArgs e)
    {

        buyerpasswordmanager.BuyerName = lblLoginName.Text;
        buyerpasswordmanager.OldPassword = txtOldPassword.Text.ToString();
        buyerpasswordmanager.NewPassword = txtNewPassword.Text.ToString();
        result = buyerpasswordmanager.ChangeBuyerPassword();
        if (result == 1)
        { lblPasswordMessage.Text = "Password has been changed !"; }
        else
        { lblPasswordMessage.Text = "Sorry, Invalid information !"; }


    }

    /// <summary>
    /// Copies the first profile row for the session buyer into the controls; when no row comes
    /// back, the controls stay as BindData left them. An icstatus of "c" shows Company, and any
    /// other value shows Individual.
    /// </summary>
    private void SetPageValues()
    {

        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofile.retriveBuyerProfile(Session["Buyerid"].ToString());
        if (dtBuyerDetails.Rows.Count > 0)
        {
            if (dtBuyerDetails.Rows[0]["icstatus"].ToString() == "c")
            {
                lblRegisterAs.Text = "Company";
            }
            else
            {
                lblRegisterAs.Text = "Individual";
            }
            lblLoginId.Text = dtBuyerDetails.Rows[0]["IEloginname"].ToString();
            // Kept in view state and copied into lblLoginName below, which is the name the
            // password change sends.
            ViewState["Loginid"] = dtBuyerDetails.Rows[0]["IEloginname"].ToString();
            lblCompanyName.Text = dtBuyerDetails.Rows[0]["ICname"].ToString();
            txtGroupOf.Text = dtBuyerDetails.Rows[0]["GCSname"].ToString();
            txtEmailAddress.Text = dtBuyerDetails.Rows[0]["EmailAddress"].ToString();

            txtAddress1.Text = dtBuyerDetails.Rows[0]["Address1"].ToString();
            txtAddress2.Text = dtBuyerDetails.Rows[0]["Address2"].ToString();
            txtCity.Text = dtBuyerDetails.Rows[0]["City"].ToString();
            txtpincode.Text = dtBuyerDetails.Rows[0]["PinZipcode"].ToString();
            // CountryId is matched against the item values bound from GetCountries.
            ddlCounrty.SelectedValue = dtBuyerDetails.Rows[0]["CountryId"].ToString();
            if (ddlCounrty.SelectedItem.Text == "India")
            {
                BindState();
               
                  ddlState.SelectedValue= dtBuyerDetails.Rows[0]["StateId"].ToString();
            }
            else
            {
                BindState();
                ddlState.SelectedValue = dtBuyerDetails.Rows[0]["StateId"].ToString();
            }

            txtphoneno.Text = dtBuyerDetails.Rows[0]["phone"].ToString();
            txtFax.Text = dtBuyerDetails.Rows[0]["Fax"].ToString();
            txtmobileNo.Text = dtBuyerDetails.Rows[0]["Mobile"].ToString();
            txtYourName.Text = dtBuyerDetails.Rows[0]["UserName"].ToString();
            // desigId is used as a list position, not matched against the DesigId values; position
            // 0 is the "Not Specified" item that BindData inserts, and setUpdatedValues writes the
            // position back the same way.
            ddlDesignation.SelectedIndex = Convert.ToInt32(dtBuyerDetails.Rows[0]["desigId"]);
            txtDepartment.Text = dtBuyerDetails.Rows[0]["UserDepartment"].ToString();
            txtPan.Text = dtBuyerDetails.Rows[0]["Pan"].ToString();
            txtGSTNo.Text = dtBuyerDetails.Rows[0]["GST"].ToString();

            lblLoginName.Text = ViewState["Loginid"].ToString();
        }


    }

    /// <summary>
    /// Copies the edited controls into buyerprofile for updateBuyerProfile. Fields that are not on
    /// this form go out as empty strings, and BIRS is fixed at "N". Country, state and designation
    /// are sent both as display text and as an id, and the filled object is also left in
    /// Session["buyerprofile"].
    /// </summary>
    private void setUpdatedValues()
    {
        buyerprofile.MemberId = Session["Buyerid"].ToString();
        buyerprofile.CompanyName = lblCompanyName.Text;
        buyerprofile.CompanyGroup = txtGroupOf.Text.ToString();
        // The email is stored in lower case.
        buyerprofile.EmailAddress = txtEmailAddress.Text.ToLower();

        buyerprofile.AddressLine1 = txtAddress1.Text.ToString();
        buyerprofile.AddressLine2 = txtAddress2.Text.ToString();
        buyerprofile.City = txtCity.Text.ToString();
        buyerprofile.Pincode = txtpincode.Text.ToString();

        buyerprofile.Country = ddlCounrty.SelectedItem.ToString();
        buyerprofile.State = ddlState.SelectedItem.ToString();

        buyerprofile.Fax = txtFax.Text.ToString();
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
        buyerprofile.StateId = ddlState.SelectedValue.ToString();
        buyerprofile.TurnoverId = "";
        buyerprofile.NoOfEmployeesId = "";
        buyerprofile.DesignationId = ddlDesignation.SelectedIndex.ToString();
        buyerprofile.CurrencyId = "";
        buyerprofile.panno = txtPan.Text.ToString();
        buyerprofile.GstNo = txtGSTNo.Text.ToString();

        Session["buyerprofile"] = buyerprofile;
    }

    /// <summary>
    /// Binds the country and designation lists from MasterEntryClass; states are bound here only if
    /// an item after the first is selected once binding is done, while SetPageValues binds them in
    /// both of its branches.
    /// </summary>
    private void BindData()
    {

        //Bind Country


        this.ddlCounrty.DataSource = MasterEntryClass.GetCountries();

        ddlCounrty.DataTextField = "Countryname";
        ddlCounrty.DataValueField = "CountryId";
        ddlCounrty.DataBind();
       
        if (ddlCounrty.SelectedIndex > 0)
        {
            BindState();

        }

       

        //Bind Designation
        this.ddlDesignation.DataSource = MasterEntryClass.GetDesignation();
        ddlDesignation.DataTextField = "DesigDesc";
        ddlDesignation.DataValueField = "DesigId";
        ddlDesignation.DataBind();
        // Inserted after DataBind, so it sits at index 0 and moves every bound designation up by
        // one position, which the index-based desigId round trip relies on.
        ddlDesignation.Items.Insert(0, "Not Specified");

    }
    /// <summary>
    /// Returns true when every character equals the first: "9999999999" gives true and "98" gives
    /// false. A string of length 0 or 1 also gives true because the loop never runs, so the save
    /// checks reject an empty PIN or phone number as invalid.
    /// </summary>
    private static bool allCharactersSame(string s)
    {
        // Fetch length of the string.
        int n = s.Length;
        for (int i = 1; i < n; i++)
            if (s[i] != s[0])
                return false;

        return true;
    }

    /// <summary>
    /// Validates and saves the profile. Each format check that fails registers one alert and
    /// returns, so the first failure in order stops the save. The uniqueness checks do not return;
    /// they only close the gate in no, while the state check returns on a mismatch.
    /// </summary>
    protected void ibtnSave_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (txtmobileNo.Text.Trim() == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Mobile No.');</script>", false); return;
            }

            bool result = allCharactersSame(txtmobileNo.Text);
            if (result)
            {
                txtmobileNo.Text = "";
                txtmobileNo.Focus();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid mobile number');</script>", false); return;
            }

            // A PIN such as "012345" is rejected here; an empty PIN passes this test but fails the
            // repeated-character test that follows.
            if (txtpincode.Text.StartsWith("0"))
            {
                txtpincode.Text = "";
                txtpincode.Focus();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false); return;
            }

            result = allCharactersSame(txtpincode.Text);
            if (result == true)
            {
                txtpincode.Text = "";
                txtpincode.Focus();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid PIN number');</script>", false); return;
            }

            // Up to the first three '-' separated parts of the fax number are checked.
            if (txtFax.Text != "")
            {
                string[] phoneFaxAry;
                phoneFaxAry = txtFax.Text.ToString().Split('-');
                for (int p = 0; p <= 2 && p < phoneFaxAry.Length; p++)
                {
                    string str;
                    if (p == 0)
                    {
                        // Only the first part has its '+' removed, so "+00" is tested as "00".
                        str = phoneFaxAry[p].ToString().Replace("+", "");
                    }
                    else
                    {
                        str = phoneFaxAry[p].ToString();
                    }
                    // Only parts that start with 0 are tested, so "+00-22-1234" is rejected at its
                    // first part, while "11-1111" passes.
                    if (str.StartsWith("0"))
                    {
                        result = allCharactersSame(str);
                        if (result == true)
                        {
                            txtFax.Text = "";
                            txtFax.Focus();
                            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid FAX number');</script>", false); return;
                        }
                    }

                }
            }


            // An empty phone number is also rejected here, because allCharactersSame("") is true.
            result = allCharactersSame(txtphoneno.Text);
            if (result == true)
            {
                txtphoneno.Text = "";
                txtphoneno.Focus();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter valid Phone number');</script>", false); return;
            }

            if (txtEmailAddress.Text.Trim() == "") { ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter MAil ID.');</script>", false); return; }

            if (txtAddress1.Text.Trim() == "") { ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Address.');</script>", false); return; }

            // Opens the save gate before the uniqueness checks, which can close it without ending
            // the handler.
            no = 1;
            DataTable d = new DataTable();
            // The stored row is reloaded so that each uniqueness check runs only for a value that
            // differs, after trimming, from what this buyer already has. An unchanged value is
            // therefore never tested against the member's own record.
            d = buyerprofile.retriveBuyerProfile(Session["Buyerid"].ToString());
            if (txtmobileNo.Text.Trim() != d.Rows[0]["Mobile"].ToString().Trim()) { UniqueMOB(); }
            if (txtEmailAddress.Text.Trim() != d.Rows[0]["EmailAddress"].ToString().Trim()) { UniqueEmail(); }
            if (txtPan.Text.Trim() != d.Rows[0]["Pan"].ToString().Trim()) { UniquePAN(); }
            if (txtGSTNo.Text.Trim() != d.Rows[0]["GST"].ToString().Trim()) { UniqueGST(); }
            if (txtAddress1.Text.Trim() != d.Rows[0]["Address1"].ToString().Trim()) { UniqueAddress1(); }

            // Country value "54" must come with a state other than "0", and any other country must
            // keep state "0"; either mismatch shows the same alert and returns.
            if (ddlCounrty.SelectedItem.Value != "54" && ddlState.SelectedItem.Value != "0")
            { ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please  select valid state');</script>", false); ddlState.Focus(); return; }

            if (ddlCounrty.SelectedItem.Value == "54" && ddlState.SelectedItem.Value == "0")
            { ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please  select valid state');</script>", false); ddlState.Focus(); return; }



            // Reached only when every format check passed and no uniqueness check closed the gate;
            // setUpdatedValues comes first so that buyerprofile holds the edited values when
            // updateBuyerProfile runs.
            if (no == 1)
            {
                setUpdatedValues();
                buyerprofile.updateBuyerProfile();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Profile updated successfully');</script>", false);
            }


        }
        catch (Exception ex)
        {
            // Any failure, including a missing profile row, ends up here as an alert with the
            // encoded message.
            Response.Write("<script>alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + " );</script>");
        }

    }


    /// <summary>
    /// Checks the first address line under ChkFlag 5; a return of 0 counts as a clash, which clears
    /// and focuses the box and closes the save gate.
    /// </summary>
    private void UniqueAddress1()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 5;
        mRegistration.ChkFld = txtAddress1.Text;
        int result = mRegistration.UniqueUpdateflds();
        if (result == 0)
        {
            txtAddress1.Text = "";
            txtAddress1.Focus();
            no = 2;
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Address1 already Registered , Try Different Address.');</script>", false);
        }

    }

    /// <summary>
    /// Same pattern under ChkFlag 6, but an empty second line is never sent for checking.
    /// </summary>
    private void UniqueAddress2()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 6;
        mRegistration.ChkFld = txtAddress2.Text;
        if (txtAddress2.Text != "")
        {
            int count = mRegistration.UniqueUpdateflds();
            if (count == 0)
            {
                txtAddress2.Text = "";
                txtAddress2.Focus();
                no = 2;
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Address2 already Registered , Try Different Address.');</script>", false);
            }

        }

    }
    /// <summary>
    /// Same pattern for the GST number under ChkFlag 4.
    /// </summary>
    private void UniqueGST()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 4;
        mRegistration.ChkFld = txtGSTNo.Text;
        int result = mRegistration.UniqueUpdateflds();
        if (result == 0)
        {
            txtGSTNo.Text = "";
            no = 2;
            txtGSTNo.Focus();
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('GST No. already Registered , Try Different GST No.');</script>", false);
        }

    }
    /// <summary>
    /// Same pattern for the PAN under ChkFlag 3.
    /// </summary>
    private void UniquePAN()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 3;
        mRegistration.ChkFld = txtPan.Text;
        int result = mRegistration.UniqueUpdateflds();
        if (result == 0)
        {
            txtPan.Text = "";
            txtPan.Focus();
            no = 2;
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PAN No. already Registered , Try Different PAN No.');</script>", false);
        }

    }

    /// <summary>
    /// Same pattern for the email under ChkFlag 2; the text is sent as typed, before the
    /// lower-casing in setUpdatedValues.
    /// </summary>
    private void UniqueEmail()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 2;
        mRegistration.ChkFld = txtEmailAddress.Text;
        int result = mRegistration.UniqueUpdateflds();
        if (result == 0)
        {
            no = 2;
            txtEmailAddress.Text = "";
            txtEmailAddress.Focus();
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('eMail ID. already Registered , Try Different eMail ID.');</script>", false);
        }

    }

    /// <summary>
    /// Same pattern for the mobile number under ChkFlag 1.
    /// </summary>
    private void UniqueMOB()
    {
        mRegistration.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        mRegistration.ChkFlag = 1;
        mRegistration.ChkFld = txtmobileNo.Text;
        int result = mRegistration.UniqueUpdateflds();
        if (result == 0)
        {
            no = 2;
            txtmobileNo.Text = "";
            txtmobileNo.Focus();
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Mobile No. already Registered , Try Different mobile No.');</script>", false);
        }

    }

    protected void lbtnChangePassword_Click(object sender, EventArgs e)
    {
        txtNewPassword.Focus();
        this.pnlExport.Focus();
    }

    /// <summary>
    /// States are bound again only when India is picked; for any other country the state list keeps
    /// its items, and any exception raised here is ignored.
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

    /// <summary>
    /// GetState takes no country, so the same state list is bound whichever country is selected;
    /// rebinding replaces the items.
    /// </summary>
    private void BindState()
    {
        this.ddlState.DataSource = MasterEntryClass.GetState();
        ddlState.DataTextField = "StateName";
        ddlState.DataValueField = "StateId";
        ddlState.DataBind();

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
    /// Checks the first address line as soon as it changes; the no value this may set is gone by
    /// the next request, so ibtnSave_Click repeats the check when the line differs from the stored
    /// one.
    /// </summary>
    protected void txtAddress1_TextChanged(object sender, EventArgs e)
    {
        UniqueAddress1();
    }

    /// <summary>
    /// The second address line is checked only here, since ibtnSave_Click has no check for it.
    /// </summary>
    protected void txtAddress2_TextChanged(object sender, EventArgs e)
    {
        UniqueAddress2();
    }
}
