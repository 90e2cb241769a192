/*
 * Shows a supplier the full item details of one auction, named by AuctionId in the query string,
 * followed by a grid of its tax details. Everything is loaded only on first load. The item fields
 * come from BindAAuctionItemDetailsForSupplier; single-character Y flags become YES/NO labels,
 * file columns become link targets, and most text is HTML-encoded before display. The same
 * auctionItemDetailsPreview instance serves both the item query and the tax query, so AuctionId
 * has to be set before either call.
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

public partial class Forward_Supplier_auctionitemspreview : System.Web.UI.Page
{
    AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The photos-preview link in the admin area carries the same AuctionId taken from the
            // query string.
            hlClickHere1.NavigateUrl = "~/Forward/Admin/AuctionPhotosPreview.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString();
            BindauctionItemDetails();
        }
    }
    public void BindauctionItemDetails()
    {
        // Set once here; the tax query at the end of this method relies on the same value.
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dtGetitemdetails = new DataTable();
        dtGetitemdetails = auctionItemDetailsPreview.BindAAuctionItemDetailsForSupplier();
        lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();
        // Only the first row is read, so an empty result throws on Rows[0]. The description
        // appears twice: encoded in a label and as the Text of TxtDescription.
        lblDescription.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Description"].ToString());
        TxtDescription.Text = dtGetitemdetails.Rows[0]["Description"].ToString();
        lblItemCategory.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["SubCatDesc"].ToString());

        // Each flag is trimmed and compared with "Y" exactly. Any other value, including a
        // lowercase y or a null column, shows NO.
        if (dtGetitemdetails.Rows[0]["ItemUse"].ToString().Trim() == "Y")
        {
            lblUseOfItem.Text = "YES";
        }
        else
        {
            lblUseOfItem.Text = "NO";
        }

        if (dtGetitemdetails.Rows[0]["AdditionalInfo"].ToString().Trim() == "Y")
        {
            lblAdditionalDescription.Text = "YES";
            hlViewFile.Visible = true;
            // The FileName value is used unchanged as the link target, and the link is shown only
            // when AdditionalInfo is Y.
            hlViewFile.NavigateUrl = dtGetitemdetails.Rows[0]["FileName"].ToString();
        }
        else
        {
            hlViewFile.Visible = false;
            lblAdditionalDescription.Text = "NO";
        }
       
        // The technical-report link depends on FileNM being non-null rather than on a flag, so a
        // non-null empty value still shows the link.
        if(dtGetitemdetails.Rows[0]["FileNM"]!=DBNull.Value)
        {
            hlclickhere.Visible = true;
            hlclickhere.NavigateUrl = dtGetitemdetails.Rows[0]["FileNM"].ToString();
            lblTechnicalReport.Text = "to view Technical Report.";
        }
        else
        {
            hlclickhere.Visible = false;
            lblTechnicalReport.Text = "Technical Report Not Uploaded Yet.";
        }

        if (dtGetitemdetails.Rows[0]["Photos"].ToString().Trim() == "Y")
        {
            lblPhotographs.Text = "YES";
        }
        else
        {
            lblPhotographs.Text = "NO";
        }
        lblManufacturer.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Manufacturer"].ToString());
        lblModelNumber.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ModelNumber"].ToString());
        lblYearOfManufacture.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ManufactureYear"].ToString());
        lblHSCode.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["HSCode"].ToString());
        lblUNSPSCCode.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["UNSPSC"].ToString());
        lblWarranty.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Warranty"].ToString());

        lblLocation.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Location"].ToString());
        lblSize.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Size"].ToString());
        lblWeight.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Weight"].ToString());
        lblQuantity.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Quantity"].ToString());
        lblUnitOfMeasurement.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["UnitOfMeasurement"].ToString());
        lblPresentCondition.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ConditionType"].ToString());

        if (dtGetitemdetails.Rows[0]["Sample"].ToString().Trim() == "Y")
        {
            lblSamplesAvailable.Text = "YES";
        }
        else
        {
            lblSamplesAvailable.Text = "NO";
        }
        if (dtGetitemdetails.Rows[0]["OnSiteInspection"].ToString().Trim() == "Y")
        {
            lblInspection.Text = "YES";
        }
        else
        {
            lblInspection.Text = "NO";
        }
        if (dtGetitemdetails.Rows[0]["ClearTitle"].ToString().Trim() == "Y")
        {
            lblClearTitle.Text = "YES";
        }
        else
        {
            // When the title is not clear, the encoded UnclearTitleDetails text follows "NO"
            // directly.
            lblClearTitle.Text = "NO" + Server.HtmlEncode(dtGetitemdetails.Rows[0]["UnclearTitleDetails"].ToString());
        }
        if (dtGetitemdetails.Rows[0]["Valued"].ToString().Trim() == "Y")
        {
            lblValued.Text = "YES";
        }
        else
        {
            lblValued.Text = "NO";
        }
        lblValuationDate.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ValuationDate"].ToString());
        lblValuationAgency.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ValuationAgency"].ToString());
        if (dtGetitemdetails.Rows[0]["ValuationPartner"].ToString().Trim() == "Y")
        {
            lblValuationThroughPartners.Text = "YES";
        }
        else
        {
            lblValuationThroughPartners.Text = "NO";
        }
        lblReservePrice.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ReservePrice"].ToString());
        lblOpeningBid.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["OpeningPrice"].ToString());
        lblBidIncrement.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["BidIncrement"].ToString());

        lblPaymentMethod.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["TYPE"].ToString());
        lblPaymentTerms.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["TermsConditions"].ToString());

        lblAnyOther.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["AnyOther"].ToString());
        // AnyOtherAmount must parse as a double, or double.Parse throws and the rest of the page
        // is not filled.
        double Local = double.Parse(dtGetitemdetails.Rows[0]["AnyOtherAmount"].ToString ());
        // The amount is shown with a percent sign only when it is positive: 2.5 shows "2.5 %",
        // while 0 leaves the label at its default.
        if (Local > 0)
        {
            lblAnyOtherAmount.Text = dtGetitemdetails.Rows[0]["AnyOtherAmount"].ToString() + " %" ;
        }
        lblTransportation.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["TransportShipping"].ToString());
        lblInsurance.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["Insurance"].ToString());
        lblAdditionalComments.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["SpecialRequirements"].ToString());
        lblApproxStandard.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["StandardPacking"].ToString());
        lblApproxExport.Text = Server.HtmlEncode(dtGetitemdetails.Rows[0]["ExportPacking"].ToString());
        // The tax query reuses the AuctionId set at the start of this method.
        DataTable dtGetAucTaxDetails = new DataTable();
        dtGetAucTaxDetails = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        grvAucTaxDetails.DataSource = dtGetAucTaxDetails;
        grvAucTaxDetails.DataBind();
    }
    protected void ibtnback_Click(object sender, ImageClickEventArgs e)
    {
        // Transfers on the server to Requestedauctionpreview.aspx within the same request.
        Server.Transfer("Requestedauctionpreview.aspx");
    }
}
