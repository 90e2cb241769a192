public partial class Forward_Admin_ViewBuyerLoginDetails
{
    protected global::System.Web.UI.WebControls.GridView gvBuyerLoginDetails;
}
