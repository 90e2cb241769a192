public partial class Forward_Buyer_CommonMessage
{
    protected global::System.Web.UI.WebControls.GridView grvMessages;
}
