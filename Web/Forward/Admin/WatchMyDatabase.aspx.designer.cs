public partial class Forward_Admin_WatchMyDatabase
{
    protected global::System.Web.UI.WebControls.GridView gvWatchDatabase;
}
