public partial class Forward_Supplier_MultilinesellerViewwithallbidder
{
    protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.LinkButton lnkrefresh;
    protected global::System.Web.UI.WebControls.LinkButton lnkLogOut;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label LblRemainTime;
    protected global::System.Web.UI.WebControls.Label LblstartTime;
    protected global::System.Web.UI.WebControls.Label LblEndTime;
    protected global::System.Web.UI.WebControls.Label LblExtention;
    protected global::System.Web.UI.WebControls.Label LblNoofExtention;
    protected global::System.Web.UI.WebControls.LinkButton lnlNORB;
    protected global::System.Web.UI.WebControls.LinkButton lnlNOOB;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblLeftFrame;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.Button btnBrodcast;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.UpdatePanel UpdatePanel12;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
    protected global::System.Web.UI.WebControls.Panel panel3;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Image imgClose;
    protected global::System.Web.UI.WebControls.GridView DLNORB;
    protected global::System.Web.UI.WebControls.Panel pnlExport;
    protected global::System.Web.UI.WebControls.Image imgClose1;
    protected global::System.Web.UI.WebControls.GridView DLNOOFONLINEBUYERS;
    protected global::System.Web.UI.WebControls.Panel pnlExport1;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender2;
    protected global::System.Web.UI.WebControls.Panel panel1;
    protected global::System.Web.UI.UpdatePanel UpOnlineAuction;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden xCoordHolder;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden yCoordHolder;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
