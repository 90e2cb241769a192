public partial class Forward_Admin_PostAuctionLinksRA
{
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
}
