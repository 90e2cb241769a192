public partial class Forward_FirstLogin
{
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdchangepassword;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbfirstlogincode;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbregemail;
    protected global::System.Web.UI.WebControls.TextBox txtactivationcode;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
    protected global::System.Web.UI.WebControls.HiddenField passwordstrengthid;
    protected global::System.Web.UI.WebControls.TextBox txtemail;

    public new MasterPage_Registrationmaster Master {
        get {
            return ((MasterPage_Registrationmaster)(base.Master));
        }
    }
}
