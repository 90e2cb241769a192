/*
 * Serves as the buyer's landing page. On the first load it sends sessions with no entries to the
 * logout page, and SetPageValues has no work to do. Each link handler redirects to one buyer page,
 * and both the open-lots and open-multiple-lots links lead to the same multibid page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessLayer;
using tenderauction;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI.WebControls.WebParts;

public class Forward_Homepage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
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

    /// <summary>
    /// Exposes the master page as Forward_Buyer_BuyerMaster. The cast throws if the page is hosted
    /// by a different master type.
    /// </summary>
    public Forward_Buyer_BuyerMaster Master
    {
        get { return (Forward_Buyer_BuyerMaster)base.Master; }
    }

    #endregion
    BusinessLayer.BLHomePageInformation bLHomePageInformation = new BusinessLayer.BLHomePageInformation();
   
    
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
                Response.Redirect("~/indexlogout.aspx");
            }

        }
    }

    public void SetPageValues()
    {       
    }

    

    /// <summary>
    /// Goes to the same page as lblOpenMultiplelots_Click.
    /// </summary>
    protected void lblOPenLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("buyer/multibid.aspx");
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"..\indexlogout.aspx");
    }

    protected void lblCloseLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("buyer/checkbuyerscreen2.aspx");
    }
    /// <summary>
    /// The change-password link opens the profile view page rather than a dedicated password page.
    /// </summary>
    protected void lblChangePassword_Click(object sender, EventArgs e)
    {
        Response.Redirect("buyer/viewprofile.aspx");
    }
    protected void lblOpenMultiplelots_Click(object sender, EventArgs e)
    {
        Response.Redirect("buyer/multibid.aspx");
    }



}
