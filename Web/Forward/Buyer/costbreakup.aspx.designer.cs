public partial class Forward_Buyer_costbreakup
{
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.HiddenField hdnTotalValues;
    protected global::System.Web.UI.WebControls.HiddenField hdngrandtotal;
}
