public partial class Forward_Admin_Rankbiddingflagset
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
}
