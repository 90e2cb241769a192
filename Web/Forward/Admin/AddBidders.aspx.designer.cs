public partial class Forward_Admin_AddBidders
{
    protected global::System.Web.UI.WebControls.ImageButton ibtnSubmit;
    protected global::System.Web.UI.WebControls.ImageButton ibtnBack;
    protected global::System.Web.UI.WebControls.GridView gvAddBidders;
    protected global::System.Web.UI.WebControls.TextBox txtcompanyname;
    protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
}
