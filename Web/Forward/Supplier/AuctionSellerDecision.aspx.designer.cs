public partial class Forward_Supplier_AuctionSellerDecision
{
    protected global::System.Web.UI.WebControls.Label LblThanx;
    protected global::System.Web.UI.WebControls.Label LblDecision;
    protected global::System.Web.UI.WebControls.ImageButton ibtnRateAuction;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
