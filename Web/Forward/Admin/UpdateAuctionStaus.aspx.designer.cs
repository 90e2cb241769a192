public partial class Forward_Admin_UpdateAuctionStaus
{
    protected global::System.Web.UI.WebControls.TextBox txtauctionIdfrom;
    protected global::System.Web.UI.WebControls.TextBox txtauctionidto;
    protected global::System.Web.UI.WebControls.TextBox txtauctionid;
    protected global::System.Web.UI.WebControls.DropDownList ddlupdatestatus;
    protected global::System.Web.UI.WebControls.DropDownList ddlstatus;
}
