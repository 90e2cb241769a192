public partial class Forward_Admin_ManageSubCategories
{
    protected global::System.Web.UI.WebControls.ImageButton ibtnCancel;
    protected global::System.Web.UI.WebControls.GridView grvSubCategory;
    protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
    protected global::System.Web.UI.WebControls.ImageButton ibtnAddSubCategory;
}
