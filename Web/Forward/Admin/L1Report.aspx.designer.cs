public partial class Forward_Admin_L1Report
{
    protected global::System.Web.UI.WebControls.GridView gridbidder;
    protected global::System.Web.UI.WebControls.GridView gvBidlotSummary;
}
