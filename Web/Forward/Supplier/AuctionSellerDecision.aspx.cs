/*
 * Shows a seller a thank-you and next-step message picked by an opinion code in the query string,
 * records that code against the auction, and sends the seller on to the rating page. The query
 * string is read by position, not by name: index 0 carries the auction id and index 1 the opinion
 * code.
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
using System.Data.SqlClient;

public partial class Forward_Supplier_AuctionSellerDecision : System.Web.UI.Page
{
    /// <summary>
    /// Runs only on the first request and only when the second query-string value is non-empty;
    /// indexing position 1 throws ArgumentOutOfRangeException when fewer than two values are
    /// present. Codes other than "Y", "conf" and "rej" leave the labels as they are and record
    /// nothing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        BusinessLayer.GetAuctionDeatails gad = new GetAuctionDeatails();

        if (!IsPostBack && Request.QueryString[1].ToString() != "")
        {
            if (Request.QueryString[1].ToString() == "Y")
            {
                LblThanx.Text = "Thank you for your Acceptance !";
                LblDecision.Text = "You are now requested to complete the transaction after receiving an email from us specifying the final result and the detailed instructions for completing the payment procedures for the sale of your item. Please click on the link below to give your valuable feedback.";
                gad.AuctionId = Request.QueryString[0].ToString();
                gad.Opinion = Request.QueryString[1].ToString();
                // InsertOpinion works from the AuctionId and Opinion just assigned, so both are
                // set before the call.
                gad.InsertOpinion();
            }
            else if (Request.QueryString[1].ToString() == "conf")
            {
                // "conf" and "rej" show the same two texts; only the stored opinion code differs.
                LblThanx.Text = "Thank you for holding an auction !";
                LblDecision.Text = "You are now requested to send us a confirmation after receiving an email from us, regarding your final decision to sell the item Please click on the link below to give your valuable feedback.";
                gad.AuctionId = Request.QueryString[0].ToString();
                gad.Opinion = Request.QueryString[1].ToString();
                gad.InsertOpinion();
            }
            else if (Request.QueryString[1].ToString() == "rej")
            {
                LblThanx.Text = "Thank you for holding an auction !";
                LblDecision.Text = "You are now requested to send us a confirmation after receiving an email from us, regarding your final decision to sell the item Please click on the link below to give your valuable feedback.";
                gad.AuctionId = Request.QueryString[0].ToString();
                gad.Opinion = Request.QueryString[1].ToString();
                gad.InsertOpinion();
            }
        }
    }

    protected void ibtnRateAuction_Click(object sender, ImageClickEventArgs e)
    {
        // The positional auction id goes out as the aucid parameter; an empty id leaves the user
        // on this page.
        if (Request.QueryString[0].ToString() != "")
        {
            Response.Redirect("RateAuction.aspx?aucid=" + Request.QueryString[0].ToString());
        }
    }
}
