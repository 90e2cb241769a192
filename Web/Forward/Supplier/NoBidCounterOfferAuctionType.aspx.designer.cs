public partial class Forward_Supplier_NoBidCounterOfferAuctionType
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
