public partial class Forward_Buyer_RateAuction
{
    protected global::System.Web.UI.WebControls.Label lblAuctionDescription;
    protected global::System.Web.UI.WebControls.Label lblAuctionid;
    protected global::System.Web.UI.WebControls.RadioButtonList rblAuctionQuery;
    protected global::System.Web.UI.WebControls.RadioButtonList rblInfo;
    protected global::System.Web.UI.WebControls.RadioButtonList rblOverallrate;
    protected global::System.Web.UI.WebControls.RadioButtonList rblRegistration;
    protected global::System.Web.UI.WebControls.RadioButtonList rblTechnical;
    protected global::System.Web.UI.WebControls.TextBox txtFeedBack;
    protected global::System.Web.UI.WebControls.TextBox txtMissingInfo;
    protected global::System.Web.UI.WebControls.TextBox txtTechSpec;
}
