public partial class Forward_Home
{
    protected global::System.Web.UI.WebControls.Label lblUsername;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbsupplier;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbbuyer;
}
