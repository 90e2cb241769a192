public partial class Forward_Marketmaker_Dashboard_Report
{
    protected global::System.Web.UI.WebControls.DropDownList ddlmonth;
    protected global::System.Web.UI.WebControls.DropDownList ddlyear;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlBuyerName;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
    protected global::System.Web.UI.WebControls.DropDownList ddldecision;
    protected global::System.Web.UI.WebControls.Literal litReportHeader;
    protected global::System.Web.UI.WebControls.GridView gvMISReport;
}
