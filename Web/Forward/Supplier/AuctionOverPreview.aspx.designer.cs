public partial class Forward_Supplier_AuctionOverPreview
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblItemDescription;
    protected global::System.Web.UI.WebControls.Label lblReservePrice;
    protected global::System.Web.UI.WebControls.Label lblSellingPrice;
    protected global::System.Web.UI.WebControls.LinkButton LnkTimeStamp;
}
