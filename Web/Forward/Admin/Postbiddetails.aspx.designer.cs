public partial class Forward_Admin_Postbiddetails
{
    protected global::System.Web.UI.WebControls.Label LblAuction;
    protected global::System.Web.UI.WebControls.Label LblBidder;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBidTimeStamp;
}
