public partial class Forward_Admin_auctionBuyerRegretPartSelDateNView
{
    protected global::System.Web.UI.WebControls.TextBox DateTextBox;
    protected global::System.Web.UI.WebControls.GridView grvRegretList;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
}
