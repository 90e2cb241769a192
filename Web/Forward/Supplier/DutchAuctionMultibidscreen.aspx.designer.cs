public partial class Forward_Supplier_DutchAuctionMultibidscreen
{
    protected global::System.Web.UI.WebControls.Label lblstartime1;
    protected global::System.Web.UI.WebControls.Label lblstartime;
    protected global::System.Web.UI.WebControls.Label lblEndtime1;
    protected global::System.Web.UI.WebControls.Label lblEndtime;
    protected global::System.Web.UI.WebControls.Label LblUpdateServerTime;
    protected global::System.Web.UI.WebControls.LinkButton lnlNORB;
    protected global::System.Web.UI.WebControls.LinkButton lnlNOOB;
    protected global::System.Web.UI.WebControls.GridView DLNORB;
    protected global::System.Web.UI.WebControls.GridView DLNOOFONLINEBUYERS;
    protected global::System.Web.UI.WebControls.DropDownList ddlsupplierlist;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.GridView gvAuctionData;
    protected global::System.Web.UI.WebControls.Label LblSellerview;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBiddersRankPreview;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
    protected global::System.Web.UI.UpdatePanel UpOnlineAuction;
}
