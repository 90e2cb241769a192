public partial class Forward_Buyer_RaJapaneseBidScreen
{
    protected global::System.Web.UI.WebControls.Label LblAuctionOver;
    protected global::System.Web.UI.WebControls.Label LblAuctionUnder;
    protected global::System.Web.UI.WebControls.Label LblBidValues;
    protected global::System.Web.UI.WebControls.Label LblUpdateServerTime;
    protected global::System.Web.UI.Timer UpdateTimer;
    protected global::System.Web.UI.Timer UpdateTimer2;
    protected global::System.Web.UI.WebControls.Button btnBrodcast;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.GridView gvbidamount;
    protected global::System.Web.UI.WebControls.Label lblBidderName;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.Label lblEndtime1;
    protected global::System.Web.UI.WebControls.Label lblstartime;
    protected global::System.Web.UI.WebControls.Label lblstartime1;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
}
