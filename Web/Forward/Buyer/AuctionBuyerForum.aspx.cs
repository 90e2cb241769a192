/*
 * Shows the details of one auction to a signed-in bidder and lets them send a forum question about
 * it. On the first request, Page_Load copies the AuctionID query value into lblAuctionId, then
 * either loads the auction through setPagevalues or redirects to Index.aspx when
 * Session["Supplierid"] is missing. lblAuctionId is the shared state: setPagevalues and
 * inserBuyerForumQuestion both read the auction id from it, and postbacks keep its text through
 * view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Buyer_AuctionBuyerForum : System.Web.UI.Page
{
    #region private class object and variables

    BuyerAuctionForum buyerAuctionForum;
    DataTable dtForum;

    #endregion

    #region >>>>>>>>>>>>>>>>>>>>>>>>>>>>  Events <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<

    #region >>>>>>>>>>>>>>>>>>>>>>>>>>>>  Page_Load <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<

    /// <summary>
    /// Page load event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing AuctionID leaves the label empty, so the lookup and any later question use
            // an empty id.
            if (Request.QueryString["AuctionID"] != null)
            {
                // The label holds the HTML-encoded value, and that encoded text is the AuctionId
                // later sent to BuyerAuctionForum.
                lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionID"].ToString());
            }

            if (Session["Supplierid"] != null)
            {
                setPagevalues();
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }

    #endregion

    #region >>>>>>>>>>>>>>>>>>>>>>>  ibtnSubmit_Click  <<<<<<<<<<<<<<<<<<<<<<<<

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        inserBuyerForumQuestion();
    }

    #endregion


    #endregion

    #region >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>  User defined Functions  <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<

    /// <summary>
    /// Inserts the buyer forum question.
    /// </summary>
    private void inserBuyerForumQuestion()
    {
        if (Session["Supplierid"] == null)
        {
            // Response.Redirect ends the request here, so the Session read below is never reached
            // with a null session.
            Response.Redirect("~/Index.aspx");
        }

        #region Variables initialization

        buyerAuctionForum = new BuyerAuctionForum();

        buyerAuctionForum.AuctionId = lblAuctionId.Text.ToString();
        buyerAuctionForum.BuyerSellerId = Session["Supplierid"].ToString(); // the bidder's id is kept as Supplierid (Home.aspx)
        buyerAuctionForum.Message = txtQuestion.Text.ToString();
        buyerAuctionForum.Enabled = "N";
        buyerAuctionForum.Parent = "0";
        buyerAuctionForum.Subject = txtSubject.Text.ToString();
        // Any state other than rbtnSeller checked sends the question to Admin.
        if (rbtnSeller.Checked)
        {
            buyerAuctionForum.AddressTo = "Seller";
        }
        else
        {
            buyerAuctionForum.AddressTo = "Admin";
        }

        #endregion

        buyerAuctionForum.insertForumQuestion();
        // Set only after the insert returns; an exception from the insert leaves the message
        // unchanged.
        lblMessage.Text = "Your Question has been sent.";
    }

    /// <summary>
    /// Method to set the Page's Values.
    /// </summary>
    private void setPagevalues()
    {
        #region Variables initialization

        dtForum = new DataTable();
        buyerAuctionForum = new BuyerAuctionForum();

        #endregion

        buyerAuctionForum.AuctionId = lblAuctionId.Text.ToString();

        dtForum = buyerAuctionForum.getBuyerForumDetails();
        // With no rows the fields stay blank and lbtnPostQuestion keeps its markup visibility.
        if (dtForum.Rows.Count > 0)
        {
            txtAuctionDesc.Text = dtForum.Rows[0]["ItemName"].ToString();
            lblStartDate.Text = dtForum.Rows[0]["StartTime"].ToString();
            DateTime auctionStartDate;
            DateTime auctionEndDate;

            // DateTime.Parse uses the current culture and throws on text it cannot read.
            auctionStartDate = DateTime.Parse(dtForum.Rows[0]["StartTime"].ToString());
            auctionEndDate = DateTime.Parse(dtForum.Rows[0]["EndTime"].ToString());

            // DateTime.Today is midnight. A start at 10:00 today still counts as later, so the
            // button shows; a start at 23:00 yesterday hides it.
            if (auctionStartDate > DateTime.Today && DateTime.Today <= auctionEndDate)
            {
                lbtnPostQuestion.Visible = true;
            }
            else
            {
                lbtnPostQuestion.Visible = false;
            }
        }
    }
    #endregion
}
