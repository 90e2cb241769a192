public partial class Forward_Supplier_InprogressEventListofPG
{
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
