public partial class Forward_Admin_UpdateAuctionDetails
{
    protected global::System.Web.UI.WebControls.TextBox txtfromaucid;

    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;

    protected global::System.Web.UI.WebControls.TextBox txttoaucid;

    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;

    protected global::System.Web.UI.WebControls.Button btnsubmit;

    protected global::System.Web.UI.WebControls.Button btnExport;

    protected global::System.Web.UI.WebControls.FileUpload xlsUpload;

    protected global::System.Web.UI.WebControls.Label lblMessage;

    protected global::System.Web.UI.WebControls.Button btnUpload;
}
