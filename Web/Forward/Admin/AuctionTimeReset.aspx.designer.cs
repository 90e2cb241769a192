public partial class Forward_Admin_AuctionTimeReset
{
    protected global::System.Web.UI.HtmlControls.HtmlTable tbdetails;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionidFrom;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionidTo;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
    protected global::System.Web.UI.WebControls.TextBox txtContatDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlHourst;
    protected global::System.Web.UI.WebControls.DropDownList ddlMinSt;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmPmSt;
    protected global::System.Web.UI.WebControls.DropDownList ddlHourEt;
    protected global::System.Web.UI.WebControls.DropDownList ddlMinEt;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmPmEt;
    protected global::System.Web.UI.WebControls.Label lblauctionid;
}
