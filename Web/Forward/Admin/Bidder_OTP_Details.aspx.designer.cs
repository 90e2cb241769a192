public partial class Forward_Admin_Bidder_OTP_Details
{
    protected global::System.Web.UI.WebControls.GridView grdkyc;
    protected global::System.Web.UI.WebControls.TextBox txtdate;
}
