public partial class Forward_Marketmaker_CatwiseBuyer
{
    protected global::System.Web.UI.WebControls.DropDownList ddlMainCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubcategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlBuyerType;
    protected global::System.Web.UI.WebControls.DropDownList ddlRegion;
    protected global::System.Web.UI.WebControls.ImageButton ibtnsubmit;
    protected global::System.Web.UI.WebControls.ImageButton ibtnCancel;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.LinkButton lbtnExport;
    protected global::System.Web.UI.WebControls.Panel pnlExportFile;
    protected global::System.Web.UI.WebControls.Label lblCategory;
    protected global::System.Web.UI.WebControls.Label lblRecords;
    protected global::System.Web.UI.WebControls.GridView gvBuyerDetails;
    protected global::System.Web.UI.WebControls.Image imgClose;
    protected global::System.Web.UI.WebControls.ImageButton lbtnExportExcel;
    protected global::System.Web.UI.WebControls.ImageButton lbtnExportWord;
    protected global::System.Web.UI.WebControls.Panel pnlExport;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
}
