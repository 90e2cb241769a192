public partial class Forward_Buyer_Catalogue_View
{
    protected global::System.Web.UI.WebControls.Label lblrfqid;
    protected global::System.Web.UI.WebControls.Literal embedLiteral;
    protected global::System.Web.UI.WebControls.CheckBox chkAggreement;
    protected global::System.Web.UI.WebControls.Label lblmsg;
}
