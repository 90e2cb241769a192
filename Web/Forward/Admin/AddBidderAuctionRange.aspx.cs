/*
 * Admin page that turns a typed auction id range into query-string values for AddBidders.aspx. A
 * visitor with no admin session is redirected to the logout page, and the back button returns to
 * the admin home page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Configuration;
using System.Net.Mail;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Management;

public partial class Forward_Admin_AddBidderAuctionRange : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");

        }
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {

        // Both boxes are only trimmed before being joined in, so an empty box gives an empty
        // Auctionid or ToauctionId value.
        Response.Redirect("AddBidders.aspx?Auctionid="+txtFromAuctionId.Text.Trim()+"&ToauctionId="+txtToAuctionId.Text.Trim()+"");

    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
