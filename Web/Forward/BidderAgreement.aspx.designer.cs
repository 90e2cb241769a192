public partial class Forward_BidderAgreement
{
    protected global::System.Web.UI.WebControls.TextBox TxtAgreement;
}
