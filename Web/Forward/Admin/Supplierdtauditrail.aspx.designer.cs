public partial class Forward_Admin_Supplierdtauditrail
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionBids;
    protected global::System.Web.UI.WebControls.GridView gvAuctionDetails;
    protected global::System.Web.UI.WebControls.GridView gvBidderAgreement;
    protected global::System.Web.UI.WebControls.GridView gvBidderResponse;
    protected global::System.Web.UI.WebControls.GridView gvBuyerAuction;
    protected global::System.Web.UI.WebControls.GridView gvLogin;
    protected global::System.Web.UI.WebControls.GridView gvLogoutLog;
    protected global::System.Web.UI.WebControls.GridView gvOtp;
    protected global::System.Web.UI.HtmlControls.HtmlTable reporttable;
    protected global::System.Web.UI.WebControls.TextBox txtauctiondt;
    protected global::System.Web.UI.WebControls.TextBox txtbidderid;
}
