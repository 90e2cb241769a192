public partial class UserChangePassword
{
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
}
