/*
 * Serves as the supplier's landing page. On the first load it sends sessions with no entries to
 * the logout page, and SetPageValues has no work to do. Each link handler redirects to one
 * supplier page, and the open-lots link goes to a static .htm page. Before the upload link
 * redirects, it rewrites the "PurchasingGroupId" session value as a string.
 */
using BusinessLayer;
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using supplierauction;
using AuctionDAO;
using System.Web.SessionState;
using System.Web.Profile;

public class Forward_HomepageSupplier : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Any session entry at all passes this check. It does not look for a particular login
            // key.
            if (Session.Count > 0)
            {
                SetPageValues();
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }

        }
    }

    public void SetPageValues()
    {
    }


    protected void lblOPenLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/multibiding.htm");
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {        
        Response.Redirect(@"..\indexlogout.aspx");
    }

    protected void lblCloseLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/AuctionType2.aspx");
    }
    protected void lblChangePassword_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/SupplierProfile.aspx");
    }
    /// <summary>
    /// Leads to the seller agreement page.
    /// </summary>
    protected void lblUploadAuction_Click(object sender, EventArgs e)
    {

        string ab;
        // Convert.ToString turns a missing key (null) into "" and a stored number such as 12 into
        // "12".
        ab = Convert.ToString(Session["PurchasingGroupId"]);
        // Context.Session is the same session as Page.Session, so the key is overwritten in place.
        // A missing key therefore becomes "", and the agreement page always finds a string under
        // this key.
        Context.Session["PurchasingGroupId"] = ab;
        Response.Redirect("supplier/selleragreement.aspx");
         
    }

    #region Properties

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }


    #endregion

    protected void lblAuctionReport_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/AuctionBidTimeStampByDate.aspx");
    }

    protected void lblRequestedAuction_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/Requestedauctionpreview.aspx");
    }
    
    protected void lblRegisteredAuction_Click(object sender, EventArgs e)
    {
        Response.Redirect("supplier/ViewRegisteredAuction.aspx");
    }

}
