public partial class Forward_Admin_applyautobid
{
    protected global::System.Web.UI.WebControls.DropDownList ddlname;
    protected global::System.Web.UI.WebControls.DropDownList ddlOption;
    protected global::System.Web.UI.WebControls.DropDownList ddlDCList;
    protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
}
