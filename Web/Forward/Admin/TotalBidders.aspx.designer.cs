public partial class Forward_Admin_TotalBidders
{
    protected global::System.Web.UI.WebControls.Label lblTotBuyers;
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
