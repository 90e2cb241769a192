public partial class Forward_Buyer_PrebidMultilineSubmit
{
    protected global::System.Web.UI.WebControls.GridView gvData;
}
