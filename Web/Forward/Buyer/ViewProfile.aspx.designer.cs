public partial class Forward_Buyer_ViewProfile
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
    protected global::System.Web.UI.WebControls.Label lblPAN;
    protected global::System.Web.UI.WebControls.Label lblGst;
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    protected global::System.Web.UI.WebControls.Label lblDepartment;
    protected global::System.Web.UI.WebControls.ImageButton ibtnBack;
    protected global::System.Web.UI.WebControls.ImageButton ibtnUpdate;
}
