public partial class Forward_Buyer_DutchClosedAuction
{
    protected global::System.Web.UI.WebControls.GridView GvClosedaAuction;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView gvBestBidcloseauction;
}
