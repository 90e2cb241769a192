public partial class Forward_Marketmaker_MarketmakerLogin
{
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEcoTimes;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divncdex;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divlme;
    protected global::System.Web.UI.WebControls.Label lblMessage;
}
