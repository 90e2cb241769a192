/*
 * Shows the full details of one auction, read-only, after checking Session["uid"]; without it the
 * request goes to the admin login page. BindLabelValues passes the query-string AuctionId as the
 * AuctionID entry to the GetAuctionDetailsView stored procedure and copies columns of the first
 * returned row into labels. GetFilePath runs GetImagePath with the same id, and the photo button
 * forwards that id to the photos page. Each of the three reads the id from the query string again
 * instead of keeping it in state.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

public partial class Forward_Admin_AuctionDetailsView : System.Web.UI.Page
{
    Dataaccess dataaccess = new Dataaccess();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels are bound only on the first request; on postbacks their text comes back from view
        // state.
        if (!IsPostBack)
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("~/admin.aspx");
            }
            else
            {
                BindLabelValues();
            }
        }
    }

    private void BindLabelValues()
    {
        try
        {
            // The three rows are hidden before anything that can throw, so they stay hidden even
            // when AuctionId is absent or the procedure fails and the catch below drops the
            // exception.
            TR1.Visible = false;
            TR2.Visible = false;
            TR3.Visible = false;
            Hashtable htProc = new Hashtable();
            // Query-string keys match case-insensitively, so AuctionId here reads the same value
            // that is sent as AuctionID.
            htProc.Add("AuctionID", Request.QueryString["AuctionId"].ToString());
            DataTable dt = new DataTable();
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionDetailsView", htProc);
            // With no row, the labels keep their markup text. Convert.ToString turns a DBNull
            // column into an empty string, so null fields show blank; a column name absent from
            // the result throws and leaves the later labels unset.
            if (dt.Rows.Count > 0)
            {
                 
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
        catch (Exception e1)
        {
        }

    }
    protected void lbtnPhotoGraph_Click(object sender, EventArgs e)
    {
        try
        {
            // Forwards the same auction id, under the AuctionID key, to the photos preview page.
            Response.Redirect("AuctionPhotosPreview.aspx?AuctionID=" + Request.QueryString["AuctionId"].ToString());
        }
        catch (Exception e1)
        {
        }
    }
    protected string GetFilePath()
    {
        // Starts as an empty table, so if the query-string read or the procedure call throws, the
        // row check below still works and the method returns an empty string.
        DataTable dt = new DataTable();
        string filePath = string.Empty;
        try
        {
            Hashtable htProc = new Hashtable();
            htProc.Add("AuctionID", Request.QueryString["AuctionId"].ToString());
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetImagePath", htProc);
        }
        catch (Exception e1)
        {
        }
        if (dt.Rows.Count > 0)
        {
            // Only the first row's FileName is used, even if the procedure returns several.
            filePath = dt.Rows[0]["FileName"].ToString();
        }
        else
        {
            filePath = "";
        }
        return filePath;
    }
}
