public partial class BuyerRegistration
{
    protected global::System.Web.UI.WebControls.Label lblSubCategories;
    protected global::System.Web.UI.WebControls.GridView gvSubCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlMainCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;
    protected global::System.Web.UI.WebControls.DropDownList ddlImports;
    protected global::System.Web.UI.WebControls.DropDownList ddlPurchase;
    protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtMajorImports;
    protected global::System.Web.UI.WebControls.TextBox txtMajorCategories;
    protected global::System.Web.UI.WebControls.TextBox txtIENumber;
    protected global::System.Web.UI.WebControls.TextBox txtLocationPlant;
    protected global::System.Web.UI.WebControls.TextBox txtPaymentterms;
    protected global::System.Web.UI.WebControls.TextBox txtHead;
    protected global::System.Web.UI.WebControls.TextBox txtPhone;
    protected global::System.Web.UI.WebControls.TextBox txtLSTNo;
    protected global::System.Web.UI.WebControls.TextBox txtCST;
    protected global::System.Web.UI.WebControls.TextBox txtVATNO;
    protected global::System.Web.UI.WebControls.TextBox txtPANNo;
    protected global::System.Web.UI.WebControls.TextBox txtECCRegistration;
    protected global::System.Web.UI.WebControls.TextBox txtBankName;
    protected global::System.Web.UI.WebControls.TextBox txtBankerAddress;
    protected global::System.Web.UI.WebControls.TextBox txtName1;
    protected global::System.Web.UI.WebControls.TextBox txtDesignation1;
    protected global::System.Web.UI.WebControls.TextBox txtMobile1;
    protected global::System.Web.UI.WebControls.TextBox txtEmail1;
    protected global::System.Web.UI.WebControls.TextBox txtFax1;
    protected global::System.Web.UI.WebControls.TextBox txtName2;
    protected global::System.Web.UI.WebControls.TextBox txtDesignation2;
    protected global::System.Web.UI.WebControls.TextBox txtMobile2;
    protected global::System.Web.UI.WebControls.TextBox txtEmail2;
    protected global::System.Web.UI.WebControls.TextBox txtFax2;
    protected global::System.Web.UI.WebControls.TextBox txtName3;
    protected global::System.Web.UI.WebControls.TextBox txtDesignation3;
    protected global::System.Web.UI.WebControls.TextBox txtMobile3;
    protected global::System.Web.UI.WebControls.TextBox txtEmail3;
    protected global::System.Web.UI.WebControls.TextBox txtFax3;
    protected global::System.Web.UI.WebControls.TextBox txtExciseNo;
    protected global::System.Web.UI.WebControls.GridView grvaddedcats;
    protected global::System.Web.UI.WebControls.ImageButton ibtnRemove;

    public new MasterPage_registerbuyer Master {
        get {
            return ((MasterPage_registerbuyer)(base.Master));
        }
    }
}
