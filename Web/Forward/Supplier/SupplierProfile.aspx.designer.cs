public partial class Forward_Supplier_SupplierProfile
{
    protected global::System.Web.UI.WebControls.Label lblCompanyname;
    protected global::System.Web.UI.WebControls.Label lblCompanyOf;
    protected global::System.Web.UI.WebControls.Label lblEmailAddress;
    protected global::System.Web.UI.WebControls.Label lblAddressLine1;
    protected global::System.Web.UI.WebControls.Label lblAddressLine2;
    protected global::System.Web.UI.WebControls.Label lblCity;
    protected global::System.Web.UI.WebControls.Label lblPincode;
    protected global::System.Web.UI.WebControls.Label lblCountry;
    protected global::System.Web.UI.WebControls.Label lblState;
    protected global::System.Web.UI.WebControls.Label lblPhoneNo;
    protected global::System.Web.UI.WebControls.Label lblFax;
    protected global::System.Web.UI.WebControls.Label lblMobileNo;
    protected global::System.Web.UI.WebControls.Label lblMajorProductRange;
    protected global::System.Web.UI.WebControls.Label lblAnnualTurnover;
    protected global::System.Web.UI.WebControls.Label lblCurrency;
    protected global::System.Web.UI.WebControls.Label lblNoofEmployees;
    protected global::System.Web.UI.WebControls.Label lblCompanyProfile;
    protected global::System.Web.UI.WebControls.Label lblMajorCutomers;
    protected global::System.Web.UI.WebControls.Label lblMajorAwards;
    protected global::System.Web.UI.WebControls.Label lblBankers;
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    protected global::System.Web.UI.WebControls.Label lblDepartment;
}
