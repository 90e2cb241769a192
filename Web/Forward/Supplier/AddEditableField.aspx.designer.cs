public partial class Forward_Supplier_AddEditableField
{
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
    protected global::System.Web.UI.WebControls.GridView gvBidEdit;
}
