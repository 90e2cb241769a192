public partial class Forward_Supplier_MultibidAuctionallbidder
{
    protected global::System.Web.UI.WebControls.GridView gvMultibid;
    protected global::AjaxControlToolkit.LineChart LineChart1;
    protected global::System.Web.UI.WebControls.Label lblQuantity;
    protected global::System.Web.UI.WebControls.Label lblqt;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblItemCategory;
    protected global::System.Web.UI.WebControls.Label lblUseOfItem;
    protected global::System.Web.UI.WebControls.Label lblLocation;
    protected global::System.Web.UI.WebControls.Label lblSize;
    protected global::System.Web.UI.WebControls.Label lblWeight;
    protected global::System.Web.UI.WebControls.Label lblUnitOfMeasurement;
    protected global::System.Web.UI.WebControls.Label lblReservePrice;
    protected global::System.Web.UI.WebControls.Label lblOpeningBid;
    protected global::System.Web.UI.WebControls.Label lblBidIncrement;
    protected global::System.Web.UI.WebControls.GridView grvAucTaxDetails;
}
