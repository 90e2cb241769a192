public partial class Forward_Admin_FinaleCostbreakupRpt
{
    protected global::System.Web.UI.WebControls.GridView gvData;
    protected global::System.Web.UI.WebControls.TextBox txtaucid;
}
