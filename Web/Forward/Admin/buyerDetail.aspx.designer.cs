public partial class Forward_Admin_buyerDetail
{
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
