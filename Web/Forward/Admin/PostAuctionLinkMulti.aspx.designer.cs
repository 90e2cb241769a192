public partial class Forward_Admin_PostAuctionLinkMulti
{
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineLinks;
}
