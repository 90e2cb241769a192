public partial class Forward_Admin_SetEMDForSailer
{
    protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
    protected global::System.Web.UI.WebControls.DropDownList ddlDCList;
    protected global::System.Web.UI.WebControls.DropDownList ddlOption;
    protected global::System.Web.UI.WebControls.DropDownList ddlname;
}
