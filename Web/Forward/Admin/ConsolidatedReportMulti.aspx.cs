/*
 * Builds a consolidated admin report for one auction, whose id comes from the AuctionId query
 * string. On the first request from a signed-in admin, Page_Load fills the header labels and then
 * binds the participant, message, lot summary, L1 summary and pre-bid grids. Each binder sets the
 * id on the shared AuctionBidTimeStamps object before running its query. A row-bound handler nests
 * a per-bidder bid grid under a supplier-name header. Link buttons write the post-auction analysis
 * record or jump to other reports, and two export handlers send the page, or one container, as a
 * Word or Excel download.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Admin_ConsolidatedReportMulti : System.Web.UI.Page
{
    #region Variables
    DataTable dt1 = new DataTable();
    /// <summary>
    /// One instance shared by all the binders and by the row-bound handler. Each caller sets the id
    /// property its query reads right before calling it.
    /// </summary>
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    BLPostAuctionStatus objblpostauctionstatus = new BLPostAuctionStatus();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    private string email ; 
    private string po;
    private string ack;
    private string tfee;
    private string repost ;
    private string selacpt;
    private string  Auctionid;
    private decimal winbid ;


    #endregion
    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception, such as a missing AuctionId or an empty status table, is swallowed.
        // Binding stops at the failing step, so the later grids stay empty.
        try{
            // Read on every request, postbacks included, so the click handlers further down can
            // reuse it.
            Auctionid = Request.QueryString["AuctionId"].ToString();
            if (!IsPostBack)
            {
                // Without an admin session the user is sent to adminlogout.aspx instead of seeing
                // any data.
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
                else
                {
                    // Runs first. Because it reads row 0 unguarded, an auction with no status row
                    // throws here and none of the grids are bound.
                    GetPostAuctionStatus();
                    Bindgridparticipant();
                    BindgridMessage();
                    bindLotsummary();
                    BindL1summary();
                    BindPrebidDetails();
                }
            }
        }catch(Exception excp){
        
        }
     }
    #endregion
    #region Defined Functions

    private void GetPostAuctionStatus()
    {
        objblpostauctionstatus.AuctionId = Auctionid.ToString();  
        // A local table, separate from the dt1 field of the same name.
        DataTable dt1 = new DataTable();
        dt1 = objblpostauctionstatus.GetPostAuctionStatusMulti();
        lblAuctionId.Text = dt1.Rows[0]["rfqid"].ToString();
        lblDescription.Text = dt1.Rows[0]["rfqdescription"].ToString();
        lblAuctionStartDate.Text = dt1.Rows[0]["starttime"].ToString();
        lblAuctionendDate.Text = dt1.Rows[0]["endtime"].ToString();
        lbleventid.Text = dt1.Rows[0]["eventid"].ToString();
        lbleventdesc.Text = dt1.Rows[0]["eventdesc"].ToString();
        // Column names that contain spaces are read exactly as the query returns them.
        lblbidderbidded.Text = dt1.Rows[0]["register supplier"].ToString();
        lblbidderparticpated.Text = dt1.Rows[0]["participated supplier"].ToString(); 
    }

    protected void Bindgridparticipant()
    {
        // Each binder reads the id from the query string again rather than from Auctionid; both
        // hold the same text, and this copy is trimmed.
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        grdparticipant.DataSource = auctionBidTimeStamps.BindAuctionParticipantMulti();
        grdparticipant.DataBind();
        
    }
  
    /// <summary>
    /// Get the Message from Supplier
    /// </summary>
    protected void BindgridMessage()
    {


        auctionBidTimeStamps.rfqid = Request.QueryString["AuctionId"].ToString().Trim();
        Gridmessage.DataSource = auctionBidTimeStamps.GetAuctionMessagesforreportwithrfqid();
        Gridmessage.DataBind();
    }

    protected void BindPrebidDetails()
    {
        auctionBidTimeStamps.rfqid = Request.QueryString["AuctionId"].ToString().Trim();
        gvprebid.DataSource = auctionBidTimeStamps.GetPrebidDetails();
        gvprebid.DataBind();
        // The pre-bid table is shown only when the query produced at least one grid row.
        if (gvprebid.Rows.Count > 0)
        {
            tblPrebid.Visible = true;
        }
        else
        {
            tblPrebid.Visible = false;
        } 
    }

    protected void bindLotsummary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();  

       gvBidlotSummary.DataSource = auctionBidTimeStamps.bindLotsummaryMulti();
       gvBidlotSummary.DataBind();
    
    }

    protected void BindL1summary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim(); 
     
        grdl1summary.DataSource = auctionBidTimeStamps.bindL1summaryreport();
        grdl1summary.DataBind();
        
    }

    protected void OnDataBound(Object sender, EventArgs e)
    {
        
        GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
     
        TableHeaderCell HeaderCell = new TableHeaderCell();
    }

    /// <summary>
    /// Returns the names of every System.Drawing.KnownColor member, in enum declaration order.
    /// </summary>
    private string[] GetNamedColors()
    {
        string[] named = null;
        // Get an array of color names using 'GetNames'   method
        named = Enum.GetNames(typeof(System.Drawing.KnownColor));

        return named;
    }

    // to insert into post auction analysis table
    public void AddPostAnaReport()
    {
        // dt supplies the auction summary fields and dt1 the bid rows. Row 0 of dt1 fills the
        // high-bid fields, and row 1, when present, fills the second-bid fields. With a single bid
        // row, only HighBidvsRP and BidderName1 are set before the record is saved.
        DataTable dt = new DataTable();
        DataTable dt1 = new DataTable();

        BLPostAucAnaReport objblpostaucan = new BLPostAucAnaReport();
        objblpostaucan.AuctionId = Auctionid.ToString();
        dt = objblpostaucan.GetPostaucanaReport();
        dt1 = objblpostaucan.GetPostaucanareport1();
        if ((dt.Rows.Count > 0) || (dt1.Rows.Count > 0))
        {
            objblpostaucan.Description = dt.Rows[0]["Description"].ToString();
            objblpostaucan.ReservePrice = dt.Rows[0]["ReservePrice"].ToString();
            objblpostaucan.OpeningPrice = dt.Rows[0]["OpeningPrice"].ToString();
            objblpostaucan.BidIncrement = dt.Rows[0]["BidIncrement"].ToString();
            objblpostaucan.NoOfBids = dt.Rows[0]["NoOfBids"].ToString();
            objblpostaucan.NoOfBidders = dt.Rows[0]["NoOfBidders"].ToString();
            objblpostaucan.MaxBidAmount = dt.Rows[0]["MaxBidAmount"].ToString();

            if (dt1.Rows.Count > 0)
            {
                objblpostaucan.HighBidvsRP = dt1.Rows[0]["BidAmount"].ToString();
                objblpostaucan.BidderName1 = dt1.Rows[0]["ICName"].ToString();

                if (dt1.Rows.Count > 1)
                {
                    objblpostaucan.SecondHighBid = dt1.Rows[1]["BidAmount"].ToString();
                    objblpostaucan.bidderName2 = dt1.Rows[1]["ICName"].ToString();
                }
            }
            objblpostaucan.AddPostAnaReport();
        }
     }
    #endregion 
    protected void lnkAuctionAnalysisReport_Click(object sender, EventArgs e)
    {
        // Writes the analysis record first, then redirects with the same auction id in the query
        // string.
        AddPostAnaReport();  
        Response.Redirect("PostaucanaReport.aspx?AuctionId=" + Auctionid);
    } 
    protected void lnkBestbid_Click(object sender, EventArgs e)
    {
        Response.Redirect("BestBidReport.aspx?AuctionId=" + Auctionid);
    }
  
    protected void gridbidder_OnRowDataBound(Object sender, GridViewRowEventArgs e)
    {
         
       
       
        // Header, footer and pager rows are ignored; each data row gets its own nested bid grid.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The query inputs are the session memberid and the query-string auction id. A missing
            // memberid throws on ToString.
            auctionBidTimeStamps.Memberid = Convert.ToInt32(Session["memberid"].ToString());
            auctionBidTimeStamps.rfqidId = Request.QueryString["AuctionId"].ToString();

            GridView gridbidderbid = e.Row.FindControl("gridbidderbid") as GridView;
            gridbidderbid.DataSource = auctionBidTimeStamps.bindbidderwisebidmulti();
            // The query runs a second time to get a table for the header text, and row 0 of that
            // table must exist.
            DataTable dt = auctionBidTimeStamps.bindbidderwisebidmulti();
            gridbidderbid.DataBind();

            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            TableHeaderCell HeaderCell = new TableHeaderCell();

            HeaderCell.Text = "Supplier Name:-" + dt.Rows[0]["icname"].ToString().Trim();
            HeaderCell.ColumnSpan = 6;
            HeaderGridRow.Controls.Add(HeaderCell);
            // HeaderRow's parent is the nested grid's table, so inserting at index 0 puts the
            // supplier-name row, spanning 6 columns, above the column headers.
            gridbidderbid.HeaderRow.Parent.Controls.AddAt(0, HeaderGridRow);
        }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
    }
    /// <summary>
    /// Only sets no-cache headers and a Word attachment named CustomerRepot.doc; the page's normal
    /// render that follows becomes the downloaded body. Expires -1 marks the response as already
    /// expired.
    /// </summary>
    protected void cmdExporttoword_Click(object sender, EventArgs e)
    {
        Server.ScriptTimeout = 6000;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        Response.AddHeader("Pragma", "no-cache");
        Response.ContentType = "application/vnd.ms-word";
        Response.AddHeader("Content-Disposition", "attachment; filename=CustomerRepot.doc");
    }
    /// <summary>
    /// Left empty so that RenderControl in ExportToExcel can render grids outside a server form
    /// without ASP.NET raising its form-check exception.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    /// <summary>
    /// Clears anything buffered, renders only the wordExportServer control to HTML, and sends it
    /// with an Excel content type under the name ConsolidatedReport.xls. Response.End stops the
    /// page so the rest of its markup is not appended.
    /// </summary>
    protected void ExportToExcel(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition",
         "attachment;filename=ConsolidatedReport.xls");
        Response.Charset = "";
        Response.ContentType = "application/vnd.ms-excel";
        using (StringWriter sw = new StringWriter())
        {
            using (HtmlTextWriter hw = new HtmlTextWriter(sw))
            {

      
                wordExportServer.RenderControl(hw);

                Response.Output.Write(sw.ToString());
                Response.Flush();

                Response.End();
            }
        }

    }
}
