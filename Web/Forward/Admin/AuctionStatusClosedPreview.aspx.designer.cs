public partial class Forward_Admin_AuctionStatusClosedPreview
{
    protected global::System.Web.UI.WebControls.GridView grvAuctionClosedPreview;
}
