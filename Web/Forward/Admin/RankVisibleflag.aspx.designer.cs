public partial class Forward_Admin_RankVisibleflag
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
}
