public partial class Forward_Buyer_Graph
{
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
}
