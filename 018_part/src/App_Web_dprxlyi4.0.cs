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
    
    /// <summary>
    /// Runs on every request, including postbacks, so a session that expires between clicks still
    /// ends at the logout page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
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
    /// The DataSource is not kept between requests, so the grid has to be given rows again before
    /// the new page index can be shown.
    /// </summary>
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        BusinessLayer.BLPostOnlineLinks postOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dtLinks = postOnlineLinks.notiesrfqwise();
        gvPostOnlineLinks.DataSource = dtLinks;
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;
        gvPostOnlineLinks.DataBind();
    }
    
    /// <summary>
    /// CommandArgument holds the row's index within the current grid page, and DataKeys is indexed
    /// the same way, so the lookup gives the key of the clicked row.
    /// </summary>
    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e) {
        if (e.CommandName == "L1Report") {
            // Convert.ToInt32 throws if the command carries no row index.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string auctionId = gvPostOnlineLinks.DataKeys[rowIndex].Value.ToString().Trim();
            // Response.Redirect ends the request here, so the checks below only run when this
            // command did not match.
            Response.Redirect("L1Report.aspx?AuctionId=" + auctionId);
        }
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
    
    /// <summary>
    /// Numbers the header cells and then every data cell, row by row, in one running sequence. With
    /// 3 columns and 2 rows starting at 63, the header gets 63–65, the first row 66–68 and the
    /// second 69–71.
    /// </summary>
    protected void gvPostOnlineLinks_DataBound(object sender, EventArgs e) {
        int tabIndex = 63;
        GridViewRow headerRow = gvPostOnlineLinks.HeaderRow;
        // An empty grid gets no tab order.
        if (gvPostOnlineLinks.Rows.Count > 0) {
            for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++) {
                // short.Parse throws an OverflowException once the counter passes 32767, so very
                // large grids fail here.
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

/// <summary>
///Forward_Admin_AuctionTimeUpdate 的類別
///</summary>
/// <remarks>
/// 一律的元件程式碼類別。
///</remarks>
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class Forward_Admin_AuctionTimeUpdate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// txtAuctionidFrom 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtAuctionidFrom;
    
    /// <summary>
    /// rfvauctionidFrom 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvauctionidFrom;
    
    /// <summary>
    /// txtAuctionidTo 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtAuctionidTo;
    
    /// <summary>
    /// rfvauctionidTo 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvauctionidTo;
    
    /// <summary>
    /// ibtnsubmit 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibtnsubmit;
    
    /// <summary>
    /// txtContatDate 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtContatDate;
    
    /// <summary>
    /// Image1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlImage Image1;
    
    /// <summary>
    /// CalendarExtender1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    
    /// <summary>
    /// tpFrom 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::eWorld.UI.TimePicker tpFrom;
    
    /// <summary>
    /// tpTo 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::eWorld.UI.TimePicker tpTo;
    
    /// <summary>
    /// ibtnreset 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibtnreset;
    
    /// <summary>
    /// tbdetails 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 Designer 檔案移到程式碼後置檔中。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTable tbdetails;
    
    /// <summary>
    /// Runs on every request, so a postback without a session also goes to the logout page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack) {
            // The detail table stays hidden until a search finds a matching auction.
            tbdetails.Visible = false;
        }
    }
    
    /// <summary>
    /// Looks up the time details of the auction in the From box and shows them for editing.
    /// </summary>
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e) {
        string auctionIdFrom = txtAuctionidFrom.Text.Trim();
        BusinessLayer.AuctionUpdate auctionUpdate = new BusinessLayer.AuctionUpdate { AuctionIdFrom = auctionIdFrom };
        DataTable dtDetails = auctionUpdate.GetAuctionTimeDetails();
        if (dtDetails.Rows.Count > 0) {
            // Kept in session so LoadPageDetails can read the rows without another lookup.
            Session["dtaucdetails"] = dtDetails;
            tbdetails.Visible = true;
            LoadPageDetails();
            return;
        }
        // An empty result hides the detail table, so the reset button inside it cannot be used
        // with stale values.
        Master.InlineError.SetErrorMessage("Sorry, no details found. ");
        tbdetails.Visible = false;
    }
    
    /// <summary>
    /// Applies one date and a start and end time to the auctions from the From id to the To id and
    /// sets their status back to CONTINUE.
    /// </summary>
    protected void ibtnreset_Click(object sender, ImageClickEventArgs e) {
        // Any parse or update failure is shown to the user as the exception's message instead of
        // an error page.
        try {
            BusinessLayer.AuctionUpdate auctionUpdate = new BusinessLayer.AuctionUpdate();
            auctionUpdate.AuctionIdFrom = txtAuctionidFrom.Text.Trim();
            auctionUpdate.AuctionIdTo = txtAuctionidTo.Text.Trim();
            // Both times share the single date in txtContatDate, so the start and end always fall
            // on the same day.
            string startDateTime = txtContatDate.Text.Trim() + " " + tpFrom.PostedTime.Trim();
            string endDateTime = txtContatDate.Text.Trim() + " " + tpTo.PostedTime.Trim();
            BusinessLayer.MasterEntryClass masterEntry = new BusinessLayer.MasterEntryClass();
            // CovertToMMDDYY rearranges the text before DateTime.Parse reads it with the server
            // culture.
            DateTime startDate = DateTime.Parse(masterEntry.CovertToMMDDYY(startDateTime));
            auctionUpdate.StartDatestring = startDate.ToString("dd/MM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.Parse(masterEntry.CovertToMMDDYY(endDateTime));
            auctionUpdate.EndDatestring = endDate.ToString("dd/MM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            auctionUpdate.Status = "CONTINUE";
            // The update reports success only as the exact string "true"; any other value shows
            // the error message.
            string result = auctionUpdate.UpdateAuctionTimeDetails();
            if (result == "true") {
                Master.InlineError.SetSuccessMessage("Auctions time updated successfully.!");
                tbdetails.Visible = false;
                // Clearing the date means a second reset cannot reuse the old value without a new
                // search.
                txtContatDate.Text = string.Empty;
            } else {
                Master.InlineError.SetErrorMessage("Some problem occoured while auction reset process.!");
            }
        } catch (Exception ex) {
            Master.InlineError.SetErrorMessage(ex.Message);
        }
    }
    
    /// <summary>
    /// Fills the date box and both time pickers from the first row saved in session; nothing
    /// happens when the session holds no details.
    /// </summary>
    public void LoadPageDetails() {
        if (Session["dtaucdetails"] != null) {
            DataTable dtDetails = (DataTable)Session["dtaucdetails"];
            string fromTime = string.Empty;
            string toTime = string.Empty;
            if (dtDetails.Rows.Count > 0) {
                tbdetails.Visible = true;
                // Only the first row is used, even if the lookup returned more.
                txtContatDate.Text = dtDetails.Rows[0]["Date"].ToString().Trim();
                string startTime = dtDetails.Rows[0]["StartTime"].ToString().Trim();
                // The stored time has no space before AM or PM. A 7-character value such as
                // "10:30AM" becomes "10:30 AM"; any other length is split after 4 characters, so
                // "9:30AM" becomes "9:30 AM".
                if (startTime.Length == 7) {
                    fromTime = startTime.Substring(0, 5) + " " + startTime.Substring(5, 2);
                } else {
                    // A value shorter than 6 characters makes Substring throw.
                    fromTime = startTime.Substring(0, 4) + " " + startTime.Substring(4, 2);
                }
                // Convert.ToDateTime needs the space inserted above to read the AM or PM part.
                tpFrom.SelectedTime = Convert.ToDateTime(fromTime);
                string endTime = dtDetails.Rows[0]["EndTime"].ToString().Trim();
                if (endTime.Length == 7) {
                    toTime = endTime.Substring(0, 5) + " " + endTime.Substring(5, 2);
                } else {
                    toTime = endTime.Substring(0, 4) + " " + endTime.Substring(4, 2);
                }
                tpTo.SelectedTime = Convert.ToDateTime(toTime);
                return;
            }
            Master.InlineError.SetErrorMessage("Sorry, no details found.");
            tbdetails.Visible = false;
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
    
    /// <summary>
    /// 主檔實例的屬性。
    /// </summary>
    public new MasterPage_Auction Master {
        get {
            return ((MasterPage_Auction)(base.Master));
        }
    }
}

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
    
    private BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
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
    
    /// <summary>
    /// Response.Redirect ends the request by throwing a ThreadAbortException; the runtime rethrows
    /// it after the empty catch, so the redirect still takes effect.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        try {
            if (Session["adminid"] == null) {
                Response.Redirect("adminlogout.aspx");
            } else if (!IsPostBack) {
                // CheckBlank runs in the browser before the postback; when it returns false the
                // click is cancelled and no request reaches the server.
                btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','');");
            }
        } catch (Exception) {
        }
    }
    
    /// <summary>
    /// The grid is bound only here, so a search with an unknown id shows an empty grid.
    /// </summary>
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
    /// Fetches the comparison again rather than reading the grid, because the bound rows are not
    /// kept between requests.
    /// </summary>
    protected void lnkExporttoexcel_Click(object sender, EventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonformulti();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
        // Everything already buffered for the page is dropped so the file holds only the grid
        // markup.
        Response.Clear();
        Response.Buffer = true;
        Response.ClearContent();
        Response.ClearHeaders();
        Response.Charset = "";
        // DateTime.Now is formatted with the server culture, so the file name changes with its
        // date and time format.
        string fileName = "PrebidPostbid" + DateTime.Now + ".xls";
        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // The grid is sent as HTML with a spreadsheet content type; the spreadsheet program opens
        // it as a table.
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
        grvAuctionBidTimeStamp.GridLines = GridLines.Both;
        grvAuctionBidTimeStamp.HeaderStyle.Font.Bold = true;
        // RenderControl outside the form works only because VerifyRenderingInServerForm is
        // overridden below.
        grvAuctionBidTimeStamp.RenderControl(htmlWriter);
        Response.Write(stringWriter.ToString());
        // Response.End stops the page so no normal page markup is appended to the file.
        Response.End();
    }
    
    /// <summary>
    /// Left empty so rendering a grid into a string writer does not throw for being outside a
    /// server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    /// <summary>
    /// Same running tab order as the closed-auction list, starting at 68: header cells first, then
    /// each row left to right.
    /// </summary>
    protected void grvAuctionBidTimeStamp_DataBound(object sender, EventArgs e) {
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
    
    private BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
    
    /// <summary>
    /// Response.Redirect ends the request by default, so no code after this check runs without a
    /// session.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
        }
    }
    
    /// <summary>
    /// An empty or blank auction id leaves the grid as it was.
    /// </summary>
    private void BindGridView() {
        if (string.IsNullOrEmpty(txtauctionid.Text.Trim())) {
            return;
        }
        ulogin.AuctionidFrom = txtauctionid.Text.Trim();
        DataTable dtReport = ulogin.CostBreakUpReport();
        grdkyc.DataSource = dtReport;
        grdkyc.DataBind();
    }
    
    protected void btnsubmit_Click(object sender, EventArgs e) {
        // Starting at page 0 keeps a new search from opening on a page index the new result may
        // not have.
        grdkyc.PageIndex = 0;
        BindGridView();
    }
    
    /// <summary>
    /// The grid holds no rows between requests, so it is bound again after the page index changes.
    /// </summary>
    protected void grdkyc_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        grdkyc.PageIndex = e.NewPageIndex;
        BindGridView();
    }
    
    protected void btnExport_Click(object sender, EventArgs e) {
        // A blank id or an empty result returns without writing a file, so the page simply
        // reloads.
        if (string.IsNullOrWhiteSpace(txtauctionid.Text)) {
            return;
        }
        ulogin.AuctionidFrom = txtauctionid.Text.Trim();
        DataTable dtReport = ulogin.CostBreakUpReport();
        if (dtReport == null || dtReport.Rows.Count == 0) {
            return;
        }
        // Turning paging off makes the export hold every row, not just the current page.
        grdkyc.AllowPaging = false;
        grdkyc.DataSource = dtReport;
        grdkyc.DataBind();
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
        // Flush sends the file before Response.End stops the page.
        Response.Flush();
        Response.End();
    }
    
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
    
    /// <summary>
    /// A first visit without a session shows an empty grid; only a postback without a session is
    /// sent to the logout page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (IsPostBack && Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack && Session.Count > 0 && Session["adminid"] != null) {
            GetAuctionDetails();
        }
    }
    
    /// <summary>
    /// Writes the rows as tab-separated text under the column names, one line per row.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e) {
        try {
            // The auction range comes from the query string, so the export uses the same range as
            // the first load.
            nblAccess.From = Request.QueryString["aucfrom"];
            nblAccess.To = Request.QueryString["auctoid"];
            dt = nblAccess.GetAucExporttoExcel();
            gvAuctionExportToExcel.DataSource = nblAccess.GetAucExporttoExcel();
            gvAuctionExportToExcel.DataBind();
            string attachment = "attachment; filename=AuctionVATDetails.xls";
            Response.ClearContent();
            Response.AddHeader("content-disposition", attachment);
            Response.ContentType = "application/vnd.ms-excel";
            string separator = "";
            foreach (DataColumn column in dt.Columns) {
                Response.Write(separator + column.ColumnName);
                separator = "\t";
            }
            Response.Write("\n");
            foreach (DataRow row in dt.Rows) {
                separator = "";
                for (int columnIndex = 0; columnIndex < dt.Columns.Count; columnIndex++) {
                    Response.Write(separator + row[columnIndex].ToString());
                    separator = "\t";
                }
                Response.Write("\n");
            }
            // Response.End throws a ThreadAbortException; the runtime rethrows it after the empty
            // catch, so the request still ends here.
            Response.End();
        } catch (Exception) {
        }
    }
    
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    /// <summary>
    /// Binds the rows for the auction range given by the aucfrom and auctoid query values.
    /// </summary>
    private void GetAuctionDetails() {
        nblAccess.From = Request.QueryString["aucfrom"];
        nblAccess.To = Request.QueryString["auctoid"];
        gvAuctionExportToExcel.DataSource = nblAccess.GetAucExporttoExcel();
        gvAuctionExportToExcel.DataBind();
    }
}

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
    
    private BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    private DataTable dt = new DataTable();
    
    /// <summary>
    /// Response.Redirect ends the request by throwing a ThreadAbortException, which the runtime
    /// rethrows after the empty catch.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        try {
            if (Session["adminid"] == null) {
                Response.Redirect("adminlogout.aspx");
            } else if (!IsPostBack) {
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
    
    /// <summary>
    /// Written as tab-separated text, so each value becomes one cell and each row one line in the
    /// spreadsheet.
    /// </summary>
    protected void lnkExporttoexcel_Click(object sender, EventArgs e) {
        auctionBidTimeStamps.rfqid = txtFromAuction.Text.Trim();
        dt = auctionBidTimeStamps.BindAuctionPreBidComparisonfortranspotation();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();
        string attachment = "attachment; filename=PrebidComparisonDetailsForTranspotation.xls";
        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        Response.ContentType = "application/vnd.ms-excel";
        string separator = "";
        // The header line uses the column names from the result, in the same order as the values
        // below.
        foreach (DataColumn column in dt.Columns) {
            Response.Write(separator + column.ColumnName);
            separator = "\t";
        }
        Response.Write("\n");
        foreach (DataRow row in dt.Rows) {
            separator = "";
            for (int columnIndex = 0; columnIndex < dt.Columns.Count; columnIndex++) {
                Response.Write(separator + row[columnIndex].ToString());
                separator = "\t";
            }
            Response.Write("\n");
        }
        // Stops the page so no page markup follows the data in the file.
        Response.End();
    }
    
    public override void VerifyRenderingInServerForm(Control control) {
    }
    
    /// <summary>
    /// Same tab order as the other comparison page: from 68, header cells first, then each row left
    /// to right.
    /// </summary>
    protected void grvAuctionBidTimeStamp_DataBound(object sender, EventArgs e) {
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
    
    /// <summary>
    /// Binds the online auctions and sizes the scrolling box to the row count.
    /// </summary>
    public void BindOnlineAuctions() {
        grvOnlineAuctions.DataSource = auctionSellerSelect.GetOnlineAuctionData();
        grvOnlineAuctions.DataBind();
        // With no rows there is nothing to pick, so the select button is disabled.
        if (grvOnlineAuctions.Rows.Count == 0) {
            btnselect.Enabled = false;
        }
        // Fewer than 5 rows get a 200px box, 5 to 10 rows 300px, and more than 10 rows 400px; the
        // box scrolls past that.
        if (grvOnlineAuctions.Rows.Count < 5) {
            DVOnlineSeller.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        } else if (grvOnlineAuctions.Rows.Count <= 10) {
            DVOnlineSeller.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        } else {
            DVOnlineSeller.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }
    }
    
    /// <summary>
    /// Collects the member of each checked row and hands the list to the bidding page through the
    /// session.
    /// </summary>
    protected void btnselect_Click(object sender, ImageClickEventArgs e) {
        ArrayList selectedMembers = new ArrayList();
        for (int rowIndex = 0; rowIndex < grvOnlineAuctions.Rows.Count; rowIndex++) {
            CheckBox chkMember = (CheckBox)grvOnlineAuctions.Rows[rowIndex].FindControl("chkICNAME");
            if (chkMember.Checked) {
                // The member value is read from the checkbox ToolTip, so the grid must put it
                // there.
                selectedMembers.Add(chkMember.ToolTip.ToString());
            }
        }
        // Stored even when nothing is checked, so the next page may receive an empty list.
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
