public partial class Forward_Admin_Miscolumnsetting
{
    protected global::System.Web.UI.WebControls.Label lblStatus;
    protected global::System.Web.UI.WebControls.Label lblStatusZenlenoCharges;
    protected global::System.Web.UI.WebControls.Label lblStatusStatus;
    protected global::System.Web.UI.WebControls.Label lblStatusZenlenoInvoice;
}
