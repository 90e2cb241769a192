public partial class Forward_Admin_AuctionLinksBidStatus
{
    protected global::System.Web.UI.WebControls.HyperLink hlAuction;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblDateTime;
    protected global::System.Web.UI.WebControls.Label lblLastDateOfBuyer;
    protected global::System.Web.UI.WebControls.Label lblNoOfBuyers;
    protected global::System.Web.UI.WebControls.GridView grvAucDetails;
}
