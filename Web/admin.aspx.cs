using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// Where the admin pages send a visitor with no admin session: on to the admin sign-in.
/// </summary>
public partial class admin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Redirect("~/Forward/Admin/AdminLogin.aspx");
    }
}
