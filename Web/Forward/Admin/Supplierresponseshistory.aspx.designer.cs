public partial class Forward_Admin_Supplierresponseshistory
{
    protected global::System.Web.UI.WebControls.TextBox txtrfq;
    protected global::System.Web.UI.WebControls.GridView gvrmailresponse;
}
