public partial class Forward_Admin_Counter_Offer_Report_Multi
{
    protected global::System.Web.UI.WebControls.GridView gvMultibid;
}
