public partial class Forward_Admin_EnableDisableBidderRange
{
    protected global::System.Web.UI.WebControls.GridView gvBidderEdit;
    protected global::System.Web.UI.WebControls.ImageButton ibtnUpdate;
    protected global::System.Web.UI.WebControls.ImageButton ibtnAddMore;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdFrom;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdTo;
}
