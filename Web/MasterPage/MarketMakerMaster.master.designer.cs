public partial class MasterPage_MarketMakerMaster
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl reportsLi;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl misLi;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl summaryLi;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl logoutLi;
}
