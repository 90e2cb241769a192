public partial class Forward_Buyer_ExcelUploadWithPrebid
{
    protected global::System.Web.UI.WebControls.Label lblRFQID;
    protected global::System.Web.UI.WebControls.Label lblRFQDesc;
    protected global::System.Web.UI.WebControls.Label lblBidderName;
    protected global::System.Web.UI.WebControls.GridView gvRegisterAuction;
    protected global::System.Web.UI.WebControls.Label lblStartTime;
    protected global::System.Web.UI.WebControls.Label lblEndTime;
    protected global::System.Web.UI.WebControls.FileUpload fuExcel;
}
