public partial class Forward_Admin_FA
{
    protected global::System.Web.UI.WebControls.TextBox txtFromAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtToAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtBidLogin;
    protected global::System.Web.UI.WebControls.DropDownList ddlAction;
    public new MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
}
