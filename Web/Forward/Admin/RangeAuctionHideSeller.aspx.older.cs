/*
 * Admin page for choosing whether seller names are shown for a range of auction ids. Page_Load
 * sends any request without an admin session to the logout page. The submit handler strips a
 * five-character prefix from both ids and checks the range order numerically. It then passes the
 * full ids and the dropdown position to the business object, and reports the result with a browser
 * alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer;
using BusinessLayer;
using System.Data.SqlClient;
using BussinessLayer;
public partial class Forward_Admin_RangeAuctionHideSeller : System.Web.UI.Page
{
    BLEnabledisableBidder bgetbidderdetails = new BLEnabledisableBidder();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            string i = txtAuctionIdFrom.Text.Substring(5);
            string n = txtAuctionIdTo.Text.Substring(5);
            // Equal ids pass, so a range of a single auction is accepted.
            if (Convert.ToInt32(n) >= Convert.ToInt32(i))
            {

                bgetbidderdetails.AuctionidFrom = txtAuctionIdFrom.Text.ToString();
                bgetbidderdetails.AuctionidTo = txtAuctionIdTo.Text.ToString();
                bgetbidderdetails.HideSeller = ddlhidedisplay.SelectedIndex.ToString();
                bgetbidderdetails.HideSellerName();

                // A value of "0" gets the displayed message; any other value gets the hidden
                // message.
                if (ddlhidedisplay.SelectedItem.Value.ToString() == "0")                
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Seller Name will be displayed for this auction range');</script>", false);
                }
                else 
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Seller Name will be not displayed for this auction range');</script>", false);

                }

                
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction To must be greater than auctionid From');</script>", false);
            }
            

        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction id is invalid');</script>", false);
        }
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("Adminpage.aspx");
    
    }
}
