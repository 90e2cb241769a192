using System;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class MasterPage_Auction : System.Web.UI.MasterPage
{
    public UserControls_InlineError InlineError
    {
        get { return (UserControls_InlineError)FindControl("ucInlineError"); }
    }

    public Label CurrentPage
    {
        get { return (Label)FindControl("lblCurrent"); }
    }

    public HtmlForm MasterfaadminForm
    {
        get { return (HtmlForm)FindControl("mainForm"); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The sign-in check runs on every request; the name label and header binding
        // run only on the first GET.
        if (Session["uid"] == null && Session["adminid"] == null)
        {
            Response.Redirect("~/indexLogout.aspx");
        }

        if(!IsPostBack)
        {
            // A signed-in member (uid) or admin (adminid, the admin pages under this master) has access.
            // UserName only chooses the label text.
            if (Session["uid"] != null || Session["adminid"] != null)
            {
                if (Session["UserName"] != null)
                {
                    Label2.Text = Session["UserName"].ToString();
                }
                else
                {
                    // A signed-in uid with no UserName is shown as "admin".
                    Label2.Text = "admin";
                }
            }
            else
            {
                Response.Redirect("~/indexLogout.aspx");
            }

            this.Page.Header.DataBind();
        }
    }
}
