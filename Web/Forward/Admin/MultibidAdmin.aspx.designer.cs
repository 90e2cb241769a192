public partial class Forward_Admin_MultibidAdmin
{
    protected global::System.Web.UI.WebControls.DropDownList GridView1ShowHideColumns;
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.DropDownList ddlpgname;
    protected global::System.Web.UI.WebControls.GridView gvAuctionData;
}
