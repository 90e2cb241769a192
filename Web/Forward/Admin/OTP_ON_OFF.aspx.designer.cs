public partial class Forward_Admin_OTP_ON_OFF
{
    protected global::System.Web.UI.WebControls.GridView grdkyc;
}
