public partial class Forward_Buyer_BidderCloseBidHistory
{
    protected global::System.Web.UI.WebControls.GridView grvBiHIstory;
}
