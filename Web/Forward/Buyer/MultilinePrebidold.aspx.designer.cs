public partial class Forward_Buyer_MultilinePrebidold
{
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
}
