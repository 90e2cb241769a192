public partial class Forward_Admin_AdminLogin
{
    protected global::System.Web.UI.WebControls.Label lblmessage;
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.WebControls.TextBox txtCaptcha;
    protected global::System.Web.UI.WebControls.HiddenField hdnFldId;
}
