public partial class Forward_Admin_NewEventCreation
{
    protected global::System.Web.UI.WebControls.TextBox txtEventdesc;
}
