public partial class Forward_Admin_SellerItemsPreview
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
    protected global::System.Web.UI.WebControls.DropDownList ddlSortCriteria;
}
