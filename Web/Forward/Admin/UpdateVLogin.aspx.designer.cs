public partial class Forward_Admin_UpdateVLogin
{
    protected global::System.Web.UI.WebControls.TextBox txtLogin;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
}
