public partial class Forward_Admin_ManualBidAllow
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
}
