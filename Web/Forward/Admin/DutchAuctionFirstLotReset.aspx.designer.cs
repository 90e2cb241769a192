public partial class Forward_Admin_DutchAuctionFirstLotReset
{
    protected global::System.Web.UI.HtmlControls.HtmlTable tbdetails;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionidFrom;
    protected global::System.Web.UI.WebControls.GridView gvAucList;
    protected global::System.Web.UI.WebControls.Label lblauctionid;
    protected global::System.Web.UI.WebControls.TextBox txtContatDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlHourst;
    protected global::System.Web.UI.WebControls.DropDownList ddlMinSt;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmPmSt;
    protected global::System.Web.UI.WebControls.TextBox txtfirstdist;
    protected global::System.Web.UI.WebControls.TextBox TxtDist;
    protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
}
