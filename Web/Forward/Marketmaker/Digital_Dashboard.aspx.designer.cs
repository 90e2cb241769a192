namespace System.Windows.UI.MarketMaker_Dashboard
{
    public partial class Forward_Marketmaker_Digital_Dashboard
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlmonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlcriteria;
        protected global::System.Web.UI.WebControls.DropDownList ddlyear;
        protected global::System.Web.UI.WebControls.DropDownList ddlBuyerName;
        protected global::System.Web.UI.WebControls.GridView gvMISReport;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart2;
        protected global::System.Web.UI.WebControls.DropDownList ddlChartType;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart3;
    }
}
