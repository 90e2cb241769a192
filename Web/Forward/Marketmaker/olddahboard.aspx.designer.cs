public partial class Forward_Marketmaker_olddahboard
{
    protected global::System.Web.UI.WebControls.GridView gvMISReport;
    protected global::System.Web.UI.WebControls.ListBox lstYears;
    protected global::System.Web.UI.WebControls.CheckBoxList chkMonths;
    protected global::System.Web.UI.WebControls.ListBox lstLocations;
    protected global::System.Web.UI.WebControls.ListBox lstCategories;
    protected global::System.Web.UI.WebControls.DropDownList ddlBuyerName;
    protected global::System.Web.UI.WebControls.Button btnExportExcel;
    protected global::System.Web.UI.WebControls.DropDownList ddlcriteria;
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart3;
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart2;
}
