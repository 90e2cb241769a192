public partial class Forward_Admin_AddLimitAuctionRange
{
    protected global::System.Web.UI.WebControls.TextBox txtFromAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtToAuctionId;
}
