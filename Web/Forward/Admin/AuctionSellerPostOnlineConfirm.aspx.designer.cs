public partial class Forward_Admin_AuctionSellerPostOnlineConfirm
{
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trheader1;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trheader2;
    protected global::System.Web.UI.WebControls.GridView gvPostOnlineConfirm;
}
