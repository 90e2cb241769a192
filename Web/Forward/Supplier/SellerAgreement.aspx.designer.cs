public partial class Forward_Supplier_SellerAgreement
{
    protected global::System.Web.UI.WebControls.ImageButton btnAgree;
}
