public partial class Forward_Admin_Agrrement
{
    protected global::System.Web.UI.WebControls.TextBox TxtAgreement;
}
