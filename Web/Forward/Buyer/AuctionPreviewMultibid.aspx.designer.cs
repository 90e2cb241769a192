public partial class Forward_Buyer_AuctionPreviewMultibid
{
    protected global::System.Web.UI.WebControls.Repeater Repeater2;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
}
