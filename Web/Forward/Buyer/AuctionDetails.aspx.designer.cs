public partial class Forward_Buyer_AuctionDetails
{
    protected AjaxControlToolkit.ToolkitScriptManager ScriptManager;
    protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
    protected System.Web.UI.WebControls.Label lblAuctionId;
    protected System.Web.UI.WebControls.Label lblSellerName;
    protected System.Web.UI.WebControls.Label lblDescription;
    protected System.Web.UI.WebControls.TextBox TxtDescription;
    protected System.Web.UI.WebControls.LinkButton lnkphoto;
    protected System.Web.UI.WebControls.Label lblItemCategory;
    protected System.Web.UI.WebControls.Label lblUseOfItem;
    protected System.Web.UI.WebControls.Label lblLocation;
    protected System.Web.UI.WebControls.Label lblSize;
    protected System.Web.UI.WebControls.Label lblWeight;
    protected System.Web.UI.WebControls.Label lblqt;
    protected System.Web.UI.WebControls.Label lblQuantity;
    protected System.Web.UI.WebControls.Label lblUnitOfMeasurement;
    protected System.Web.UI.WebControls.Label lblReservePrice;
    protected System.Web.UI.WebControls.Label lblResval;
    protected System.Web.UI.WebControls.Label lblOpeningBid;
    protected System.Web.UI.WebControls.Label lblopVal;
    protected System.Web.UI.WebControls.Label lblBidIncrement;
    protected System.Web.UI.WebControls.Label lblBival;
    protected System.Web.UI.WebControls.GridView grvAucTaxDetails;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
