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
       
        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofileview.retriveBuyerProfile(Session["Buyerid"].ToString());
        if (dtBuyerDetails.Rows.Count > 0)
        {
            lblCompanyname.Text = dtBuyerDetails.Rows[0]["ICname"].ToString();
            lblCompanyOf.Text = dtBuyerDetails.Rows[0]["GCSname"].ToString();
            lblEmailAddress.Text = dtBuyerDetails.Rows[0]["EmailAddress"].ToString();
            lblAddressLine1.Text = dtBuyerDetails.Rows[0]["Address1"].ToString();
            lblAddressLine2.Text = dtBuyerDetails.Rows[0]["Address2"].ToString();
            lblCity.Text = dtBuyerDetails.Rows[0]["City"].ToString();
            lblPincode.Text = dtBuyerDetails.Rows[0]["PinZipcode"].ToString();
            lblCountry.Text = dtBuyerDetails.Rows[0]["countryname"].ToString();
            lblState.Text = dtBuyerDetails.Rows[0]["statename"].ToString();
            lblPhoneNo.Text = dtBuyerDetails.Rows[0]["phone"].ToString();
            lblFax.Text = dtBuyerDetails.Rows[0]["Fax"].ToString();
            lblMobileNo.Text = dtBuyerDetails.Rows[0]["Mobile"].ToString();
            lblMajorProductRange.Text = dtBuyerDetails.Rows[0]["MPRange"].ToString();
            lblAnnualTurnover.Text = dtBuyerDetails.Rows[0]["AnnualTurnoverid"].ToString();
            lblCurrency.Text = dtBuyerDetails.Rows[0]["currency"].ToString();
            lblNoofEmployees.Text = dtBuyerDetails.Rows[0]["emprange"].ToString();
            lblCompanyProfile.Text = dtBuyerDetails.Rows[0]["CompanyProfile"].ToString();
            lblMajorCutomers.Text = dtBuyerDetails.Rows[0]["MajorCustomers"].ToString();
            lblMajorAwards.Text = dtBuyerDetails.Rows[0]["MajorAwards"].ToString();
            lblBankers.Text = dtBuyerDetails.Rows[0]["Bankers"].ToString();
            lblDesignation.Text = dtBuyerDetails.Rows[0]["DesigDesc"].ToString();
            lblDepartment.Text = dtBuyerDetails.Rows[0]["UserDepartment"].ToString();
        }
    }    
    DataTable dtBuyerDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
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
        Server.Transfer("DynamicAuctionUpload.aspx");
    }
}
