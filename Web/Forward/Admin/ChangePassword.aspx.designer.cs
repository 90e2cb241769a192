public partial class Forward_Admin_ChangePassword
{
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.TextBox txtcurrpass;
    protected global::System.Web.UI.WebControls.TextBox txtloginid;
    protected global::System.Web.UI.WebControls.TextBox txtnewpass;
}
