/*
 * Shows one auction's details read-only to a signed-in admin. On the first load, Page_Load checks
 * for "uid" in session. BindLabelValues then runs the "GetAuctionDetailsView" stored procedure for
 * the query-string "AuctionId" and copies columns of the first returned row into the labels. The
 * photograph link sends the same id on to the photo preview page. GetFilePath runs "GetImagePath"
 * for that id through the same data access object and returns the first row's FileName, or an
 * empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Collections;
using System.Data;

public class Forward_Admin_AuctionDetailsView : System.Web.UI.Page
{
    #region Controls

    /// <summary>
    /// Each label below receives one column of the detail row, converted to text.
    /// </summary>
    protected Label lblAuctionID;
    protected Label lblAuctionType;
    protected Label lblStartDate;
    protected Label lblEndDateTime;
    protected Label lblBiddersDeposite;
    protected Label lblTransactionFee;
    protected Label lblReserverPrice;
    protected Label lblOpeningPrice;
    protected Label lblBidncreament;
    protected Label lblPayment;
    protected Label lblPaymentTerms;
    protected Label lblBuyerRegCutOffDates;
    protected Label lblForumCutOffDate;
    protected Label lblPreBidCutOffDate;
    protected Label lblOnSiteInspection;
    protected Label lblOnSiteDateTime;
    protected Label lblItemName;
    /// <summary>
    /// A TextBox rather than a Label, yet filled the same way, from the Description column.
    /// </summary>
    protected TextBox lblItemDesc;
    protected LinkButton lbtnPhotoGraph;
    /// <summary>
    /// TR1, TR2 and TR3 are hidden by BindLabelValues on every first load.
    /// </summary>
    protected HtmlTableRow TR1;
    protected HtmlTableRow TR2;
    protected Label lblHSCode;
    protected Label lblUNSPSCCode;
    protected Label lblItemUse;
    protected Label lblManufacturer;
    protected Label lblModelNo;
    protected Label lblManufacturerYear;
    protected Label lblWarranty;
    protected Label lblLocation;
    protected Label lblSize;
    protected Label lblWt;
    protected Label lblQty;
    protected Label lblUOM;
    protected Label lblSample;
    protected Label lblSearchKeyword;
    protected Label lblCondition;
    protected Label lblClearTitle;
    protected Label lblUnClearTitle;
    protected Label lblValued;
    protected Label lblValuationDate;
    protected Label lblValuationAency;
    protected HtmlTableRow TR3;
    protected Label lblTransportShipping;
    protected Label lblInsurance;
    protected Label lblExiceDuty;
    protected Label lblSalesTax;
    protected Label lblOctroi;
    protected Label lblAnyOther;
    protected Label lblSpecialReq;
    protected Label lblStandardPacking;
    protected Label lblExportPacking;

    #endregion

    #region Class level declarations

    /// <summary>
    /// Shared by BindLabelValues and GetFilePath; the page object, and so this instance, is created
    /// anew for each request.
    /// </summary>
    DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();

    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on the initial GET; on a postback such as the photograph click, the
        // labels keep their text through view state.
        if (!IsPostBack)
        {
            // Without "uid" in session the visitor is sent to the admin login and nothing is
            // bound.
            if (Session["uid"] == null)
            {
                Response.Redirect("~/admin.aspx");
                return;
            }
            BindLabelValues();
        }
    }
    #endregion

    #region Methods
    private void BindLabelValues()
    {
        try
        {
            // Hidden before the query, so the rows stay hidden even when the lookup returns
            // nothing or throws.
            TR1.Visible = false;
            TR2.Visible = false;
            TR3.Visible = false;
            Hashtable myParams = new Hashtable();
            // The key read is "AuctionId"; if it is absent, ToString throws and the catch below
            // leaves every label as it was in the markup.
            myParams.Add("AuctionID", Request.QueryString["AuctionId"].ToString());
            // Only row 0 of the result is used; any further rows are ignored.
            DataTable dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionDetailsView", myParams);

            // With zero rows every label keeps its markup text.
            if (dt.Rows.Count > 0)
            {

                // Convert.ToString turns a DBNull column into an empty string, so null database
                // fields show as blank labels.
                lblAuctionID.Text = Convert.ToString(dt.Rows[0]["AuctionID"]);
                lblAuctionType.Text = Convert.ToString(dt.Rows[0]["AuctionType"]);
                lblStartDate.Text = Convert.ToString(dt.Rows[0]["StartTime"]);
                lblEndDateTime.Text = Convert.ToString(dt.Rows[0]["EndTime"]);
                lblBiddersDeposite.Text = Convert.ToString(dt.Rows[0]["EMD"]);
                lblTransactionFee.Text = Convert.ToString(dt.Rows[0]["TransactionFee"]);
                lblReserverPrice.Text = Convert.ToString(dt.Rows[0]["ReservePrice"]);
                lblOpeningPrice.Text = Convert.ToString(dt.Rows[0]["OpeningPrice"]);
                lblBidncreament.Text = Convert.ToString(dt.Rows[0]["BidIncrement"]);
                lblPayment.Text = Convert.ToString(dt.Rows[0]["PaymentId"]);
                lblPaymentTerms.Text = Convert.ToString(dt.Rows[0]["TermsConditions"]);
                lblBuyerRegCutOffDates.Text = Convert.ToString(dt.Rows[0]["BuyerRegCutOffDate"]);
                lblForumCutOffDate.Text = Convert.ToString(dt.Rows[0]["ForumCutOffDate"]);
                lblPreBidCutOffDate.Text = Convert.ToString(dt.Rows[0]["PreBidCutOffTime"]);
                lblOnSiteInspection.Text = Convert.ToString(dt.Rows[0]["OnSiteInspectionDetails"]);
                lblOnSiteDateTime.Text = Convert.ToString(dt.Rows[0]["OnSiteInspectionDetails"]);
                lblItemName.Text = Convert.ToString(dt.Rows[0]["ItemName"]);
                lblItemDesc.Text = Convert.ToString(dt.Rows[0]["Description"]);

                lblHSCode.Text = Convert.ToString(dt.Rows[0]["HSCode"]);
                lblUNSPSCCode.Text = Convert.ToString(dt.Rows[0]["UNSPSC"]);
                lblItemUse.Text = Convert.ToString(dt.Rows[0]["ItemUse"]);
                lblManufacturer.Text = Convert.ToString(dt.Rows[0]["Manufacturer"]);
                lblModelNo.Text = Convert.ToString(dt.Rows[0]["ModelNumber"]);
                lblManufacturerYear.Text = Convert.ToString(dt.Rows[0]["ManufactureYear"]);
                lblWarranty.Text = Convert.ToString(dt.Rows[0]["Warranty"]);
                lblLocation.Text = Convert.ToString(dt.Rows[0]["Location"]);
                lblSize.Text = Convert.ToString(dt.Rows[0]["Size"]);
                lblWt.Text = Convert.ToString(dt.Rows[0]["Weight"]);
                lblQty.Text = Convert.ToString(dt.Rows[0]["Quantity"]);
                lblUOM.Text = Convert.ToString(dt.Rows[0]["UnitOfMeasurement"]);
                lblSample.Text = Convert.ToString(dt.Rows[0]["Sample"]);
                lblSearchKeyword.Text = Convert.ToString(dt.Rows[0]["SearchKeywords"]);
                lblCondition.Text = Convert.ToString(dt.Rows[0]["Condition"]);
                lblClearTitle.Text = Convert.ToString(dt.Rows[0]["ClearTitle"]);
                lblUnClearTitle.Text = Convert.ToString(dt.Rows[0]["UnclearTitleDetails"]);
                lblValued.Text = Convert.ToString(dt.Rows[0]["Valued"]);
                lblValuationDate.Text = Convert.ToString(dt.Rows[0]["ValuationDate"]);
                lblValuationAency.Text = Convert.ToString(dt.Rows[0]["ValuationAgency"]);

                lblTransportShipping.Text = Convert.ToString(dt.Rows[0]["TransportShipping"]);
                lblInsurance.Text = Convert.ToString(dt.Rows[0]["Insurance"]);
                lblAnyOther.Text = Convert.ToString(dt.Rows[0]["AnyOther"]);
                lblSpecialReq.Text = Convert.ToString(dt.Rows[0]["SpecialRequirements"]);
                lblStandardPacking.Text = Convert.ToString(dt.Rows[0]["StandardPacking"]);
                lblExportPacking.Text = Convert.ToString(dt.Rows[0]["ExportPacking"]);
            }

        }
        catch (Exception)
        { }
    }
    #endregion

    #region Events
    protected void lbtnPhotoGraph_Click(object sender, EventArgs e)
    {
        try
        {
            // Forwards the same id to the preview page, under the key "AuctionID".
            Response.Redirect("AuctionPhotosPreview.aspx?AuctionID=" + Request.QueryString["AuctionId"].ToString());
        }
        catch (Exception)
        { }
    }
    #endregion

    /// <summary>
    /// dt starts as an empty table, so when the query throws, Rows.Count is 0 and an empty string
    /// is returned; otherwise the FileName of row 0 is returned.
    /// </summary>
    protected string GetFilePath()
    {
        DataTable dt = new DataTable();
        string FileName = string.Empty;
        try
        {
            Hashtable myParams = new Hashtable();
            myParams.Add("AuctionID", Request.QueryString["AuctionId"].ToString());
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetImagePath", myParams);
        }
        catch (Exception)
        { }

        if (dt.Rows.Count > 0)
        {
            FileName = dt.Rows[0]["FileName"].ToString();
           
        }
        else
        {
            FileName = "";
          
        }

        return FileName;
    }
}
