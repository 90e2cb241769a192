/*
 * Admin report for one auction id taken from the query string. It shows a lot summary grid and a
 * bidder grid, and each bidder row holds a nested grid of line-wise L1, L2, L3 bids. On the first
 * request with an admin session, Page_Load binds the summary and then the bidders. The bidder
 * RowDataBound handler fills each nested grid using that row's data key and inserts a title row
 * naming the auction description. The other RowDataBound handlers turn blank cells into centered
 * dashes, and the summary handler also dashes the time and gap columns when the time is empty or
 * 01-01-1900 00:00:00.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Net.Mail;

public class Forward_Admin_L1Report_Selvaro : System.Web.UI.Page
{
    protected GridView gridbidder;
    protected GridView gvBidlotSummary;

    DataTable dt1 = new DataTable();
    /// <summary>
    /// Shared business object; FromAuctionId or AuctionId is set on it just before each bind call.
    /// </summary>
    BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    BusinessLayer.BLPostAuctionStatus objblpostauctionstatus = new BusinessLayer.BLPostAuctionStatus();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();

    private string email;
    private string po;
    private string ack;
    private string tfee;
    private string repost;
    private string selacpt;
    private string Auctionid;
    private decimal winbid;

    #region [To handle the session]
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // If the query string has no AuctionId, ToString throws; the empty catch below absorbs
            // it, so nothing is bound.
            Auctionid = Request.QueryString["AuctionId"].ToString();
            if (!IsPostBack)
            {
                #region SessionChecking
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
                #endregion
                else
                {
                    ///Bind the auction details to the page  
                    bindLotsummary();
                    // Runs after bindLotsummary; both read the same AuctionId query value.
                    BindBidder();
                }

            }
        }
        catch (Exception)
        { }
    }

    protected void BindBidder()
    {
        // Surrounding spaces are trimmed from the query value before it becomes FromAuctionId.
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        gridbidder.DataSource = auctionBidTimeStamps.BindAuctionMulti();
        gridbidder.DataBind();
    }
    protected void bindLotsummary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        gvBidlotSummary.DataSource = auctionBidTimeStamps.bindLotsummaryL1selvaro();
        gvBidlotSummary.DataBind();
    }
    protected void gridbidder_OnRowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each bidder row's data key becomes AuctionId for the nested query, so every nested
            // grid shows bids for its own row's key.
            auctionBidTimeStamps.AuctionId = gridbidder.DataKeys[e.Row.RowIndex].Value.ToString();
            DataTable dt = new DataTable();

            GridView gridbidderbid = e.Row.FindControl("gridbidderbid") as GridView;

            gridbidderbid.DataSource = auctionBidTimeStamps.l1yankeelotwise();
            dt = auctionBidTimeStamps.l1yankeelotwise();
            gridbidderbid.DataBind();
            // With no rows the title row is skipped, since the title needs the auctiondesc value
            // from the first row.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            // Builds a single header cell spanning 7 columns to sit above the nested grid's own
            // column headers.
            GridViewRow HeaderRowi = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            TableHeaderCell HeaderCelli = new TableHeaderCell();

            HeaderCelli.Text = "Linewise Bidding L1,L2,L3 for:-" + dt.Rows[0]["auctiondesc"].ToString().Trim();
            HeaderCelli.ColumnSpan = 7;
            HeaderRowi.Controls.Add(HeaderCelli);
            // HeaderRow.Parent is the table that holds the grid rows, so AddAt(0) makes the title
            // the first row.
            gridbidderbid.HeaderRow.Parent.Controls.AddAt(0, HeaderRowi);

        }

    }
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);

    }
    #region Export to word

    protected void cmdExporttoword_Click(Object sender, EventArgs e)
    {
        // Sets a 6000-second script timeout, disables caching and marks the response as a Word
        // attachment named CustomerRepot.doc; the handler writes no body content itself.
        Server.ScriptTimeout = 6000;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        Response.AddHeader("Pragma", "no-cache");
        Response.ContentType = "application/vnd.ms-word";
        Response.AddHeader("Content-Disposition", "attachment; filename=CustomerRepot.doc");
    }

    #endregion

    protected void gridbidderbid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                // Column 0 is left unchanged. Any other cell that is empty or rendered as &nbsp;
                // becomes a centered dash.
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
            
            // Same dash replacement for every column from 1 on, without trimming the text.
            for (int i = 1; i < e.Row.Cells.Count; i++)
            {
                string cellText = e.Row.Cells[i].Text;
                if (cellText == "&nbsp;" || string.IsNullOrWhiteSpace(cellText))
                {
                    e.Row.Cells[i].Text = "-";
                    e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Center;
                }
            }
            // Columns 8 and 10 are fixed positions, checked only when the row has at least 11
            // cells.
            int targetTimeColIndex = 8;   
            int gapColIndex = 10; 

            if (e.Row.Cells.Count > gapColIndex)
            {
                string rawText = e.Row.Cells[targetTimeColIndex].Text;

                // Both the HTML entity and the actual non-breaking space character are removed
                // before the comparison.
                rawText = rawText
                            .Replace("&nbsp;", "")
                            .Replace("\u00A0", "")
                            .Trim();

                // An empty value or the 1900-01-01 midnight value counts as no time, in either
                // dash or slash form. For example, "01/01/1900 00:00:00" turns both column 8 and
                // column 10 into "-".
                if (string.IsNullOrEmpty(rawText)
                    || rawText == "01-01-1900 00:00:00"
                    || rawText == "01/01/1900 00:00:00")
                {
                    e.Row.Cells[targetTimeColIndex].Text = "-";
                    e.Row.Cells[targetTimeColIndex].HorizontalAlign = HorizontalAlign.Center;

                    e.Row.Cells[gapColIndex].Text = "-";
                    e.Row.Cells[gapColIndex].HorizontalAlign = HorizontalAlign.Center;
                }
            }
        }
    }
}
