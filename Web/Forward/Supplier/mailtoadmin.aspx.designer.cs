public partial class Forward_Supplier_mailtoadmin
{
    protected global::System.Web.UI.WebControls.Label lblaucid;
    protected global::System.Web.UI.WebControls.TextBox txtmailsubject;
    protected global::System.Web.UI.WebControls.TextBox txtmailbody;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.ImageButton ibtnsend;
}
