public partial class Forward_Admin_AuctionMultibidscreen2
{
    protected global::System.Web.UI.WebControls.DropDownList DDLMessage;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.Label lblAuctionid;
    protected global::System.Web.UI.WebControls.Label lblrfqid;
    protected global::System.Web.UI.WebControls.Label lblrfqdesc;
    protected global::System.Web.UI.WebControls.Label lblItemDescription;
    protected global::System.Web.UI.WebControls.TextBox TxtOpening;
    protected global::System.Web.UI.WebControls.TextBox txtBidIncrement;
    protected global::System.Web.UI.WebControls.TextBox txtReservePrice;
    protected global::System.Web.UI.WebControls.Label lblStartTime;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.DropDownList ddTime;
    protected global::System.Web.UI.WebControls.RadioButton rbtnBuyers;
    protected global::System.Web.UI.WebControls.RadioButton rbtnSeller;
    protected global::System.Web.UI.WebControls.RadioButton rbtnBoth;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBiddersRankPreview;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender3;
    protected global::System.Web.UI.WebControls.LinkButton lnlNORB;
    protected global::System.Web.UI.WebControls.LinkButton lnlNOOB;
    protected global::System.Web.UI.WebControls.LinkButton lnlNOOA;
    protected global::System.Web.UI.WebControls.GridView DLNORB;
    protected global::System.Web.UI.WebControls.GridView DLNOOFONLINEBUYERS;
    protected global::System.Web.UI.WebControls.GridView grvofflinetb;
    protected global::System.Web.UI.WebControls.TextBox txtTimeRemaining;
    protected global::System.Web.UI.WebControls.RadioButton rbtnForOneLot;
    protected global::System.Web.UI.WebControls.RadioButton rbtnForAllLot;
}
