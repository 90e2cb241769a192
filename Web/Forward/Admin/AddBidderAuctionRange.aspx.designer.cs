public partial class Forward_Admin_AddBidderAuctionRange
{
    protected global::System.Web.UI.WebControls.TextBox txtFromAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtToAuctionId;
}
