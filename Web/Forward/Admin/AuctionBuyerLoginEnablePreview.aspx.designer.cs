public partial class Forward_Admin_AuctionBuyerLoginEnablePreview
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblLocation;
    protected global::System.Web.UI.WebControls.Label lblSellerLogin;
    protected global::System.Web.UI.WebControls.Label lblDateTime;
    protected global::System.Web.UI.WebControls.GridView grvLoginData;
    protected global::System.Web.UI.WebControls.Button btnsubmit;
}
