public partial class Forward_Buyer_EditProfile
{
    protected global::System.Web.UI.WebControls.DropDownList ddlCounrty;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;
    protected global::System.Web.UI.WebControls.DropDownList ddlState;
    protected global::System.Web.UI.WebControls.Label lblCompanyName;
    protected global::System.Web.UI.WebControls.Label lblLoginId;
    protected global::System.Web.UI.WebControls.Label lblLoginName;
    protected global::System.Web.UI.WebControls.Label lblPasswordMessage;
    protected global::System.Web.UI.WebControls.Label lblRegisterAs;
    protected global::System.Web.UI.WebControls.Panel pnlExport;
    protected global::System.Web.UI.WebControls.TextBox txtAddress1;
    protected global::System.Web.UI.WebControls.TextBox txtAddress2;
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    protected global::System.Web.UI.WebControls.TextBox txtDepartment;
    protected global::System.Web.UI.WebControls.TextBox txtEmailAddress;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.WebControls.TextBox txtGSTNo;
    protected global::System.Web.UI.WebControls.TextBox txtGroupOf;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
    protected global::System.Web.UI.WebControls.TextBox txtPan;
    protected global::System.Web.UI.WebControls.TextBox txtYourName;
    protected global::System.Web.UI.WebControls.TextBox txtmobileNo;
    protected global::System.Web.UI.WebControls.TextBox txtphoneno;
    protected global::System.Web.UI.WebControls.TextBox txtpincode;
}
