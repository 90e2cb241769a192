public partial class Forward_Supplier_MultibidSupplier
{
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lblofficer;
    protected global::System.Web.UI.WebControls.GridView gvAuctionData;
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
}
