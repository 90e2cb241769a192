public partial class Forward_Admin_PGDetail
{
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
