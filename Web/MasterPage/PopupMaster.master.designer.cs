public partial class MasterPage_PopupMaster
{
    protected global::System.Web.UI.WebControls.Panel pnlError;
    protected global::System.Web.UI.WebControls.Label lblError;
}
