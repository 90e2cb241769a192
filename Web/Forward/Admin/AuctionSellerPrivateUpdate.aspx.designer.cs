public partial class Forward_Admin_AuctionSellerPrivateUpdate
{
    protected global::System.Web.UI.WebControls.GridView grvRateAuctionDataReport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DVBidTimeStamp;
}
