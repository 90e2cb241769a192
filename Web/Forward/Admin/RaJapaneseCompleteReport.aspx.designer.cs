public partial class Forward_Admin_RaJapaneseCompleteReport
{
    protected global::System.Web.UI.WebControls.DropDownList ddlSellerName;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Label lblstartdatetime;
    protected global::System.Web.UI.WebControls.Label Labelbldescriptionl1;
    protected global::System.Web.UI.WebControls.TextBox txtPreferredDateTime;
    protected global::System.Web.UI.WebControls.DropDownList ddlsearchkey;
    protected global::System.Web.UI.WebControls.Label lbllotno;
    protected global::System.Web.UI.WebControls.Label lblquanity;
    protected global::System.Web.UI.WebControls.Label lbluom;
    protected global::System.Web.UI.WebControls.Label lblLocation;
    protected global::System.Web.UI.WebControls.Label lblbidincremantLabel1;
}
