public partial class Forward_Supplier_AllBidderbidgraph
{
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
}
