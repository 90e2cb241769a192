public partial class Forward_Supplier_Requestedauctionpreview
{
    protected global::System.Web.UI.WebControls.Label lblmessage;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblmessage;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbldata;
    protected global::System.Web.UI.WebControls.GridView grvRequsted;
}
