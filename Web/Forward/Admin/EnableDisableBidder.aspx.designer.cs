public partial class Forward_Admin_EnableDisableBidder
{
    protected global::System.Web.UI.WebControls.GridView gvBidderEdit;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
    protected global::System.Web.UI.WebControls.ImageButton ibtnAddMore;
    protected global::System.Web.UI.WebControls.ImageButton ibtnUpdate;
    public new MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
}
