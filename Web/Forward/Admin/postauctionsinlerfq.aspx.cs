/*
 * Lists auction rows from BLPostOnlineLinks.notiesrfqwise in a paged grid and sends the admin to
 * an L1, consolidated or counter-offer report for the chosen row. A session without "adminid" is
 * redirected to the logout page before any data is loaded. The grid is bound only on the first
 * request; after that, each page change fetches the whole table again and rebinds it. Once binding
 * finishes, every header and body cell gets a sequential tab index.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_postauctionsinlerfq 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_postauctionsinlerfq : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// gvPostOnlineLinks 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
    
    /// <summary>
    /// ImgBack 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ImgBack;
    
    protected void Page_Load(object sender, EventArgs e) {
        // A missing admin id means no login, so the page stops here and binds nothing.
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Binding only on the first request lets the grid keep its rows through view state on
        // postbacks, so row commands can still read DataKeys.
        if (!IsPostBack) {
            GetStatusOfAuctionClosedMulti();
        }
    }
    
    private void GetStatusOfAuctionClosedMulti() {
        BusinessLayer.BLPostOnlineLinks postOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dtLinks = postOnlineLinks.notiesrfqwise();
        gvPostOnlineLinks.DataSource = dtLinks;
        gvPostOnlineLinks.DataBind();
    }
    
    /// <summary>
    /// The table is fetched again before the new page index is applied, because the grid keeps no
    /// data source between requests.
    /// </summary>
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        BusinessLayer.BLPostOnlineLinks postOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dtLinks = postOnlineLinks.notiesrfqwise();
        gvPostOnlineLinks.DataSource = dtLinks;
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;
        gvPostOnlineLinks.DataBind();
    }
    
    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e) {
        if (e.CommandName == "L1Report") {
            // CommandArgument is read as the clicked row's position in DataKeys. The key is
            // trimmed and passed as the AuctionId query value.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string auctionId = gvPostOnlineLinks.DataKeys[rowIndex].Value.ToString().Trim();
            Response.Redirect("L1Report.aspx?AuctionId=" + auctionId);
        }
        // Response.Redirect ends the response, so only one of these command branches runs per
        // click.
        if (e.CommandName == "MultiReport") {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string auctionId = gvPostOnlineLinks.DataKeys[rowIndex].Value.ToString().Trim();
            Response.Redirect("ConsolidatedReportMulti.aspx?AuctionId=" + auctionId);
        }
        if (e.CommandName == "CounterOffer") {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string auctionId = gvPostOnlineLinks.DataKeys[rowIndex].Value.ToString().Trim();
            Response.Redirect("Counter_Offer_Report_Multi.aspx?AuctionId=" + auctionId);
        }
    }
    
    protected void gvPostOnlineLinks_SelectedIndexChanged(object sender, EventArgs e) {
    }
    
    protected void ImgBack_Click(object sender, ImageClickEventArgs e) {
        Response.Redirect("adminpage.aspx");
    }
    
    protected void gvPostOnlineLinks_DataBound(object sender, EventArgs e) {
        // Numbering starts at 63 and runs across the header cells, then row by row. For example,
        // with 3 columns and 2 rows, the header gets 63–65, row 0 gets 66–68 and row 1 gets 69–71.
        int tabIndex = 63;
        GridViewRow headerRow = gvPostOnlineLinks.HeaderRow;
        // An empty grid gets no tab indexes, and its header row is never touched.
        if (gvPostOnlineLinks.Rows.Count > 0) {
            for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                headerRow.Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < gvPostOnlineLinks.Rows.Count; rowIndex++) {
                for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                    gvPostOnlineLinks.Rows[rowIndex].Cells[cellIndex].TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }
    
    /// <summary>
    /// 套用於 Page 執行個體的預設設定檔。
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        // Casts the request's profile to the default profile type for typed access on this page.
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
