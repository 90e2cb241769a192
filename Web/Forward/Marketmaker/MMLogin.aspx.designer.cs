public partial class Forward_Marketmaker_MMLogin
{
    protected global::System.Web.UI.WebControls.Panel pnlCaptcha;
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.WebControls.TextBox txtCaptcha;
}
