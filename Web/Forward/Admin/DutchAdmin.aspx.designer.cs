public partial class Forward_Admin_DutchAdmin
{
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView gvAuctionData;
}
