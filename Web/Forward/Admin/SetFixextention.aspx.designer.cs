public partial class Forward_Admin_SetFixextention
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
    protected global::System.Web.UI.WebControls.TextBox txtnoofext;
}
