public partial class Forward_Admin_AuctionAllOnlinePreview
{
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
