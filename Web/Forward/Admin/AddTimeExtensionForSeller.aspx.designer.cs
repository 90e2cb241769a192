public partial class Forward_Admin_AddTimeExtensionForSeller
{
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.DropDownList ddlExtension;
    protected global::System.Web.UI.WebControls.DropDownList ddlLastMinute;
    protected global::System.Web.UI.WebControls.DropDownList ddlSeller;
    protected global::System.Web.UI.WebControls.GridView gvTimeExtension;
}
