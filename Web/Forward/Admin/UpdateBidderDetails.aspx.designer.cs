public partial class Forward_Admin_UpdateBidderDetails
{
    protected global::System.Web.UI.WebControls.Label lblIeBidderName;
    protected global::System.Web.UI.WebControls.Label lblBidAmount;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    protected global::System.Web.UI.WebControls.TextBox txtPin;
    protected global::System.Web.UI.WebControls.TextBox txtPhone;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtContactperson;
}
