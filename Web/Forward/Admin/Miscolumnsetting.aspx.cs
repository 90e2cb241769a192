/*
 * Shows and changes four stored show-or-hide flags for columns of the "mis" page, with one badge
 * label and one hide/unhide button pair per flag. Each flag is read through the shared
 * AuctionBidTimeStamps instance by setting Columnname and Pagename and calling
 * Getcurrentstatusflag, then rendered as a badge. A button first checks its label's current text
 * and writes the flag only when that would change it. All four badges are then reloaded from
 * storage before the alert is queued.
 */
using BusinessLayer;

using System;
using System.Data;

using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Admin_Miscolumnsetting : System.Web.UI.Page
{
    /// <summary>
    /// One instance serves every lookup; its Columnname and Pagename are overwritten before each
    /// read, so they must be set right before Getcurrentstatusflag.
    /// </summary>
    BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Non-admin requests are redirected; the badges load on first view only and afterwards
        // keep their text across postbacks through view state.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {
            CurrentstatusAll();
        }
    }

    // Turns the stored flag value into a status badge.
    private void SetStatusLabel(Label lbl, string value)
    {
        // "0" means hidden and "1" means visible; any other stored value, such as an empty string
        // from a null, shows the update-needed badge.
        if (value == "0")
        {
            lbl.Text = "<span class='badge-dot'></span> HIDDEN";
            lbl.CssClass = "drarovio-badge badge-hidden";
        }
        else if (value == "1")
        {
            lbl.Text = "<span class='badge-dot'></span> VISIBLE";
            lbl.CssClass = "drarovio-badge badge-visible";
        }
        else
        {
            lbl.Text = "<span class='badge-dot'></span> NO FLAG, UPDATE NEEDED";
            lbl.CssClass = "drarovio-badge badge-noflag";
        }
    }

    private void LoadStatus(Label lbl, string columnname, string pagename)
    {
        auctionBidTimeStamps.Columnname = columnname;
        auctionBidTimeStamps.Pagename = pagename;
        DataTable dtCurrentFlag = auctionBidTimeStamps.Getcurrentstatusflag();
        // Only the first column of the first row is read; with no row at all the plainer "NO FLAG"
        // badge appears.
        if (dtCurrentFlag.Rows.Count > 0)
            SetStatusLabel(lbl, dtCurrentFlag.Rows[0][0].ToString());
        else
        {
            lbl.Text = "<span class='badge-dot'></span> NO FLAG";
            lbl.CssClass = "drarovio-badge badge-noflag";
        }
    }

    public void CurrentstatusAll()
    {
        LoadStatus(lblStatus, "DRAROVIO", "mis");
        LoadStatus(lblStatusZenlenoCharges, "synchrg", "mis");
        LoadStatus(lblStatusStatus, "status", "mis");
        LoadStatus(lblStatusZenlenoInvoice, "syninv", "mis");
    }

    public void Updatepageflag(int status, string columnname, string pagename)
    {
        // Reloading all four badges after the write lets the next click's "already" check see the
        // stored state.
        auctionBidTimeStamps.Updatepageflag(columnname, status, pagename);
        CurrentstatusAll();
    }

    protected void btnHide_Click(object sender, EventArgs e)
    {
        // The check reads the label text, not the database; a no-flag badge contains neither
        // HIDDEN nor VISIBLE, so either button writes the flag.
        if (lblStatus.Text.Contains("HIDDEN"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('DRAROVIO Column is already Hidden');", true);
        else
        {
            // 0 hides the column and 1 shows it, matching the values SetStatusLabel renders.
            Updatepageflag(0, "DRAROVIO", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('DRAROVIO Column set Hidden');", true);
        }
    }

    protected void btnUnhide_Click(object sender, EventArgs e)
    {
        if (lblStatus.Text.Contains("VISIBLE"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('DRAROVIO Column is already Visible');", true);
        else
        {
            Updatepageflag(1, "DRAROVIO", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('DRAROVIO Column set to Visible');", true);
        }
    }

    /// <summary>
    /// The other three pairs follow the same pattern with their own label and column name.
    /// </summary>
    protected void btnHideZenlenoCharges_Click(object sender, EventArgs e)
    {
        if (lblStatusZenlenoCharges.Text.Contains("HIDDEN"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Charges Column is already Hidden');", true);
        else
        {
            Updatepageflag(0, "synchrg", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Charges Column set Hidden');", true);
        }
    }

    protected void btnUnhideZenlenoCharges_Click(object sender, EventArgs e)
    {
        if (lblStatusZenlenoCharges.Text.Contains("VISIBLE"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Charges Column is already Visible');", true);
        else
        {
            Updatepageflag(1, "synchrg", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Charges Column set to Visible');", true);
        }
    }

    protected void btnHideStatus_Click(object sender, EventArgs e)
    {
        if (lblStatusStatus.Text.Contains("HIDDEN"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Status Column is already Hidden');", true);
        else
        {
            Updatepageflag(0, "status", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Status Column set Hidden');", true);
        }
    }

    protected void btnUnhideStatus_Click(object sender, EventArgs e)
    {
        if (lblStatusStatus.Text.Contains("VISIBLE"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Status Column is already Visible');", true);
        else
        {
            Updatepageflag(1, "status", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Status Column set to Visible');", true);
        }
    }

    protected void btnHideZenlenoInvoice_Click(object sender, EventArgs e)
    {
        if (lblStatusZenlenoInvoice.Text.Contains("HIDDEN"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Invoice Column is already Hidden');", true);
        else
        {
            Updatepageflag(0, "syninv", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Invoice Column set Hidden');", true);
        }
    }

    protected void btnUnhideZenlenoInvoice_Click(object sender, EventArgs e)
    {
        if (lblStatusZenlenoInvoice.Text.Contains("VISIBLE"))
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Invoice Column is already Visible');", true);
        else
        {
            Updatepageflag(1, "syninv", "mis");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alert", "alert('Zenleno Invoice Column set to Visible');", true);
        }
    }
}
