/*
 * Shows a read-only summary of one auction for a logged-in admin, with the auction id taken from
 * the AuctionId query string. On the first request, Page_Load checks the admin session and then
 * fills the labels from the GetAuctionDetailsView stored procedure. The photo link forwards the
 * same id to the photo preview page, and GetFilePath looks up an image file name for that id
 * through GetImagePath. Every lookup goes through the shared dataaccess instance using a Hashtable
 * of parameters.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DataLayer;

public partial class Forward_Admin_AuctionDetailsView : System.Web.UI.Page
{
    /// <summary>
    /// A single data-access object is shared by BindLabelValues and GetFilePath for this request.
    /// </summary>
    private Dataaccess dataaccess = new Dataaccess();

    /// <summary>
    /// Labels are filled only on the first GET; on postbacks they keep their values from view
    /// state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                // Return stops the binding if the redirect does not end the request.
                return;
            }
            BindLabelValues();
        }
    }
    private void BindLabelValues()
    {
      
        try
        {
            // These rows are hidden before the lookup, so they stay hidden even when the query
            // fails or returns nothing.
            TR1.Visible = false;
            TR2.Visible = false;
            TR3.Visible = false;
            Hashtable hashtable = new Hashtable();
            // If the AuctionId query value is missing, ToString throws, and the catch below leaves
            // every label with its markup text.
            hashtable.Add("AuctionID", Request.QueryString["AuctionId"].ToString());

            // Only the first returned row is read; the procedure is expected to return one row per
            // auction.
            DataTable datatable = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionDetailsView", hashtable);
            // With zero rows, no label is touched.
            if (datatable.Rows.Count > 0)
            {
                lblAuctionID.Text = Convert.ToString(datatable.Rows[0]["AuctionID"]);
                lblAuctionType.Text = Convert.ToString(datatable.Rows[0]["AuctionType"]);
                lblStartDate.Text = Convert.ToString(datatable.Rows[0]["StartTime"]);
                lblEndDateTime.Text = Convert.ToString(datatable.Rows[0]["EndTime"]);
                lblBiddersDeposite.Text = Convert.ToString(datatable.Rows[0]["EMD"]);
                lblTransactionFee.Text = Convert.ToString(datatable.Rows[0]["TransactionFee"]);
                lblReserverPrice.Text = Convert.ToString(datatable.Rows[0]["ReservePrice"]);
                lblOpeningPrice.Text = Convert.ToString(datatable.Rows[0]["OpeningPrice"]);
                lblBidncreament.Text = Convert.ToString(datatable.Rows[0]["BidIncrement"]);
                lblPayment.Text = Convert.ToString(datatable.Rows[0]["PaymentId"]);
                lblPaymentTerms.Text = Convert.ToString(datatable.Rows[0]["TermsConditions"]);
                lblBuyerRegCutOffDates.Text = Convert.ToString(datatable.Rows[0]["BuyerRegCutOffDate"]);
                lblForumCutOffDate.Text = Convert.ToString(datatable.Rows[0]["ForumCutOffDate"]);

                lblPreBidCutOffDate.Text = Convert.ToString(datatable.Rows[0]["PreBidCutOffTime"]);
                lblOnSiteInspection.Text = Convert.ToString(datatable.Rows[0]["OnSiteInspectionDetails"]);
                lblOnSiteDateTime.Text = Convert.ToString(datatable.Rows[0]["OnSiteInspectionDetails"]);

                lblItemName.Text = Convert.ToString(datatable.Rows[0]["ItemName"]);
                lblItemDesc.Text = Convert.ToString(datatable.Rows[0]["Description"]);
                lblHSCode.Text = Convert.ToString(datatable.Rows[0]["HSCode"]);
                lblUNSPSCCode.Text = Convert.ToString(datatable.Rows[0]["UNSPSC"]);
                lblItemUse.Text = Convert.ToString(datatable.Rows[0]["ItemUse"]);
                lblManufacturer.Text = Convert.ToString(datatable.Rows[0]["Manufacturer"]);
                lblModelNo.Text = Convert.ToString(datatable.Rows[0]["ModelNumber"]);
                lblManufacturerYear.Text = Convert.ToString(datatable.Rows[0]["ManufactureYear"]);
                lblWarranty.Text = Convert.ToString(datatable.Rows[0]["Warranty"]);
                lblLocation.Text = Convert.ToString(datatable.Rows[0]["Location"]);
                lblSize.Text = Convert.ToString(datatable.Rows[0]["Size"]);
                lblWt.Text = Convert.ToString(datatable.Rows[0]["Weight"]);
                lblQty.Text = Convert.ToString(datatable.Rows[0]["Quantity"]);
                lblUOM.Text = Convert.ToString(datatable.Rows[0]["UnitOfMeasurement"]);
                lblSample.Text = Convert.ToString(datatable.Rows[0]["Sample"]);
                lblSearchKeyword.Text = Convert.ToString(datatable.Rows[0]["SearchKeywords"]);
                lblCondition.Text = Convert.ToString(datatable.Rows[0]["Condition"]);
                lblClearTitle.Text = Convert.ToString(datatable.Rows[0]["ClearTitle"]);
                lblUnClearTitle.Text = Convert.ToString(datatable.Rows[0]["UnclearTitleDetails"]);
                lblValued.Text = Convert.ToString(datatable.Rows[0]["Valued"]);
                lblValuationDate.Text = Convert.ToString(datatable.Rows[0]["ValuationDate"]);
                lblValuationAency.Text = Convert.ToString(datatable.Rows[0]["ValuationAgency"]);
                lblTransportShipping.Text = Convert.ToString(datatable.Rows[0]["TransportShipping"]);
                lblInsurance.Text = Convert.ToString(datatable.Rows[0]["Insurance"]);
                lblAnyOther.Text = Convert.ToString(datatable.Rows[0]["AnyOther"]);
                lblSpecialReq.Text = Convert.ToString(datatable.Rows[0]["SpecialRequirements"]);
                lblStandardPacking.Text = Convert.ToString(datatable.Rows[0]["StandardPacking"]);
                lblExportPacking.Text = Convert.ToString(datatable.Rows[0]["ExportPacking"]);
                
            }
        }
        catch (Exception)
        {
            
        }
    }
    /// <summary>
    /// Passes the incoming AuctionId on to the photo preview page, renamed as AuctionID in the new
    /// query string.
    /// </summary>
    protected void lbtnPhotoGraph_Click(object sender, EventArgs e)
    {
        try
        {
            // Response.Redirect raises ThreadAbortException, and the runtime rethrows it after the
            // catch, so the redirect still completes.
            Response.Redirect("AuctionPhotosPreview.aspx?AuctionID=" + Request.QueryString["AuctionId"].ToString());
        }
        catch (Exception)
        {
            
        }
    }
    /// <summary>
    /// Returns the FileName column of the first GetImagePath row for this auction, or an empty
    /// string when there is no row or the query throws.
    /// </summary>
    protected string GetFilePath()
    {
        // Starting from an empty table means a failed query still reaches the row check with zero
        // rows, not a null reference.
        DataTable dt = new DataTable();
        string strReturn = string.Empty;
        try
        {
            Hashtable val = new Hashtable();
            val.Add("AuctionID", Request.QueryString["AuctionId"].ToString());
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetImagePath", val);
              
        }
        catch (Exception)
        {

        }
        if (dt.Rows.Count > 0)
        {
            strReturn = dt.Rows[0]["FileName"].ToString();
        }
        else
        {
            strReturn = "";
        }
        return strReturn;
    }
}
