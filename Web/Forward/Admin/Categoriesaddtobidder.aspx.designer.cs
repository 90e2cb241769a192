public partial class Forward_Admin_Categoriesaddtobidder
{
    protected global::System.Web.UI.WebControls.GridView grvSubcategories;
}
