/*
 * Admin page with a text box, a submit button and a report viewer. On the first request with an
 * admin session, Page_Load gives the button a client onclick that returns the result of CheckBlank
 * for the text box. The postback then proceeds only when that script returns true. Without a
 * session the page redirects to the logout page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Forward_Admin_SingleConsolatedReport : System.Web.UI.Page
{
    protected ScriptManager ScriptManager1;
    protected Label Label1;
    protected TextBox TextBox1;
    protected Button btnsubmit;
    protected Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                #region SessionChecking
                if (Session["adminid"] != null)
                {
                    // ClientID is used because it is the id the text box actually renders with,
                    // which naming containers may prefix.
                    btnsubmit.Attributes.Add("onclick", "return CheckBlank('" + TextBox1.ClientID + "');");
                }
                else
                {
                    Response.Redirect("adminlogout.aspx");
                }
                #endregion
            }
        }
        catch (Exception)
        { }
    }

    #region Events
    protected void btnsubmit_click(object sender, EventArgs e)
    {

    }

    #endregion
    #region [To handle the session]
    /// <summary>
    /// Typed accessors that cast the base Profile and ApplicationInstance to the site's own types.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }
    #endregion
}
