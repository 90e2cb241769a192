public partial class Forward_Buyer_AuctionOverPreview
{
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.Label lblAuctionId;
    protected System.Web.UI.WebControls.Label lblItemDescription;
    protected System.Web.UI.WebControls.Label lblRank;
    protected System.Web.UI.WebControls.Label LblOtherDescription;
    protected System.Web.UI.WebControls.TextBox TxtBestbid;
    protected System.Web.UI.WebControls.ImageButton imgbtnSubmitBest;
    protected System.Web.UI.WebControls.ImageButton ibtnRateAuction;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
