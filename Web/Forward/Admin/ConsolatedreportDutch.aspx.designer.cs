public partial class Forward_Admin_ConsolatedreportDutch
{
    protected global::System.Web.UI.WebControls.TextBox txtFromAuction;
}
