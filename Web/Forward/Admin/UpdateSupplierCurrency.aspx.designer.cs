public partial class Forward_Admin_UpdateSupplierCurrency
{
    protected global::System.Web.UI.WebControls.GridView gvBidEdit;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
}
