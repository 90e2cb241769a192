/*
 * Shows, as read-only labels, the profile that BuyerProfile.retriveBuyerProfile returns for the
 * session Buyerid. Page_Load runs SetupPage only on first load and only when Buyerid is present;
 * otherwise it redirects to ~/Index.aspx. On postbacks the labels keep their text through view
 * state. The Ok button returns to ~/Index.aspx, and the back image does a server transfer to
 * DynamicAuctionUpload.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Supplier_SupplierProfile : System.Web.UI.Page
{
    BuyerProfile buyerprofileview = new BuyerProfile();

    public void SetupPage()
    {
       
        // The result goes into the dtBuyerDetails field, which is declared below this method.
        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofileview.retriveBuyerProfile(Session["Buyerid"].ToString());
        // With no row returned, every label keeps its markup default.
        if (dtBuyerDetails.Rows.Count > 0)
        {
            // Every value is HTML-encoded before it goes into a label, so any markup stored in the
            // profile shows as text. Only the first row is used.
            lblCompanyname.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["ICname"].ToString());
            lblCompanyOf.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["GCSname"].ToString());
            lblEmailAddress.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["EmailAddress"].ToString());
            lblAddressLine1.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["Address1"].ToString());
            lblAddressLine2.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["Address2"].ToString());
            lblCity.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["City"].ToString());
            lblPincode.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["PinZipcode"].ToString());
            lblCountry.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["countryname"].ToString());
            lblState.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["statename"].ToString());
            lblPhoneNo.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["phone"].ToString());
            lblFax.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["Fax"].ToString());
            lblMobileNo.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["Mobile"].ToString());
            lblMajorProductRange.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["MPRange"].ToString());
            // The AnnualTurnoverid column value is shown as it comes back, with no lookup done
            // here.
            lblAnnualTurnover.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["AnnualTurnoverid"].ToString());
            lblCurrency.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["currency"].ToString());
            lblNoofEmployees.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["emprange"].ToString());
            lblCompanyProfile.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["CompanyProfile"].ToString());
            lblMajorCutomers.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["MajorCustomers"].ToString());
            lblMajorAwards.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["MajorAwards"].ToString());
            lblBankers.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["Bankers"].ToString());
            lblDesignation.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["DesigDesc"].ToString());
            lblDepartment.Text = HttpUtility.HtmlEncode(dtBuyerDetails.Rows[0]["UserDepartment"].ToString());
        }
    }    
    DataTable dtBuyerDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipped on postback; view state keeps the text already set in the labels.
        if (!IsPostBack)
        {
            if (Session["Buyerid"] != null)
            {
                SetupPage();
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Index.aspx");
    }
    protected void ibtnBack_Click(object sender, ImageClickEventArgs e)
    {
        // Server.Transfer runs the target page within the same request, so the browser's address
        // still shows this page.
        Server.Transfer("DynamicAuctionUpload.aspx");
    }
}
