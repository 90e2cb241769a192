/*
 * Admin page that looks up the messages for the auction id typed into a text box and shows them in
 * a grid with paging, inline editing of the description, and deletion. Each grid event changes
 * paging or edit state, calls the business object, and rebinds through BindMessageDetails. That
 * method reads the text box again each time, so the grid follows the auction id present on the
 * current postback. Results and failures appear as browser alerts registered through
 * ScriptManager, all under the same "temp" key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Drawing.Printing;

public class Forward_Admin_AuctionMessage : System.Web.UI.Page
{
    protected TextBox txtAuctionId;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.FilteredTextBoxExtender txtAuctionIdcheck;
    protected ImageButton ibtnSubmit;
    protected GridView gvMessageDetails;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DVmessagedetails;
    protected ImageButton ImgBack;

    /// <summary>
    /// One business object for the page instance; the update and delete handlers set MessageID,
    /// AuctionID and Description on it before calling its methods.
    /// </summary>
    BusinessLayer.BLMessages bgetMessagedetails = new BusinessLayer.BLMessages();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The session check runs only on the first request, not on postbacks.
            if (Session["adminid"] != null)
            {
            }

            else
            {
                Response.Redirect("adminlogout.aspx");
            }


        }
    }

    protected void gvMessageDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid has no declarative data source, so the new page appears only after rebinding.
        gvMessageDetails.PageIndex = e.NewPageIndex;
        BindMessageDetails();
    }
    protected void gvMessageDetails_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Rebinding after setting EditIndex renders that row with its edit template.
        gvMessageDetails.EditIndex = e.NewEditIndex;
        BindMessageDetails();
    }
    protected void gvMessageDetails_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            // The message id comes from the grid's DataKeys for the edited row. The auction id is
            // the rendered text of column 1, and the new description comes from the txtDescription
            // box in column 2.
            bgetMessagedetails.MessageID = Convert.ToInt32(gvMessageDetails.DataKeys[e.RowIndex].Value);
            bgetMessagedetails.AuctionID = gvMessageDetails.Rows[e.RowIndex].Cells[1].Text;
            bgetMessagedetails.Description = ((TextBox)gvMessageDetails.Rows[e.RowIndex].Cells[2].FindControl("txtDescription")).Text;
            bgetMessagedetails.updateMessageDetails();
            // Setting EditIndex to -1 before the rebind returns every row to read-only display.
            gvMessageDetails.EditIndex = -1;
            BindMessageDetails();
        }
        catch (Exception ex)
        {
            // Any exception while reading the row or updating shows this generic alert. If it
            // happens before EditIndex is reset, the row stays in edit mode.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Unable to update the message.');</script>", false);
        }
    }
    protected void gvMessageDetails_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvMessageDetails.EditIndex = -1;
        BindMessageDetails();
    }
    private void SetupPage()
    {
        // Binds only when an auction id has been entered; otherwise it clears the box and alerts.
        if (txtAuctionId.Text != "")
        {

            BindMessageDetails();
        }

        else
        {
            txtAuctionId.Text = "";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please Enter Auction Id');</script>", false);
        }
    }
    private void BindMessageDetails()
    {
        // Uses the raw text box value. An empty result is still bound, which clears the grid,
        // after the "No Record Present" alert is registered.
        gvMessageDetails.DataSource = bgetMessagedetails.getMessageDetails(txtAuctionId.Text);

        if (bgetMessagedetails.getMessageDetails(txtAuctionId.Text).Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No Record Present');</script>", false);
        }
        gvMessageDetails.DataBind();
    }
    protected void gvMessageDetails_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            bgetMessagedetails.MessageID = Convert.ToInt32(gvMessageDetails.DataKeys[e.RowIndex].Value);
            // DelMessage returns a string: "true" means success, and any other value is shown to
            // the user as the alert text.
            string strdelMessage = bgetMessagedetails.DelMessage(bgetMessagedetails.MessageID);
            // The grid is rebound whether or not the delete succeeded.
            gvMessageDetails.DataSource = bgetMessagedetails.getMessageDetails(txtAuctionId.Text);
            gvMessageDetails.DataBind();
            if (strdelMessage == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Messages deleted successfully.!');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('" + strdelMessage + " ');</script>", false);
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Unable to delete the message.');</script>", false);
        }
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        BindMessageDetails();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void gvMessageDetails_DataBound(object sender, EventArgs e)
    {

        // Tab order starts at 66 and is numbered header first, then row by row. For example, with
        // 3 columns and 2 rows the header gets 66–68, the first row 69–71 and the second row
        // 72–74.
        int i = 66;

        GridViewRow header = gvMessageDetails.HeaderRow;

        // No tab indexes are set when the grid has no data rows.
        if (gvMessageDetails.Rows.Count > 0)
        {

            for (int j = 0; j < header.Cells.Count; j++)
            {
                TableCell cell = header.Cells[j];
                cell.TabIndex = short.Parse((i++).ToString());
            }


            for (int k = 0; k < gvMessageDetails.Rows.Count; k++)
            {
                // Each data row is walked using the header's cell count.
                for (int j = 0; j < header.Cells.Count; j++)
                {
                    TableCell cell = gvMessageDetails.Rows[k].Cells[j];
                    cell.TabIndex = short.Parse((i++).ToString());
                }
            }
        }
    }

    #region [To handle the session]
    /// <summary>
    /// Typed accessors that cast the base Profile, ApplicationInstance and Master to the site's own
    /// types.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }

    }

    public new MasterPage_Auction Master
    {
        get
        {
            return ((MasterPage_Auction)(base.Master));
        }
    }
    #endregion

}
