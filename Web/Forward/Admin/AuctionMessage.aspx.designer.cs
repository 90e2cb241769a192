public partial class Forward_Admin_AuctionMessage
{
    protected global::System.Web.UI.WebControls.GridView gvMessageDetails;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdFrom;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionIdTo;
    protected global::System.Web.UI.WebControls.DropDownList DDLMessage;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.RadioButton rbtnBuyers;
    protected global::System.Web.UI.WebControls.RadioButton rbtnSeller;
    protected global::System.Web.UI.WebControls.RadioButton rbtnBoth;
}
