public partial class Forward_Marketmaker_AllCompanyDetails
{
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.GridView gvCompanyDetails;
    protected global::System.Web.UI.WebControls.Label lblTotalBuyers;
    protected global::System.Web.UI.WebControls.Label lblActiveBuyers;
}
