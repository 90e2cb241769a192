public partial class Forward_Admin_RankVisibleflagmultiline
{
    protected global::System.Web.UI.WebControls.TextBox txtrfqid;
}
