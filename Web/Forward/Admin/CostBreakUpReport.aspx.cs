/*
 * Shows a cost break-up report for one auction id in a pageable grid and exports the same rows as
 * an Excel download. Submit and page changes both go through BindGridView, which queries
 * UserLoginn.CostBreakUpReport again on every call. btnExport_Click queries again, binds all rows
 * with paging off and writes the grid's rendered HTML into the response as CostBreakUpReport.xls.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_CostBreakUpReport 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_CostBreakUpReport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Label1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// lblauctionid 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblauctionid;
    
    /// <summary>
    /// txtauctionid 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
    
    /// <summary>
    /// btnsubmit 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnsubmit;
    
    /// <summary>
    /// btnExport 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnExport;
    
    /// <summary>
    /// grdkyc 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView grdkyc;
    
    /// <summary>
    /// Shared by BindGridView and btnExport_Click. AuctionidFrom is set just before each
    /// CostBreakUpReport call.
    /// </summary>
    private BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
    
    /// <summary>
    /// Only the admin session is checked here. The grid stays empty until a submit.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
        }
    }
    
    private void BindGridView() {
        // A blank id leaves the grid as it was rather than clearing it.
        if (string.IsNullOrEmpty(txtauctionid.Text.Trim())) {
            return;
        }
        ulogin.AuctionidFrom = txtauctionid.Text.Trim();
        DataTable dtReport = ulogin.CostBreakUpReport();
        grdkyc.DataSource = dtReport;
        grdkyc.DataBind();
    }
    
    protected void btnsubmit_Click(object sender, EventArgs e) {
        // Resetting to page 0 starts a new id on its first page instead of the page index left by
        // an earlier result.
        grdkyc.PageIndex = 0;
        BindGridView();
    }
    
    protected void grdkyc_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        // The grid must be rebound after NewPageIndex is set, because no data is held between
        // requests. For example, clicking the third pager link sets index 2 and runs the query
        // again.
        grdkyc.PageIndex = e.NewPageIndex;
        BindGridView();
    }
    
    protected void btnExport_Click(object sender, EventArgs e) {
        if (string.IsNullOrWhiteSpace(txtauctionid.Text)) {
            return;
        }
        ulogin.AuctionidFrom = txtauctionid.Text.Trim();
        DataTable dtReport = ulogin.CostBreakUpReport();
        // When there are no rows, nothing is downloaded and no message is shown.
        if (dtReport == null || dtReport.Rows.Count == 0) {
            return;
        }
        // With paging off, RenderControl emits every row rather than only the current page.
        grdkyc.AllowPaging = false;
        grdkyc.DataSource = dtReport;
        grdkyc.DataBind();
        // Clearing the buffered output and headers leaves only the table HTML in the file.
        // Response.End then stops the page from appending its own markup.
        Response.Clear();
        Response.Buffer = true;
        Response.ClearContent();
        Response.ClearHeaders();
        Response.AddHeader("content-disposition", "attachment;filename=CostBreakUpReport.xls");
        Response.ContentType = "application/vnd.ms-excel";
        Response.Charset = "";
        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
        grdkyc.RenderControl(htmlWriter);
        Response.Output.Write(stringWriter.ToString());
        Response.Flush();
        Response.End();
    }
    
    /// <summary>
    /// Left empty so that rendering the grid outside a server form in btnExport_Click does not
    /// throw.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) {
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
