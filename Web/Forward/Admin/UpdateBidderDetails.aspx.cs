/*
 * Shows the best bid for the auction given by the Auctionid query value and lets an admin edit the
 * bidder's contact details. On first request, Page_Load fills the form from row 0 of
 * GetBestBidreport. Submit copies the edited boxes into a new BLPostOnlineLinks keyed by the same
 * query value and calls UpdateBidderdetails.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Net.Configuration;
using System.Net.Mail;
using System.Drawing.Imaging;
using BussinessLayer;
using BusinessLayer;


public partial class Forward_Admin_UpdateBidderDetails : System.Web.UI.Page
{
    BusinessLayer.BLPostOnlineLinks objpostonlinelinks;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so GetBidderdetails does not run when the
        // session is missing.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!IsPostBack)
        {
            GetBidderdetails();
        }
    }
    private void GetBidderdetails()
    {
        objpostonlinelinks = new BusinessLayer.BLPostOnlineLinks();
        // A missing Auctionid makes ToString throw, and an empty report makes Rows[0] throw;
        // neither is caught in this class.
        objpostonlinelinks.AucId = Request.QueryString["Auctionid"].ToString();
        DataTable dt = new DataTable();
        dt = objpostonlinelinks.GetBestBidreport();
        // The bidder-name label shows the AuctionId column, and txtName is filled from icname.
        this.lblIeBidderName.Text = dt.Rows[0]["AuctionId"].ToString();
        this.lblBidAmount.Text= dt.Rows[0]["bidamount"].ToString();
        this.txtName.Text   = dt.Rows[0]["icname"].ToString();
        this.txtAddress.Text = dt.Rows[0]["Address"].ToString();
        this.txtCity.Text = dt.Rows[0]["City"].ToString();
        this.txtPin.Text = dt.Rows[0]["Pin"].ToString();
        this.txtPhone.Text = dt.Rows[0]["Phone"].ToString();
        this.txtFax.Text = dt.Rows[0]["Fax"].ToString();
        this.txtEmail.Text = dt.Rows[0]["Email"].ToString();
        this.txtContactperson.Text = dt.Rows[0]["Name"].ToString();

    }
    private void UpdateBidderdetails()
    {
        objpostonlinelinks = new BusinessLayer.BLPostOnlineLinks();
        objpostonlinelinks.AucId = Request.QueryString["Auctionid"].ToString();
        // txtName, loaded from icname, is saved as IebidderName, and txtContactperson, loaded from
        // Name, is saved as Name, mirroring the load mapping.
        objpostonlinelinks.IebidderName = this.txtName.Text.ToString();
        objpostonlinelinks.Name = this.txtContactperson.Text.ToString();
        objpostonlinelinks.Address = this.txtAddress.Text.ToString();
        objpostonlinelinks.City = this.txtCity.Text.ToString();
        objpostonlinelinks.Pin = this.txtPin.Text.ToString();
        objpostonlinelinks.Phone = this.txtPhone.Text.ToString();
        objpostonlinelinks.Fax = this.txtFax.Text.ToString();
        objpostonlinelinks.Email = this.txtEmail.Text.ToString();
        // No message is shown after saving, and any exception goes up to the page unhandled.
        objpostonlinelinks.UpdateBidderdetails();
    }
    protected void imgbtnSubmitDetails_Click(object sender, ImageClickEventArgs e)
    {
        UpdateBidderdetails();
    }
}
