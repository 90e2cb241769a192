public partial class Forward_Supplier_AuctionBidPreview
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblItemDescription;
    protected global::System.Web.UI.WebControls.Label lblReservePrice;
    protected global::System.Web.UI.WebControls.Label lblValueType;
    protected global::System.Web.UI.WebControls.Label lblValueType2;
    protected global::System.Web.UI.WebControls.Label lblValueType3;
    protected global::System.Web.UI.WebControls.Label lblOpeningBidAmt;
    protected global::System.Web.UI.WebControls.Label lblMinBidIncrement;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBiddersBids;
    protected global::System.Web.UI.WebControls.Label lblStartDate;
    protected global::System.Web.UI.WebControls.Label lblStartTime;
    protected global::System.Web.UI.WebControls.Label lblEndDate;
    protected global::System.Web.UI.WebControls.Label lblEndTime;
    protected global::System.Web.UI.WebControls.TextBox txttime;
    protected global::System.Web.UI.WebControls.LinkButton lnkTimeStamp;
}
