public partial class Forward_Admin_PelneLiaReport
{
    protected global::System.Web.UI.WebControls.GridView gvBidderEdit;
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;
    protected global::System.Web.UI.WebControls.TextBox txttodate;
}
