public partial class Forward_otpverification
{
    protected global::System.Web.UI.WebControls.Button btnresend;
    protected global::System.Web.UI.WebControls.Button btnresend0;
    protected global::System.Web.UI.WebControls.Label lblexprirydate;
    protected global::System.Web.UI.WebControls.TextBox txtMobileno;
    protected global::System.Web.UI.WebControls.TextBox txtOTP1;
    protected global::System.Web.UI.WebControls.TextBox txtOTP2;
    protected global::System.Web.UI.WebControls.TextBox txtOTP3;
    protected global::System.Web.UI.WebControls.TextBox txtOTP4;
}
