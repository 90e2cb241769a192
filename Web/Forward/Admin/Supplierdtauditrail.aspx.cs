/*
 * Admin page that looks up one member's activity on one chosen day and shows it in up to eight
 * grids. It can then export those grids as a single HTML document that downloads as an Excel file.
 * btnSearch_Click checks the member ID and date, passes them to AuctionBidTimeStamps, and binds
 * each returned table to a grid by its position. btnExport_Click does not query again; it renders
 * the rows the grids already hold from the last search. A request without an admin session is
 * redirected before any click handler runs.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using DataAccess;
using System.Data;
using System.Globalization;
using AjaxControlToolkit;

public partial class Forward_Admin_Supplierdtauditrail : System.Web.UI.Page
{
    /// <summary>
    /// Created anew with each request; the search handler sets its member and date properties
    /// before asking it for the report tables.
    /// </summary>
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing admin session sends the user to the logout page; Response.Redirect ends the
        // request here, so no click handler runs.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!IsPostBack)
        {
            // The report area stays hidden until a search returns a data set; later postbacks
            // leave its visibility to the search handler.
            reporttable.Visible = false;
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Both inputs are checked for blank text first, each with its own alert, and the
            // handler returns without touching the grids.
            if (string.IsNullOrWhiteSpace(txtbidderid.Text))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please enter Member ID.');", true);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtauctiondt.Text))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please Select Date.');", true);
                return;
            }

            // A non-numeric or out-of-range member ID makes Convert.ToInt32 throw; the catch at
            // the end turns that into an alert showing the exception message.
            int BuyerAuctionid = Convert.ToInt32(txtbidderid.Text.Trim());

            DateTime validDate;
            // The exact pattern with the invariant culture demands a two-digit month and day and a
            // four-digit year, so a single-digit month or day is rejected and falls to the format
            // alert.
            if (DateTime.TryParseExact(txtauctiondt.Text.Trim(), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out validDate))
            {
                validDate = validDate.Date;

                auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
                // The parsed date is written back in the same pattern, so the business layer
                // receives a normalised string rather than the raw text box value.
                auctionBidTimeStamps.FromDate = validDate.ToString("MM/dd/yyyy");
                

                DataSet dsResult = auctionBidTimeStamps.BindbidderlogtrailMultipleTables();

                // Tables are bound strictly by position, from index 0 for the login grid to index
                // 7 for the logout grid. Each binding is guarded by the table count, so a data set
                // with three tables fills only the first three grids and leaves the rest as they
                // were.
                if (dsResult != null)
                {
                    reporttable.Visible = true;
                    if (dsResult.Tables.Count > 0)
                    {
                        gvLogin.DataSource = dsResult.Tables[0];
                        gvLogin.DataBind();
                    }
                    if (dsResult.Tables.Count > 1)
                    {
                        gvOtp.DataSource = dsResult.Tables[1];
                        gvOtp.DataBind();
                    }
                    if (dsResult.Tables.Count > 2)
                    {
                        gvBidderAgreement.DataSource = dsResult.Tables[2];
                        gvBidderAgreement.DataBind();
                    }
                    if (dsResult.Tables.Count > 3)
                    {
                        gvAuctionDetails.DataSource = dsResult.Tables[3];
                        gvAuctionDetails.DataBind();
                    }
                    if (dsResult.Tables.Count > 4)
                    {
                        gvBuyerAuction.DataSource = dsResult.Tables[4];
                        gvBuyerAuction.DataBind();
                    }
                    if (dsResult.Tables.Count > 5)
                    {
                        gvBidderResponse.DataSource = dsResult.Tables[5];
                        gvBidderResponse.DataBind();
                    }
                    if (dsResult.Tables.Count > 6)
                    {
                        gvAuctionBids.DataSource = dsResult.Tables[6];
                        gvAuctionBids.DataBind();
                    }
                    if (dsResult.Tables.Count > 7)
                    {
                        gvLogoutLog.DataSource = dsResult.Tables[7];
                        gvLogoutLog.DataBind();
                    }
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please enter a valid date in MM/dd/yyyy format.');", true);
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please enter a valid date in MM/dd/yyyy format.');", true);
            }
        }
        catch (Exception ex)
        {
            // The message is JavaScript-string encoded so quotes or line breaks in it cannot end
            // the alert literal early.
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Error: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
        }
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Reloading the same URL with a GET drops view state, so the text boxes clear and
        // Page_Load hides the report area again.
        Response.Redirect(Request.RawUrl);
    }

    
    /// <summary>
    /// Left empty so RenderControl can be called on the grids during export without the page
    /// requiring them to sit inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
    {
    }

    /// <summary>
    /// Called before rendering for export so no pager row is written for any grid; it only changes
    /// the paging flag and does not rebind.
    /// </summary>
    private void DisableGridViewPaging()
    {
        gvLogin.AllowPaging = false;
        gvOtp.AllowPaging = false;
        gvBidderAgreement.AllowPaging = false;
        gvAuctionDetails.AllowPaging = false;
        gvBuyerAuction.AllowPaging = false;
        gvBidderResponse.AllowPaging = false;
        gvAuctionBids.AllowPaging = false;
        gvLogoutLog.AllowPaging = false;
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        try
        {
            
            // The grids keep their rows in view state from the last search, so this check reflects
            // what that search returned; when all eight grids are empty, nothing is sent.
            bool hasData = gvLogin.Rows.Count > 0 || gvOtp.Rows.Count > 0 ||
                           gvBidderAgreement.Rows.Count > 0 || gvAuctionDetails.Rows.Count > 0 ||
                           gvBuyerAuction.Rows.Count > 0 || gvBidderResponse.Rows.Count > 0 ||
                           gvAuctionBids.Rows.Count > 0 || gvLogoutLog.Rows.Count > 0;


            if (!hasData)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "alert",
                    "alert('No data available to export.');", true);
                return;
            }

            // Clearing and buffering the response first means only the generated document is sent,
            // and the content-disposition header makes the browser save it as an .xls file.
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition", "attachment;filename=BidderLoginAuditTrailReport.xls");
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";

            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            
            // Excel reads the HTML and applies these inline styles; the grid and grid-title
            // classes are assigned while each section is rendered below.
            string style = @"
                <style>
                    .report-header {
                        font-family: Verdana, Arial, sans-serif;
                        font-size: 14px;
                        font-weight: bold;
                        text-align: center;
                        padding: 12px 0;
                        background-color: #f5f5f5;
                        color: #333333;
                        border-bottom: 2px solid #ccc;
                    }
                    .grid {
                        border-collapse: collapse;
                        font-family: Verdana, Arial, sans-serif;
                        font-size: 10px;
                        border: 1px solid #ccc;
                        width: 100%;
                    }
                    .grid th {
                        background-color: #eaeaea;
                        color: #000;
                        font-weight: bold;
                        padding: 6px;
                        text-align: center;
                        white-space: nowrap;
                        font-size: 12px;
                    }
                    .grid td {
                        padding: 6px;
                        border: 1px solid #ddd;
                        color: #333;
                        text-align: left;
                        max-width: 150px;
                        white-space: normal;
                        word-wrap: break-word;
                        overflow: hidden;
                        text-overflow: ellipsis;
                        font-size: 10px;
                    }
                    .grid-title {
                        font-size: 12px;
                        font-weight: bold;
                        color: #000;
                        background-color: #f2f2f2;
                        padding: 6px 10px;
                        margin: 8px 0;
                        border: 1px solid #ccc;
                        text-align: left;
                    }
                </style>";
            
            sw.Write("<html><head>");
            sw.Write(style);
            sw.Write("</head><body>");
            
            sw.Write("<div class='report-header'>Bidder Login Audit Trail Report</div>");
            sw.Write("<br />");

            // Renders one titled section into the shared writer. For the duration, the grid gets
            // the grid class, full gridlines and a header colour; a grid with no rows gets a
            // one-cell placeholder table instead. Its original CSS class is restored afterwards so
            // the page itself is unaffected.
            Action<GridView, string> appendGrid = (gv, title) =>
            {
                gv.Visible = true;
                string originalCssClass = gv.CssClass;

                gv.CssClass = "grid";

                sw.Write("<div class='grid-title'>" + title + "</div>");

                if (gv.Rows.Count > 0)
                {
                    gv.GridLines = GridLines.Both;
                    gv.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#eaeaea");
                    gv.RenderControl(hw);
                }
                else
                {
                    sw.Write("<table class='grid'><tr><td style='text-align:center; color:#999; font-family: Verdana, Arial, sans-serif; font-size: 10px; border: 1px solid #ddd; padding: 6px;'>No data available</td></tr></table>");
                }

                sw.Write("<br />");

                gv.CssClass = originalCssClass;
            };

            // Sections are written in the same order as the result tables, so the exported file
            // reads top to bottom like the search results.
            DisableGridViewPaging();
            
            appendGrid(gvLogin, "Login Audit Trail");
            appendGrid(gvOtp, "OTP Log");
            appendGrid(gvBidderAgreement, "Bidder Agreement");
            appendGrid(gvAuctionDetails, "Auction Details");
            appendGrid(gvBuyerAuction, "Buyer Auction");
            appendGrid(gvBidderResponse, "Bidder Response");
            appendGrid(gvAuctionBids, "Auction Bids");
            appendGrid(gvLogoutLog, "Logout Log");
            
            sw.Write("</body></html>");

            // Response.End stops the page after the document is flushed, so none of the page's own
            // markup is appended to the file.
            Response.Output.Write(sw.ToString());
            Response.Flush();
            Response.End();
        }
        catch (Exception ex)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Error exporting to Excel: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
        }
    }


}
