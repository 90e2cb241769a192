public partial class Forward_Supplier_AuctionItemDetailsThanks
{
    protected global::System.Web.UI.WebControls.Label lblauction;
    protected global::System.Web.UI.WebControls.Label LblRfqid;
    protected global::System.Web.UI.WebControls.Label Label1;
}
