public partial class Forward_Buyer_SubmitmultilinePrebid
{
    protected global::System.Web.UI.WebControls.GridView gvData;
}
