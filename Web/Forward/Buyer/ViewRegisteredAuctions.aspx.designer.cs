public partial class Forward_Buyer_ViewRegisteredAuctions
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
    protected global::System.Web.UI.WebControls.Panel pnlResult;
    protected global::System.Web.UI.WebControls.Panel pnlMessage;
}
