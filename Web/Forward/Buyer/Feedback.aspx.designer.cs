public partial class Forward_Buyer_Feedback
{
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtEmailId;
    protected global::System.Web.UI.WebControls.DropDownList ddlMailFor;
    protected global::System.Web.UI.WebControls.DropDownList ddlLayout;
    protected global::System.Web.UI.WebControls.DropDownList ddlGeneralContent;
    protected global::System.Web.UI.WebControls.DropDownList ddlResponseTime;
    protected global::System.Web.UI.WebControls.TextBox txtSpecificModule;
    protected global::System.Web.UI.WebControls.TextBox txtSpecificCategory;
    protected global::System.Web.UI.WebControls.TextBox txtAnyOtherFeedback;
    protected global::AjaxControlToolkit.ModalPopupExtender modelpopMsg;
}
