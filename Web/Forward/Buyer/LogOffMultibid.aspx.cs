/*
 * When the query string has closeevent=1, records the bidder as logged out of multibid through the
 * business layer, then turns off caching and ends the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessLayer;

public partial class Forward_Buyer_LogOffMultibid : System.Web.UI.Page 
{
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any other closeevent value leaves the page doing nothing.
        if (Request.QueryString["closeevent"].ToString() == Convert.ToString(1))
        {
            // Must run before the session is cleared, because it reads the Supplierid session
            // value.
            SetLoggedoutMultibid();
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.Now);
            Session.Abandon();
            Session.Clear();
            Session.RemoveAll();
            return;
        }
    }

    public void SetLoggedoutMultibid()
    {
        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
        string uid = Session["Supplierid"].ToString();
        getAuctionBiddingDetails.buyeridlogoff = Convert.ToInt32(uid.ToString());
        getAuctionBiddingDetails.setLoggedOutMultibid();
    }
}
