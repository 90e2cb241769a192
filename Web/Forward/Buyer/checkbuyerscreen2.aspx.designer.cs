public partial class Forward_Buyer_checkbuyerscreen2
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
