/*
 * Serves as a menu page for category administration. Each link handler redirects to the admin
 * home, login, category or subcategory management page, and the page loads with no work of its
 * own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;

public partial class Forward_Admin_category : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");

    }
    /// <summary>
    /// Sends the user straight to the admin login page.
    /// </summary>
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminlogin.aspx");
    }
    protected void lblManageCategories_Click(object sender, EventArgs e)
    {
        Response.Redirect("ManageCategories.aspx");
    }
    protected void lblManageSubCategory_Click(object sender, EventArgs e)
    {
        Response.Redirect("ManageSubCategories.aspx");

    }
}
