/*
 * Lists online auctions in a grid so an admin can tick sellers and pass that choice on to a
 * preview page. Page_Load checks the admin session and binds the grid once through
 * BindOnlineAuctions, which also sizes the scroll container by row count. btnselect_Click gathers
 * the ToolTip of each ticked checkbox into an ArrayList, stores it in session under
 * "OnlineAuctionMembers" and redirects to AuctionAllOnlinePreview.aspx.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
///Forward_Admin_AuctionSellerSelect 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_AuctionSellerSelect : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// grvOnlineAuctions 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView grvOnlineAuctions;
    
    /// <summary>
    /// DVOnlineSeller 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DVOnlineSeller;
    
    /// <summary>
    /// btnselect 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton btnselect;
    
    /// <summary>
    /// ImgBack 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ImgBack;
    
    private BusinessLayer.AuctionSellerSelect auctionSellerSelect = new BusinessLayer.AuctionSellerSelect();
    
    /// <summary>
    /// A request without "adminid" in session goes to the logout page. Binding only on the first
    /// request lets postbacks rebuild the rows from view state, so the boxes the admin ticked are
    /// still set when btnselect_Click reads them. Exceptions raised here are caught and dropped
    /// without any message.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        try {
            if (Session["adminid"] == null) {
                Response.Redirect("adminlogout.aspx");
            } else if (!IsPostBack) {
                BindOnlineAuctions();
            }
        } catch (Exception) {
        }
    }
    
    public void BindOnlineAuctions() {
        grvOnlineAuctions.DataSource = auctionSellerSelect.GetOnlineAuctionData();
        grvOnlineAuctions.DataBind();
        // With no rows there is nothing to select, so the select button is disabled.
        if (grvOnlineAuctions.Rows.Count == 0) {
            btnselect.Enabled = false;
        }
        // Container height steps with row count: 0 to 4 rows give 200px, 5 to 10 give 300px, and
        // 11 or more give 400px. Width stays 810px and overflow scrolls.
        if (grvOnlineAuctions.Rows.Count < 5) {
            DVOnlineSeller.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        } else if (grvOnlineAuctions.Rows.Count <= 10) {
            DVOnlineSeller.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        } else {
            DVOnlineSeller.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }
    }
    
    protected void btnselect_Click(object sender, ImageClickEventArgs e) {
        ArrayList selectedMembers = new ArrayList();
        for (int rowIndex = 0; rowIndex < grvOnlineAuctions.Rows.Count; rowIndex++) {
            // Each row must hold a CheckBox with ID chkICNAME. If FindControl returns null,
            // reading Checked throws. The ToolTip carries the value collected for a ticked row.
            CheckBox chkMember = (CheckBox)grvOnlineAuctions.Rows[rowIndex].FindControl("chkICNAME");
            if (chkMember.Checked) {
                selectedMembers.Add(chkMember.ToolTip.ToString());
            }
        }
        // The list is stored even when empty and replaces any earlier selection.
        Session["OnlineAuctionMembers"] = selectedMembers;
        Response.Redirect("AuctionAllOnlinePreview.aspx");
    }
    
    protected void ImgBack_Click(object sender, ImageClickEventArgs e) {
        Response.Redirect("adminpage.aspx");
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
