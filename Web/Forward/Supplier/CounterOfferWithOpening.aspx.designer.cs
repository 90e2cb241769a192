public partial class Forward_Supplier_CounterOfferWithOpening
{
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.Label Lblofficer;
    protected global::System.Web.UI.WebControls.GridView gvMultibid;
}
