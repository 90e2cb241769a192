public partial class MasterPage_Auction
{
    protected global::System.Web.UI.WebControls.Label Label2;
}
