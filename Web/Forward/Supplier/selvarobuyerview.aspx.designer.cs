public partial class Forward_Supplier_selvarobuyerview
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label LblstartTime;
    protected global::System.Web.UI.WebControls.Label LblEndTime;
    protected global::System.Web.UI.WebControls.Label LblRemainTime;
    protected global::System.Web.UI.WebControls.Label LblExtention;
    protected global::System.Web.UI.WebControls.Label LblNoofExtention;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.DropDownList ddlsupplierlist;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.LinkButton lnlNORB;
    protected global::System.Web.UI.WebControls.LinkButton lnlNOOB;
    protected global::System.Web.UI.WebControls.GridView DLNORB;
    protected global::System.Web.UI.WebControls.GridView DLNOOFONLINEBUYERS;
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.Timer Timer2;
    protected global::System.Web.UI.UpdatePanel UpOnlineAuction;
}
