public partial class Forward_Supplier_AuctionInProgressMultiBidPreview
{
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
}
