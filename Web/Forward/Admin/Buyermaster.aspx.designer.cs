public partial class Forward_Admin_Buyermaster
{
    protected global::System.Web.UI.WebControls.TextBox txtBuyerName;
    protected global::System.Web.UI.WebControls.TextBox txtMobileNo;
    protected global::System.Web.UI.WebControls.TextBox txtMailId;
    protected global::System.Web.UI.WebControls.TextBox txtdept;
    protected global::System.Web.UI.WebControls.TextBox txtcostcenter;
    protected global::System.Web.UI.WebControls.GridView gvBuyerDetails;
}
