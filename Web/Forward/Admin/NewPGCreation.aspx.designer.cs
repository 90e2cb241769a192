public partial class Forward_Admin_NewPGCreation
{
    protected global::System.Web.UI.WebControls.TextBox txtloginid;
    protected global::System.Web.UI.WebControls.TextBox txtname;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trdoc;
    protected global::System.Web.UI.WebControls.Label lbldoc;
    protected global::System.Web.UI.WebControls.TextBox txtpassword;
    protected global::System.Web.UI.WebControls.TextBox txtconfirmpass;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdconfirmpass;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdpassword;
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
