public partial class Forward_Admin_ManageMessages
{
    protected global::System.Web.UI.WebControls.ImageButton ibtnUpdate;
    protected global::System.Web.UI.WebControls.ImageButton ibtnAddMessage;
    protected global::System.Web.UI.WebControls.GridView grvMessages;
    protected global::System.Web.UI.WebControls.ImageButton ibtnCancel;
    protected global::System.Web.UI.WebControls.ImageButton ibtnSearch;
}
