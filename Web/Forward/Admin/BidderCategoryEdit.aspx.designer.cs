public partial class Forward_Admin_BidderCategoryEdit
{
    protected global::System.Web.UI.WebControls.TextBox Txticname;
    protected global::System.Web.UI.WebControls.GridView gvBidEdit;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
}
