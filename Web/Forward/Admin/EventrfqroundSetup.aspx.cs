/*
 * Lets an admin link a range of auction ids and a round number to an RFQ under an event. First
 * btnevent_Click loads the event's RFQ ids into ddlrfqid, and choosing one shows its description.
 * Next btnrfq_Click fills the auction id range for that RFQ. Finally btnsubmit_Click checks all
 * five fields, saves them through the shared Userlog object and shows the saved rounds in
 * grvevent. Inputs are read through CleanText and messages are shown through ShowAlert.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public partial class Forward_Admin_EventrfqroundSetup : System.Web.UI.Page
{
    /// <summary>
    /// Shared by all handlers; each handler sets the properties its business call reads just before
    /// making the call.
    /// </summary>
    BusinessLayer.UserLoginn Userlog = new BusinessLayer.UserLoginn();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    // 🔹 Utility: Trim + Remove all spaces
    private string CleanText(string input)
    {
        // Removes every space, not only those at the ends, so " EV 12 " becomes "EV12"; null gives
        // an empty string.
        return input?.Trim().Replace(" ", "") ?? string.Empty;
    }

    private void ShowAlert(string message)
    {
        if (!string.IsNullOrEmpty(message))
        {
            // Single quotes get a backslash because the message is placed inside a single-quoted
            // JavaScript string.
            message = message.Replace("'", "\\'");
            // Because the key rfqAlert is fixed, a second alert registered with this key in the
            // same request is ignored.
            System.Web.UI.ScriptManager.RegisterStartupScript(
                this, this.GetType(), "rfqAlert", $"alert('{message}');", true);
        }
    }

    protected void btnevent_Click(object sender, EventArgs e)
    {
        string eventid = CleanText(txteventid.Text);

        if (eventid == string.Empty)
        {
            // An empty event id also clears the range, the selection and the description left over
            // from an earlier event.
            txtauctionfrom.Text = "";
            txtauctionto.Text = "";
            ddlrfqid.SelectedIndex = 0;
            lblrfqdesc.Text = string.Empty;
            ShowAlert("Please enter Event ID");
            return;
        }

        Userlog.eventid = eventid;
        DataTable dtRfq = Userlog.GetRfqidsbyeventid();

        // The list is rebuilt on each lookup. The placeholder at index 0 has an empty value, which
        // the submit and range checks treat as no selection.
        ddlrfqid.Items.Clear();
        ddlrfqid.Items.Add(new System.Web.UI.WebControls.ListItem("-- Select RFQ ID --", ""));

        if (dtRfq != null && dtRfq.Rows.Count > 0)
        {
            foreach (DataRow row in dtRfq.Rows)
            {
                var item = new System.Web.UI.WebControls.ListItem(row["RFQID"].ToString(), row["RFQID"].ToString());
                // ListItem attributes are not kept in view state, so after a postback this
                // description is gone and the selection handler looks it up again.
                item.Attributes["rfqdescription"] = row["rfqdescription"].ToString();
                ddlrfqid.Items.Add(item);
            }
        }
        else
        {
            // This item also has an empty value, so it fails the RFQ check in btnsubmit_Click and
            // bindrfq.
            ddlrfqid.Items.Add(new System.Web.UI.WebControls.ListItem("No RFQ Found", ""));
        }
    }

    protected void btnrfq_Click(object sender, EventArgs e)
    {
        bindrfq();
    }

    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        string eventid = CleanText(txteventid.Text);
        string rfqvalue = CleanText(ddlrfqid.SelectedValue);
        string auctionfrom = CleanText(txtauctionfrom.Text);
        string auctionto = CleanText(txtauctionto.Text);
        string round = CleanText(txtround.Text);

        // Checks run in field order and stop at the first empty field, which gets the alert and
        // the focus.
        if (string.IsNullOrEmpty(eventid))
        {
            ShowAlert("Please enter Event ID");
            txteventid.Focus();
            return;
        }
        if (string.IsNullOrEmpty(rfqvalue))
        {
            ShowAlert("Please Select RFQ ID");
            ddlrfqid.Focus();
            return;
        }
        if (string.IsNullOrEmpty(auctionfrom))
        {
            ShowAlert("Please enter Auction id From");
            txtauctionfrom.Focus();
            return;
        }
        if (string.IsNullOrEmpty(auctionto))
        {
            ShowAlert("Please enter Auction id To");
            txtauctionto.Focus();
            return;
        }
        if (string.IsNullOrEmpty(round))
        {
            ShowAlert("Please enter Round");
            txtround.Focus();
            return;
        }

        Userlog.eventid = eventid;
        Userlog.rfqid = rfqvalue;
        Userlog.AuctionidFrom = auctionfrom;
        Userlog.AuctionidTo = auctionto;
        Userlog.round = round;

        Userlog.InsertroundSet();

        ShowAlert("All Data have been Saved successfully");

        // After the insert, the grid is reloaded with all saved rounds so that the new entry
        // appears.
        DataTable tbl = Userlog.geteventroundalldata();
        if (tbl != null && tbl.Rows.Count > 0)
        {
            grvevent.DataSource = tbl;
            grvevent.DataBind();
        }
        else
        {
            // Binding null clears the grid when no rows come back.
            grvevent.DataSource = null;
            grvevent.DataBind();
        }
    }

    protected void ddlrfqid_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder; choosing it clears the range and the description instead.
        if (ddlrfqid.SelectedIndex > 0)
        {
            string eventid = CleanText(txteventid.Text);
            string selectedRfqId = CleanText(ddlrfqid.SelectedValue);

            if (string.IsNullOrEmpty(eventid))
            {
                lblrfqdesc.Text = string.Empty;
                ShowAlert("Please enter Event ID first.");
                return;
            }

            Userlog.eventid = eventid;
            DataTable dtRfq = Userlog.GetRfqidsbyeventid();

            if (dtRfq != null && dtRfq.Rows.Count > 0)
            {
                // Quotes are doubled for the DataTable filter syntax, so RFQ'1 becomes the filter
                // RFQID = 'RFQ''1'.
                DataRow[] rows = dtRfq.Select($"RFQID = '{selectedRfqId.Replace("'", "''")}'");

                if (rows.Length > 0)
                {
                    string description = rows[0]["rfqdescription"].ToString();
                    lblrfqdesc.Text = description;
                }
                else
                {
                    lblrfqdesc.Text = string.Empty;
                    ShowAlert("RFQ Description not found for the selected RFQID.");
                }
            }
            else
            {
                lblrfqdesc.Text = string.Empty;
                ShowAlert("No RFQs found for this Event ID.");
            }
        }
        else
        {
            txtauctionfrom.Text = "";
            txtauctionto.Text = "";
            lblrfqdesc.Text = string.Empty;
        }
    }

    private void bindrfq()
    {
        string rfqid = CleanText(ddlrfqid.SelectedValue);

        if (string.IsNullOrEmpty(rfqid))
        {
            ShowAlert("Please Select RFQ ID");
            return;
        }

        Userlog.rfqid = rfqid;
        DataTable dtble = Userlog.GetAuctiondidbyrfqid();

        if (dtble != null && dtble.Rows.Count > 0)
        {
            // Only the first row is used: its first column fills From and its second column fills
            // To.
            txtauctionfrom.Text = dtble.Rows[0][0].ToString();
            txtauctionto.Text = dtble.Rows[0][1].ToString();
        }
        else
        {
            txtauctionfrom.Text = "";
            txtauctionto.Text = "";
            ShowAlert("NO Auction IDs Found");
        }
    }
}
