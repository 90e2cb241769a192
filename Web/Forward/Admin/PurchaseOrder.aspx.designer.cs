public partial class Forward_Admin_PurchaseOrder
{
    protected global::System.Web.UI.WebControls.Label lblaucdate1;
    protected global::System.Web.UI.WebControls.Label lblCustomerName;
    protected global::System.Web.UI.WebControls.Label lbladdress;
    protected global::System.Web.UI.WebControls.Label lblKindAttn;
    protected global::System.Web.UI.WebControls.Label lblcity;
    protected global::System.Web.UI.WebControls.Label lblpin;
    protected global::System.Web.UI.WebControls.Label lblState;
    protected global::System.Web.UI.WebControls.Label lblcountry;
    protected global::System.Web.UI.WebControls.Label lblsub1;
    protected global::System.Web.UI.WebControls.Label lblsub2;
    protected global::System.Web.UI.WebControls.Label lbldescmatrial;
    protected global::System.Web.UI.WebControls.Label lblQty;
}
