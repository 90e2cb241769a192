public partial class Forward_Buyer_withoutprebidmultiline
{
    protected global::System.Web.UI.WebControls.Label LblUpdateServerTime;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.HiddenField hdfValue;
    protected global::System.Web.UI.WebControls.Label lblBidderName;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.Label lblEndtime1;
    protected global::System.Web.UI.WebControls.Label lblSeller;
    protected global::System.Web.UI.WebControls.Label lblfxtext;
    protected global::System.Web.UI.WebControls.Label lblnoext;
    protected global::System.Web.UI.WebControls.Label lblstartime;
    protected global::System.Web.UI.WebControls.Label lblstartime1;
    protected global::System.Web.UI.WebControls.TextBox txtHide;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
}
