public partial class Forward_Admin_mycurrentbidhideon
{
    protected global::System.Web.UI.WebControls.Label currentstatus;
    protected global::System.Web.UI.WebControls.TextBox txtrfqid;
}
