/*
 * Tells a bidder how they placed in a closed auction and, if they were outside the top two, takes
 * a best-bid offer. The auction id, item description and rank are read from the first three
 * query-string values by position, so their names do not matter. Rank 1 and rank 2 each get their
 * own message, and any other integer gets a thank-you text plus the best-bid box and button. The
 * other handlers read the id and description back from the labels, decoding them first. The offer
 * is saved with the session's "Supplierid" before redirecting.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Buyer_AuctionOverPreview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Values are HTML-encoded for display; later handlers HtmlDecode the label text to
            // recover the raw query-string value.
            lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString[0].ToString());
            lblItemDescription.Text = HttpUtility.HtmlEncode(Request.QueryString[1].ToString());
            
            // The third value must parse as an integer; Convert.ToInt32 throws FormatException
            // otherwise.
            if (Convert.ToInt32(Request.QueryString[2].ToString()) == 1)
            {
                lblRank.Text = "Congratulations!";
                LblOtherDescription.Text = "You have been declared as the Highest Bidder as per the final Auction result." +
                                            "However, since the Reserve Price has not been met, your bid is subject to approval. " +
                                            "You will have to wait for a confirmation from the seller regarding his decision to " +
                                            "sell the item as per the terms and conditions of the Auction Catalogue. " +
                                            "Kindly deposit the down Payment as per the terms and conditions of the Auction Catalogue." +
                                            "Please click on the button below to give your valuable feedback.";
            }
            else if (Convert.ToInt32(Request.QueryString[2].ToString()) == 2)
            {
                lblRank.Text = "Second highest";
                LblOtherDescription.Text = "You have been declared as the second highest bidder as per the final Auction result." +
                                           "In case the winner of the Auction defaults in completing the transaction, for reason whatsoever, " +
                                           "the Seller may contact you for completing the transaction." +
                                            "Your Bidders Deposit will be refunded.";
            }
            else
            {
                lblRank.Text = "Thank you for participating in the auction.";
                LblOtherDescription.Text = "Your final Bid is not amongst the top two bids received at the close of the Auction as per the final Auction result." +
                                           "We thank your interest in this Auction and look forward to your continued participation. " +
                                           "Your Bidders Deposit will be refunded. If you consider that present bids are unrealistic, then here is an opportunity for you to record with us your best bid." +
                                           "We will evaluate your offer in the post auction period and will get back to you if an opportunity exist for us to make things work in your favour." +
                                           "It will be our endeavour to communicate final decision as soon as possible. " +
                                           "Please provide 30 day validity on your quote";
                // These controls become visible only on this branch, and Visible persists in
                // ViewState, so the submit button works on the postback.
                TxtBestbid.Visible = true;
                imgbtnSubmitBest.Visible = true;

            }
        }
    }
    protected void ibtnRateAuction_Click(object sender, ImageClickEventArgs e)
    {
        // Decoding and then URL-encoding turns a label text such as "A&amp;B" into "A&B" and then
        // "A%26B".
        Response.Redirect("RateAuction.aspx?aucid=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(lblAuctionId.Text)) + "&Itemdesc=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(lblItemDescription.Text)));
    }
    protected void imgbtnSubmitBest_Click(object sender, ImageClickEventArgs e)
    {
        decimal bestBidAmount;
        // "abc", "0" and "-5" fail this check, show an alert and save nothing, while "1500.50"
        // passes; parsing uses the server's current culture.
        if (!decimal.TryParse(TxtBestbid.Text, out bestBidAmount) || bestBidAmount <= 0)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Enter valid best bid');</script>");
            return;
        }
        BusinessLayer.bestbidData BO = new BusinessLayer.bestbidData();
        BO.AuctionId = HttpUtility.HtmlDecode(lblAuctionId.Text);
        BO.BidAmount = bestBidAmount;
        BO.Buyerregid = Session["Supplierid"].ToString();
        // Both the parsed amount and the raw text typed by the bidder are passed to the business
        // object.
        BO.BestBid = TxtBestbid.Text;

        BO.insertbestbid();
        // The redirect goes to the site-root page with "fld=1", since the integer is concatenated
        // into the string.
        Response.Redirect("~/AuctionOver.aspx?fld=" + 1);
    }
}
