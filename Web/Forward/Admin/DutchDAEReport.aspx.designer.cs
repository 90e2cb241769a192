public partial class Forward_Admin_DutchDAEReport
{
    protected global::System.Web.UI.WebControls.Repeater reptDisposalEventCatalogue;
}
