public partial class Forward_Supplier_ManualTableheader
{
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceControls;
}
