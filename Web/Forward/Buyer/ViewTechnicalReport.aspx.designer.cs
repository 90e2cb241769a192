public partial class Forward_Buyer_ViewTechnicalReport
{
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.LinkButton lbtndownload;
    protected global::System.Web.UI.WebControls.Panel pnlDownloadFile;
}
