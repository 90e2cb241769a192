/*
 * Shows a read-only report for one auction, named by the "AuctionId" query-string value. On the
 * first request GetDAEreport binds the seller messages and the bidders' bids into two grids. It
 * also fills the header labels from the auction's bid screen data. The two link handlers open
 * popup pages with the same id, URL-encoded. The back button returns to the by-date timestamp
 * list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class Forward_Admin_DAEreport : System.Web.UI.Page
{
   
    string auctionIdFrom = string.Empty;
    string auctionIdTo = string.Empty;
   
    BusinessLayer.AuctionBidPreview auctionBidPreview = new BusinessLayer.AuctionBidPreview();
    DataTable dtDAEstarticname = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Grids and labels are bound only on the first request. Later postbacks keep them
            // through view state.
            if (!IsPostBack)
            {
                // A missing AuctionId makes ToString throw a NullReferenceException, which the
                // catch below absorbs, leaving the page unfilled.
                string aid = Request.QueryString["AuctionId"].ToString();
                GetDAEreport();
            }

        }
        catch (Exception ex)
        {

        }


    }
    private void GetDAEreport()
    {
        string aid = Request.QueryString["AuctionId"].ToString();
        if (aid != null)
        {
           DataTable dtmsges=new DataTable();
            DataTable dtbidders = new DataTable();
            // One AuctionId setting serves both queries on this object, the messages and
            // GetBiddersBids3 below.
            auctionBidPreview.AuctionId = aid.ToString();
           dtmsges= auctionBidPreview.GetSellerAuctionMessages();
            // The label column is added after the query, so the grid can show it next to the
            // returned columns.
            DataColumn dc = new DataColumn("MsgCnt");
            dtmsges.Columns.Add(dc);
            int tskcnt;
            if (dtmsges.Rows.Count > 0)
            {
                for (tskcnt = 0; tskcnt < dtmsges.Rows.Count ; tskcnt ++)
                {
                    // Numbering counts down: with 3 rows, row 0 gets "Message 3" and row 2 gets
                    // "Message 1".
                    dtmsges.Rows[tskcnt]["MsgCnt"] = "<b>Message " + (dtmsges.Rows.Count - tskcnt) + " :</b>";
                }
            }
            grvMessages.DataSource = dtmsges;
            grvMessages.DataBind();

            dtbidders = auctionBidPreview.GetBiddersBids3();
            grvAuctionBiddersBids.DataSource = dtbidders;
            grvAuctionBiddersBids.DataBind();

            // A fresh catalogue object is created for each report build and kept in the field
            // declared at the end of the class.
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionId = aid.ToString();

            dtDAEstarticname= objdisposaleventcatalogue.GetAuctionBidDetail();

            DataTable dt = new DataTable();
            dt = objdisposaleventcatalogue.GetBidScreen();
            // Labels are set only when a row exists, and only the first row is read. With no row
            // they keep their markup values.
            if (dt.Rows.Count > 0)
            {

                lblAuctionId.Text = dt.Rows[0]["AuctionId"].ToString();
                lblReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();
                lblOpeningBidAmt.Text = dt.Rows[0]["OpeningPrice"].ToString();
                lblItemDescription.Text = dt.Rows[0]["description"].ToString();
                lblMinBidIncrement.Text = dt.Rows[0]["BidIncrement"].ToString();

            }
        }
    }
    protected void grvAuctionBiddersBids_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void grvMessages_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void lnkTimeStamp_Click(object sender, EventArgs e)
    {
        string aid = Request.QueryString["AuctionId"].ToString();
        string pagepath = "Timestamp.aspx?AuctionID=" + Server.UrlEncode(aid);
        // Server.UrlEncode keeps characters such as '&' in the id from splitting the popup's query
        // string.
        ScriptManager.RegisterClientScriptBlock(this.lnkTimeStamp, this.lnkTimeStamp.GetType(), "Auction", "window.open('" + pagepath + "',null,'status:no; status=0;resizable=1;maximize:yes;minimize:yes; center: Yes; dialogHeight: 450px; dialogWidth: 920px;');", true);
    }
    protected void lnlMoreDetails_Click(object sender, EventArgs e)
    {
        string aid = Request.QueryString["AuctionId"].ToString();
        string pagepath = "AuctionDetailsViewSeller.aspx?AuctionID=" + Server.UrlEncode(aid);
        // Registers under the same key "Auction" and control type as the timestamp link, so both
        // popups share one script-block identity.
        ScriptManager.RegisterClientScriptBlock(this.lnkTimeStamp, this.lnkTimeStamp.GetType(), "Auction", "window.open('" + pagepath + "',null,'status:no; resizable: no; toolbar: no; location: no; menubar: no; center: Yes; dialogHeight: 700px; dialogWidth: 650px;');", true);

    }
    protected void imgback_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Response.Redirect("auctionBidTimeStampbydate.aspx");
    }
    BusinessLayer.BLDisposalEventCatalogue objdisposaleventcatalogue;
}
