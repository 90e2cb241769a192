/*
 * Shows a supplier a live view of one auction, named by the AuctionId query string: its details,
 * the seller's messages, each bidder's bids and the bidding window, with a countdown that
 * redirects once the window closes. Page_Load runs PageSetupValue only on first load and only when
 * a Buyerid is in session; each of its four binders sets AuctionId on the shared auctionBidPreview
 * object before its own query. The end time is kept in ViewState, so Timer1_Tick1 can work out the
 * time left on later postbacks without querying again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using BusinessLayer;

public partial class Forward_Supplier_AuctionBidPreview : System.Web.UI.Page
{
    /// <summary>
    /// Shared by all binders; each one sets AuctionId again just before its query.
    /// </summary>
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Registered on every request, postbacks included, so the browser reloads the whole
            // page 10000 ms after each response.
            ScriptManager.RegisterStartupScript(Page, GetType(), "refresh", "setTimeout(' document.location=document.location' ,10000);", true);

            if (!IsPostBack)
            {
                // Without a Buyerid in session the visitor is sent to ~/Index.aspx and no auction
                // data is loaded.
                if (Session["Buyerid"] != null)
                {
                    PageSetupValue();
                }
                else
                {
                    Response.Redirect("~/Index.aspx");
                }
            }
        }
        catch(Exception ex)
        {
        }
    }
    
    public void PageSetupValue()
    {
        // BindOnlineBidDateTimeDetails is what stores ViewState["EndDate"]; until it has run, the
        // timer tick leaves the countdown empty.
        BindAuctionDetails();
        AuctionMessages();
        BiddersWithBids();
        BindOnlineBidDateTimeDetails();
    }
    
    public void BindAuctionDetails()
    {
        DataTable dtGetAuctionDetails = new DataTable();
        // A missing AuctionId makes ToString throw here, and the exception ends in Page_Load's
        // catch block.
        auctionBidPreview.AuctionId =Request.QueryString["AuctionId"].ToString();
        dtGetAuctionDetails = auctionBidPreview.GetAuctionDetails();
        lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionId"].ToString());
        // Only the first row of the result is read, so an empty result throws on Rows[0].
        lblItemDescription.Text = dtGetAuctionDetails.Rows[0]["ItemName"].ToString();
        lblReservePrice.Text = dtGetAuctionDetails.Rows[0]["reserveprice"].ToString();
        // The same ValueType text goes into three labels, one beside each amount the page shows.
        lblValueType.Text = dtGetAuctionDetails.Rows[0]["ValueType"].ToString();
        lblValueType2.Text = dtGetAuctionDetails.Rows[0]["ValueType"].ToString();
        lblValueType3.Text = dtGetAuctionDetails.Rows[0]["ValueType"].ToString();
        lblOpeningBidAmt.Text = dtGetAuctionDetails.Rows[0]["openingprice"].ToString();
        lblMinBidIncrement.Text = dtGetAuctionDetails.Rows[0]["bidincrement"].ToString();
    }
    
    public void AuctionMessages()
    {
        DataTable dtAuctionMessages = new DataTable();
        auctionBidPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtAuctionMessages = auctionBidPreview.GetSellerAuctionMessages();
        // The MsgCnt column is added to the table here to hold a numbered heading for each row,
        // counted downward: with 3 rows, row 0 gets "Message 3" and row 2 gets "Message 1".
        DataColumn dc = new DataColumn("MsgCnt");
        dtAuctionMessages.Columns.Add(dc);
        if (dtAuctionMessages.Rows.Count > 0)
        {
            for (int i = 0; i < dtAuctionMessages.Rows.Count; i++)
            {
                dtAuctionMessages.Rows[i]["MsgCnt"] = "<b>Message " + (dtAuctionMessages.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dtAuctionMessages;
        grvMessages.DataBind();
    }
    
    public void BiddersWithBids()
    {
        DataTable dtGetBidders = new DataTable();
        auctionBidPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtGetBidders = auctionBidPreview.GetBiddersBids();
        grvAuctionBiddersBids.DataSource = dtGetBidders;
        grvAuctionBiddersBids.DataBind();
    }
    
    public void BindOnlineBidDateTimeDetails()
    {
        DataTable dtOnlineBid = new DataTable();
        auctionBidPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtOnlineBid = auctionBidPreview.GetOnlineBidDateTimeDetails();
        // With no rows the date labels keep their markup defaults and EndDate is not stored.
        if (dtOnlineBid.Rows.Count > 0)
        {
            DateTime dtStart = new DateTime();
            DateTime dtEnd = new DateTime();

            dtStart = DateTime.Parse(dtOnlineBid.Rows[0]["StartTime"].ToString());
            dtEnd = DateTime.Parse(dtOnlineBid.Rows[0]["EndTime"].ToString());
            // Stored as a DateTime; Timer1_Tick1 parses its string form back into a date.
            ViewState["EndDate"] = dtEnd;

            lblStartDate.Text = dtStart.ToShortDateString();
            lblStartTime.Text = dtStart.ToLongTimeString();
            lblEndDate.Text = dtEnd.ToShortDateString();
            lblEndTime.Text = dtEnd.ToLongTimeString();
        }
    }

    protected void Timer1_Tick1(object sender, EventArgs e)
    {
        if (ViewState["EndDate"] != null)
        {
            // Compared with server local time, so EndTime is treated as server local time.
            DateTime ServerTime = System.DateTime.Now;

            DateTime dtEnd = new DateTime();
            dtEnd= DateTime.Parse(ViewState["EndDate"].ToString());

            System.TimeSpan Sub = dtEnd.Subtract(ServerTime);

            // Holds once no component of the remaining span is positive, that is, at or after the
            // end time. This includes less than one second left, because Seconds is then 0.
            if (Sub.Days <= 0 && Sub.Hours <= 0 && Sub.Minutes <= 0 && Sub.Seconds <= 0)
            {
                // The redirect ends the response, so the countdown text below is not set once time
                // is up.
                Response.Redirect("AuctionOverPreview.aspx?Aucid=" + lblAuctionId.Text);
            }
            // TotalHours is truncated so that days fold into hours: 1 day 2 h 5 m 9 s shows as "26
            // Hours : 5 Mins : 9 Secs ".
            string strTime = ((int)Sub.TotalHours).ToString() + " Hours : " + Sub.Minutes.ToString() + " Mins : " + Sub.Seconds.ToString() + " Secs ";
            txttime.Text = strTime.ToString();
        }
    }

    protected void lnkTimeStamp_Click(object sender, EventArgs e)
    {
        string strAuctionId = Request.QueryString["AuctionId"].ToString();
        // The id is URL-encoded into the query string. The whole URL is then
        // JavaScript-string-encoded because it sits inside a quoted script literal.
        string strURL = "TimeStamp.aspx?AuctionID=" + HttpUtility.UrlEncode(strAuctionId);
        // Opens TimeStamp.aspx in a centred modal dialog of 920 by 450 pixels.
        ScriptManager.RegisterClientScriptBlock(lnkTimeStamp, typeof(LinkButton), "Auction", "window.showModalDialog('" + HttpUtility.JavaScriptStringEncode(strURL) + "',null,'status:no; resizable: no; toolbar: no; location: no; menubar: no; center: Yes; dialogHeight: 450px; dialogWidth: 920px;');", true);
    }
    protected void lnlMoreDetails_Click(object sender, EventArgs e)
    {
    }
}
