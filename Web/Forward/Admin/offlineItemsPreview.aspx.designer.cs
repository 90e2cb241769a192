public partial class Forward_Admin_offlineItemsPreview
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
}
