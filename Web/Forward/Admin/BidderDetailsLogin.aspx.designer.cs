public partial class Forward_Admin_BidderDetailsLogin
{
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
}
