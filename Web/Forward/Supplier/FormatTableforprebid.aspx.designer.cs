public partial class Forward_Supplier_FormatTableforprebid
{
    protected global::System.Web.UI.WebControls.TextBox txtAuctionid;
}
