/*
 * Shows the signed-in buyer's bid history for the auction named in the query string, binding
 * business-layer rows to a grid or showing one full-width message row when there are none.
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

public partial class Forward_Buyer_BidderCloseBidHistory : System.Web.UI.Page
{

    BusinessLayer.AuctionItemDetailsPreview auctionItemDetailsPreview = new BusinessLayer.AuctionItemDetailsPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["uid"] == null)
        {
            Response.Redirect("~/index.aspx");
        }
        // Runs on every load, postbacks included; the one-argument Redirect above ends the
        // response, so visitors without a session stop there.
        BindauctionItemDetails();
    }

    public void BindauctionItemDetails()
    {
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        auctionItemDetailsPreview.Buyerregid = Convert.ToInt32(Session["uid"].ToString());
        DataTable dtGetAuctionPreviewDetails = new DataTable();
        DataTable dt = new DataTable();
        dt = auctionItemDetailsPreview.GetAuctionBidderDetails();
        if (dt.Rows.Count > 0)
        {
            grvBiHIstory.DataSource = dt;
            grvBiHIstory.DataBind();
        }
        else
        {
            // A GridView bound to an empty table renders no rows, so a blank row is added to get a
            // row whose cells can be replaced.
            dt.Rows.Add(dt.NewRow());
            grvBiHIstory.DataSource = dt;
            grvBiHIstory.DataBind();
            // The blank row has one cell per column, so this count lets the message cell span the
            // grid's full width.
            int totalcol = grvBiHIstory.Rows[0].Cells.Count;
            grvBiHIstory.Rows[0].Cells.Clear();
            grvBiHIstory.Rows[0].Cells.Add(new TableCell());
            grvBiHIstory.Rows[0].Cells[0].ColumnSpan = totalcol;
            grvBiHIstory.Rows[0].Cells[0].Text = "No bid History";
        }

    }
}
