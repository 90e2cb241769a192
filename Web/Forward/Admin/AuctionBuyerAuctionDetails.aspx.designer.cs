public partial class Forward_Admin_AuctionBuyerAuctionDetails
{
    protected global::System.Web.UI.WebControls.GridView gvAuctionBuyerAuctionDet;
    protected global::System.Web.UI.WebControls.Label lblAuctionType;
    protected global::System.Web.UI.WebControls.Label lblBiddersDeposite;
    protected global::System.Web.UI.WebControls.Label lblLastDate;
    protected global::System.Web.UI.WebControls.Label lblOnsiteInspections;
    protected global::System.Web.UI.WebControls.Label lblaucDateTime;
    protected global::System.Web.UI.WebControls.Label lblaucId;
}
