public partial class Forward_Marketmaker_Default
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
