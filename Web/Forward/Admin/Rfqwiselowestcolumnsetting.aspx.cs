/*
 * Lets an admin check and change, per RFQ id, whether the lowest-bid dropdown column is displayed
 * or hidden. The stored flag is "1" for displayed and "0" for hidden. btnGetStatus reads the flag
 * through AuctionupdateStatus. btnUpdate maps the dropdown choice to that flag, saves it, and then
 * reads it back to confirm the write before clearing the form.
 */
using System;
using System.Data;
using System.Web.UI;
using BusinessLayer;

public partial class Forward_Admin_Rfqwiselowestcolumnsetting : System.Web.UI.Page
{
    /// <summary>
    /// The session check runs on every request, including postbacks, before any button handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!IsPostBack)
        {
            lblStatus.Text = "";

            // Add Display / Hide manually
            ddlAction.Items.Clear();
            // The placeholder has an empty value, which btnUpdate_Click rejects as no action
            // selected.
            ddlAction.Items.Add(new System.Web.UI.WebControls.ListItem("-- Select Action --", ""));
            ddlAction.Items.Add(new System.Web.UI.WebControls.ListItem("Display", "Display"));
            ddlAction.Items.Add(new System.Web.UI.WebControls.ListItem("Hide", "Hide"));
        }
    }

    /// <summary>
    /// Only rfqid is set on the business object before the read; the first cell of the first row
    /// holds the flag.
    /// </summary>
    protected void btnGetStatus_Click(object sender, EventArgs e)
    {
        if (txtRfq.Text.Trim() == string.Empty)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'>alert('ENTER RFQ ID PLEASE.');</script>", false);
            txtRfq.Focus();
            return;
        }

        AuctionupdateStatus obj = new AuctionupdateStatus
        {
            rfqid = txtRfq.Text.Trim()
        };

        DataTable dt = obj.getlowestcolhidedisplaystatus();

        // A null table or zero rows means the RFQ has no stored setting.
        if (dt != null && dt.Rows.Count > 0)
        {
            // Spaces are stripped, so a stored " 1 " still counts as displayed; any value other
            // than "1", including "0", is reported as hidden.
            string status = dt.Rows[0][0].ToString().Trim().Replace(" ", "");
            if (status.Equals("1", StringComparison.OrdinalIgnoreCase))
            {
                lblStatus.Text = "✅ Currently Lowest Bid Dropdown Column is Displayed";
                lblStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                lblStatus.Text = "❌ Currently Lowest Bid Dropdown Column is Hidden";
                lblStatus.ForeColor = System.Drawing.Color.Red;
            }
        }
        else
        {
            lblStatus.Text = "⚠️ No setting found for this RFQ.";
            lblStatus.ForeColor = System.Drawing.Color.Maroon;
        }
    }

    /// <summary>
    /// Flow: session check, input validation, flag mapping, update, then a read-back to confirm,
    /// then a form reset.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            // Repeated here so an update cannot run for an expired session even if the page-level
            // redirect did not stop the request.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }

            string adminid = Session["adminid"].ToString();
            string rfqid = txtRfq.Text.Trim();
            string action = ddlAction.SelectedValue.Trim();

            // ✅ Basic validation
            if (rfqid == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert1",
                    "<script type='text/javascript'>alert('Please enter RFQ ID.');</script>", false);
                txtRfq.Focus();
                return;
            }

            if (string.IsNullOrEmpty(action))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert2",
                    "<script type='text/javascript'>alert('Please select an action from dropdown.');</script>", false);
                ddlAction.Focus();
                return;
            }

            // ✅ Convert dropdown to 1 or 0
            string flag = "";
            // With the dropdown limited to Display or Hide, flag ends up "1" or "0"; any other
            // value would leave it empty.
            if (action.Equals("Display", StringComparison.OrdinalIgnoreCase))
                flag = "1";
            else if (action.Equals("Hide", StringComparison.OrdinalIgnoreCase))
                flag = "0";

            // ✅ Prepare object
            AuctionupdateStatus obj = new AuctionupdateStatus
            {
                AdminId = adminid,
                rfqid = rfqid,
                Flag = flag
            };

            // ✅ Update DB
            obj.Updatelowestcolhidedisplaystatus();

            // ✅ Verify update
            DataTable dt = obj.getlowestcolhidedisplaystatus();
            // Success requires the re-read value, after trimming, to equal the flag just written;
            // for example, Hide writes "0" and expects "0" back.
            if (dt != null && dt.Rows.Count > 0)
            {
                string updatedStatus = dt.Rows[0][0].ToString().Trim();

                if (flag == updatedStatus)
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "success",
                        "<script type='text/javascript'>alert('Status updated successfully.');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "failed",
                        "<script type='text/javascript'>alert('Something went wrong. Please try again.');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "failed2",
                    "<script type='text/javascript'>alert('Unable to verify update. Please check manually.');</script>", false);
            }

            // 🔄 Reset fields
            lblStatus.Text = string.Empty;
            // The fields are cleared whatever the verification result, so the admin must re-enter
            // the RFQ to check it again.
            txtRfq.Text = string.Empty;
            ddlAction.ClearSelection();
        }
        catch (Exception ex)
        {
            // Any exception from validation, the update or the read-back is shown in the status
            // label instead of an alert.
            lblStatus.Text = "❌ Error: " + ex.Message;
            lblStatus.ForeColor = System.Drawing.Color.Red;
        }
    }
}
