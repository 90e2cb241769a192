public partial class Forward_Admin_Biddernamevisibletobuyer
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
}
