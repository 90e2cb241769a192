/*
 * Lets an admin look up an auction's scheduled date and its start and end times, then rewrite them
 * for a range of auction ids. ibtnsubmit_Click fetches details for the from id, caches the table
 * in session under "dtaucdetails" and calls LoadPageDetails to fill the date box and the two time
 * pickers. ibtnreset_Click joins that date with each picker's posted time, normalises both through
 * MasterEntryClass.CovertToMMDDYY, and sends them with the from and to ids to
 * UpdateAuctionTimeDetails. Results and errors appear through the master page's InlineError.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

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
    /// Without "adminid" the page redirects and returns before it touches any controls. The details
    /// table starts hidden on the first request. After that, its visibility is whatever the
    /// handlers last set, kept in view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (Session["adminid"] == null) {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack) {
            tbdetails.Visible = false;
        }
    }
    
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e) {
        // Only the from id drives the lookup. The to id box is not read here.
        string auctionIdFrom = txtAuctionidFrom.Text.Trim();
        BusinessLayer.AuctionUpdate auctionUpdate = new BusinessLayer.AuctionUpdate { AuctionIdFrom = auctionIdFrom };
        DataTable dtDetails = auctionUpdate.GetAuctionTimeDetails();
        // On a hit the table is cached in session before LoadPageDetails runs, because that method
        // reads it back from session rather than taking it as an argument.
        if (dtDetails.Rows.Count > 0) {
            Session["dtaucdetails"] = dtDetails;
            tbdetails.Visible = true;
            LoadPageDetails();
            return;
        }
        Master.InlineError.SetErrorMessage("Sorry, no details found. ");
        tbdetails.Visible = false;
    }
    
    protected void ibtnreset_Click(object sender, ImageClickEventArgs e) {
        try {
            BusinessLayer.AuctionUpdate auctionUpdate = new BusinessLayer.AuctionUpdate();
            auctionUpdate.AuctionIdFrom = txtAuctionidFrom.Text.Trim();
            auctionUpdate.AuctionIdTo = txtAuctionidTo.Text.Trim();
            // Start and end share the one date in txtContatDate and differ only by the picker
            // times, so a reset cannot span two calendar days.
            string startDateTime = txtContatDate.Text.Trim() + " " + tpFrom.PostedTime.Trim();
            string endDateTime = txtContatDate.Text.Trim() + " " + tpTo.PostedTime.Trim();
            BusinessLayer.MasterEntryClass masterEntry = new BusinessLayer.MasterEntryClass();
            // DateTime.Parse reads the converted string with the server's current culture. The
            // value is then written out with the invariant pattern of day, month and year and a
            // 12-hour clock. For example, day 3 of month 7 at 14:05 becomes 03/07/ followed by the
            // year, then 02:05:00 PM.
            DateTime startDate = DateTime.Parse(masterEntry.CovertToMMDDYY(startDateTime));
            auctionUpdate.StartDatestring = startDate.ToString("dd/MM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.Parse(masterEntry.CovertToMMDDYY(endDateTime));
            auctionUpdate.EndDatestring = endDate.ToString("dd/MM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            auctionUpdate.Status = "CONTINUE";
            string result = auctionUpdate.UpdateAuctionTimeDetails();
            // The result string is compared case-sensitively with "true", so any other value,
            // including "True", takes the error branch. On success the details table is hidden and
            // the date is cleared, while the id boxes and pickers keep their values.
            if (result == "true") {
                Master.InlineError.SetSuccessMessage("Auctions time updated successfully.!");
                tbdetails.Visible = false;
                txtContatDate.Text = string.Empty;
            } else {
                Master.InlineError.SetErrorMessage("Some problem occoured while auction reset process.!");
            }
        } catch (Exception ex) {
            Master.InlineError.SetErrorMessage(ex.Message);
        }
    }
    
    /// <summary>
    /// Does nothing when "dtaucdetails" is absent from session. Only the first row is used, and its
    /// Date value is copied to the text box as stored, without parsing.
    /// </summary>
    public void LoadPageDetails() {
        if (Session["dtaucdetails"] != null) {
            DataTable dtDetails = (DataTable)Session["dtaucdetails"];
            string fromTime = string.Empty;
            string toTime = string.Empty;
            if (dtDetails.Rows.Count > 0) {
                tbdetails.Visible = true;
                txtContatDate.Text = dtDetails.Rows[0]["Date"].ToString().Trim();
                string startTime = dtDetails.Rows[0]["StartTime"].ToString().Trim();
                // Inserts a space before the last two characters so Convert.ToDateTime can read
                // the time. A 7-character "10:30AM" becomes "10:30 AM". Any other length is cut as
                // 4 plus 2, so "9:30PM" becomes "9:30 PM". A string shorter than 6 characters
                // makes Substring throw, and this method does not catch it.
                if (startTime.Length == 7) {
                    fromTime = startTime.Substring(0, 5) + " " + startTime.Substring(5, 2);
                } else {
                    fromTime = startTime.Substring(0, 4) + " " + startTime.Substring(4, 2);
                }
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
        // The InlineError calls in this class depend on the page using MasterPage_Auction. Any
        // other master type makes this cast throw.
        get {
            return ((MasterPage_Auction)(base.Master));
        }
    }
}
