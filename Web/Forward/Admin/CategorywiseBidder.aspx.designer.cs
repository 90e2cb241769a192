public partial class Forward_Admin_CategorywiseBidder
{
    protected global::System.Web.UI.WebControls.DropDownList ddlmainCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubCategory;
    protected global::System.Web.UI.WebControls.GridView grvBidderList;
}
