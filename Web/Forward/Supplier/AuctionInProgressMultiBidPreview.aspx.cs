/*
 * Shows a supplier the auctions registered to the buyer account in session, with a countdown for
 * each auction and its high bids, plus a numbered list of auction messages. On first load the page
 * checks Session["Buyerid"], builds the messages grid, then binds Repeater1. Binding raises
 * Repeater1_ItemDataBound once per auction, which fills that row's bids DataList through the
 * shared auctionMultiBidPreview object. Timer ticks rebind the repeater, and a startup script
 * reloads the page every 20 seconds, so countdowns are recomputed from DateTime.Now on each load.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Supplier_AuctionInProgressMultiBidPreview : System.Web.UI.Page
{
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    /// <summary>
    /// Each pass of the first loop in BindRegisteredAuctions overwrites this, so after binding it
    /// holds the high bids of the last listed auction only.
    /// </summary>
    DataTable dtBiddersBid = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // This is registered on every request, postbacks included; 20000 ms makes the browser
            // reload the page 20 seconds after each load, which keeps the countdown labels
            // current.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,20000);", true);

            // The Buyerid check runs only on the first request; postbacks and timer ticks go
            // straight to their handlers without it.
            if (!IsPostBack)
            {
                if (Session["Buyerid"] != null)
                {
                    AuctionMessages();
                    BindRegisteredAuctions();
                }
                else
                {
                    Response.Redirect("~/Index.aspx");
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// binding registered auctions for user
    /// </summary>
    public void BindRegisteredAuctions()
    {

        // Session["Buyerid"] must hold an integer string here; on the first-load path its presence
        // is checked before this call.
        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        Repeater1.DataSource = auctionInProgressPreview.GetRegisteredAuctionDetails();
        Repeater1.DataBind();
        // Each item's lnkAuctionId text is written into auctionMultiBidPreview before fetching, so
        // that object is left holding the last auction's id.
        for (int j = 0; j < Repeater1.Items.Count; j++)
        {
            RepeaterItem myrepeaterItem = Repeater1.Items[j];

            LinkButton lnkAuctionId = (LinkButton)myrepeaterItem.FindControl("lnkAuctionId");
            string gg = lnkAuctionId.Text;
            auctionMultiBidPreview.AuctionId = lnkAuctionId.Text;

            dtBiddersBid = auctionMultiBidPreview.GetHighBiddersBids();
        }
        #region starttime endtime
        // The extra i++ in the body moves the index on by two after an item with an end time. With
        // four timed items, lblTime is filled on items 0 and 2, and the loop below, which starts
        // at 1, fills lblTime1 on items 1 and 3. An item with an empty end time moves the index on
        // by one.
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            RepeaterItem myrepeaterItem = Repeater1.Items[i];
            Label lblEndTime = (Label)myrepeaterItem.FindControl("lblEndTime");
            string lblTime1 = lblEndTime.Text;
            if (lblEndTime.Text != "")
            {
                DateTime startTime = DateTime.Now;

                DateTime endTime = new DateTime();
                endTime = Convert.ToDateTime(lblEndTime.Text);
                // Remaining time is end minus now. For an end 2 h 5 min 30 s away the text is "2
                // Hours: 5 Mins: 30 Secs". An end in the past gives negative parts, since the int
                // cast truncates TotalHours toward zero.
                TimeSpan timeDiff = endTime.Subtract(startTime);
                string temp = ((int)timeDiff.TotalHours).ToString() + " Hours: " + timeDiff.Minutes.ToString() + " Mins: " + timeDiff.Seconds.ToString() + " Secs";

                Label lblTime = (Label)myrepeaterItem.FindControl("lblTime");
                lblTime.Text = temp;

                i++;
            }
        }
        for (int j = 1; j < Repeater1.Items.Count; j++)
        {
            RepeaterItem myrepeaterItem1 = Repeater1.Items[j];
            Label lblEndTime = (Label)myrepeaterItem1.FindControl("lblEndTime");
            string lblTime1 = lblEndTime.Text;
            if (lblEndTime.Text != "")
            {
                DateTime startTime = DateTime.Now;
                DateTime endTime = new DateTime();
                endTime = Convert.ToDateTime(lblEndTime.Text);
                TimeSpan timeDiff = endTime.Subtract(startTime);
                string temp = ((int)timeDiff.TotalHours).ToString() + " Hours: " + timeDiff.Minutes.ToString() + " Mins: " + timeDiff.Seconds.ToString() + " Secs";

                Label lblTime = (Label)myrepeaterItem1.FindControl("lblTime1");
                lblTime.Text = temp;
                j++;
            }
        }
        #endregion starttime endtime
    }
    /// <summary>
    /// binding auction message details
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dtAuctionMessages = new DataTable();
            dtAuctionMessages = auctionViewOnlinePreview.GetMultiBidAuctionMessages();
            // The column is added before the row check, so the grid has a MsgCnt field even when
            // no messages come back.
            DataColumn MsgCnt = new DataColumn("MsgCnt");
            dtAuctionMessages.Columns.Add(MsgCnt);
            if (dtAuctionMessages.Rows.Count > 0)
            {
                for (int i = 0; i < dtAuctionMessages.Rows.Count; i++)
                {
                    // Numbers count down from the row total: with 3 rows, row 0 shows "Message 3"
                    // and row 2 shows "Message 1".
                    dtAuctionMessages.Rows[i]["MsgCnt"] = "<b>Message " + (dtAuctionMessages.Rows.Count - i) + " :</b>";
                }
            }
            grvMessages.DataSource = dtAuctionMessages;
            grvMessages.DataBind();
        }
        catch (Exception ex)
        { }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            LinkButton lnkAuctionId1 = (LinkButton)Repeater1.Items[e.Item.ItemIndex].FindControl("lnkAuctionId");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            // The auction id from the clicked row's link text goes into the query string of a page
            // opened in a new browser window.
            sb.Append("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=" + lnkAuctionId1.Text + "\");");
            sb.Append("</script>");
            ClientScript.RegisterStartupScript(this.GetType(), "script", sb.ToString());
        }
    }
    protected void Repeater1_DataBinding(object sender, EventArgs e)
    {

    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

        DataTable dsBidDetails;
        string auid = Convert.ToString(DataBinder.Eval(e.Item.DataItem, "auctionid"));
        // The shared auctionMultiBidPreview is set before the blank check, so the object keeps
        // this row's id even when it is empty.
        auctionMultiBidPreview.AuctionId = auid;
        if (auid.ToString() != "")
        {
            DataList dlBiddersBids = (DataList)e.Item.FindControl("ddlbidvalues0");
            dsBidDetails = auctionMultiBidPreview.GetHighBiddersBids();
            dlBiddersBids.DataSource = dsBidDetails;
            // When there are no bids, a one-row table with bidamount and icname both set to 0 is
            // bound instead, so the DataList shows a zero row rather than nothing.
            if (dsBidDetails.Rows.Count == 0)
            {
                DataTable dt = new DataTable();

                DataColumn dtColumn = new DataColumn();
                dtColumn.DataType = System.Type.GetType("System.String");
                dtColumn.ColumnName = "bidamount";

                dt.Columns.Add(dtColumn);

                DataColumn dtColumn1 = new DataColumn();
                dtColumn1.DataType = System.Type.GetType("System.String");
                dtColumn1.ColumnName = "icname";

                dt.Columns.Add(dtColumn1);

                DataRow dr = dt.NewRow();
                dr["bidamount"] = 0;
                dr["icname"] = 0;
                dt.Rows.Add(dr);

                dlBiddersBids.DataSource = dt;
            }
            dlBiddersBids.DataBind();
        }
    }
    protected void Repeater1_Load(object sender, EventArgs e)
    {

    }
}
