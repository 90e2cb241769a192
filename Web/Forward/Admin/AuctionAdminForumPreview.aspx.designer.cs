public partial class Forward_Admin_AuctionAdminForumPreview
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblStartDateTime;
}
