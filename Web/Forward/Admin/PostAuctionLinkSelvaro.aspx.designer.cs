public partial class Forward_Admin_PostAuctionLinkSelvaro
{
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
}
