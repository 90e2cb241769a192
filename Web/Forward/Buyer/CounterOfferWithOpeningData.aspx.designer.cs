public partial class Forward_Buyer_CounterOfferWithOpeningData
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
