public partial class Forward_Admin_auctionBuyerRegisDetail
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionBuyerRegisDetails;
    protected global::System.Web.UI.WebControls.Label lblmsg;
}
