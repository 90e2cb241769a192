/*
 * Admin page that shows and exports the auctions in the id range given in the query string as
 * aucfrom and auctoid. The first load binds that range into gvAuctionExportToExcel through
 * NewBalforauc.GetAucExporttoExcel. The export button reads the same range again, since the query
 * string stays on the postback URL. It then writes the result as tab-separated text named
 * AuctionVATDetails.xls in place of the page.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_AucExporttoExcel 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_AucExporttoExcel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// btnExport 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnExport;
    
    /// <summary>
    /// gvAuctionExportToExcel 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView gvAuctionExportToExcel;
    
    /// <summary>
    /// From and To are set on this object before each GetAucExporttoExcel call.
    /// </summary>
    private BusinessLayer.NewBalforauc nblAccess = new BusinessLayer.NewBalforauc();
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
        // A postback without an admin session is redirected, so the export handler does not run.
        if (IsPostBack && Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // A first load without an admin session binds nothing and leaves the grid empty.
        if (!IsPostBack && Session.Count > 0 && Session["adminid"] != null) {
            GetAuctionDetails();
        }
    }
    
    protected void btnExport_Click(object sender, EventArgs e) {
        try {
            nblAccess.From = Request.QueryString["aucfrom"];
            nblAccess.To = Request.QueryString["auctoid"];
            // dt feeds the file written below; the grid is bound from a separate call.
            dt = nblAccess.GetAucExporttoExcel();
            gvAuctionExportToExcel.DataSource = nblAccess.GetAucExporttoExcel();
            gvAuctionExportToExcel.DataBind();
            string attachment = "attachment; filename=AuctionVATDetails.xls";
            // Clears anything already buffered so that the file holds only the lines written
            // below.
            Response.ClearContent();
            Response.AddHeader("content-disposition", attachment);
            Response.ContentType = "application/vnd.ms-excel";
            string separator = "";
            // Header line of column names joined by tabs, ended by a newline. For example, columns
            // A, B and C give "A\tB\tC\n"; an empty result yields just this line.
            foreach (DataColumn column in dt.Columns) {
                Response.Write(separator + column.ColumnName);
                separator = "\t";
            }
            Response.Write("\n");
            foreach (DataRow row in dt.Rows) {
                separator = "";
                for (int columnIndex = 0; columnIndex < dt.Columns.Count; columnIndex++) {
                    // Cells are written with ToString, so a database NULL (DBNull) becomes an
                    // empty cell.
                    Response.Write(separator + row[columnIndex].ToString());
                    separator = "\t";
                }
                Response.Write("\n");
            }
            // Ends the response so the page's own markup is not appended to the file.
            Response.End();
        } catch (Exception) {
        }
    }
    
    /// <summary>
    /// The empty override turns off ASP.NET's check that a control renders inside a server-side
    /// form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    private void GetAuctionDetails() {
        nblAccess.From = Request.QueryString["aucfrom"];
        nblAccess.To = Request.QueryString["auctoid"];
        gvAuctionExportToExcel.DataSource = nblAccess.GetAucExporttoExcel();
        gvAuctionExportToExcel.DataBind();
    }
}
