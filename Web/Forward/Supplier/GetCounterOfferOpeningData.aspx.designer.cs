public partial class Forward_Supplier_GetCounterOfferOpeningData
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
