public partial class Forward_Admin_SupplierCurrencyAccept
{
    protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
}
