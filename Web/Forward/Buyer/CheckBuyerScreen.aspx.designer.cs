public partial class Forward_Buyer_CheckBuyerScreen
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
