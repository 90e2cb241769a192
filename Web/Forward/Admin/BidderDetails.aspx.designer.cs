public partial class Forward_Admin_BidderDetails
{
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
    protected global::System.Web.UI.WebControls.Label lblactivebiddercount;
    protected global::System.Web.UI.WebControls.Label lbltotalbiddercount;

    public new MasterPage_Auction Master
    {
        get { return ((MasterPage_Auction)(base.Master)); }
    }
}
