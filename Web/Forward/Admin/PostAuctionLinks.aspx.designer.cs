public partial class Forward_Admin_PostAuctionLinks
{
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
}
