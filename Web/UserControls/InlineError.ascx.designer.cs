public partial class UserControls_InlineError
{
    protected Zenleno.Library.Control.CustomValidationSummary customValSummary;

    protected System.Web.UI.WebControls.Panel divInlineError;
}
