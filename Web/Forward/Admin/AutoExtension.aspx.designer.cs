public partial class Forward_Admin_AutoExtension
{
    protected global::System.Web.UI.WebControls.TextBox txtAutoExtension;
}
