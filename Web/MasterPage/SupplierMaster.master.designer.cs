public partial class MasterPage_SupplierMaster
{
    protected global::System.Web.UI.WebControls.Label lblname;
}
