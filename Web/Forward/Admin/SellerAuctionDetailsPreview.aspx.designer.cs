public partial class Forward_Admin_SellerAuctionDetailsPreview
{
    protected global::System.Web.UI.WebControls.Label lblEmd;
    protected global::System.Web.UI.WebControls.TextBox txtemd;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.DropDownList ddlAuctionType;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lblContactPerson;
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.Label lblCity;
    protected global::System.Web.UI.WebControls.Label lblPin;
    protected global::System.Web.UI.WebControls.Label lblState;
    protected global::System.Web.UI.WebControls.Label lblPhone;
    protected global::System.Web.UI.WebControls.Label lblEmailAddress;
    protected global::System.Web.UI.WebControls.TextBox txtAucdate;
    protected global::System.Web.UI.WebControls.DropDownList ddlHours;
    protected global::System.Web.UI.WebControls.DropDownList ddlMin;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmPm;
    protected global::System.Web.UI.WebControls.TextBox txtaucEndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlendhrs;
    protected global::System.Web.UI.WebControls.DropDownList ddlendmin;
    protected global::System.Web.UI.WebControls.DropDownList ddlendAP;
    protected global::System.Web.UI.WebControls.Label lblAuctionItemDesc;
    protected global::System.Web.UI.WebControls.TextBox txtPrebidUpto;
    protected global::System.Web.UI.WebControls.Label lbldisplay1;
    protected global::System.Web.UI.WebControls.Label lblblb;
    protected global::System.Web.UI.WebControls.RadioButton rbtnotbidYes;
    protected global::System.Web.UI.WebControls.RadioButton rbthsNo;
    protected global::System.Web.UI.WebControls.RadioButton rbthsYes;
    protected global::System.Web.UI.WebControls.Label lblErrorMsg;
}
