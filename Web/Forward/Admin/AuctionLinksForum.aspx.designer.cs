public partial class Forward_Admin_AuctionLinksForum
{
    protected global::System.Web.UI.WebControls.GridView grvAuctionDetails;
}
