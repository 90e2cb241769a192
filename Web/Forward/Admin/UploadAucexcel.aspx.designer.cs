public partial class Forward_Admin_UploadAucexcel
{
    protected global::System.Web.UI.WebControls.TextBox TxtRfqID;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtRfqIDcheck;
    protected global::System.Web.UI.WebControls.Button BtnDownload;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.FileUpload xlsUpload;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.Button btnUpload;
}
