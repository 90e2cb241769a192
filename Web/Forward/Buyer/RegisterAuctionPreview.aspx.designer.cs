public partial class Forward_Buyer_RegisterAuctionPreview
{
    protected global::System.Web.UI.WebControls.Label lblBidderName;
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.Label lblstartime;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
}
