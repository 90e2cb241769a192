public partial class Forward_Admin_AuctionOpinion
{
    protected global::System.Web.UI.WebControls.GridView gvMultibid;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
}
