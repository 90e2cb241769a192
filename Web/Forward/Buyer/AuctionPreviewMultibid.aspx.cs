/*
 * A buyer page for the supplier kept in Session["Supplierid"]. It shows that supplier's live
 * registered auctions in Repeater1, closed auctions in Repeater2, and general multi-bid messages
 * in grvMessages. bindRegisterAuctionData fetches both auction tables and binds them. It then
 * rewrites the bound labels, turning rank and bid codes into words, showing buttons and links from
 * count columns, and writing the time left. While each live item binds, its bid dropdown is filled
 * with the values that getcurrentHighest3 returns for that auction. "Bid Now" submits the selected
 * value and rebinds. A script reloads the page every 20 seconds, and two timers also rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using BusinessLayer;
public partial class Forward_Buyer_AuctionPreviewMultibid : System.Web.UI.Page
{
    /// <summary>
    /// This one instance is shared across the whole request, and its Auctionid is overwritten for
    /// each item as the repeaters bind.
    /// </summary>
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
    /// <summary>
    /// MemberId and MemberIdto are set once in bindRegisterAuctionData, and they then apply to
    /// every call that follows.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    #region Global Variables

    public int RowCount = 0;

    #endregion
    /// <summary>
    /// A new instance is created for each bid submitted in Repeater1_ItemCommand.
    /// </summary>
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Items in Repeater1 are bound from dtRegisterAuction, so item i and row i describe the same
    /// auction.
    /// </summary>
    private DataTable dtRegisterAuction, dtClosedAuctions;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This is registered on every request. The 20000 ms delay reloads the page every 20
        // seconds as a plain GET, so IsPostBack is false and the data is fetched again.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,20000);", true);
        #region Main Body

        if (!IsPostBack)
        {
            // The session needs more than one entry and a Supplierid. Otherwise Response.Redirect
            // ends the request before anything is bound.
            if (Session.Count > 1)
            {
                if (Session["Supplierid"] != null)
                {
                    AuctionMessages();
                    bindRegisterAuctionData();
                }
                else
                {
                    Response.Redirect("~/Index.aspx");
                }
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }

        #endregion


    }
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strAucId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        viewRegisterAuctions.Auctionid = strAucId;
        DataTable dt;
        if (strAucId != "")
        {
            DropDownList ddlvalues = (DropDownList)e.Row.FindControl("ddlbidvalues");
            dt = viewRegisterAuctions.getcurrentHighest3();
            ddlvalues.DataSource = dt;
            ddlvalues.DataBind();
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cell 13 is the fourth column from the right. A value of exactly 1 is shown red and
            // bold, and Convert.ToInt32 throws if the cell text is not an integer.
            if (Convert.ToInt32(e.Row.Cells[13].Text) == 1)
            {
                e.Row.Cells[13].ForeColor = System.Drawing.Color.Red;
                e.Row.Cells[13].Text = "<b>" + e.Row.Cells[13].Text + "</b>";
            }

        }

    }
    private void bindget3highest()
    {
        dtRegisterAuction = new DataTable();

        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        int cnt = dtRegisterAuction.Rows.Count;


    }
    private void bindRegisterAuctionData()
    {

        dtRegisterAuction = new DataTable();

        if (Session.Count > 0)
        {
            if (Session["Supplierid"] != null)
            {
                // The same session value is stored both as a string and as an int, and
                // Convert.ToInt32 throws if it is not numeric.
                viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                viewRegisterAuctions.MemberIdto = Convert.ToInt32(Session["Supplierid"].ToString());
            }
            else
            {
                // Response.Redirect ends the request, so the fetches below run only when the
                // supplier id is present.
                Response.Redirect("~/Indexlogout.aspx");
            }
        }
        else
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        dtClosedAuctions = new DataTable();
        dtClosedAuctions = viewRegisterAuctions.getClosedAuctionsDetails();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        // If there are no closed auctions, Repeater2 is not bound again and none of its labels are
        // rewritten.
        if (dtClosedAuctions.Rows.Count > 0)
        {
            Repeater2.DataSource = dtClosedAuctions;


            Repeater2.DataBind();
            // These passes run after DataBind, so each label holds its bound value as text and the
            // checks compare exact strings. A rank of "0" becomes "No bid yet".
            for (int j = 0; j < Repeater2.Items.Count; j++)
            {
                RepeaterItem ritem = Repeater2.Items[j];

                Label lblRank = (Label)ritem.FindControl("lblRank");
                LinkButton lnkBestBid = (LinkButton)ritem.FindControl("lnkBestBid");


                string str = lblRank.Text;
                if (str == "0")
                {
                    lblRank.Text = "No bid yet";
                    lblRank.Font.Bold = true;

                }
            }
            for (int j = 0; j < Repeater2.Items.Count; j++)
            {
                RepeaterItem ritem = Repeater2.Items[j];
                Label lblRank = (Label)ritem.FindControl("lblRank");


                string str = lblRank.Text;
                // A rank of "1" becomes "Winner" in goldenrod. Repeater2_ItemCommand turns
                // "Winner" back into "1" before building the report URL.
                if (str == "1")
                {
                    lblRank.Text = "Winner";
                    lblRank.Font.Bold = true;
                    lblRank.ForeColor = System.Drawing.Color.DarkGoldenrod;

                }
            }
            for (int j = 0; j < Repeater2.Items.Count; j++)
            {
                RepeaterItem ritem = Repeater2.Items[j];
                Label lblmybid = (Label)ritem.FindControl("lblMyBid");


                string str = lblmybid.Text;
                // Only the exact text "0.0" counts as no bid, so a value formatted as "0" or
                // "0.00" is shown unchanged.
                if (str == "0.0")
                {
                    lblmybid.Text = "No bid";
                    lblmybid.Font.Bold = true;

                }
            }
            for (int j = 0; j < Repeater2.Items.Count; j++)
            {
                RepeaterItem ritem = Repeater2.Items[j];
                Label lblRank = (Label)ritem.FindControl("lblRank");


                string str = lblRank.Text;
                if (str == "0")
                {
                    lblRank.Text = "No bid";
                    lblRank.Font.Bold = true;

                }
            }
        }
        if (dtRegisterAuction.Rows.Count > 0)
        {
            Repeater1.DataSource = dtRegisterAuction;
            Repeater1.DataBind();

            // Live auctions get the same treatment: "0.0" for my bid becomes "No Bid yet".
            for (int i = 0; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem ritem = Repeater1.Items[i];
                Label lblmybid = (Label)ritem.FindControl("lblMyBid");
                string str = lblmybid.Text;
                if (str == "0.0")
                {
                    lblmybid.Text = "No Bid yet";
                    lblmybid.Font.Bold = true;
                }
            }
            for (int i = 0; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem ritem = Repeater1.Items[i];
                Label lblRank = (Label)ritem.FindControl("lblRank");
                string str = lblRank.Text;
                // A leading rank of "1" is shown in red and "0" is replaced by text. Any other
                // rank is left as a number.
                if (str == "1")
                {
                    lblRank.ForeColor = System.Drawing.Color.Red;
                }
                else if (str == "0")
                {
                    lblRank.Text = "No Bid yet";
                    lblRank.Font.Bold = true;

                }
            }
            for (int i = 0; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem ritem = Repeater1.Items[i];
                Label lblEndTime = (Label)ritem.FindControl("lblEndTime");
                string str = lblEndTime.Text;
                // Row i supplies the count columns for item i. A nonzero count shows the matching
                // control, and a zero count leaves it as the markup declares.
                if (dtRegisterAuction.Rows[i]["cntEndtime"].ToString() != "0")
                {
                    Button bidin = (Button)ritem.FindControl("btnBidNow");
                    bidin.Visible = true;
                }
                if (dtRegisterAuction.Rows[i]["cntForumCutOffDate"].ToString() != "0")
                {
                    LinkButton lnkfor = (LinkButton)ritem.FindControl("lnkforum");
                    lnkfor.Visible = true;
                }
                if (dtRegisterAuction.Rows[i]["cntPreBidCutOffTime"].ToString() != "0")
                {
                    LinkButton lnkprebid = (LinkButton)ritem.FindControl("lnkprebid");
                    lnkprebid.Visible = true;
                }
                // Convert.ToDateTime parses with the current culture and throws a FormatException
                // on text it cannot read.
                if (lblEndTime.Text != "")
                {
                    DateTime dt = System.DateTime.Now;
                    DateTime dttime = new DateTime();
                    dttime = Convert.ToDateTime(lblEndTime.Text);
                    // The time left is the end time minus the server's current time. For example,
                    // 2 days 3 hours 5 minutes 10 seconds left gives TotalHours of 51.09, which
                    // prints as "51 Hours: 5 Mins: 10 Secs".
                    TimeSpan time = dttime.Subtract(dt);
                    string ti = (int)time.TotalHours + " Hours: " + time.Minutes + " Mins: " + time.Seconds + " Secs";
                    Label lblTime = (Label)ritem.FindControl("lblTime");
                    lblTime.Text = ti;
                    if (time.Hours <= 0 && time.Minutes < 1 && time.Seconds <= 59)
                    {
                        RepeaterItem ritem1 = Repeater1.Items[i];
                        Label lblTime2 = (Label)ritem1.FindControl("lblTime");
                    }
                    // All parts of a TimeSpan share its sign, so once the end time has passed
                    // every part is zero or below and the bid button is hidden.
                    if (time.Days <= 0 && time.Hours <= 0 && time.Minutes <= 0 && time.Seconds <= 0)
                    {
                        Button bidin = (Button)ritem.FindControl("btnBidNow");
                        bidin.Visible = false;
                    }
                    i++;
                }
            }
            // This pass writes the same time-left text into lblTime1 and hides the bid button once
            // the auction has ended.
            for (int i = 1; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem ritem = Repeater1.Items[i];
                Label lblEndTime = (Label)ritem.FindControl("lblEndTime");
                string str = lblEndTime.Text;
                if (lblEndTime.Text != "")
                {
                    DateTime dt = System.DateTime.Now;
                    DateTime dttime = new DateTime();
                    dttime = Convert.ToDateTime(lblEndTime.Text);
                    TimeSpan time = dttime.Subtract(dt);

                    string ti = (int)time.TotalHours + " Hours: " + time.Minutes + " Mins: " + time.Seconds + " Secs";
                    if (time.Hours <= 0 && time.Minutes < 1 && time.Seconds <= 59)
                    {
                        RepeaterItem ritem1 = Repeater1.Items[i];
                        Label lblTime2 = (Label)ritem1.FindControl("lblTime");
                    }
                    if (time.Days <= 0 && time.Hours <= 0 && time.Minutes <= 0 && time.Seconds <= 0)
                    {
                        Button bidin = (Button)ritem.FindControl("btnBidNow");
                        bidin.Visible = false;
                    }
                    Label lblTime1 = (Label)ritem.FindControl("lblTime1");
                    lblTime1.Text = ti;
                    i++;
                }

            }

        }

    }
    /// <summary>
    /// The messages are numbered in reverse, so the first row gets the highest number. Any
    /// exception is caught, and the grid is then left unbound.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            dt = auctionViewOnlinePreview.GetMultiBidAuctionMessages();
            DataColumn dc = new DataColumn("MsgCnt");
            dt.Columns.Add(dc);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // With 3 messages, rows 0, 1 and 2 get "Message 3 :", "Message 2 :" and
                    // "Message 1 :", in bold.
                    dt.Rows[i]["MsgCnt"] = "<b>" + "Message " + (dt.Rows.Count - i) + " :" + "</b>";
                }
            }
            grvMessages.DataSource = dt;
            grvMessages.DataBind();
        }
        catch (Exception ex)
        {

        }
    }
    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {


    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The auction preview opens in a new browser window, and the auction id is taken from the
        // link's text.
        if (e.CommandName == "AuctionID")
        {

            LinkButton lnkAuctionId = (LinkButton)Repeater1.Items[e.Item.ItemIndex].FindControl("lnkAuctionId");
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<script type=""text/javascript"">");
            sb.Append("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=" + lnkAuctionId.Text + "\");");
            sb.Append(@"</script>");

            ClientScript.RegisterStartupScript(this.GetType(), "script", sb.ToString());
        }
        if (e.CommandName == "Bid Now")
        {


            int index = e.Item.ItemIndex;
            RepeaterItem item = Repeater1.Items[e.Item.ItemIndex];


            DropDownList ddlValues = (DropDownList)Repeater1.Items[e.Item.ItemIndex].FindControl("ddlbidvalues0");
            double price = Convert.ToDouble(ddlValues.SelectedValue);
            LinkButton lnkAucId = (LinkButton)item.FindControl("lnkAuctionId");
            getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = lnkAucId.Text;
            // The client address comes from the request and the buyer id from the session; both
            // are stored with the bid.
            getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
            getAuctionBiddingDetails.Bidamount = Convert.ToDouble(price.ToString());
            getAuctionBiddingDetails.insertBuyerBidValues();
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Bid submitted successfully');</script>");
            // Rebinding after the bid makes ranks, bids and times reflect it in the same response.
            bindRegisterAuctionData();

        }
    }
    protected void Repeater1_Load(object sender, EventArgs e)
    {

    }
    protected void Repeater1_DataBinding(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The bid dropdown of each item is filled with the values for that item's auction, and items
    /// with an empty auctionid are skipped.
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        string strAucId = Convert.ToString(DataBinder.Eval(e.Item.DataItem, "auctionid"));
        viewRegisterAuctions.Auctionid = strAucId;
        DataTable dt;
        if (strAucId != "")
        {
            DropDownList ddlvalues = (DropDownList)e.Item.FindControl("ddlbidvalues0");
            dt = viewRegisterAuctions.getcurrentHighest3();
            ddlvalues.DataSource = dt;
            ddlvalues.DataBind();
        }

    }
    /// <summary>
    /// Each tick rebinds the live and closed lists, which refreshes ranks and the time left.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        bindRegisterAuctionData();
    }
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        bindRegisterAuctionData();
    }
    /// <summary>
    /// The same auction-id preview as in Repeater1 is provided here for closed auctions.
    /// </summary>
    protected void Repeater2_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {

            LinkButton lnkAuctionId = (LinkButton)Repeater2.Items[e.Item.ItemIndex].FindControl("lnkAuctionId");
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<script type=""text/javascript"">");
            sb.Append("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=" + lnkAuctionId.Text + "\");");
            sb.Append(@"</script>");

            ClientScript.RegisterStartupScript(this.GetType(), "script", sb.ToString());
        }
        if (e.CommandName == "Best Bid")
        {
            RepeaterItem item = Repeater2.Items[e.Item.ItemIndex];

            LinkButton lnkBestBid = (LinkButton)Repeater2.Items[e.Item.ItemIndex].FindControl("lnkBestBid");
            LinkButton lnkAucId = (LinkButton)item.FindControl("lnkAuctionId");
            Label lblRank = (Label)item.FindControl("lblRank");
            // The label shows "Winner" for rank 1, so it is set back to "1" here and the URL
            // carries a numeric rank.
            if (lblRank.Text == "Winner")
            {
                lblRank.Text = "1";
            }
            string q = "AuctionOverPreviewMultibid.aspx?AuctionId=" + lnkAucId.Text + "&Rank=" + lblRank.Text;
            // The report opens in a 900 by 650 popup, and the final true argument makes
            // ScriptManager add the script tags itself.
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Repeater2, typeof(Repeater), "Auction", "window.open('" + q + "','','height=650px, width=900px,status= no, resizable= no, scrollbars=yes, toolbar=no,location=no,menubar=no');", true);

        }
    }
}
