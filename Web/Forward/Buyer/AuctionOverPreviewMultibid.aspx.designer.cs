public partial class Forward_Buyer_AuctionOverPreviewMultibid
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblItemDescription;
    protected global::System.Web.UI.WebControls.Label lblRank;
    protected global::System.Web.UI.WebControls.Label LblOtherDescription;
    protected global::System.Web.UI.WebControls.TextBox TxtBestbid;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnSubmitBest;
}
