/*
 * An admin page lists, searches, adds, edits and deletes messages in a GridView, with a
 * BusinessLayer.ManageMsg object doing the data work. Session["dtMsg"] caches the table the grid
 * shows. BindGrid binds that table when it is set and otherwise loads every message, so handlers
 * that change data clear it before rebinding, while a search stores its results there so that
 * paging keeps the filtered view. The grid's footer row is the input row for both search and add,
 * and whether it is visible decides if a click opens it or acts on its text. Insert, update and
 * delete report their outcome through the master page's InlineError.
 */
using System;



using System.Web;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Net.Mail;


public partial class Forward_Admin_ManageMessages : System.Web.UI.Page

{

    /// <summary>
    /// A new business object is created with each page instance, so values set on it, such as
    /// MainCatDesc or ID, last only for the current request.
    /// </summary>
    BusinessLayer.ManageMsg manageMsg = new BusinessLayer.ManageMsg();

    protected void Page_Load(object sender, EventArgs e)

    {

        if (!IsPostBack)

        {

            ibtnUpdate.Visible = false;

            ibtnAddMessage.Visible = true;

            // Without an adminid in session the visitor is redirected to the logout page before
            // any data is loaded.
            if (Session["adminid"] == null)

            {

                Response.Redirect("adminlogout.aspx");

                return;

            }

            // Clears any cached table from an earlier visit so the first bind loads the full list.
            Session["dtMsg"] = null;

            BindGrid();

            // The footer stays hidden while rows exist; with no rows FooterRow can be null, hence
            // the null check before showing it.
            if (grvMessages.Rows.Count > 0)

            {

                grvMessages.FooterRow.Visible = false;

            }

            else if (grvMessages.FooterRow != null)

            {

                grvMessages.FooterRow.Visible = true;

            }

            ibtnCancel.Visible = false;

        }
    }


    private void BindGrid()

    {

        try

        {

            // A cached table, either search results or a reloaded list, takes priority over a
            // fresh query.
            if (Session["dtMsg"] != null)

            {

                grvMessages.DataSource = (System.Data.DataTable)Session["dtMsg"];

                grvMessages.DataBind();

            }

            else

            {

                grvMessages.DataSource = manageMsg.GetMessages();

                grvMessages.DataBind();

            }

        }

        catch (Exception ex)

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

        // The first click only reveals the footer as a search box; the next click searches on the
        // trimmed tbName text.
        if (!grvMessages.FooterRow.Visible)

        {

            grvMessages.FooterRow.Visible = true;

            ibtnSearch.Visible = true;

            ibtnAddMessage.Visible = false;

            ibtnCancel.Visible = true;

            return;

        }

        manageMsg.MainCatDesc = ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbName")).Text.Trim();

        ViewState["MainCatDesc"] = ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbName")).Text;



        grvMessages.DataSource = manageMsg.SearchMainCat(manageMsg.MainCatDesc);

        // The search result is stored in session so paging and later rebinds keep showing the
        // filtered rows.
        Session["dtMsg"] = manageMsg.SearchMainCat(manageMsg.MainCatDesc);

        grvMessages.DataBind();

        ibtnCancel.Visible = true;

        ibtnAddMessage.Visible = false;

        ibtnSearch.Visible = true;

        grvMessages.FooterRow.Visible = false;



    }

    protected void ibtnCancel_Click(object sender, ImageClickEventArgs e)

    {

        ibtnCancel.Visible = false;

        ibtnAddMessage.Visible = true;

        ibtnSearch.Visible = true;

        // Cancel puts the full list into the cache instead of clearing it, and BindGrid then binds
        // that list.
        Session["dtMsg"] = manageMsg.GetMessages();

        BindGrid();

        grvMessages.FooterRow.Visible = false;

    }

    protected void ibtnAddMessage_Click(object sender, ImageClickEventArgs e)

    {

        ibtnUpdate.Visible = true;



        ibtnAddMessage.Visible = false;

        try

        {

            // The footer doubles as the entry row: a hidden footer is opened for input, while a
            // visible one is closed through btnCancel_Click, which rebinds the grid.
            if (!grvMessages.FooterRow.Visible)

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

        catch (Exception ex)

        {

        }

    }













    protected void grvMessages_PageIndexChanging(object sender, GridViewPageEventArgs e)

    {

        try

        {

            // PageIndex must be set before rebinding, and rebinding from the cache keeps search
            // results across pages.
            grvMessages.PageIndex = e.NewPageIndex;

            BindGrid();

            grvMessages.FooterRow.Visible = false;

        }

        catch (Exception ex)

        {

        }

    }

    protected void ibtnUpdate_Click(object sender, ImageClickEventArgs e)

    {

        try

        {

            System.Data.DataTable getMaxMessageCode = new System.Data.DataTable();

            // The new ID is the highest existing ID plus one, so a highest ID of 41 gives 42; if
            // the query returns no rows, Rows[0] throws and the catch shows the exception message.
            getMaxMessageCode = manageMsg.GetHighestMessageID();

            System.Data.DataRow dr = getMaxMessageCode.Rows[0];

            string maxMessageCode = dr[0].ToString();

            int maxMessageID = Convert.ToInt32(maxMessageCode) + 1;

            string saveStatus = manageMsg.InsertMessages(maxMessageID, ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbName")).Text.Trim(), ((TextBox)grvMessages.FooterRow.Cells[0].FindControl("tbMessage")).Text.Trim());



            // The cache is cleared before rebinding so the grid reloads and shows the inserted
            // row.
            Session["dtMsg"] = null;

            BindGrid();

            grvMessages.FooterRow.Visible = false;



            // The business layer returns the string "true" on success and any other string is
            // shown as the error text.
            if (saveStatus == "true")

            {

                Master.InlineError.SetSuccessMessage("Message Added successfully.!");

                Session["dtMsg"] = null;

            }

            else

            {

                Master.InlineError.SetErrorMessage(saveStatus);

            }

        }



        catch (Exception ex)

        {

            Master.InlineError.SetErrorMessage(ex.Message);

        }

        finally

        {

            // Runs whether the insert succeeded or threw, returning the toolbar to its browse
            // state.
            ibtnAddMessage.Visible = true;

            ibtnUpdate.Visible = false;

        }

    }

    /// <summary>
    /// Hides the base Master property with a typed one so InlineError can be reached; the cast
    /// throws if the page uses a different master.
    /// </summary>
    public MasterPage_Auction Master

    {

        get { return (MasterPage_Auction)base.Master; }

    }

    protected void grvMessages_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)

    {

        try

        {

            // EditIndex -1 leaves edit mode, and the toolbar buttons disabled in RowEditing are
            // enabled again.
            grvMessages.EditIndex = -1;

            BindGrid();

            grvMessages.FooterRow.Visible = false;

            ibtnAddMessage.Enabled = true;

            ibtnSearch.Enabled = true;

            ibtnCancel.Enabled = true;

        }

        catch (Exception ex)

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

            // The ID of the row being deleted is read from DataKeys at the event's row index and
            // converted to int.
            manageMsg.ID = Convert.ToInt32(grvMessages.DataKeys[e.RowIndex].Value);

            string saveStatus = manageMsg.DelMessages(manageMsg.ID);

            Session["dtMsg"] = null;

            BindGrid();

            grvMessages.FooterRow.Visible = false;



            if (saveStatus == "true")

            {

                Master.InlineError.SetSuccessMessage("Message deleted successfully.!");

                Session["dtMsg"] = null;

            }

            else

            {

                Master.InlineError.SetErrorMessage(saveStatus);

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

            // While a row is in edit mode, add, search and cancel stay disabled until the edit is
            // updated or cancelled.
            grvMessages.EditIndex = e.NewEditIndex;

            BindGrid();

            grvMessages.FooterRow.Visible = false;

            ibtnAddMessage.Enabled = false;

            ibtnSearch.Enabled = false;

            ibtnCancel.Enabled = false;

        }

        catch (Exception ex)

        {

        }

    }

    protected void grvMessages_RowUpdating(object sender, GridViewUpdateEventArgs e)

    {

        try

        {

            // The edit template's TextBox1 and TextBox2 values go in the same positions as tbName
            // and tbMessage in InsertMessages, untrimmed, with the key taken from DataKeys.
            string saveStatus = manageMsg.UpdateMessages(Convert.ToInt32(grvMessages.DataKeys[e.RowIndex].Value), ((TextBox)grvMessages.Rows[e.RowIndex].Cells[0].FindControl("TextBox1")).Text, ((TextBox)grvMessages.Rows[e.RowIndex].Cells[0].FindControl("TextBox2")).Text);

            grvMessages.EditIndex = -1;

            // The cache is cleared so the rebind shows the updated values rather than a stale
            // search result.
            Session["dtMsg"] = null;

            BindGrid();

            grvMessages.FooterRow.Visible = false;

            ibtnAddMessage.Enabled = true;

            ibtnSearch.Enabled = true;

            ibtnCancel.Enabled = true;



            if (saveStatus == "true")

            {

                Master.InlineError.SetSuccessMessage("Message Updated successfully.!");

            }

            else

            {

                Master.InlineError.SetErrorMessage(saveStatus);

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
        // Returns to the admin page.
        Response.Redirect("adminpage.aspx");
    }

    protected void grvMessages_DataBound(object sender, EventArgs e)
    {
        // Tab indexes start at 63 and run left to right through the header and then each data row;
        // with 3 columns and 2 rows the header gets 63–65, row one 66–68 and row two 69–71, and
        // short.Parse throws once the index passes 32767.
        int index = 63;

        GridViewRow HeaderRow = grvMessages.HeaderRow;

        if (grvMessages.Rows.Count > 0)

        {

            for (int i = 0; i < HeaderRow.Cells.Count; i++)

            {

                TableCell cell = HeaderRow.Cells[i];

                cell.TabIndex = short.Parse((index++).ToString());

            }

            for (int j = 0; j < grvMessages.Rows.Count; j++)

            {

                // Each data row is walked using the header's cell count, so rows are assumed to
                // have as many cells as the header.
                for (int k = 0; k < HeaderRow.Cells.Count; k++)

                {

                    TableCell cell = grvMessages.Rows[j].Cells[k];

                    cell.TabIndex = short.Parse((index++).ToString());

                }

            }

        }
    }
}
