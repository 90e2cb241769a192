/*
 * Lists the auctions stored in the session under "OnlineAuctionMembers" in a repeater, shows how
 * long each has left, and nests each auction's high bids inside its item. Page_Load registers a
 * browser reload every 20 seconds and binds on the first load; the two timer tick handlers also
 * rebind. During binding, Repeater1_ItemDataBound1 runs for each item and fills its nested bid
 * list through the shared auctionMultiBidPreview. BindOnlineAuctions then walks the finished items
 * to fill the countdown labels, and clicking an auction ID opens its preview page in a new window.
 */
using System;
using System.Data;
using System.Collections;
using BusinessLayer;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class Forward_Admin_AuctionAllOnlinePreview : System.Web.UI.Page
{

    /// <summary>
    /// Turns the session's list of auction members into the repeater's data source.
    /// </summary>
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    /// <summary>
    /// Shared across item binds: each item sets AuctionId on it before fetching that auction's high
    /// bids.
    /// </summary>
    BusinessLayer.AuctionMultiBidPreview auctionMultiBidPreview = new BusinessLayer.AuctionMultiBidPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Registered on every request, postbacks included, so the browser reloads the page
            // 20000 ms after each render.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,20000);", true);
            // Without an admin session nothing is bound and the browser is sent to the logout
            // page.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                BindOnlineAuctions();
            }

        }
        catch (Exception)
        {
        }
    }

    #region "Populate Members"
    /// <summary>
    /// Binds the repeater, then writes the time left to each item's end time. Items whose end-time
    /// label is blank are skipped.
    /// </summary>
    public void BindOnlineAuctions()
    {

        // Without the session list the repeater is left unbound.
        if (Session["OnlineAuctionMembers"] != null)
        {

            Repeater1.DataSource = AuctionAllOnlinePreview.GetTotalOnlineMultiBidAuctions((ArrayList)Session["OnlineAuctionMembers"]);

            Repeater1.DataBind();

            // When an item has an end time, the extra increment at the bottom skips the next item.
            // If every item has an end time, this loop fills lblTime on items 0, 2, 4 and so on,
            // and the second loop fills lblTime1 on items 1, 3, 5 and so on.
            for (int i = 0; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem item = Repeater1.Items[i];
                Label lblEndTime = (Label)item.FindControl("lblEndTime");

                if (lblEndTime.Text != "")
                {

                    DateTime dbTimeNow = System.DateTime.Now;
                    DateTime dtAuctionEndTime = default(DateTime);

                    // The label text is parsed with the server's current culture, and the result
                    // is compared with the server clock.
                    dtAuctionEndTime = Convert.ToDateTime(lblEndTime.Text);

                    TimeSpan diffResult = dtAuctionEndTime.Subtract(dbTimeNow);
                    // This is true whenever less than one minute remains, including after the end
                    // time. For example, 0 h 0 m 45 s turns green; 0 h 5 m 0 s does not, because
                    // Minutes is 5. Past the end all parts are negative, so Minutes < 1 still
                    // holds.
                    if ((int)diffResult.TotalHours <= 0 && diffResult.Minutes < 1 && diffResult.Seconds <= 59)
                    {
                        RepeaterItem item3 = Repeater1.Items[i];
                        Label lblTimeDuration1 = (Label)item3.FindControl("lblTime");

                        lblTimeDuration1.ForeColor = System.Drawing.Color.Green ;
                    }

                    // For example, a span of 1 h 5 m 30 s gives "1 Hours: 5 Mins: 30 Secs".
                    // TotalHours is truncated, so spans over a day show more than 24 hours.
                    string strRemainingTime = ((int)diffResult.TotalHours).ToString() + " Hours: " + diffResult.Minutes.ToString() + " Mins: "
                    + diffResult.Seconds.ToString() + " Secs";

                    ((Label)item.FindControl("lblTime")).Text = strRemainingTime;

                    i = i + 1;
                }

            }


            // Starts at item 1 and writes to lblTime1 rather than lblTime. Otherwise it uses the
            // same steps and colour rule as the first loop.
            for (int i = 1; i < Repeater1.Items.Count; i++)
            {
                RepeaterItem item = Repeater1.Items[i];
                Label lblEndTime = (Label)item.FindControl("lblEndTime");

                if (lblEndTime.Text != "")
                {

                    DateTime dbTimeNow = System.DateTime.Now;
                    DateTime dtAuctionEndTime = default(DateTime);

                    dtAuctionEndTime = Convert.ToDateTime(lblEndTime.Text);

                    TimeSpan diffResult = dtAuctionEndTime.Subtract(dbTimeNow);
                    if ((int)diffResult.TotalHours <= 0 && diffResult.Minutes < 1 && diffResult.Seconds <= 59)
                    {
                        RepeaterItem item2 = Repeater1.Items[i];
                        Label lblTimeDuration1 = (Label)item2.FindControl("lblTime1");

                        lblTimeDuration1.ForeColor = System.Drawing.Color.Green;
                    }

                    string strRemainingTime = ((int)diffResult.TotalHours).ToString() + " Hours: " + diffResult.Minutes.ToString() + " Mins: "
                    + diffResult.Seconds.ToString() + " Secs";

                    ((Label)item.FindControl("lblTime1")).Text = strRemainingTime;

                    i = i + 1;
                }

            }

        }
    }
    
    #endregion

    /// <summary>
    /// Both tick handlers rebuild the repeater from the session list, which re-reads every
    /// auction's bids.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void grvOnlineAuctions_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Only the "AuctionID" command is handled. The ID is read from the clicked item's link text,
    /// not from the command argument.
    /// </summary>
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if(e.CommandName == "AuctionID")
        {
            LinkButton id = (LinkButton)Repeater1.Items[e.Item.ItemIndex].FindControl("lnkAuctionId");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(@"<script type=""text/javascript"">"); 
            // The ID text goes straight into the query string of the window that the registered
            // script opens.
            sb.Append("window.open(\"" + "../admin/auctionItemDetailsPreview.aspx?AuctionId=" + id.Text +  "\");");
            sb.Append(@"</script>");
            ClientScript.RegisterStartupScript(this.GetType(), "script", sb.ToString());
        }
    }
    /// <summary>
    /// Fills the item's nested DataList with that auction's high bids. If an auction has no bids
    /// yet, a single placeholder row is bound instead.
    /// </summary>
    protected void Repeater1_ItemDataBound1(object sender, RepeaterItemEventArgs e)
    {
        DataTable ds;
        // Convert.ToString turns a null field into "", and an empty ID makes the method skip the
        // bid lookup.
        string AuctionId = Convert.ToString(DataBinder.Eval(e.Item.DataItem, "auctionid"));
        auctionMultiBidPreview.AuctionId = AuctionId;
        if (AuctionId.ToString() != "")
        {
            DataList rt = (DataList)e.Item.FindControl("ddlbidvalues0");
                ds = auctionMultiBidPreview.GetHighBiddersBids();
                rt.DataSource = ds;
                // The placeholder table has the same two columns the list binds to, so the list
                // still shows one row reading 0 / 0.
                if (ds.Rows.Count == 0)
                {
                    DataTable dt = new DataTable();
                    DataColumn dcBidAmount = new DataColumn();
                    dcBidAmount.DataType = System.Type.GetType("System.String");
                    dcBidAmount.ColumnName = "bidamount";
                    DataColumn dcBidderName = new DataColumn();
                    dcBidderName.DataType = System.Type.GetType("System.String");
                    dcBidderName.ColumnName = "icname";
                    dt.Columns.Add(dcBidAmount);
                    dt.Columns.Add(dcBidderName);
                    DataRow dr1 = dt.NewRow();
                    dr1["bidamount"] = 0;
                    dr1["icname"] = 0;
                    dt.Rows.Add(dr1);
                    rt.DataSource = dt;
                }
                // This bind runs in either case, so the list always gets a data source before it
                // renders.
                rt.DataBind();

            
        }
    }
}
