/*
 * An admin page for one member, chosen by the "memid" query-string value. It fills the form from
 * the two tables that BLBidderDetails.getMemberDetails returns. It writes edits back through
 * UpdateMember, and it removes the member through DeleteMember. Every request first checks for an
 * admin session. The first request binds the state list before it loads the member, because
 * loading the member selects a state by value. The business calls report success as the string
 * "true", and the page shows each outcome as a startup alert.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using BusinessLayer;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_bidderupdate : System.Web.UI.Page
{
    /// <summary>
    /// A new instance is created for each request, so a MemberId set in one handler is not carried
    /// to the next postback.
    /// </summary>
    BLBidderDetails biddetail = new BLBidderDetails();

    protected void Page_Load(object sender, EventArgs e)
    {   
        // This check runs on postbacks as well, so an expired session still ends at the logout
        // page.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // The states must be bound before LoadPageDetails, because that method looks up the
        // member's state among ddlstate's items.
        if (!IsPostBack) LoadStates();
        // The form is loaded only on the first request, so the database values do not overwrite a
        // user's edits when they post back.
        if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["memid"]))
        {
            LoadPageDetails();
                       
        }
    }
    public void LoadStates()
    {
        ddlstate.DataSource = MasterEntryClass.GetState();
        ddlstate.DataTextField = "StateName";
        ddlstate.DataValueField = "StateId";
        ddlstate.DataBind();
    }
    public void LoadPageDetails()
    {
        if (!string.IsNullOrEmpty(Request.QueryString["memid"]))
        {
            Session["bidderid"] = Request.QueryString["memid"].ToString();
            // int.Parse throws a FormatException when memid is not numeric, and nothing here
            // catches it.
            biddetail.MemberId = int.Parse(Request.QueryString["memid"]);

            // Table 0 holds the profile fields and table 1 holds the address fields; each is read
            // only when it has at least one row.
            DataSet ds = biddetail.getMemberDetails();
           
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtcompname.Text = ds.Tables[0].Rows[0]["ICName"].ToString();
                txtcontactperson.Text = ds.Tables[0].Rows[0]["UserName"].ToString();
                lblloginid.Text = ds.Tables[0].Rows[0]["IELoginName"].ToString();
                lblpassword.Text = ds.Tables[0].Rows[0]["IEPassword"].ToString();
                txtemailid.Text = ds.Tables[0].Rows[0]["emailaddress"].ToString();
                txtmatdesc.Text = ds.Tables[0].Rows[0]["majorcustomers"].ToString();


                // With an empty value, the dropdown keeps the selection it already had.
                if (ds.Tables[0].Rows[0]["companyprofile"].ToString() != string.Empty)
                {
                    // When no item has this value, FindByValue returns null and IndexOf gives -1,
                    // which clears the selection.
                    ddltypeofbidder.SelectedIndex = ddltypeofbidder.Items.IndexOf(ddltypeofbidder.Items.FindByValue(ds.Tables[0].Rows[0]["companyprofile"].ToString()));
                }
                if (ds.Tables[0].Rows[0]["majorawards"].ToString() != string.Empty)
                {
                    ddlregion.SelectedIndex = ddlregion.Items.IndexOf(ddlregion.Items.FindByValue(ds.Tables[0].Rows[0]["majorawards"].ToString()));
                }
            }
            if (ds.Tables[1].Rows.Count > 0)
            {
                txtoffadd.Text = ds.Tables[1].Rows[0]["address1"].ToString();
                txtcity.Text = ds.Tables[1].Rows[0]["city"].ToString();
                txtpinzip.Text = ds.Tables[1].Rows[0]["pinzipcode"].ToString();
                txtphone.Text = ds.Tables[1].Rows[0]["phone"].ToString();
                txtfax.Text = ds.Tables[1].Rows[0]["fax"].ToString();
                txtgodoadd.Text = ds.Tables[1].Rows[0]["address2"].ToString();
                txtmobile.Text = ds.Tables[1].Rows[0]["mobile"].ToString();
                
                ddlstate.SelectedIndex = ddlstate.Items.IndexOf(ddlstate.Items.FindByValue(ds.Tables[1].Rows[0]["stateid"].ToString()));
            }
        }
    }
    protected void btndelete_Click(object sender, EventArgs e)
    {
        StringCollection sc = new StringCollection();
        DeleteRecords(sc);
    }
    private void DeleteRecords(StringCollection sc)
    {
        try
        {
            string strSp = string.Empty;
            foreach (string item in sc)
            {
                biddetail.MainCat = int.Parse(item);
                strSp = biddetail.DeleteCategories();
                if (strSp == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Category deleted successfully.!');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }
            }
            LoadPageDetails();
        }
        catch (Exception ex)
        {

            // Master is the typed property at the end of the class, which gives access to the
            // master page's InlineError.
            Master.InlineError.SetErrorMessage(ex.Message);
        }
    }
    public void LoadBidderCategories()
    {
    }
    protected void grvSubcategories_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        LoadPageDetails();
    }
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Without memid nothing is saved and no message is shown.
        if (!string.IsNullOrEmpty(Request.QueryString["memid"]))
        {
            // Every text value is trimmed, and the dropdown values are sent as they are selected.
            string strResult = new BLBidderDetails()
            {
                MemberId = int.Parse(Request.QueryString["memid"]),
                CompanyName = txtcompname.Text.Trim(),
                Username = txtcontactperson.Text.Trim(),
                EmailAdderss = txtemailid.Text.Trim(),
                MaterialDescription = txtmatdesc.Text.Trim(),
                OfficeAddress = txtoffadd.Text.Trim(),
                City = txtcity.Text.Trim(),
                Pincode = txtpinzip.Text.Trim(),
                phone = txtphone.Text.Trim(),
                fax = txtfax.Text.Trim(),
                Godownaddress = txtgodoadd.Text.Trim(),
                mobile = txtmobile.Text.Trim(),
                State = ddlstate.SelectedValue.Trim(),
                CompanyProfile = ddltypeofbidder.SelectedValue.Trim(),
                Region = ddlregion.SelectedValue.Trim()

            }.UpdateMember();
            if (strResult == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('User  updated successfully.');</script>", false);
                // Reloading after success makes the form show the values as they are now stored.
                LoadPageDetails();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);

            }
        }
    }
    protected void ibtndelete_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // If memid is absent, the ToString call throws, and the empty catch below swallows it
            // without showing any alert.
            biddetail.MemberId = Convert.ToInt32(Request.QueryString["memid"].ToString());
            string strResult = biddetail.DeleteMember();
            if (strResult == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bidder deleted successfully.');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
            }
        }
        catch (Exception)
        {
        }
    }
    protected void ibtncategory_Click(object sender, ImageClickEventArgs e)
    {
        // This registers a startup script that calls OpenCategorypopup when the page next renders
        // in the browser.
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Open imagepreviewPopUp", "<script language=javascript> OpenCategorypopup();</script>");
    }
    /// <summary>
    /// The base Master is cast to MasterPage_Auction, and the cast throws an InvalidCastException
    /// if the page runs under another master.
    /// </summary>
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
}
