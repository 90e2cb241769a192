using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// Where the member pages send a visitor whose session is gone, and where sign-out leads: ends the session and
/// offers the sign-in (Index.aspx) again.
/// </summary>
public partial class IndexLogout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Abandon();
    }
}
