public partial class Forward_Admin_MemberReports
{
    protected global::System.Web.UI.WebControls.TextBox DateTextBox;
    protected global::System.Web.UI.WebControls.GridView grvMemberList;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
}
