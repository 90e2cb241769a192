/*
 * Shows a bidder the outcome of a finished auction, using the first two query-string values, by
 * position, as the auction id and a result code. On first load it fills the item description
 * through bestbidData. It then picks a heading and message from the result code: 1 is highest
 * bidder, 2 is second highest, and anything else is every other bidder, which also reveals a
 * best-bid box. The rating button forwards the auction id and description to RateAuction.aspx. The
 * best-bid button stores a parsed amount for the session's supplier id and then redirects.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Buyer_AuctionOverPreviewMultibid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels are filled only on the first GET; the button handlers later read
        // lblAuctionId.Text and lblItemDescription.Text as set here.
        if (!IsPostBack)
        {
            if (Request.QueryString.Count > 0)
            {
                // Values are read by index, not by key, so the auction id must be the first
                // query-string parameter and the result code the second, whatever their names.
                lblAuctionId.Text = Request.QueryString[0].ToString();
                bestbidData objbestbid = new bestbidData();
                objbestbid.AuctionId = lblAuctionId.Text;
                string itemdesc = objbestbid.getItemDescrition();
                lblItemDescription.Text = itemdesc;

                // A result code that is not numeric makes Convert.ToInt32 throw here; per the
                // message text, 1 means highest bidder with the reserve price not met.
                if(Convert.ToInt32(Request.QueryString[1].ToString()) == 1)
                {
                    lblRank.Text = "Congratulations!";
                    LblOtherDescription.Text = "You have been declared as the Highest Bidder as per the final Auction result.However, since the Reserve Price has not been met, your bid is subject to approval. You will have to wait for a confirmation from the seller regarding his decision to sell the item as per the terms and conditions of the Auction Catalogue. Kindly deposit the down Payment as per the terms and conditions of the Auction Catalogue.Please click on the button below to give your valuable feedback.";
                }
                else if (Convert.ToInt32(Request.QueryString[1].ToString()) == 2)
                {
                    lblRank.Text = "Second highest";
                    LblOtherDescription.Text = "You have been declared as the second highest bidder as per the final Auction result.In case the winner of the Auction defaults in completing the transaction, for reason whatsoever, the Seller may contact you for completing the transaction.Your Bidders Deposit will be refunded.";
                }
                else
                {
                    lblRank.Text= "Thank you for participating in the auction.";
                    LblOtherDescription.Text = "Your final Bid is not amongst the top two bids received at the close of the Auction as per the final Auction result.We thank your interest in this Auction and look forward to your continued participation. Your Bidders Deposit will be refunded. If you consider that present bids are unrealistic, then here is an opportunity for you to record with us your best bid.We will evaluate your offer in the post auction period and will get back to you if an opportunity exist for us to make things work in your favour.It will be our endeavour to communicate final decision as soon as possible. Please provide 30 day validity on your quote";
                    TxtBestbid.Visible = true;
                    imgbtnSubmitBest.Visible = true;
                }

                
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }
    
    protected void ibtnRateAuction_Click(object sender, ImageClickEventArgs e)
    {
        // The auction id and item description from the labels are passed on as the aucid and
        // Itemdesc query values.
        Response.Redirect("RateAuction.aspx?aucid=" + lblAuctionId.Text + "&Itemdesc=" + lblItemDescription.Text );
    }
    protected void imgbtnSubmitBest_Click(object sender, ImageClickEventArgs e)
    {
        decimal bidAmount;
        // The check compares the raw text against "0" before parsing, so "0" and anything
        // decimal.TryParse cannot read get the alert, while text such as "0.00" is not caught by
        // the string comparison.
        if (TxtBestbid.Text == "0" || !decimal.TryParse(TxtBestbid.Text, out bidAmount))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Enter valid best bid');</script>");
            return;
        }
        bestbidData objbestbid = new bestbidData();
        objbestbid.AuctionId = lblAuctionId.Text;
        // With no supplier id in session there is no buyer to record the bid against, so the user
        // goes to the index page before anything is stored.
        if (Session["Supplierid"] == null)
        {
            Response.Redirect("~/Index.aspx");
            return;
        }
        objbestbid.BidAmount = bidAmount;
        objbestbid.Buyerregid = Session["Supplierid"].ToString();
        // Both the parsed decimal (BidAmount) and the raw text (BestBid) are handed to
        // bestbidData.
        objbestbid.BestBid = TxtBestbid.Text;
        objbestbid.insertbestbid();
        // Only after insertbestbid returns does the user go to AuctionOver.aspx with fld=1.
        Response.Redirect("~/AuctionOver.aspx?fld="+1);
    }
}
