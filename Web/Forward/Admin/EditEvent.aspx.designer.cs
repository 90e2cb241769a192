public partial class Forward_Admin_EditEvent
{
    protected global::System.Web.UI.WebControls.Label LblEventId;
    protected global::System.Web.UI.WebControls.Label lblPGName;
    protected global::System.Web.UI.WebControls.TextBox txtEventDesc;
    protected global::System.Web.UI.WebControls.Label lbldoc;
    protected global::System.Web.UI.WebControls.DropDownList Ddlstatus;
}
