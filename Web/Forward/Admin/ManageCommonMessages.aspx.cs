/*
 * Lets an admin list, add, search, edit and delete common messages, each tied to one seller or to
 * none, through one shared ManageMsg instance. The grid footer serves as both the add form and the
 * search box. The image buttons toggle its visibility and each other's, so handlers use the
 * footer's current Visible state to decide what a click means. Every change calls BindGrid to
 * refetch the full list, then queues an alert based on whether the business call returned "true".
 * Row binding fills the seller dropdowns, and DataBound assigns tab order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Admin_ManageCommonMessages : System.Web.UI.Page
{
    /// <summary>
    /// Carries values between calls on the same request: ID is set before a delete and MainCatDesc
    /// before a search.
    /// </summary>
    ManageMsg manageMsg = new ManageMsg();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin id in session the request goes to the logout page and nothing else
        // runs.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // On first load only Add is offered; Update appears once Add opens the footer form.
            ibtnUpdate.Visible = false;
            ibtnAddMessage.Visible = true;
            BindGrid();
            if (grvMessages.Rows.Count > 0)
            {
                // With data rows present the footer form starts hidden until Add or Search opens
                // it.
                grvMessages.FooterRow.Visible = false;
            }
            else
            {
                // With no messages the grid would render no footer, so one blank row is bound to
                // make the footer and its add controls exist.
                DataTable dt = new DataTable();
                dt = manageMsg.GetCommonMessagesAdmin();
                dt.Rows.Add(dt.NewRow());
                grvMessages.DataSource = dt;
                grvMessages.DataBind();
              
                // The blank row's cells are merged into one cell spanning every column to hold the
                // placeholder text, and the footer stays visible so a first message can be entered
                // at once.
                int columncount = grvMessages.Rows[0].Cells.Count;
                grvMessages.Rows[0].Cells.Clear();//clearing rows
                grvMessages.Rows[0].Cells.Add(new TableCell());//add a cell
                grvMessages.Rows[0].Cells[0].ColumnSpan = columncount;                
                grvMessages.Rows[0].Cells[0].Text = "No Auctions currently online";  
                grvMessages.FooterRow.Visible = true;
            }
            ibtnCancel.Visible = false;
        }
    }

    private void BindGrid()
    {
        try
        {
            // Every call refetches the full list, so paging, cancel and post-change views show
            // current data; the table is also kept in Session["dtMainCat"].
            DataTable dt = new DataTable();
            dt = manageMsg.GetCommonMessagesAdmin();
            Session["dtMainCat"] = dt;
            if (Session["dtMainCat"] != null)
            {
                grvMessages.DataSource = (DataTable)Session["dtMainCat"];
                grvMessages.DataBind();
            }
            else
            {
                Session["dtMainCat"] = dt;
                grvMessages.DataSource = dt;
                grvMessages.DataBind();
            }
        }
        catch (Exception)
        {

        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        BindGrid();
        grvMessages.FooterRow.Visible = false;
    }
    protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
    {
        // The first click only opens the footer, whose tbName box is the search input; the search
        // runs on the next click while the footer is visible.
        if (!(grvMessages.FooterRow.Visible))
        {

            grvMessages.FooterRow.Visible = true;
            ibtnSearch.Visible = true;
            ibtnAddMessage.Visible = false;
            ibtnCancel.Visible = true;
            return;
        }

        manageMsg.MainCatDesc = ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbName")).Text.Trim();

        ViewState["MainCatDesc"] = ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbName")).Text;

        // The search result is bound directly rather than through BindGrid, so it stays on screen
        // until a later handler rebinds the full list.
        grvMessages.DataSource = manageMsg.SearchMainCat(manageMsg.MainCatDesc);
        Session["dtMsg"] = manageMsg.SearchMainCat(manageMsg.MainCatDesc);
        grvMessages.DataBind();

        ibtnCancel.Visible = true;
        ibtnAddMessage.Visible = false;
        ibtnSearch.Visible = true;
        grvMessages.FooterRow.Visible = false;
    }
    /// <summary>
    /// Leaves search mode by restoring the Add button and rebinding the full list.
    /// </summary>
    protected void ibtnCancel_Click(object sender, ImageClickEventArgs e)
    {
        ibtnCancel.Visible = false;
        ibtnAddMessage.Visible = true;
        ibtnSearch.Visible = true;
        Session["dtMsg"] = manageMsg.GetCommonMessagesAdmin();

        BindGrid();
        grvMessages.FooterRow.Visible = false;



    }
    protected void ibtnAddMessage_Click(object sender, ImageClickEventArgs e)
    {
        ibtnUpdate.Visible = true;
        ibtnAddMessage.Visible = false;
        try
        {
            // Add toggles: with the footer hidden it opens the form and hides Search; with the
            // form already open the click acts as cancel, rebinding and closing it.
            if (!(grvMessages.FooterRow.Visible))
            {
                grvMessages.FooterRow.Visible = true;
                ibtnCancel.Visible = true;
                ibtnSearch.Visible = false;
            }
            else
            {
                btnCancel_Click(sender, e);
                ibtnCancel.Visible = false;
                ibtnSearch.Visible = true;
                grvMessages.FooterRow.Visible = false;
            }
        }
        catch (Exception)
        {
        }
    }
    protected void grvMessages_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // The new page index is set before BindGrid so the refetched data binds on that page;
            // the footer form is closed on every page change.
            grvMessages.PageIndex = e.NewPageIndex;
            BindGrid();
            grvMessages.FooterRow.Visible = false;
        }
        catch (Exception)
        {
        }
    }
    protected void ibtnUpdate_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            try
            {
                string sellerId = null;
                // Index 0 is the "Select Seller" placeholder added in RowDataBound, so choosing no
                // seller stores seller id "0", the same value an edit uses for a common message.
                if (((DropDownList)grvMessages.FooterRow.Cells[1].FindControl("tbSeller")).SelectedIndex == 0)
                {
                    sellerId = "0";
                }
                else
                {
                    sellerId = ((DropDownList)grvMessages.FooterRow.Cells[1].FindControl("tbSeller")).SelectedValue.Trim();
                }

                // Message text, seller id and auction id are read from the footer controls; the
                // grid is rebound before the alert whatever the result.
                string sts = manageMsg.InsertCommonMessages(((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbMessage")).Text.Trim(), sellerId, ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("txtauctionidupdate")).Text.Trim());
                Session["dtMsg"] = null;
                Session["dtMainCat"] = null;
                BindGrid();
                grvMessages.FooterRow.Visible = false;

                // Only the exact string "true" counts as success; any other return shows a generic
                // error.
                if (sts == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                        "<script type='text/javascript'> alert('Message added successfully.');</script>", false);
                    Session["dtMsg"] = null;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                        "<script type='text/javascript'> alert('Error.');</script>", false);
                }
            }
            catch (Exception ex)
            {
            }
        }
        finally
        {
            // Runs whether the insert succeeded or threw, so the form always returns to its Add
            // state.
            ibtnAddMessage.Visible = true;
            ibtnUpdate.Visible = false;
        }
    }
    protected void grvMessages_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        try
        {
            // Leaving edit mode re-enables the buttons that RowEditing disabled.
            grvMessages.EditIndex = -1;

            BindGrid();

            grvMessages.FooterRow.Visible = false;
            ibtnAddMessage.Enabled = true;
            ibtnSearch.Enabled = true;
            ibtnCancel.Enabled = true;
        }
        catch (Exception)
        {

        }
    }
    protected void grvMessages_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    protected void grvMessages_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        try
        {
            string sts = "";
            manageMsg.ID = Convert.ToInt32(grvMessages.DataKeys[e.RowIndex].Value);

            // The message with ID 1 is never deleted; sts then stays empty and the Error alert is
            // shown.
            if (!(manageMsg.ID == 1))
            {
                if (manageMsg.ID.ToString() != "")
                {
                    sts = manageMsg.DelCommonMessages(manageMsg.ID);
                }
            }
            Session["dtMsg"] = null;
            BindGrid();
            grvMessages.FooterRow.Visible = false;

            if (sts == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                        "<script type='text/javascript'> alert('Message deleted successfully.');</script>", false);
                Session["dtMsg"] = null;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                        "<script type='text/javascript'> alert('Error.');</script>", false);
            }
        }
        catch (Exception ex)
        {
        }







    }
    protected void grvMessages_RowEditing(object sender, GridViewEditEventArgs e)
    {
        ibtnUpdate.Visible = false;
        ibtnAddMessage.Visible = true;


        try
        {
            // While a row is being edited, Add, Search and Cancel are disabled so the footer form
            // is not used at the same time; RowUpdating and RowCancelingEdit enable them again.
            grvMessages.EditIndex = e.NewEditIndex;
            DropDownList ddl = (DropDownList)grvMessages.Rows[e.NewEditIndex].FindControl("ddlSeller");
            ddl.Enabled = true;
            grvMessages.FooterRow.Visible = false;
            ibtnAddMessage.Enabled = false;
            ibtnSearch.Enabled = false;
            ibtnCancel.Enabled = false;

        }
        catch (Exception)
        {

        }

    }
    protected void grvMessages_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {

            DropDownList ddl = (DropDownList)grvMessages.Rows[e.RowIndex].FindControl("ddlSeller");
            ddl.Enabled = true;
            string DDLselecteValue = ddl.SelectedValue;

            // The "Common Message" item was inserted with its text as its value, so it is mapped
            // back to "0" here, matching what the add form stores for no seller.
            if (DDLselecteValue == "Common Message")
            {
                DDLselecteValue = "0";
            }

            // The text comes from TextBox1 and the auction id from txtauctionid in the edited row;
            // EditIndex is reset before rebinding so the row returns to read mode.
            string sts = manageMsg.UpdateCommonMessages(Convert.ToInt32(grvMessages.DataKeys[e.RowIndex].Value), ((TextBox)grvMessages.Rows[e.RowIndex].Cells[0].FindControl("TextBox1")).Text, DDLselecteValue, ((TextBox)grvMessages.Rows[e.RowIndex].Cells[0].FindControl("txtauctionid")).Text);
            grvMessages.EditIndex = -1;
            Session["dtMainCat"] = null;
            BindGrid();
            grvMessages.FooterRow.Visible = false;
            ibtnAddMessage.Enabled = true;
            ibtnSearch.Enabled = true;
            ibtnCancel.Enabled = true;

            if (sts == "true")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                    "<script type='text/javascript'> alert('Message updated successfully.');</script>", false);

            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                    "<script type='text/javascript'> alert('Error.');</script>", false);
            }
        }
        catch (Exception ex)
        {
        }
    }
    protected void grvMessages_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void grvMessages_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            DataTable dt = new DataTable();
            dt = (DataTable)Session["dtMainCat"];
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each data row gets its own seller list, fetched once per row, with "Common
                // Message" at index 0 for messages that have no seller.
                DropDownList ddl1 = (DropDownList)e.Row.FindControl("ddlSeller");
                ddl1.DataSource = manageMsg.GetSellerAdmincommon();
                ddl1.DataTextField = "icname";
                ddl1.DataValueField = "accountcd";
                ddl1.DataBind();
                ddl1.Items.Insert(0, "Common Message");

                // Convert.ToString turns a null or DBNull SellerId into "", which leaves "Common
                // Message" selected; otherwise the value is parsed and reformatted, so "07"
                // becomes "7" to match the list values.
                string sellerId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "SellerId"));
                if (sellerId != "")
                {
                    int val = Convert.ToInt32(sellerId);

                    // A seller id that is not in the list makes this assignment throw, and the
                    // catch below rethrows it.
                    ddl1.SelectedValue = val.ToString();
                }
            }

            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The footer's seller list gets "Select Seller" at index 0, which ibtnUpdate_Click
                // reads as no seller.
                DropDownList ddl2 = (DropDownList)e.Row.FindControl("tbSeller");
                ddl2.DataSource = manageMsg.GetSellerAdmincommon();
                ddl2.DataTextField = "icname";
                ddl2.DataValueField = "accountcd";
                ddl2.DataBind();
                ddl2.Items.Insert(0, "Select Seller");
            }

        }

        catch (Exception ex)
        {
            throw;
        }


    }


    /// <summary>
    /// To Add tabbing feature
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grvMessages_DataBound(object sender, EventArgs e)
    {
        // Tab indices run in reading order from 63: with three columns the header cells get 63 to
        // 65, the first data row 66 to 68, and so on; nothing is assigned when the grid has no
        // rows.
        Int32 iIndex = 63;
        GridViewRow HeaderRow = grvMessages.HeaderRow;
        if (grvMessages.Rows.Count > 0)
        {
            for (int i = 0; i < HeaderRow.Cells.Count; i++)
            {
                TableCell cell = HeaderRow.Cells[i];
                // Int16.Parse accepts values up to 32767, so an index beyond that throws
                // OverflowException.
                cell.TabIndex = Int16.Parse((iIndex++).ToString());
            }

            for (int iRowIndex = 0; iRowIndex < grvMessages.Rows.Count; iRowIndex++)
            {
                for (int iHeaderIndex = 0; iHeaderIndex < HeaderRow.Cells.Count; iHeaderIndex++)
                {
                    TableCell cell = grvMessages.Rows[iRowIndex].Cells[iHeaderIndex];
                    cell.TabIndex = Int16.Parse((iIndex++).ToString());
                }
            }
        }
    }
}
