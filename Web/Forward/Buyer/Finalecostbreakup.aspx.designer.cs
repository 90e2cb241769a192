public partial class Forward_Buyer_Finalecostbreakup
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtBasicPrice;
    protected global::System.Web.UI.WebControls.TextBox txtFreight;
    protected global::System.Web.UI.WebControls.TextBox txtOtherCost;
    protected global::System.Web.UI.WebControls.TextBox txtGST;
    protected global::System.Web.UI.WebControls.TextBox txtTotalLanded;
    protected global::System.Web.UI.WebControls.TextBox txtNetLanded;
    protected global::System.Web.UI.WebControls.Label lbldescp;
}
