public partial class Forward_Admin_RateAuctionReport
{
    protected global::System.Web.UI.WebControls.GridView grvRateAuctionDataReport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DVBidTimeStamp;
}
