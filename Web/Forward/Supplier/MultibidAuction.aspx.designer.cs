public partial class Forward_Supplier_MultibidAuction
{
    protected global::System.Web.UI.WebControls.GridView gvMultibid;
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
}
