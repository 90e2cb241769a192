/*
 * The page takes an auction ID range and a yes/no choice and passes them in the query string to
 * DAEreport.aspx. Before redirecting, it clears a set of report session values. Page_Load sends
 * sessions without "adminid" to the logout page, but it checks only on the first request, not on
 * postbacks.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Admin_DaeReportMirazo : System.Web.UI.Page
{
    #region Profile Property
    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    #region Page Load Event
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!Page.IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    // Response.Redirect with one argument ends the request by throwing
                    // ThreadAbortException. The catch below receives it, but the runtime raises it
                    // again when the catch ends, so the redirect still stops the page.
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Nulls twelve per-report session entries. imgbtnSubmit_Click calls this right before it
    /// redirects to DAEreport.aspx.
    /// </summary>
    private void ClearSessionvariable()
    {
        Session["auctionId"] = null;
        Session["description"] = null;
        Session["qty"] = null;
        Session["uom"] = null;
        Session["openingprice"] = null;
        Session["reserveprice"] = null;
        Session["maxbidamount"] = null;
        Session["totalmaxbidamount"] = null;
        Session["hbidvsrprice"] = null;
        Session["biddername1"] = null;
        Session["secondhbid"] = null;
        Session["biddername2"] = null;
    }
    #endregion

    #region Submit Button Event

    protected void imgbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        ClearSessionvariable();
        // The text box values go into the URL without encoding. "yes" carries the dropdown's
        // zero-based SelectedIndex, not its value: picking the second item gives yes=1.
        Response.Redirect("DAEreport.aspx?AuctionIdFrom=" + txtAuctionIdFrom.Text.ToString() + "&AuctionIdTo=" + txtAuctionIdTo.Text.ToString() + "&yes=" + ddlYesNo.SelectedIndex.ToString());
    }
    #endregion

    protected void ddlYesNo_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
