/*
 * Offers a download of the technical report file recorded for one auction. The first load asks the
 * business layer for the file name, keeps its site-relative URL in ViewState and shows it as the
 * link's tooltip. When no row comes back, it hides the download panel and shows a message instead.
 * A click on the link maps the stored URL to a disk path and streams that file as an attachment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class Forward_Buyer_ViewTechnicalReport : System.Web.UI.Page
{
    DataTable dtTechReport;

    private void getTechnicalReport()
    {
        BusinessLayer.GetTechnicalReport ctTechReport = new BusinessLayer.GetTechnicalReport();

        dtTechReport = new DataTable();

        // The auction id is fixed, so every visitor is offered the same auction's report.
        ctTechReport.AuctionId = "A09010001";

        dtTechReport = ctTechReport.returnFilePath();

        if (dtTechReport.Rows.Count > 0)
        {
            ViewState["filepath"] = this.Page.ResolveUrl("~//Forward//Admin//" + dtTechReport.Rows[0]["filename"].ToString());
            lbtndownload.ToolTip = ViewState["filepath"].ToString();
        }
        else
        {
            lblMessage.Text = "Technical Report is not Available for the selected Auction.";
            pnlDownloadFile.Visible = false;
        }

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            getTechnicalReport();
        }
    }

    protected void lbtndownload_Click(object sender, EventArgs e)
    {
        // Reads the URL saved on first load, since ViewState is the only place it persists across
        // the postback.
        var filePath = Server.MapPath(ViewState["filepath"].ToString());

        FileInfo info = new FileInfo(filePath);
        Response.Clear();
        Response.AddHeader("Content-Disposition", "attachment; filename=" + info.Name);
        Response.AddHeader("Content-Length", info.Length.ToString());
        Response.ContentType = "application/octet-stream";
        Response.WriteFile(info.FullName);
        // Response.End stops page processing after the file, so no page markup is appended to the
        // download.
        Response.End();
    }
}
