/*
 * Admin report listing pre-bid time stamps for auctions in a From/To ID range, shown in a
 * scrolling grid or sent as an Excel download. Both the Submit click and the export click set the
 * range on the shared AuctionBidTimeStamps object and rebind grvAuctionBidTimeStamp. After each
 * bind, the DataBound handler numbers the tab order of every header and data cell.
 */
using BusinessLayer;
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_PrebidReport : System.Web.UI.Page
{
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                // A client-side blank check on both range boxes is attached to Submit on first
                // load; returning false from it stops the postback.
                btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','" + txtToAuction.ClientID + "');");
            }
        }
        catch (Exception) { }
    }
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        auctionBidTimeStamps.FromAuctionId = txtFromAuction.Text.Trim();
        auctionBidTimeStamps.ToAuctionId = txtToAuction.Text.Trim();
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindAuctionPreBidTimeStamps();
        grvAuctionBidTimeStamp.DataBind();
        // Scroll box height follows the row count: 0 to 4 rows give 200px, 5 to 10 give 300px,
        // more than 10 give 400px.
        if (grvAuctionBidTimeStamp.Rows.Count <= 4 )
        {
            DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvAuctionBidTimeStamp.Rows.Count <= 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvAuctionBidTimeStamp.Rows.Count > 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void lnkExporttoexcel_Click(object sender, EventArgs e)
    {
        auctionBidTimeStamps.FromAuctionId = txtFromAuction.Text.Trim();
        auctionBidTimeStamps.ToAuctionId = txtToAuction.Text.Trim();
        // The grid is rebound so the export holds fresh data for the current range, not the last
        // rendered page.
        dt = auctionBidTimeStamps.BindAuctionPreBidTimeStamps();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
        // DateTime.Now is turned into text with the server's current culture, so the file name
        // carries its date and time format.
        string strFileName = "Prebidtime" + DateTime.Now + ".xls";
        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);

        Response.Clear();
        Response.Buffer = true;
        Response.ClearContent();
        Response.ClearHeaders();
        Response.Charset = "";
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment;filename=" + strFileName);
        grvAuctionBidTimeStamp.GridLines = GridLines.Both;
        grvAuctionBidTimeStamp.HeaderStyle.Font.Bold = true;
        // The grid's HTML is rendered into a string and written as the whole response body, which
        // Excel opens as a table.
        grvAuctionBidTimeStamp.RenderControl(hw);
        Response.Write(sw.ToString());
        // Ending the response keeps the rest of the page markup out of the downloaded file.
        Response.End();
    }
    /// <summary>
    /// Left empty so that rendering the grid directly into a writer does not fail the check that
    /// server controls lie inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    protected void grvAuctionBidTimeStamp_DataBound(object sender, EventArgs e)
    {
        // Numbering starts at 70 and runs across the header row (held in grvFooter), then row by
        // row; with 3 columns and 2 rows the header gets 70 to 72, row 0 gets 73 to 75 and row 1
        // gets 76 to 78. Int16.Parse throws once a value passes 32767.
        int tabindex = 70;
        GridViewRow grvFooter = grvAuctionBidTimeStamp.HeaderRow;
        if (grvAuctionBidTimeStamp.Rows.Count > 0)
        {
            for (int i = 0; i < grvFooter.Cells.Count; i++)
            {
                TableCell f = grvFooter.Cells[i];
                f.TabIndex = Int16.Parse((tabindex++).ToString());
            }

            for (int r = 0; r < grvAuctionBidTimeStamp.Rows.Count; r++)
            {
                for (int c = 0; c < grvFooter.Cells.Count; c++)
                {
                    TableCell d = grvAuctionBidTimeStamp.Rows[r].Cells[c];
                    d.TabIndex = Int16.Parse((tabindex++).ToString());
                }
            }
        }
    }
}
