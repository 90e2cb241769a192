public partial class Forward_Buyer_AuctionBuyerForum
{
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.RadioButton rbtnSeller;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionDesc;
    protected global::System.Web.UI.WebControls.Label lblStartDate;
    protected global::System.Web.UI.WebControls.LinkButton lbtnPostQuestion;
}
