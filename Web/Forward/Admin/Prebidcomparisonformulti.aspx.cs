/*
 * Admin page that shows a pre-bid comparison for one entered RFQ id in a grid and can export that
 * grid as an Excel-typed download. Page_Load sends visitors without an admin session to the logout
 * page and, on first load, wires a client-side blank check onto the submit button. Submit and
 * export both fetch a fresh table from AuctionBidTimeStamps and bind it, so the export has current
 * data without relying on the grid's saved state. The DataBound handler then numbers tab stops
 * across the cells.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_Prebidcomparisonformulti 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_Prebidcomparisonformulti : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// txtFromAuction 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFromAuction;
    
    /// <summary>
    /// txtFromAuctioncheck 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::AjaxControlToolkit.FilteredTextBoxExtender txtFromAuctioncheck;
    
    /// <summary>
    /// btnSubmit 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton btnSubmit;
    
    /// <summary>
    /// ImgBack 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ImgBack;
    
    /// <summary>
    /// lnkExporttoexcel 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button lnkExporttoexcel;
    
    /// <summary>
    /// grvAuctionBidTimeStamp 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView grvAuctionBidTimeStamp;
    
    /// <summary>
    /// DVBidTimeStamp 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DVBidTimeStamp;
    
    /// <summary>
    /// Panel2 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel Panel2;
    
    /// <summary>
    /// Receives the trimmed RFQ id through rfqid before each fetch. It is created anew on each
    /// request along with the page.
    /// </summary>
    private BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    /// <summary>
    /// Holds the table that the current handler fetched; it is empty until one assigns it.
    /// </summary>
    private DataTable dt = new DataTable();
    
    /// <summary>
    /// 套用於 Page 執行個體的預設設定檔。
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// 目前應用程式的 ApplicationInstance。
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        try {
            if (Session["adminid"] == null) {
                Response.Redirect("adminlogout.aspx");
            } else if (!IsPostBack) {
                // A false result from CheckBlank cancels the postback. The textbox's ClientID is
                // passed because its rendered id can differ from its server id.
                btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','');");
            }
        } catch (Exception) {
        }
    }
    
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonformulti();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
    }
    
    protected void ImgBack_Click(object sender, ImageClickEventArgs e) {
        Response.Redirect("adminpage.aspx");
    }
    
    /// <summary>
    /// Unlike a column-by-column text export, this renders the bound GridView itself, so the
    /// download carries the grid's HTML table.
    /// </summary>
    protected void lnkExporttoexcel_Click(object sender, EventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonformulti();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
        // Clears buffered output and headers so only the rendered table and the headers set below
        // reach the client.
        Response.Clear();
        Response.Buffer = true;
        Response.ClearContent();
        Response.ClearHeaders();
        // An empty Charset leaves the charset out of the Content-Type header.
        Response.Charset = "";
        // The name joins PrebidPostbid, the current date and time in the server culture's default
        // format, and .xls.
        string fileName = "PrebidPostbid" + DateTime.Now + ".xls";
        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
        // Grid lines and a bold header are set just before rendering so the exported table shows
        // cell borders and a distinct header row.
        grvAuctionBidTimeStamp.GridLines = GridLines.Both;
        grvAuctionBidTimeStamp.HeaderStyle.Font.Bold = true;
        // Rendering the grid here, outside the normal page render, depends on the empty
        // VerifyRenderingInServerForm override below.
        grvAuctionBidTimeStamp.RenderControl(htmlWriter);
        Response.Write(stringWriter.ToString());
        // Ends the response so the page's own HTML does not follow the table in the file.
        Response.End();
    }
    
    /// <summary>
    /// Left empty so ASP.NET skips its check that server controls render inside a runat=server
    /// form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    /// <summary>
    /// Gives each cell a tab index in reading order, header first. Nothing is set when no rows were
    /// bound.
    /// </summary>
    protected void grvAuctionBidTimeStamp_DataBound(object sender, EventArgs e) {
        // With three columns and two rows, the header gets 68 to 70, the first row 71 to 73 and
        // the second 74 to 76.
        int tabIndex = 68;
        GridViewRow headerRow = grvAuctionBidTimeStamp.HeaderRow;
        if (grvAuctionBidTimeStamp.Rows.Count > 0) {
            for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                headerRow.Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < grvAuctionBidTimeStamp.Rows.Count; rowIndex++) {
                for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                    grvAuctionBidTimeStamp.Rows[rowIndex].Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }
}
