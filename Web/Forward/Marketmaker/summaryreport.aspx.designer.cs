public partial class Forward_Marketmaker_summaryreport
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBuyerName;
    protected global::System.Web.UI.WebControls.DropDownList ddlmonth;
    protected global::System.Web.UI.WebControls.DropDownList ddlyear;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::System.Web.UI.WebControls.GridView gvPOReport;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
    protected global::System.Web.UI.WebControls.DropDownList ddldecision;
}
