public partial class Forward_Buyer_AuctionBuyerList
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionBuyerList;
}
