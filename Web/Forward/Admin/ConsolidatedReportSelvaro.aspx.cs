/*
 * Builds a consolidated post-auction report for the auction named by the "AuctionId" query value.
 * On the first load, header labels come from the post-auction status, and then four grids are
 * bound: participants, messages, lot summary and L1 summary. A nested per-bidder grid is filled as
 * each outer row binds. Link handlers redirect to the analysis and best-bid pages; the analysis
 * link first saves a report row through AddPostAnaReport. The export handlers send the page, or
 * the wordExportServer control, as a Word or Excel download.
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
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;
using System.Drawing;
using System.Net.Mail;
using BusinessLayer;
using DataLayer;

public partial class Forward_Admin_ConsolidatedReportSelvaro : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Auctionid is set on every request, before the postback test, because the click
            // handlers that run on postback read it. If AuctionId is absent, ToString throws, and
            // the catch below leaves the page without data.
            Auctionid = (Request.QueryString["AuctionId"].ToString());
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                    return;
                }
                // The binding methods share the auctionBidTimeStamps instance. Each one sets its
                // own id property just before its call, so no value carries over between them.
                GetPostAuctionStatus();
                Bindgridparticipant();
                BindgridMessage();
                bindLotsummary();
                BindL1summary();
            }
        }
        catch(Exception ex)
        {
        }
    }
    DataTable dt1 = new DataTable();
    BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    BusinessLayer.BLPostAuctionStatus objblpostauctionstatus = new BLPostAuctionStatus();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    private void GetPostAuctionStatus()
    {
        objblpostauctionstatus.AuctionId = Auctionid.ToString();
        DataTable dtPostAuctionStatus = new DataTable();
        dtPostAuctionStatus = objblpostauctionstatus.GetPostAuctionStatusMulti();
         // Every label reads row 0 of the status table. The supplier counts come from the columns
         // "register supplier" and "participated supplier", whose names include spaces.
         lblAuctionId.Text = dtPostAuctionStatus.Rows[0]["rfqid"].ToString();
        lblDescription.Text = dtPostAuctionStatus.Rows[0]["rfqdescription"].ToString();
        lblAuctionStartDate.Text = dtPostAuctionStatus.Rows[0]["starttime"].ToString();
        lblAuctionendDate.Text = dtPostAuctionStatus.Rows[0]["endtime"].ToString();
         lbleventid.Text = dtPostAuctionStatus.Rows[0]["eventid"].ToString();
        lbleventdesc.Text = dtPostAuctionStatus.Rows[0]["eventdesc"].ToString();
        lblbidderbidded.Text = dtPostAuctionStatus.Rows[0]["register supplier"].ToString();
        lblbidderparticpated.Text = dtPostAuctionStatus.Rows[0]["participated supplier"].ToString();
    
    }
    protected void Bindgridparticipant()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        grdparticipant.DataSource = auctionBidTimeStamps.BindAuctionParticipantMulti();
        grdparticipant.DataBind();
    }
    protected void BindgridMessage()
    {
        // The message query is keyed through the rfqid property rather than FromAuctionId.
        auctionBidTimeStamps.rfqid = Request.QueryString["AuctionId"].ToString().Trim();
        Gridmessage.DataSource = auctionBidTimeStamps.GetAuctionMessagesforreportwithrfqid();
        Gridmessage.DataBind();
    }


    protected void bindLotsummary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        gvBidlotSummary.DataSource = auctionBidTimeStamps.bindLotsummaryselvaro();
        gvBidlotSummary.DataBind();
    }

    protected void BindL1summary()
    {
        auctionBidTimeStamps.FromAuctionId = Request.QueryString["AuctionId"].ToString().Trim();
        grdl1summary.DataSource = auctionBidTimeStamps.bindL1summaryreportselvaro();

        grdl1summary.DataBind();
    }

    protected void OnDataBound(object sender, EventArgs e)
    {
        GridViewRow gvr = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
        TableHeaderCell fhc = new TableHeaderCell();
    }
    private string[] GetNamedColors()
    {
        string[] namedColorArray = null;
        namedColorArray = Enum.GetNames(typeof(System.Drawing.KnownColor));
        return namedColorArray;
    }
    private string email;
    private string po;
    private string ack;
    private string tfee;
    private string repost;
    private string selacpt;
    private string Auctionid;
    private decimal winbid;
    /// <summary>
    /// Loads two tables for the auction. dt3 supplies the summary figures. dt1 supplies the bid
    /// rows: row 0 fills HighBidvsRP and BidderName1, and row 1 fills SecondHighBid and bidderName2
    /// if it exists. The business object then saves the assembled values through its own
    /// AddPostAnaReport. If both tables are empty, nothing is saved.
    /// </summary>
    public void AddPostAnaReport()
    {
        DataTable dt3 = new DataTable();
        DataTable dt1 = new DataTable();
        BLPostAucAnaReport objpostanatemp = new BLPostAucAnaReport();
        objpostanatemp.AuctionId = Auctionid.ToString();
        dt3 = objpostanatemp.GetPostaucanaReport();
        dt1 = objpostanatemp.GetPostaucanareport1();
        if (dt3.Rows.Count > 0 || dt1.Rows.Count > 0)
        {
            objpostanatemp.Description = dt3.Rows[0]["Description"].ToString();
            objpostanatemp.ReservePrice = dt3.Rows[0]["ReservePrice"].ToString();
            objpostanatemp.OpeningPrice = dt3.Rows[0]["OpeningPrice"].ToString();
            objpostanatemp.BidIncrement = dt3.Rows[0]["BidIncrement"].ToString();
            objpostanatemp.NoOfBids = dt3.Rows[0]["NoOfBids"].ToString();
            objpostanatemp.NoOfBidders = dt3.Rows[0]["NoOfBidders"].ToString();
            objpostanatemp.MaxBidAmount = dt3.Rows[0]["MaxBidAmount"].ToString();
            // For example, when dt1 has one row only, the first bid and bidder are set and the
            // second-bid properties are left untouched.
            if (dt1.Rows.Count>0)
            {
               objpostanatemp.HighBidvsRP = dt1.Rows[0]["BidAmount"].ToString();
                objpostanatemp.BidderName1 = dt1.Rows[0]["ICName"].ToString();
                if (dt1.Rows.Count > 1)
                {
                objpostanatemp.SecondHighBid = dt1.Rows[1]["BidAmount"].ToString();
                objpostanatemp.bidderName2 = dt1.Rows[1]["ICName"].ToString();
                }
             }

            objpostanatemp.AddPostAnaReport();
        }
    }


    protected void lnkAuctionAnalysisReport_Click(object sender, EventArgs e)
    {   
            // The report row is written before the redirect so that PostaucanaReport.aspx can read
            // it for the same auction id.
            AddPostAnaReport();
            Response.Redirect("PostaucanaReport.aspx?AuctionId=" + Auctionid);
            
    }
    protected void lnkBestbid_Click(object sender, EventArgs e)
    {
        Response.Redirect("BestBidReport.aspx?AuctionId=" + Auctionid);
    }
    protected void gridbidder_OnRowDataBound(object sender, GridViewRowEventArgs e)
    {
        
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The member id comes from the "memberid" session value parsed as an int, and the
            // auction id from the query string. The same business call supplies the nested grid's
            // data and the table dt, whose row 0 gives the supplier name.
            auctionBidTimeStamps.Memberid = Convert.ToInt32(Session["memberid"].ToString());
            auctionBidTimeStamps.rfqidId = Request.QueryString["AuctionId"].ToString();
            DataTable dt = new DataTable();
            GridView gvprodcat = e.Row.FindControl("gridbidderbid") as System.Web.UI.WebControls.GridView;
            gvprodcat.DataSource = auctionBidTimeStamps.bindbidderwisebidmulti();
            dt = auctionBidTimeStamps.bindbidderwisebidmulti();
            gvprodcat.DataBind();
            GridViewRow gvr = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            TableHeaderCell fhc = new TableHeaderCell();
            fhc.Text = "Supplier Name:-" + dt.Rows[0]["icname"].ToString().Trim();
            // The extra header cell spans six columns. Inserting it at index 0 of the header row's
            // parent table puts it above the column headings.
            fhc.ColumnSpan = 6;
            gvr.Controls.Add(fhc);
            gvprodcat.HeaderRow.Parent.Controls.AddAt(0, gvr);
        }
    }
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
    }
    protected void cmdExporttoword_Click(object sender, EventArgs e)
    {
        // The script timeout is 6000 seconds. The cache headers stop the browser from reusing an
        // old copy, and the content type and disposition make it save the response as
        // CustomerRepot.doc.
        Server.ScriptTimeout = 6000;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        Response.AddHeader("Pragma", "no-cache");
        Response.ContentType = "application/vnd.ms-word";
        Response.AddHeader("Content-Disposition", "attachment; filename=CustomerRepot.doc");

       
    }
    /// <summary>
    /// The empty override stops ASP.NET from throwing when RenderControl is called on a control
    /// outside the server form's own rendering, as ExportToExcel does.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {     
    }


    /// <summary>
    /// Clears anything already buffered and renders only wordExportServer as HTML into a string. It
    /// writes that string with an .xls disposition. Response.End then stops the rest of the page
    /// from rendering, so the file holds just that control's markup.
    /// </summary>
    protected void ExportToExcel(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=ConsolidatedReport.xls");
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
