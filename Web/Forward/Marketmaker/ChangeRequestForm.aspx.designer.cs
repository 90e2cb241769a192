public partial class Forward_Marketmaker_ChangeRequestForm
{
    protected global::System.Web.UI.WebControls.Label lblReqDate;
    protected global::System.Web.UI.WebControls.Label lblReqBy;
    protected global::System.Web.UI.WebControls.TextBox txtExistingCompany;
    protected global::System.Web.UI.WebControls.TextBox txtNewCompany;
    protected global::System.Web.UI.WebControls.TextBox txtloginId;
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    protected global::System.Web.UI.WebControls.TextBox txtContactPerson;
    protected global::System.Web.UI.WebControls.TextBox txtTelephoneNo;
    protected global::System.Web.UI.WebControls.TextBox txtFaxNo;
    protected global::System.Web.UI.WebControls.TextBox txtEmailAddress;
    protected global::System.Web.UI.WebControls.TextBox txtCategory;
}
