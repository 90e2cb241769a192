public partial class Forward_Marketmaker_DetailSummary
{
    protected global::System.Web.UI.WebControls.ListBox lstMonths;
    protected global::System.Web.UI.WebControls.ListBox lstYears;
    protected global::System.Web.UI.WebControls.ListBox lstLocations;
    protected global::System.Web.UI.WebControls.ListBox lstCategories;
    protected global::System.Web.UI.WebControls.GridView gvDetailSummary;
    protected global::System.Web.UI.DataVisualization.Charting.Chart ChartSummary;
}
