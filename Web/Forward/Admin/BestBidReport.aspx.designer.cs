public partial class Forward_Admin_BestBidReport
{
    protected global::System.Web.UI.WebControls.Label lblLotId;
    protected global::System.Web.UI.WebControls.Label lblLotDesc;
    protected global::System.Web.UI.WebControls.Label lblnobid;
    protected global::System.Web.UI.WebControls.GridView gvBestBidRept;
}
