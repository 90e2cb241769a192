/*
 * Lets an administrator show or hide a column for one RFQ and check which state it is in. Each
 * button handler rejects a blank RFQ ID box. It then loads the trimmed ID into a new
 * AuctionupdateStatus object and calls one of that object's operations. Results and errors reach
 * the user as JavaScript alert popups, all registered under the same key "temp". The currentstatus
 * label shows the state read by the status button.
 */
using BusinessLayer;
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class Forward_Admin_mycurrentbidhideon : System.Web.UI.Page
{
    #region Profile Property

    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    #region Pageload Event
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with a single argument ends the response, so the rest of Page_Load
        // does not run without an adminid.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        // The label is cleared only on the first request; on postbacks it keeps its text through
        // view state.
        if (!Page.IsPostBack)
        {

            currentstatus.Text = "";

        }
    }
    #endregion

    #region Events

    protected void btndisplay_Click(object sender, EventArgs e)
    {
        // Any exception from the business layer becomes an alert. Single quotes are stripped from
        // the message so it cannot end the JavaScript string literal early.
        try
        {
            if (txtrfqid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide RFQ ID.');</script>", false);
                return;
            }

            AuctionupdateStatus cls = new AuctionupdateStatus();
            cls.rfqid = txtrfqid.Text.Trim();
            // rfqid is assigned first because the method is called with no arguments.
            cls.displayflagmycurrentcolumn();
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('The column has been successfully made visible for this RFQ.');</script>", false);

            // After a change, the status label is cleared so it does not keep showing the state
            // from before the change.
            txtrfqid.Text = string.Empty;
            currentstatus.Text = string.Empty;
            currentstatus.CssClass = string.Empty;
        }
        catch (Exception ex)
        {

            // Show error message to the user
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error: " + ex.Message.Replace("'", "") + "');</script>", false);
        }

    }
    protected void btnhide_Click(object sender, EventArgs e)
    {
        try
        {

            if (txtrfqid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide RFQ ID.');</script>", false);
                return;
            }

            AuctionupdateStatus cls = new AuctionupdateStatus();
            cls.rfqid = txtrfqid.Text.Trim();
            // Mirrors btndisplay_Click; only the AuctionupdateStatus call and the confirmation
            // text differ.
            cls.hideflagmycurrentcolumn();
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('The column has been successfully hidden for this RFQ.');</script>", false);
            txtrfqid.Text = string.Empty;
            currentstatus.Text = string.Empty;
            currentstatus.CssClass = string.Empty;
        }
        catch (Exception ex)
        {
           // Show error message to the user
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error: " + ex.Message.Replace("'", "") + "');</script>", false);
        }
    }
    #endregion


    #region checking status
    protected void btngetstatus_Click(object sender, EventArgs e)
    {


        if (txtrfqid.Text.Trim() == string.Empty)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('ENTER RQF ID PLEASE.');</script>", false);
            // Focus puts the cursor back in the RFQ ID box once the alert is dismissed.
            txtrfqid.Focus();
            return;
        }

        AuctionupdateStatus cls = new AuctionupdateStatus();
        cls.rfqid = txtrfqid.Text.Trim();

        // There is no try/catch here, so errors from getstatusofcolumn are not turned into alerts
        // as they are in the show and hide handlers.
        DataTable dt = cls.getstatusofcolumn();

        // Only the first cell of the first row is read. A null or empty table leaves the label as
        // it was.
        if (dt != null && dt.Rows.Count > 0)
        {
            string currentstatusofCol = dt.Rows[0][0].ToString();

            // Only ON, in any letter case, counts as displayed. For example "on" gives
            // "Displayed", while "OFF", an empty cell or any other text gives "Hidden".
            if (currentstatusofCol.Equals("ON", StringComparison.OrdinalIgnoreCase))
            {
                currentstatus.Text = "Currently Column is Displayed";
                currentstatus.CssClass = "status-label status-on";
            }
            else
            {
                currentstatus.Text = "Currently Column is Hidden";
                currentstatus.CssClass = "status-label status-off";
            }
        }

    }
    #endregion
}
