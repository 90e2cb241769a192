public partial class Forward_Marketmaker_ZenlenoRateReport
{
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;
    protected global::System.Web.UI.WebControls.TextBox txtTodate;
    protected global::System.Web.UI.WebControls.GridView gvReport;
    protected global::System.Web.UI.WebControls.LinkButton lbtnExport;
}
