public partial class Forward_Admin_BuyerAuctionkyc
{
    protected global::System.Web.UI.WebControls.DropDownList ddleventid;
    protected global::System.Web.UI.WebControls.DropDownList ddlrfq;
    protected global::System.Web.UI.WebControls.DropDownList ddlbuyername;
    protected global::System.Web.UI.WebControls.TextBox txtrfq;
    protected global::System.Web.UI.WebControls.TextBox txtgst;
    protected global::System.Web.UI.WebControls.DropDownList ddllocation;
    protected global::System.Web.UI.WebControls.TextBox txtprnnu;
    protected global::System.Web.UI.WebControls.DropDownList ddlpricestatus;
    protected global::System.Web.UI.WebControls.DropDownList ddlradecision;
    protected global::System.Web.UI.WebControls.TextBox txtpoapproval;
    protected global::System.Web.UI.WebControls.DropDownList ddlstatus;
    protected global::System.Web.UI.WebControls.TextBox txtqty;
    protected global::System.Web.UI.WebControls.TextBox txtvender;
    protected global::System.Web.UI.WebControls.DropDownList ddllocalcentral;
    protected global::System.Web.UI.WebControls.TextBox txtrmk;
    protected global::System.Web.UI.WebControls.TextBox txtinvoice;
    protected global::System.Web.UI.WebControls.TextBox txtranegoprice;
    protected global::System.Web.UI.WebControls.TextBox txtsynisecharges;
    protected global::System.Web.UI.WebControls.TextBox txtpostra;
    protected global::System.Web.UI.WebControls.TextBox txtpercentage;
    protected global::System.Web.UI.WebControls.TextBox txtllp;
    protected global::System.Web.UI.WebControls.TextBox txttenure;
    protected global::System.Web.UI.WebControls.TextBox txtsbp;
    protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlyear;
    protected global::System.Web.UI.WebControls.DropDownList ddlmonth;
    protected global::System.Web.UI.WebControls.GridView grvrfqdata;
    protected global::System.Web.UI.WebControls.FileUpload fileUploadExcel;
    protected global::System.Web.UI.WebControls.TextBox txtsearchrfqid;
}
