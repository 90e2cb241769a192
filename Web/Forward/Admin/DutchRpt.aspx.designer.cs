public partial class Forward_Admin_RajapaneseRpt
{
    protected global::System.Web.UI.WebControls.Label lbleventid;
    protected global::System.Web.UI.WebControls.Label lbleventdesc;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lblAuctionStartDate;
    protected global::System.Web.UI.WebControls.Label lblAuctionStartDatec;
    protected global::System.Web.UI.WebControls.Label lblAuctionCloseDate;
    protected global::System.Web.UI.WebControls.Label lblNoofBuyersRegistered;
    protected global::System.Web.UI.WebControls.Label lblNoofBuyersParticipated;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBidders;
    protected global::System.Web.UI.WebControls.Label LblBuyerCompanyName;
    protected global::System.Web.UI.WebControls.Label LblPGHeaded;
    protected global::System.Web.UI.WebControls.Label LblEventCategory;
    protected global::System.Web.UI.WebControls.Label lblnobiding;
    protected global::System.Web.UI.WebControls.Label LblSubtotal;
    protected global::System.Web.UI.WebControls.GridView GridView1Lot;
    protected global::System.Web.UI.WebControls.GridView GVBestbid;
}
