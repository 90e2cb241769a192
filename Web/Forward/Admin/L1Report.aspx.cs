using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using DataLayer;

public partial class Forward_Admin_L1Report : System.Web.UI.Page
{
    private DataTable dt1 = new DataTable();
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    BusinessLayer.BLPostAuctionStatus objblpostauctionstatus = new BusinessLayer.BLPostAuctionStatus();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    private string email;
    private string po;
    private string ack;
    private string tfee;
    private string repost;
    private string selacpt;
    private string Auctionid;
    private decimal winbid;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            Auctionid = Request.QueryString["AuctionId"].ToString();
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
                else
                {
                    bindLotsummary();
                    BindBidder();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    protected void BindBidder()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        gridbidder.DataSource = auctionBidTimeStamps.BindAuctionMulti();
        gridbidder.DataBind();
    }

    protected void bindLotsummary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        gvBidlotSummary.DataSource = auctionBidTimeStamps.bindLotsummaryL1Multi();
        gvBidlotSummary.DataBind();
    }

    protected void gridbidder_OnRowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            auctionBidTimeStamps.AuctionId = gridbidder.DataKeys[e.Row.RowIndex].Value.ToString();
            DataTable dt = new DataTable();

            GridView gv = e.Row.FindControl("gridbidderbid") as GridView;
            gv.DataSource = auctionBidTimeStamps.bindauctionwisebidmulti();
            dt = auctionBidTimeStamps.bindauctionwisebidmulti();
            gv.DataBind();
            if (dt.Rows.Count == 0) return;

            //creating a new header row for secend level grid
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header,
                                DataControlRowState.Normal);

            // creating TableHeaderCell for headder row
            // and you can apply style by using object initialization
            TableHeaderCell HeaderCell = new TableHeaderCell()
            {

                Text = "Linewise Bidding L1,L2,L3 for:-" + dt.Rows[0]["auctiondesc"].ToString().Trim(),
                ColumnSpan = 7
            };
            // adding Header Cell to the Grid Row
            HeaderGridRow.Controls.Add(HeaderCell);

            // finally adding this header Row to the grid
            gv.HeaderRow.Parent.Controls.AddAt(0, HeaderGridRow);



        }

    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
    }

    protected void cmdExporttoword_Click(object sender, EventArgs e)
    {
        Server.ScriptTimeout = 6000;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        Response.AddHeader("Pragma", "no-cache");

        //write the header
        Response.ContentType = "application/vnd.ms-word";
        Response.AddHeader("Content-Disposition", "attachment; filename=CustomerRepot.doc");
    }

    protected void gridbidderbid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                if (i != 0)
                {
                    string cellText = e.Row.Cells[i].Text.Trim();
                    if (cellText == "&nbsp;" || string.IsNullOrWhiteSpace(cellText))
                    {
                        e.Row.Cells[i].Text = "-";
                        e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Center;
                    }
                }
            }
        }
    }



    protected void gvBidlotSummary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // -----------------------
            // 1) Normalize empty cells across row (starting from column index 1 to avoid main key)
            // Keep your existing logic: replace empty/&nbsp; with "-" 
            // -----------------------
            for (int i = 1; i < e.Row.Cells.Count; i++)
            {
                string cellText = e.Row.Cells[i].Text;
                if (cellText == "&nbsp;" || string.IsNullOrWhiteSpace(cellText))
                {
                    e.Row.Cells[i].Text = "-";
                    e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Center;
                }
            }

            // -----------------------
            // 2) Conditional mask: if Win Start Time (cell index 8) is null/empty/placeholder => hide WinStart (8) and WinTime (10)
            // NOTE: this indices assume you did NOT hide the columns in designer.
            // -----------------------
            int winStartCellIndex = 8;   // shows start of win time (e.g., "2025-09-12 15:04:00")
            int winTimeCellIndex = 10;   // shows the value displayed as WinTime (may contain 01-01-1900)

            // Ensure row has these cells
            if (e.Row.Cells.Count > winTimeCellIndex)
            {
                // Read text safely — it might be "&nbsp;" or empty or a date string
                string winStartText = e.Row.Cells[winStartCellIndex].Text;
                if (winStartText != null)
                {
                    // normalize non-breaking spaces and whitespace
                    winStartText = winStartText.Replace("&nbsp;", "").Replace("\u00A0", "").Trim();
                }

                // If empty or placeholder -> hide the two cells
                if (string.IsNullOrEmpty(winStartText) || winStartText == "01-01-1900 00:00:00" || winStartText == "01/01/1900 00:00:00")
                {
                    // Clear the text (we already replaced earlier, but do this for safety)
                    e.Row.Cells[winStartCellIndex].Text = "-";
                    e.Row.Cells[winStartCellIndex].HorizontalAlign = HorizontalAlign.Center;

                    e.Row.Cells[winTimeCellIndex].Text = "-";
                    e.Row.Cells[winTimeCellIndex].HorizontalAlign = HorizontalAlign.Center;

                    
                }
            }
        }
    }

}
