/*
 * Admin page that lists buyer login details in a paged grid and lets the admin open
 * EnableDisableBidder.aspx for a row's auction. It can also export the full list as an Excel
 * download. Data comes from a new BusinessLayer.GetBuyerLoginDetails instance each time, on first
 * load, on each page change and again for export.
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
using BusinessLayer;
using DataLayer;

public partial class Forward_Admin_ViewBuyerLoginDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    DataTable dt = new DataTable();
    BusinessLayer.GetBuyerLoginDetails getBuyerLoginDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            bindBuyerLoginData();
        }
    }
    protected void gvBuyerLoginDetails_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // CommandArgument is read as the row's position among the rows currently shown. The
            // same position selects that row's data key, whose trimmed text becomes the AuctionID
            // query value.
            int selIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = gvBuyerLoginDetails.Rows[selIndex];
            string val = gvBuyerLoginDetails.DataKeys[selIndex].Value.ToString().Trim();
            Response.Redirect("EnableDisableBidder.aspx?AuctionID=" + val);

        }
    }
    protected void gvBuyerLoginDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid keeps no data source between requests, so changing page requires fetching and
        // binding again.
        gvBuyerLoginDetails.PageIndex = e.NewPageIndex;
        bindBuyerLoginData();
    }
    private void bindBuyerLoginData()
    {
        getBuyerLoginDetails = new BusinessLayer.GetBuyerLoginDetails();
        gvBuyerLoginDetails.DataSource = getBuyerLoginDetails.getBuyerDetaiils();
        gvBuyerLoginDetails.DataBind();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

    /// <summary>
    /// Empty so the grid can be rendered straight into a string during export without the
    /// server-form check throwing.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    private string Filename;
    protected void lnkExporttoexcel_Click(object sender, EventArgs e)
    {
        
            Response.Clear();
            Response.Buffer = true;
            Response.ClearContent();
            Response.ClearHeaders();
            Response.Charset = "";
            string FileName = "buyerlogin" + System.DateTime.Now + ".xls";
            StringWriter strwritter = new StringWriter();
            HtmlTextWriter htmltextwrtter = new HtmlTextWriter(strwritter);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", "attachment;filename=" + FileName);
            // Paging is switched off and the data rebound so every row, not just the current page,
            // is written to the file.
            gvBuyerLoginDetails.AllowPaging = false;
            bindBuyerLoginData();
            gvBuyerLoginDetails.GridLines = GridLines.Both;
            gvBuyerLoginDetails.HeaderStyle.Font.Bold = true;

            // The grid renders its own HTML table into the string writer, and that markup is the
            // whole body of the download; Response.End then stops the page from adding its own
            // output.
            gvBuyerLoginDetails.RenderControl(htmltextwrtter);
            Response.Write(strwritter.ToString());
        
        Response.End();
    }
    protected void gvBuyerLoginDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        // Each time this runs, numbering restarts at 63 and gives one number per cell, first to
        // the header cells and then to every cell of the rows present at that moment. The numbers
        // from the last call are the ones kept.
        int j = 63;
        GridViewRow HeaderGridRow = gvBuyerLoginDetails.HeaderRow;
        if (gvBuyerLoginDetails.Rows.Count > 0)
        {
            for (int i = 0; (i <= (HeaderGridRow.Cells.Count - 1)); i++)
            {
                TableCell tblcell = HeaderGridRow.Cells[i];
                tblcell.TabIndex = Int16.Parse((j++).ToString());
            }
            for (int i = 0; (i <= (gvBuyerLoginDetails.Rows.Count - 1)); i++)
            {
                for (int k = 0; (k <= (HeaderGridRow.Cells.Count - 1)); k++)
                {
                    TableCell tblcell = gvBuyerLoginDetails.Rows[i].Cells[k];
                    tblcell.TabIndex = Int16.Parse((j++).ToString());
                }
            }
        }
    }
}
