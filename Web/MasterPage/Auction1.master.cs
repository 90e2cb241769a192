/*
 * Hands three of the master's controls to content pages: the inline error control, the
 * current-page label and the main form, each looked up by ID on every access.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class MasterPage_Auction1 : System.Web.UI.MasterPage
{
    public UserControls_InlineError InlineError
    {
        get
        {
            // FindControl returns null when no child has this ID, and the cast passes that null
            // through; a control of another type would throw InvalidCastException.
            return (UserControls_InlineError)FindControl("ucInlineError");
        }
    }
    public Label CurrentPage
    {
        get
        {
            return (Label)FindControl("lblCurrent");
        }
    }
    public HtmlForm MasterForm
    {
        get
        {
            return (HtmlForm)FindControl("mainForm");
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
