public partial class Forward_Supplier_AuctionType
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
