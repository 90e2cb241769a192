public partial class Forward_Buyer_TimeRemainingClock
{
    protected global::System.Web.UI.WebControls.TextBox remainingtimedays;
    protected global::System.Web.UI.WebControls.TextBox remainingtimehr;
    protected global::System.Web.UI.WebControls.TextBox remainingtimemin;
    protected global::System.Web.UI.WebControls.TextBox remainingtimesec;
    protected global::System.Web.UI.WebControls.Panel pnlDutchRules;
    protected global::System.Web.UI.WebControls.Panel pnlJapaneseRules;
}
