public partial class Forward_Buyer_BuyerMaster
{
    protected global::System.Web.UI.WebControls.Label lblname;
}
