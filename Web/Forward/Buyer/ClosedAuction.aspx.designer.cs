public partial class Forward_Buyer_ClosedAuction
{
    protected global::System.Web.UI.WebControls.GridView GvClosedaAuction;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
}
