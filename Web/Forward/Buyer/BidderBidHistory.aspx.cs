/*
 * Shows the logged-in buyer's bids for one auction in a grid. Page_Load needs Session["uid"] and
 * takes the auction from Session["auctionbidhistory"]. BindauctionItemDetails then loads the rows
 * through AuctionItemDetailsPreview, and the refresh link reruns the same binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public class Forward_Buyer_BidderBidHistory : System.Web.UI.Page
{
    protected LinkButton lnkRefresh;
    protected GridView grvBiHIstory;
    protected HtmlForm form1;

    AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["uid"] == null)
        {
            Response.Redirect("~/index.aspx");
        }

        if (Session["auctionbidhistory"] != null)
        {
            BindauctionItemDetails();
        }
    }

    public void BindauctionItemDetails()
    {
        auctionItemDetailsPreview.AuctionId = Session["auctionbidhistory"].ToString();
        // Session["uid"] must hold an integer string, or Convert.ToInt32 throws before any query
        // runs.
        auctionItemDetailsPreview.Buyerregid = System.Convert.ToInt32(Session["uid"].ToString());
        DataTable dtPreviewbidd = new DataTable();
        dtPreviewbidd = auctionItemDetailsPreview.GetAuctionBidderDetails();
        if (dtPreviewbidd.Rows.Count > 0)
        {
            grvBiHIstory.DataSource = dtPreviewbidd;
            grvBiHIstory.DataBind();
        }
        else
        {
            // An empty table binds no data rows, so one blank row is bound and its cells are
            // replaced by a single cell that spans every column. For example, four columns give
            // one cell with ColumnSpan 4 that shows the no-history text.
            dtPreviewbidd.Rows.Add(dtPreviewbidd.NewRow());
            grvBiHIstory.DataSource = dtPreviewbidd;
            grvBiHIstory.DataBind();
            int columncount = grvBiHIstory.Rows[0].Cells.Count;
            grvBiHIstory.Rows[0].Cells.Clear();
            grvBiHIstory.Rows[0].Cells.Add(new TableCell());
            grvBiHIstory.Rows[0].Cells[0].ColumnSpan = columncount;
            grvBiHIstory.Rows[0].Cells[0].Text = "No bid History";
        }
    }

    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        BindauctionItemDetails();
    }

}
