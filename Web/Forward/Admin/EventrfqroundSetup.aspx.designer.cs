public partial class Forward_Admin_EventrfqroundSetup
{
    protected global::System.Web.UI.WebControls.DropDownList ddlrfqid;
    protected global::System.Web.UI.WebControls.GridView grvevent;
    protected global::System.Web.UI.WebControls.Label lblrfqdesc;
    protected global::System.Web.UI.WebControls.TextBox txtauctionfrom;
    protected global::System.Web.UI.WebControls.TextBox txtauctionto;
    protected global::System.Web.UI.WebControls.TextBox txteventid;
    protected global::System.Web.UI.WebControls.TextBox txtround;
}
