/*
 * Lists the auctions for the member id held in Session["Supplierid"], fetched through
 * BusinessLayer.GetRegisteredAuctions, and shows a message panel instead when there are none.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forward_Buyer_ViewRegisteredAuctions : System.Web.UI.Page
{
    DataTable dtAuctionDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session with no entries at all is sent to Index.aspx; a session that has entries but
        // no Supplierid loads the page with nothing bound.
        if (Session.Count > 0)
        {

            if (Session["Supplierid"] != null)
            {

                bindAuctiondata();
            }
        }
        else
        {
            Response.Redirect("~/Index.aspx");
        }
    }     
    private void bindAuctiondata()
    {
        dtAuctionDetails = new DataTable();
        BusinessLayer.GetRegisteredAuctions gra = new BusinessLayer.GetRegisteredAuctions();
        // Runs only after Page_Load has confirmed Supplierid is present, so ToString is not called
        // on a missing value.
        gra.MemberId = Session["Supplierid"].ToString();
        dtAuctionDetails = gra.getActionData();
        
        // With no rows the result panel is hidden and the message panel shown, instead of binding
        // an empty grid.
        if (dtAuctionDetails.Rows.Count > 0)
        {
            gvAuctionDetails.DataSource = dtAuctionDetails;
            gvAuctionDetails.DataBind();
        }
        else
        {
            pnlResult.Visible = false;
            pnlMessage.Visible = true;
        }
    }
}
