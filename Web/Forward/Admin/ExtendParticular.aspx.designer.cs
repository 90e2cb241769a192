public partial class Forward_Admin_ExtendParticular
{
    protected global::System.Web.UI.WebControls.TextBox TxtMinutes;
    protected global::System.Web.UI.WebControls.GridView gvBidderEdit;
}
