public partial class Forward_Buyer_multibidAuctionList
{
    protected global::System.Web.UI.WebControls.Label lblstartime;
    protected global::System.Web.UI.WebControls.Label lblstartime1;
    protected global::System.Web.UI.WebControls.Label lblEndtime1;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.Label lblBidderName;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.Label LblUpdateServerTime;
    protected global::System.Web.UI.WebControls.Label lblbuyernm;
}
