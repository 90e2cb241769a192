public partial class Forward_Admin_AuctionBidTimeStamp
{
    protected global::System.Web.UI.WebControls.TextBox txtFromAuction;
    protected global::System.Web.UI.WebControls.TextBox txtToAuction;
    protected global::System.Web.UI.WebControls.ImageButton btnSubmit;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBidTimeStamp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DVBidTimeStamp;
}
