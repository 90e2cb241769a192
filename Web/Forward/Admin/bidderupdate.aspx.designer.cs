public partial class Forward_Admin_bidderupdate
{
    protected global::System.Web.UI.WebControls.DropDownList ddlregion;
    protected global::System.Web.UI.WebControls.DropDownList ddlstate;
    protected global::System.Web.UI.WebControls.DropDownList ddltypeofbidder;
    protected global::System.Web.UI.WebControls.Label lblloginid;
    protected global::System.Web.UI.WebControls.Label lblpassword;
    protected global::System.Web.UI.WebControls.TextBox txtcity;
    protected global::System.Web.UI.WebControls.TextBox txtcompname;
    protected global::System.Web.UI.WebControls.TextBox txtcontactperson;
    protected global::System.Web.UI.WebControls.TextBox txtemailid;
    protected global::System.Web.UI.WebControls.TextBox txtfax;
    protected global::System.Web.UI.WebControls.TextBox txtgodoadd;
    protected global::System.Web.UI.WebControls.TextBox txtmatdesc;
    protected global::System.Web.UI.WebControls.TextBox txtmobile;
    protected global::System.Web.UI.WebControls.TextBox txtoffadd;
    protected global::System.Web.UI.WebControls.TextBox txtphone;
    protected global::System.Web.UI.WebControls.TextBox txtpinzip;
}
