/*
 * Admin page that collects a "from" and a "to" auction id and redirects to
 * DisplayAuctionReport.aspx, passing both as the query string values auctionIdFrom and
 * auctionIdTo. Page_Load sends the user to the logout page on the first request when no admin id
 * is in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Forward_Admin_DisposalAuctionEventCatalogue : System.Web.UI.Page
{
    protected Label lblaucFrom;
    protected TextBox txtAucidFrom;
    protected Label lblaucTo;
    protected TextBox txtAucidTo;
    protected ImageButton ImgbtnSubmit;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception ex)
        { }
    }


    protected void ImgbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The redirect happens only when both boxes are non-empty; otherwise the click does
            // nothing. The values are appended to the URL exactly as typed.
            if (txtAucidFrom.Text.ToString() != string.Empty && txtAucidTo.Text.ToString() != string.Empty)
            {
                Response.Redirect("DisplayAuctionReport.aspx?auctionIdFrom=" + txtAucidFrom.Text.ToString() + "&auctionIdTo=" + txtAucidTo.Text.ToString());
            }
        }
        catch (Exception ex)
        { }
    }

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
