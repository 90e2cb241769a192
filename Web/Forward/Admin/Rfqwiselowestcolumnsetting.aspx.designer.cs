public partial class Forward_Admin_Rfqwiselowestcolumnsetting
{
    protected global::System.Web.UI.WebControls.DropDownList ddlAction;
    protected global::System.Web.UI.WebControls.Label lblStatus;
    protected global::System.Web.UI.WebControls.TextBox txtRfq;
}
