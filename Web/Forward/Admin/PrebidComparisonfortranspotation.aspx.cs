/*
 * Admin page that looks up a pre-bid comparison for one entered RFQ id, shows it in a grid, and
 * can export the same data as tab-separated text. Page_Load sends visitors without an admin
 * session to the logout page and, on the first request, wires a client-side blank check onto the
 * submit button. The submit and export handlers each fetch a fresh table from
 * AuctionBidTimeStamps, so the grid holds data only on the request that bound it. The DataBound
 * handler then numbers tab stops across the bound cells.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_PrebidComparisonfortranspotation 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_PrebidComparisonfortranspotation : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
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
    /// Business object that each handler gives the trimmed RFQ id through rfqid before asking it
    /// for the comparison table; a new one is created on every request along with the page.
    /// </summary>
    private BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    /// <summary>
    /// Holds the table that the current handler just fetched. It is empty until a handler assigns
    /// it, and the export loops read its columns and rows.
    /// </summary>
    private DataTable dt = new DataTable();
    
    protected void Page_Load(object sender, EventArgs e) {
        try {
            if (Session["adminid"] == null) {
                Response.Redirect("adminlogout.aspx");
            } else if (!IsPostBack) {
                // The onclick script returns CheckBlank's result, so a false result keeps the
                // image button from posting back. ClientID is used because the rendered id can
                // differ from the server id.
                btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','');");
            }
        } catch (Exception) {
        }
    }
    
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonfortranspotation();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
    }
    
    protected void ImgBack_Click(object sender, ImageClickEventArgs e) {
        Response.Redirect("adminpage.aspx");
    }
    
    protected void lnkExporttoexcel_Click(object sender, EventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonfortranspotation();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
        // The file name ends in .xls and the content type is Excel's, but the body is plain text:
        // a tab-separated line of column names, then one line per row.
        string attachment = "attachment; filename=PrebidComparisonDetailsForTranspotation.xls";
        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        Response.ContentType = "application/vnd.ms-excel";
        // The separator starts empty and becomes a tab after the first value, so no line starts
        // with a tab; with columns A and B the header line is A, tab, B.
        string separator = "";
        foreach (DataColumn column in dt.Columns) {
            Response.Write(separator + column.ColumnName);
            separator = "\t";
        }
        Response.Write("\n");
        foreach (DataRow row in dt.Rows) {
            separator = "";
            for (int columnIndex = 0; columnIndex < dt.Columns.Count; columnIndex++) {
                // Each cell is written through ToString, so a database null becomes an empty
                // field.
                Response.Write(separator + row[columnIndex].ToString());
                separator = "\t";
            }
            Response.Write("\n");
        }
        // Ends the response here so the page's normal HTML is not appended to the download.
        Response.End();
    }
    
    /// <summary>
    /// Left empty so ASP.NET skips its check that server controls render inside a runat=server
    /// form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    /// <summary>
    /// Gives every grid cell a tab index in reading order, header first. Nothing is set when the
    /// bound table has no rows.
    /// </summary>
    protected void grvAuctionBidTimeStamp_DataBound(object sender, EventArgs e) {
        // Numbering starts at 68. With three columns and two rows, the header gets 68 to 70, the
        // first row 71 to 73 and the second 74 to 76.
        int tabIndex = 68;
        GridViewRow headerRow = grvAuctionBidTimeStamp.HeaderRow;
        if (grvAuctionBidTimeStamp.Rows.Count > 0) {
            for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                headerRow.Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < grvAuctionBidTimeStamp.Rows.Count; rowIndex++) {
                // Row cells are counted by the header's cell count, so each row is taken to have
                // as many cells as the header.
                for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                    grvAuctionBidTimeStamp.Rows[rowIndex].Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }
    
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
}
