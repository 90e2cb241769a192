public partial class MasterPage_closedaucttion
{
    protected global::System.Web.UI.WebControls.Label lblname;
}
