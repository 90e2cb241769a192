/*
 * Collects a request for an auction: item text, industry, a standard or featured auction type, a
 * tentative auction date, a contact date and time, and a city. The form runs in two steps: Preview
 * checks the dates with CompareDate, then locks the fields and shows Submit, while Back unlocks
 * them and hides Submit again. Submit builds a BLDynamicAuction from the controls and the
 * Session["Buyerid"] account and inserts it. It redirects to the home page only when that insert
 * succeeds. The drop-down lists are filled on the first request only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using BussinessLayer;

public partial class Forward_Supplier_DynamicAuctionUpload : System.Web.UI.Page
{
    protected TextBox txtItemDesc;
    protected DropDownList ddlIndustry;
    protected RadioButton rdbStandard;
    protected DropDownList ddlStandard;
    protected RadioButton rdbFeatured;
    protected DropDownList ddlFeatured;
    protected TextBox txtTentativeDate;
    protected Image Image5;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender5;
    protected TextBox txtContatDate;
    protected Image Image1;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected DropDownList ddlHours;
    protected DropDownList ddlMin;
    protected DropDownList ddlAmPm;
    protected DropDownList ddlCity;
    protected LinkButton lnkClick;
    protected ImageButton imgbtnSubmit;
    protected ImageButton imgbtnPreview;

    #region pageload

    protected void Page_Load(object sender, EventArgs e)
    {
        // Submit starts hidden and appears only after a preview passes the date checks.
        if (!IsPostBack)
        {
            GetCity();
            GetAuctionTypeStandared();
            GetAuctionTypeFeatured();
            txthide();
        }
    }

    #endregion pageload

    #region datevalidation

    /// <summary>
    /// Returns false and shows an alert on the first rule that fails: the auction date is before
    /// today, the contact date is before today, or the contact date is after the auction date. Both
    /// typed dates go through CovertToMMDDYY before parsing. Equal dates pass every check; for
    /// example, a contact date and an auction date both set to today return true.
    /// </summary>
    public bool CompareDate()
    {
        DateTime CurDate = new DateTime();
        // CurDate carries no time part, so a selected date equal to today is not earlier than it.
        CurDate = Convert.ToDateTime(DateTime.Today.ToString("MM-dd-yyyy"));
        MasterEntryClass ObjCls = new MasterEntryClass();
        DateTime SelectedDate = DateTime.Parse(ObjCls.CovertToMMDDYY(txtTentativeDate.Text));
        if ((SelectedDate) < Convert.ToDateTime(CurDate))
        {
            // The alerts share the key Message, so only one can be registered per request, and
            // each rule returns right after registering its alert.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Message", "<script language='javascript'>alert('Auction date should be greater than todays date!');</script>");
            txtTentativeDate.Focus();
            return false;
        }
        else
        {
            if ((Convert.ToDateTime(ObjCls.CovertToMMDDYY(txtContatDate.Text))) < Convert.ToDateTime(CurDate))
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Message", "<script language='javascript'>alert('Contact date should be greater than todays date!');</script>");
                txtContatDate.Focus();
                return false;
            }
            else if ((Convert.ToDateTime(ObjCls.CovertToMMDDYY(txtContatDate.Text))) > Convert.ToDateTime(ObjCls.CovertToMMDDYY(txtTentativeDate.Text)))
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Message", "<script language='javascript'>alert('Contact date should be less then Auction Date');</script>");
                txtContatDate.Focus();
                return false;
            }
        }
        return true;
    }

    #endregion datevalidation

    #region method

    /// <summary>
    /// Saves the request for the account in Session["Buyerid"]. If neither radio button is checked,
    /// AuctionTypeId keeps its default. Any exception, including a missing session value, is
    /// passed on to the caller, so the caller can tell whether the insert ran.
    /// </summary>
    public void SetPageValues()
    {
        try
        {
            MasterEntryClass objmain = new MasterEntryClass();
            BLDynamicAuction objClub = new BLDynamicAuction();
            objClub.Accountcd = Convert .ToInt32(Session["Buyerid"].ToString());
            
            if (rdbStandard.Checked)
            {
                objClub.AuctionTypeId = Convert.ToInt32(ddlStandard.SelectedValue);

            }
            else if (rdbFeatured.Checked)
            {
                objClub.AuctionTypeId = Convert.ToInt32(ddlFeatured.SelectedValue);
            }
            objClub.ItemDescription = txtItemDesc.Text.ToString();
            // The category is saved as the industry's display text, not its list value.
            objClub.Category = ddlIndustry.SelectedItem.Text.ToString();
            objClub.CityId = Convert.ToInt32(ddlCity.SelectedValue);
            // The tentative date is saved at day precision; the contact date takes the ddlHours,
            // ddlMin and ddlAmPm choices as its time.
            objClub.TentativeDate = Convert.ToDateTime(objmain.CovertToMMDDYY(txtTentativeDate.Text));
            // For example, hour 3, minute 05 and PM append " 3:05:00 PM" to the converted date
            // before parsing.
            objClub.ContactDateTime = Convert.ToDateTime(objmain.CovertToMMDDYY(txtContatDate.Text) + " " + ddlHours.SelectedItem.Text + ":" + ddlMin.SelectedItem.Text + ":00 " + ddlAmPm.SelectedItem.Text);           
            // The insert comes last, so a conversion failure above stops the method before
            // anything is saved.
            objClub.InsertdynamicauctionDetails();           
        }

        catch (Exception)
        {          
            // Rethrowing lets imgbtnSubmit_Click show its alert and skip the redirect.
            throw;
        }
      
    }
    private void txthide()
    {
        
        imgbtnSubmit.Visible = false;
    }
    /// <summary>
    /// Locks every input so the previewed values are what Submit saves, and hides the unchosen
    /// auction type pair so only the picked type shows. If neither radio button is checked, both
    /// type pairs stay visible and enabled.
    /// </summary>
    private void txtPreview()
    {
        txtItemDesc.Enabled = false;
        ddlIndustry.Enabled = false;
        if (rdbStandard.Checked )
        {
            rdbFeatured.Visible = false;
            ddlFeatured.Visible = false;
            rdbStandard.Enabled = false;
            ddlStandard.Enabled = false;
        }
        else if (rdbFeatured.Checked)
        {
            rdbStandard.Visible = false;
            ddlStandard.Visible = false;
            rdbFeatured.Enabled = false;
            ddlFeatured.Enabled = false;
        }
        txtTentativeDate.Enabled = false;
        txtContatDate.Enabled = false;
        ddlHours.Enabled = false;
        ddlMin.Enabled = false;
        ddlAmPm.Enabled = false;
        ddlCity.Enabled = false;
        imgbtnPreview.Visible = false;
        imgbtnSubmit.Visible = true;
        Image1.Visible = false;
        Image5.Visible = false;
    }

    /// <summary>
    /// Reverses txtPreview; it branches on the same checked radio button, so the pair the preview
    /// hid is the one shown again.
    /// </summary>
    private void txtBack()
    {
        txtItemDesc.Enabled = true;
        ddlIndustry.Enabled = true;
        if (rdbStandard.Checked)
        {
            rdbFeatured.Visible = true;
            ddlFeatured.Visible = true;
            rdbStandard.Enabled = true;
            ddlStandard.Enabled = true;
            
        }
        else if (rdbFeatured.Checked)
        {
            rdbStandard.Visible = true;
            ddlStandard.Visible = true;
            rdbFeatured.Enabled = true;
            ddlFeatured.Enabled = true;
        }
        txtTentativeDate.Enabled = true;
        txtContatDate.Enabled = true;
        ddlHours.Enabled = true;
        ddlMin.Enabled = true;        
        ddlAmPm.Enabled = true;
        ddlCity.Enabled = true;
        imgbtnPreview.Visible = true;
        imgbtnSubmit.Visible = false;
        Image1.Visible = true;
        Image5.Visible = true;  
    }
    
    private void GetCity()
    {
        // CityId becomes the item value, which SetPageValues converts to an int for the request's
        // CityId.
        ddlCity.DataSource = MasterEntryClass.GetCity();
        ddlCity.DataTextField = "Name";
        ddlCity.DataValueField = "CityId";
        ddlCity.DataBind();
    }
    
    /// <summary>
    /// Both type lists bind the same GetAuctionType result, so standard and featured offer the same
    /// choices and only the radio buttons tell them apart.
    /// </summary>
    private void GetAuctionTypeStandared()
    {
        BLDynamicAuction objClub = new BLDynamicAuction ();
        ddlStandard.DataSource = objClub.GetAuctionType();
        ddlStandard.DataValueField = "AuctionTypeId";
        ddlStandard.DataTextField = "Name";
        ddlStandard.DataBind();
    }
    private void GetAuctionTypeFeatured()
    {
        BLDynamicAuction objClub = new BLDynamicAuction ();
        ddlFeatured.DataSource = objClub.GetAuctionType();
        ddlFeatured.DataValueField = "AuctionTypeId";
        ddlFeatured.DataTextField = "Name";
        ddlFeatured.DataBind();
    }
    #endregion method

    #region button

    /// <summary>
    /// Submit is reachable only after a preview passes CompareDate. The redirect happens only when
    /// SetPageValues saved the request.
    /// </summary>
    protected void imgbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            SetPageValues();
        }
        catch (Exception)
        {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Message", "<script language='javascript'>alert('Request could not be saved!');</script>");
            return;
        }
       // The redirect sits outside the try, so the thread abort that Response.Redirect raises to
       // end the response is not caught as a save failure.
       Response.Redirect("~/forward/Homepage.aspx");
    }

    protected void imgbtnBack_Click(object sender, ImageClickEventArgs e)
    {
        txtBack();
    }
    private void Sendmail()
    {
        SendMail objSendMail = new SendMail();      
        Getbodytomember();
        BLDynamicAuction objbrow = new BLDynamicAuction();
        DataTable dt = new DataTable();
        dt = objbrow.GetSendmailtoMember();
        if (dt.Rows.Count > 0)
        {
            objSendMail.sendEmail(dt.Rows[0]["Email"].ToString(), "adminams@Zenleno.example", "", "", "HIcheck");           
           
        }
    }
    private void Getbodytomember()
    {
        BLDynamicAuction objbrow = new BLDynamicAuction();
        DataTable dt = new DataTable();
        dt = objbrow.GetSendmailtoMember();
        SendMail objSendMail = new SendMail();    
    }

    protected void imgbtnPreview_Click1(object sender, ImageClickEventArgs e)
    {
        // Fields lock only when all three date rules pass; otherwise CompareDate has already
        // queued its alert.
        if (CompareDate())
        {
            txtPreview();
        }
    }
    #endregion button
  
    protected void lnkClick_Click(object sender, EventArgs e)
    {
        // Server.Transfer runs SupplierProfile.aspx on the server, so the browser address stays on
        // this page.
        Server.Transfer("SupplierProfile.aspx");
     }
}
