/*
 * Lets an admin pick a stored admin message, edit it and broadcast it to buyers, sellers or both
 * across a range of auction ids, then review, edit or delete the messages already recorded for
 * that range. On first load Page_Load fills the message dropdown and shows the chosen message's
 * text. The grid handlers all rebind from the auction id from/to boxes, so the range typed by the
 * admin drives every refresh. Results and errors reach the user only as script alerts.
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
using DataLayer;

public partial class Forward_Admin_AuctionMessage : System.Web.UI.Page
{
    /// <summary>
    /// Business object used by both the update and delete handlers. A new page instance is built
    /// for each request, so its properties carry nothing between postbacks.
    /// </summary>
    BLMessages bgetMessagedetails = new BLMessages();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    Dataaccess dataaccess = new Dataaccess();
    /// <summary>
    /// Filled again by each call to AdminMessages or Message and not kept across postbacks, which
    /// is why Message queries again.
    /// </summary>
    private DataTable dtAdminMessages;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the page redirects to the logout page and returns before any
        // data is loaded.
        if (Session["adminid"] == null) 
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // The dropdown must be bound first, because Message reads its selected index to choose
            // which row's text to show.
            AdminMessages();
            Message();
        }
    }
    protected void gvMessageDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvMessageDetails.PageIndex = e.NewPageIndex;
        BindMessageDetailsForRange();
    }
    protected void gvMessageDetails_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting the edit row and rebinding brings up that row's edit template, including the
        // txtDescription box.
        gvMessageDetails.EditIndex = e.NewEditIndex;

        BindMessageDetailsForRange();
    }
    protected void gvMessageDetails_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            // The message id comes from the grid's data key, the auction id from the second cell's
            // text, and the new description from the row's txtDescription box.
            bgetMessagedetails.MessageID = Convert.ToInt32(gvMessageDetails.DataKeys[e.RowIndex].Value);
            bgetMessagedetails.AuctionID = gvMessageDetails.Rows[e.RowIndex].Cells[1].Text;
            bgetMessagedetails.Description = ((TextBox)gvMessageDetails.Rows[e.RowIndex].Cells[2].FindControl("txtDescription")).Text;
            bgetMessagedetails.updateMessageDetails();

            // The grid leaves edit mode before rebinding, so the saved row shows as plain text
            // again.
            gvMessageDetails.EditIndex = -1;

            BindMessageDetailsForRange();
        }
        catch (Exception)
        {
            // A failure while reading the row or saving it ends here with only an alert, and the
            // grid stays in edit mode.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message could not be updated.');</script>", false);
        }
    }
    protected void gvMessageDetails_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvMessageDetails.EditIndex = -1;

        BindMessageDetailsForRange();
    }
    private void SetupPage()
    {
        if (txtAuctionIdFrom.Text != "" && txtAuctionIdTo.Text != "")
        {
            BindMessageDetailsForRange();
        }
        else
        {
            txtAuctionIdFrom.Text = "";
            txtAuctionIdTo.Text = "";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please Enter Auction Id From or Auction Id To');</script>", false);
        }
    }

    public void AdminMessages()
    {
        // Only the Name column is bound, so each item's text and value are both the message name.
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
        DDLMessage.DataSource = dtAdminMessages;
        DDLMessage.DataTextField = "Name";
        DDLMessage.DataBind();
    }
    public void Message()
    {
        // Reads the same procedure again and relies on its rows coming back in the order the
        // dropdown was bound. For example, dropdown index 2 shows the Message column of the third
        // row.
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
        int selectedindex = Convert.ToInt32(DDLMessage.SelectedIndex);
        txtMessage.Text = dtAdminMessages.Rows[selectedindex]["Message"].ToString();
    }
    private void BindMessageDetailsForRange()
    {
        // The from and to boxes are passed exactly as typed.
        gvMessageDetails.DataSource = bgetMessagedetails.getMessageDetailsForRange(txtAuctionIdFrom.Text, txtAuctionIdTo.Text);

        gvMessageDetails.DataBind();
        // An empty result is reported with an alert instead of an empty-grid template.
        if (gvMessageDetails.Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No Record Present');</script>", false);
        }
    }
    protected void gvMessageDetails_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            bgetMessagedetails.MessageID = Convert.ToInt32(gvMessageDetails.DataKeys[e.RowIndex].Value);
            // DelMessage returns the string "true" on success and otherwise a text that is shown
            // to the user as it is.
            string strvalidate = bgetMessagedetails.DelMessage(bgetMessagedetails.MessageID);
            // The grid is rebound before the outcome is checked, so it reflects the database
            // whether or not the delete worked.
            gvMessageDetails.DataSource = bgetMessagedetails.getMessageDetailsForRange(txtAuctionIdFrom.Text, txtAuctionIdTo.Text);
            gvMessageDetails.DataBind();

            if (strvalidate == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Messages deleted successfully.!');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('" + strvalidate + " ');</script>", false);
            }
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message could not be deleted. Please reload to check its state.');</script>", false);
        }
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        BindMessageDetailsForRange();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void DDLMessage_SelectedIndexChanged(object sender, EventArgs e)
    {
        Message();
    }
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        auctionViewOnlinePreview.AuctionIdFrom = txtAuctionIdFrom.Text;
        auctionViewOnlinePreview.AuctionIdTo = txtAuctionIdTo.Text;
        // With Name-only binding the selected value equals the item text. This branch, which takes
        // the possibly edited text box, therefore runs whenever the chosen name is not empty.
        if (DDLMessage.SelectedValue != "")
        {
            // Each apostrophe is doubled, so it's is passed on as it''s.
            auctionViewOnlinePreview.Message = txtMessage.Text.Replace("'", "''");
        }
        else
        {
            auctionViewOnlinePreview.Message = DDLMessage.SelectedItem.Text.Replace("'", "''");
        }
        // Recipients are coded B for buyers, S for sellers and A for both. If no radio button is
        // checked, MessageTo is left unset.
        if (rbtnBuyers.Checked)
        {
            auctionViewOnlinePreview.MessageTo = "B";
        }
        else if (rbtnSeller.Checked)
        {
            auctionViewOnlinePreview.MessageTo = "S";
        }
        else if (rbtnBoth.Checked)
        {
            auctionViewOnlinePreview.MessageTo = "A";
        }
        // Only success gives feedback. When the insert returns false, nothing is shown and the
        // text box keeps its content.
        if (auctionViewOnlinePreview.InsertOnlineAuctionMessagesRange())
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
            txtMessage.Text = "";
        }
    }


    protected void gvMessageDetails_DataBound(Object sender, EventArgs e)
    {
        // Tab order starts at 73 and runs across the header cells, then row by row. With 3 columns
        // and 2 rows, the header gets 73 to 75, the first row 76 to 78 and the second row 79 to
        // 81.
        int iTabIndex = 73;
        GridViewRow HeaderRow = this.gvMessageDetails.HeaderRow;

        if (gvMessageDetails.Rows.Count > 0)
        {
            // Set Tabindex for header row cells
            for (int HeaderCellIndex = 0; HeaderCellIndex < HeaderRow.Cells.Count; HeaderCellIndex++)
            {
                TableCell HeaderCell = HeaderRow.Cells[HeaderCellIndex];
                // Int16.Parse throws once the counter passes 32767.
                HeaderCell.TabIndex = Int16.Parse((iTabIndex++).ToString());
            }

            //Set Tabindex for other grid cells
            for (int RowIndex = 0; RowIndex < gvMessageDetails.Rows.Count; RowIndex++)
            {
                // Data rows take their width from the header's cell count.
                for (int CellIndex = 0; CellIndex < HeaderRow.Cells.Count; CellIndex++)
                {
                    TableCell Cell = gvMessageDetails.Rows[RowIndex].Cells[CellIndex];
                    Cell.TabIndex = Int16.Parse((iTabIndex++).ToString());
                }
            }
        }
    }
}
