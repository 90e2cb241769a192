/*
 * Shows and edits the post-auction status of one auction, whose id comes from the AuctionId query
 * string. On the first load the page fills the purchase-order panel, the timestamp repeater, the
 * auction summary, the top three bids and then the status controls, all from business-layer
 * DataTables. GetPostStatus must run after GetBidRank because it reads the winning amount from
 * lblAmount1. The update button writes the five dropdown selections back through the same business
 * object. The analysis-report link saves a report record and then redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Forward_Admin_PostAuctionStatus : System.Web.UI.Page
{
    /// <summary>
    /// Status flags are copied from the post-status row only when RepostAuction is "N". Otherwise
    /// they stay null, so every "== \"Y\"" test in GetPostStatus fails and each dropdown falls to
    /// index 1.
    /// </summary>
    string email, po, ack, tfee, repost,selacpt;
    /// <summary>
    /// Set on every request, postbacks included, so the click handlers can use it after the
    /// controls were filled on an earlier request.
    /// </summary>
    string Auctionid;
    decimal winbid;
    /// <summary>
    /// Shared by every call on this page. GetPostStatus does not set AuctionId itself, so it relies
    /// on GetPostAuctionStatus or GetBidRank having set it first.
    /// </summary>
    BusinessLayer.BLPostAuctionStatus objblpostauctionstatus = new BusinessLayer.BLPostAuctionStatus();

    protected Label lblAuctionId;
    protected Label lblDescription;
    protected Label lblSellerName;
    protected Label lblAuctionStartDate;
    protected Label lblAuctionCloseDate;
    protected Label lblNoofBuyersRegistered;
    protected Label lblNoofBuyersParticipated;
    protected LinkButton lnkDownloadpo;
    protected LinkButton lnkAuctionAnalysisReport;
    protected LinkButton lnkTimestamp;
    protected LinkButton lnkBestbid;
    protected Label lblBidder1;
    protected Label lblAmount1;
    protected Label lblBidder2;
    protected Label lblAmount2;
    protected Label lblBidder3;
    protected Label lblAmount3;
    protected Label lblReservePrice;
    protected Label lblWinningBid;
    protected RadioButton rdbyes1;
    protected RadioButton rdbconfirm;
    protected RadioButton rdbRejected;
    protected RadioButton rdbYes;
    protected RadioButton rdbNo;
    protected DropDownList ddlSellerRequest;
    protected CheckBox chekconfirm1;
    protected DropDownList ddlDownPayment;
    protected CheckBox chekconfirm2;
    protected DropDownList ddlPurchaseOrder;
    protected CheckBox chekconfirm3;
    protected DropDownList ddlOrderAcknowledgement;
    protected CheckBox chekconfirm4;
    protected DropDownList ddlTransactionFee;
    protected CheckBox chekconfirm5;
    protected ImageButton btnUpdate;
    protected ImageButton btnExit;
    protected System.Web.UI.WebControls.Image imgClose;
    protected Label lblaucdate1;
    protected Label lblporefNum;
    protected Label lblCustomerName;
    protected Label lbladdress;
    protected Label lbladdress2;
    protected Label lblcity;
    protected Label lblpin;
    protected Label lblState;
    protected Label lblcountry;
    protected Label lblKindAttn;
    protected Label lblsub1;
    protected Label lblsub2;
    protected Label lblsrno;
    protected Label lbldescmatrial;
    protected Label lblrateperItem;
    protected Label lblQty;
    protected Label lblTotal;
    protected Panel pnlPO;
    protected AjaxControlToolkit.ModalPopupExtender MP1;
    protected System.Web.UI.WebControls.Image imgclose1;
    protected Label lblaucid;
    protected Repeater reptTimestamp;
    protected Panel PnlTimesStamp;
    protected AjaxControlToolkit.ModalPopupExtender MP2;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["adminid"] == null)
            {
               
                // With no admin id in session, the request is sent to the logout page before any
                // data is read.
                Response.Redirect("adminlogout.aspx");

            }
            // If AuctionId is missing from the query string, ToString throws. The empty catch
            // below then swallows the error, and the page renders with unfilled controls.
            Auctionid = Request.QueryString["AuctionId"].ToString();
            if (!IsPostBack)
            {
                // Each loader reads row 0 without its own guard, and they share one try block. An
                // exception in one of them skips every loader after it.
                GetPurchaseOrder();
                GetTimeStamp();
                GetPostAuctionStatus();
                GetBidRank();
                GetPostStatus();
            }
        }
        catch (Exception ex)
        { }
    }
    /// <summary>
    /// Fills the summary labels from the first row. An empty result throws on Rows[0], and
    /// Page_Load catches it.
    /// </summary>
    private void GetPostAuctionStatus()
    {
        objblpostauctionstatus.AuctionId = Auctionid.ToString();
        DataTable dt = new DataTable();
        dt = objblpostauctionstatus.GetPostAuctionStatus();
        lblAuctionId.Text = dt.Rows[0]["AuctionId"].ToString();
        lblDescription.Text = dt.Rows[0]["ItemName"].ToString();
        lblSellerName.Text = dt.Rows[0]["IcName"].ToString();
        lblAuctionStartDate.Text = dt.Rows[0]["StartTime"].ToString();
        lblAuctionCloseDate.Text = dt.Rows[0]["EndTime"].ToString();
        lblNoofBuyersRegistered.Text = dt.Rows[0]["byrreg"].ToString();
        lblNoofBuyersParticipated.Text = dt.Rows[0]["byrprt"].ToString();
    }
    private void GetBidRank()
    {
        objblpostauctionstatus.AuctionId = Auctionid.ToString();
        DataTable dt = new DataTable();
        dt = objblpostauctionstatus.GetBidRank();
        if (dt.Rows.Count > 0)
        {
            // Fills up to three bidder/amount pairs in the row order the business layer returns,
            // so row 0 is treated as the best bid. With two rows, for example, pairs 1 and 2 are
            // filled and the i == 2 branch is skipped.
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    lblBidder1.Text = dt.Rows[i]["ICName"].ToString();
                    lblAmount1.Text = dt.Rows[i]["BidAmount"].ToString();
                }
                if (i == 1 && dt.Rows.Count > 1)
                {
                    lblBidder2.Text = dt.Rows[i]["ICName"].ToString();
                    lblAmount2.Text = dt.Rows[i]["BidAmount"].ToString();
                }
                else if (i == 2 && dt.Rows.Count > 2)
                {
                    lblBidder3.Text = dt.Rows[i]["ICName"].ToString();
                    lblAmount3.Text = dt.Rows[i]["BidAmount"].ToString();
                }
            }
        }
    }
    private void GetPostStatus()
    {
        DataTable dt = new DataTable();
        // Loads the reserve price, the status flags and the opinion for the AuctionId already
        // stored on the shared object.
        dt = objblpostauctionstatus.GetPostStatus();
        if (dt.Rows.Count > 0)
        {
            lblReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();

            // An empty first amount means GetBidRank found no bids, so the winning bid shows as
            // zero.
            if (lblAmount1.Text.ToString() == "")
            {
                lblWinningBid.Text = "RS. 0.00";
            }
            else
            {
                lblWinningBid.Text = "RS. " + lblAmount1.Text.ToString();
            }
            if (dt.Rows[0]["RepostAuction"].ToString() == "N")
            {
                email = dt.Rows[0]["EmailStatus"].ToString();
                po = dt.Rows[0]["PurchasOrderStatus"].ToString();
                ack = dt.Rows[0]["OrderAcknowledged"].ToString();
                tfee = dt.Rows[0]["TransactionFeeStatus"].ToString();
                repost = dt.Rows[0]["RepostAuction"].ToString();
                selacpt = dt.Rows[0]["SellerAccepted"].ToString();
            }
            if (lblAmount1.Text == "")
            { winbid = 0; }
            else
            {
                // Parsed with the current culture. The first amount comes straight from the
                // BidAmount column text.
                winbid = decimal.Parse(lblAmount1.Text);
            }
            // Convert.ToInt32 rounds a fractional reserve price to the nearest integer before the
            // comparison. A DBNull value would throw.
            int reserveprice = Convert.ToInt32(dt.Rows[0]["ReservePrice"]);
            // The opinion radios are set only when the best bid is below the reserve and the
            // seller has not accepted. For example, a bid of 950.50 against a reserve of 1000
            // qualifies. A null selacpt, left over when RepostAuction is not "N", also counts as
            // not accepted.
            if (winbid < reserveprice && selacpt!="Y")
            {
                string opinion = dt.Rows[0]["opinion"].ToString();
                if (opinion == "Y")
                {
                    rdbyes1.Checked = true;
                }
                else if (opinion == "Con")
                {
                    rdbconfirm.Checked = true;
                }
                else if (opinion == "Rej")
                {
                    rdbRejected.Checked = true;
                }
            }
            // For each flag, "Y" selects index 0. Anything else selects index 1 and ticks the
            // paired checkbox: email with down payment and box 2, po with box 3, ack with box 4,
            // tfee with box 5, and repost with the seller request and box 1.
            if (email == "Y")
            {
                ddlDownPayment.SelectedIndex = 0;
            }
            else
            {
                ddlDownPayment.SelectedIndex = 1; chekconfirm2.Checked = true;
            }
            if (po == "Y")
            {
                ddlPurchaseOrder.SelectedIndex = 0;
            }
            else
            {
                ddlPurchaseOrder.SelectedIndex = 1;
                chekconfirm3.Checked = true;
            }
            if (ack == "Y")
            {
                ddlOrderAcknowledgement.SelectedIndex = 0;
            }
            else
            { ddlOrderAcknowledgement.SelectedIndex = 1; chekconfirm4.Checked = true; }
            if (tfee == "Y")
            {
                ddlTransactionFee.SelectedIndex = 0;
            }
            else
            {
                ddlTransactionFee.SelectedIndex = 1; chekconfirm5.Checked = true;
            }
            if (repost == "Y")
            {
                ddlSellerRequest.SelectedIndex = 0;
            }
            else
            {
                ddlSellerRequest.SelectedIndex = 1; chekconfirm1.Checked = true;
            }

        }

    }
    /// <summary>
    /// Sends the selected values of the five dropdowns. The email status comes from the
    /// down-payment list, and the seller-acceptance and opinion values are not sent.
    /// </summary>
    private void UpdatePoststatus()
    {
        objblpostauctionstatus.AuctionId = Auctionid.ToString();
        objblpostauctionstatus.EmailStatus = ddlDownPayment.SelectedValue.ToString();
        objblpostauctionstatus.PurchasOrderStatus = ddlPurchaseOrder.SelectedValue.ToString();
        objblpostauctionstatus.OrderAcknowledged = ddlOrderAcknowledgement.SelectedValue.ToString();
        objblpostauctionstatus.RepostAuction = ddlSellerRequest.SelectedValue.ToString();
        objblpostauctionstatus.TransactionFeeStatus = ddlTransactionFee.SelectedValue.ToString();
        objblpostauctionstatus.UpdatePostStatus();
    }
    /// <summary>
    /// Page_Load skips the loaders on postback, so the dropdowns keep the posted selections through
    /// view state. The page is not reloaded from the data source after the update.
    /// </summary>
    protected void btnUpdate_Click(object sender, ImageClickEventArgs e)
    {
        UpdatePoststatus();
    }

    /// <summary>
    /// Builds an analysis-report record from the report summary row and up to two top bids, then
    /// saves it through AddPostAnaReport.
    /// </summary>
    public void AddPostAnaReport()
    {
        DataTable dt = new DataTable();
        DataTable dt1 = new DataTable();
        BusinessLayer.BLPostAucAnaReport objblpostaucanarerpt = new BusinessLayer.BLPostAucAnaReport();
        objblpostaucanarerpt.AuctionId = Auctionid.ToString();

        dt = objblpostaucanarerpt.GetPostaucanaReport();
        dt1 = objblpostaucanarerpt.GetPostaucanareport1();

        if (dt.Rows.Count > 0 || dt1.Rows.Count > 0)
        {
                objblpostaucanarerpt.Description = dt.Rows[0]["Description"].ToString();
                objblpostaucanarerpt.ReservePrice = dt.Rows[0]["ReservePrice"].ToString();
                 objblpostaucanarerpt.OpeningPrice = dt.Rows[0]["OpeningPrice"].ToString();
                objblpostaucanarerpt.BidIncrement = dt.Rows[0]["BidIncrement"].ToString();
                objblpostaucanarerpt.NoOfBids = dt.Rows[0]["NoOfBids"].ToString();
                objblpostaucanarerpt.NoOfBidders = dt.Rows[0]["NoOfBidders"].ToString();
                objblpostaucanarerpt.MaxBidAmount = dt.Rows[0]["MaxBidAmount"].ToString();

                // The highest bid and its bidder are copied when at least one bid row exists. The
                // second pair is copied only when there are two or more rows.
                if (dt1.Rows.Count > 0)
                {
                    objblpostaucanarerpt.HighBidvsRP = dt1.Rows[0]["BidAmount"].ToString();
                    objblpostaucanarerpt.BidderName1 = dt1.Rows[0]["ICName"].ToString();
                    if (dt1.Rows.Count > 1)
                    {
                        objblpostaucanarerpt.SecondHighBid = dt1.Rows[1]["BidAmount"].ToString();
                        objblpostaucanarerpt.bidderName2 = dt1.Rows[1]["ICName"].ToString();
                    }
                }
                objblpostaucanarerpt.AddPostAnaReport();
        }
    }
    /// <summary>
    /// The report row is saved before the redirect, so PostaucanaReport.aspx can read it for this
    /// auction. This handler has no try block, so an exception from saving stops the redirect.
    /// </summary>
    protected void lnkAuctionAnalysisReport_Click(object sender, EventArgs e)
    {
        AddPostAnaReport();
        Response.Redirect("PostaucanaReport.aspx?AuctionId=" + Auctionid);

    }
    /// <summary>
    /// Fills the purchase-order panel from the first row. The address2 column goes to the
    /// kind-attention label, and starttime is shown in two labels.
    /// </summary>
    private void GetPurchaseOrder()
    {
        BusinessLayer.BLPostOnlineLinks objblpostonlinelnks = new BusinessLayer.BLPostOnlineLinks();
  
        
        DataTable dt = new DataTable();
        objblpostonlinelnks.AucId = Auctionid;
        dt = objblpostonlinelnks.GetPurchaseOrder();
       
        lblaucdate1.Text = dt.Rows[0]["starttime"].ToString();
     
        lblCustomerName.Text = dt.Rows[0]["ICName"].ToString();
        lbladdress.Text = dt.Rows[0]["address1"].ToString();
        lblKindAttn.Text = dt.Rows[0]["address2"].ToString();
        lblcity.Text = dt.Rows[0]["city"].ToString();
        lblpin.Text = dt.Rows[0]["pinzipcode"].ToString();
        lblState.Text = dt.Rows[0]["statename"].ToString();
        lblcountry.Text = dt.Rows[0]["countryname"].ToString();
        lblsub1.Text = dt.Rows[0]["AuctionId"].ToString();
        lblsub2.Text = dt.Rows[0]["starttime"].ToString();
        lbldescmatrial.Text = dt.Rows[0]["description"].ToString();
        lblQty.Text = dt.Rows[0]["quantity"].ToString();

    }
    protected void lnkBestbid_Click(object sender, EventArgs e)
    {
        // Passes the same auction id to the best-bid report page.
        Response.Redirect("BestBidReport.aspx?AuctionId=" + Auctionid);
    }
    /// <summary>
    /// Binds every timestamp row for the auction to the repeater and shows the auction id in its
    /// heading label.
    /// </summary>
    private void GetTimeStamp()
    {
        BusinessLayer.BLPostOnlineLinks objblpostonlinelnks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dt = new DataTable();
        lblaucid.Text = Auctionid;
        objblpostonlinelnks.AucId = Auctionid;
        dt = objblpostonlinelnks.GetTimeStamp();
        reptTimestamp.DataSource = dt;
        reptTimestamp.DataBind();

    }
}
