/*
 * Shows one auction's details to a signed-in user and lets them withdraw it. On the first request
 * the page reads the auction id from the session value "auctionidurl". It fills the labels from
 * item, percent-flag, hide-quantity and tax queries. It also keeps the item name, description and
 * start time in ViewState. Withdrawal, photo and modify actions instead take the id from the
 * "AuctionId" query-string value. The EventArgs overload of btnDelete_Click calls AuctionDeletion,
 * which runs SendMails for each buyer row and then SendMailToSeller. The seller mail reads
 * ViewState, so it relies on a first request that found a detail row.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BussinessLayer;
using BusinessLayer;

public partial class Forward_Buyer_AuctionDetails : System.Web.UI.Page
{
    /// <summary>
    /// One instance is shared by the page's methods; each one sets AuctionId before calling a
    /// query, so the id used is whichever was set last.
    /// </summary>
    BusinessLayer.AuctionItemDetailsPreview auctionItemDetailsPreview = new BusinessLayer.AuctionItemDetailsPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Response.Redirect(string) ends the response, so a visitor without "uid" in the
                // session never reaches the binding calls.
                if (Session["uid"] == null)
                {
                    Response.Redirect("~/admin.aspx");
                }
                BindauctionItemDetails();
                GetAuctionBuyersCount();
            }
        }
        catch (Exception)
        {
        }
    }

    public void GetAuctionBuyersCount()
    {
        DataTable dt = new DataTable();
        auctionItemDetailsPreview.GetAuctionBuyersCount();
    }
    public void BindauctionItemDetails()
    {
        BLAuctionItemUpdate BO = new BLAuctionItemUpdate();
        // Only an empty string stops binding here, leaving every label at its markup default.
        if (Session["auctionidurl"].ToString() == "")
        {
            return;
        }

        auctionItemDetailsPreview.AuctionId = Session["auctionidurl"].ToString();
        BO.AuctionId = Session["auctionidurl"].ToString();

        DataTable dt1 = new DataTable();
        // Only the first cell of the first row is read. A trimmed value of "%" puts "%" in the
        // unit labels beside the opening bid, bid increment and reserve price; any other value
        // leaves their markup text.
        dt1 = BO.GetPercentVal();
        if (dt1.Rows[0][0].ToString().Trim() == "%")
        {
            lblopVal.Text = "%";
            lblBival.Text = "%";
            lblResval.Text = "%";
        }

        DataTable dthideqty = BO.gethideqtystatus();
        // "0" shows the quantity and its caption; any other value, such as "1", hides both.
        if (dthideqty.Rows[0][0].ToString() == "0")
        {
            lblQuantity.Visible = true;
            lblqt.Visible = true;

        }
        else
        {
            lblQuantity.Visible = false;
            lblqt.Visible = false;
        }

        DataTable dt = new DataTable();
        dt = auctionItemDetailsPreview.BindAAuctionItemDetails();

        // The id label is filled even when no detail row comes back, while the other labels stay
        // empty.
        lblAuctionId.Text = Session["auctionidurl"].ToString();
        if (dt.Rows.Count > 0)
        {
            lblSellerName.Text = dt.Rows[0]["icname"].ToString();
            lblDescription.Text = dt.Rows[0]["Description"].ToString();
            // These ViewState entries outlive the request and are read by SendMailToSeller on a
            // later postback.
            ViewState["ItemName"] = dt.Rows[0]["ItemName"].ToString();
            ViewState["Description"] = dt.Rows[0]["Description"].ToString();
            ViewState["StartTime"] = dt.Rows[0]["StartTime"].ToString();
            lblItemCategory.Text = dt.Rows[0]["SubCatDesc"].ToString();
            // Only a trimmed "Y" shows YES; anything else, including an empty value, shows NO.
            if (dt.Rows[0]["ItemUse"].ToString().Trim() == "Y")
            {
                lblUseOfItem.Text = "YES";
            }
            else
            {
                lblUseOfItem.Text = "NO";
            }
            lblLocation.Text = dt.Rows[0]["Location"].ToString();
            lblSize.Text = dt.Rows[0]["Size"].ToString();
            lblWeight.Text = dt.Rows[0]["Weight"].ToString();
            lblQuantity.Text = dt.Rows[0]["Quantity"].ToString();
            lblUnitOfMeasurement.Text = dt.Rows[0]["UnitOfMeasurement"].ToString();
            lblReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();
            lblOpeningBid.Text = dt.Rows[0]["OpeningPrice"].ToString();
            lblBidIncrement.Text = dt.Rows[0]["BidIncrement"].ToString();
        }
        DataTable dt2 = new DataTable();
        // The tax grid is bound whether or not a detail row was found, using the same AuctionId
        // set above.
        dt2 = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        grvAucTaxDetails.DataSource = dt2;
        grvAucTaxDetails.DataBind();
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            AuctionDeletion();
        }
        catch (Exception)
        {
        }
    }
    public void AuctionDeletion()
    {
        DataTable dt = new DataTable();
        // The id comes from the query string, not the session id used for display, and overwrites
        // the shared AuctionId.
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionItemDetailsPreview.GetAuctionBuyersIDS();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                SendMails(dt.Rows[i]["EMailAddress"].ToString(), dt.Rows[i]["Username"].ToString(), dt.Rows[i]["ICNAME"].ToString());
            }
        }

        // The seller mail goes out after the buyer loop, even when there are no buyer rows.
        SendMailToSeller(Request.QueryString["AuctionId"].ToString());
    }

    public void SendMailToSeller(string AuctionId)
    {
        BussinessLayer.SendMail Mail = new BussinessLayer.SendMail();

        string strBody;
        DataTable dt = new DataTable();
        auctionItemDetailsPreview.AuctionId = AuctionId;
        dt = auctionItemDetailsPreview.GetAuctionSellerDetails();
        if (dt.Rows.Count > 0)
        {
            // The body combines the seller row's UserName and ICNAME with the item name and
            // description saved in ViewState during the first load.
            strBody = Mail.GetMailSellerBodyWithNoImg(dt.Rows[0]["UserName"].ToString(), Request.QueryString["AuctionId"].ToString(), dt.Rows[0]["ICNAME"].ToString(),
                                          ViewState["ItemName"].ToString(), ViewState["Description"].ToString()).ToString();

            // Arguments are the seller's address, the sender, an empty third value, the body and
            // the subject "Auction withdrawn".
            Mail.sendNoImgEmail(dt.Rows[0]["EMailAddress"].ToString(), "admin@auctions.example", "", strBody, "Auction withdrawn");
        }
    }
    public void ImpMailWithImages(string ItemName, string StartTime, string IELoginName, string Username)
    {
    }
    public void SendMails(string EmailId, string UserName, string ICNAME)
    {
    }

    protected void btnModify_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AuctionItemDetailsUpdate.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString());
    }

    protected void btnDelete_Click(object sender, ImageClickEventArgs e)
    {

    }
    protected void lnkphoto_Click(object sender, EventArgs e)
    {
        // The target page receives the id under the name "Auctionid".
        Response.Redirect("AuctionPhotosPreview.aspx?Auctionid=" + Request.QueryString["AuctionId"].ToString());
    }

}
