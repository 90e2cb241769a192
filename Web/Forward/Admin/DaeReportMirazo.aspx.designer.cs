public partial class Forward_Admin_DaeReportMirazo
{
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdFrom;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlYesNo;
}
