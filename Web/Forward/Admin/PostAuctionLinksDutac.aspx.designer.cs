public partial class Forward_Admin_PostAuctionLinksDutac
{
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
}
