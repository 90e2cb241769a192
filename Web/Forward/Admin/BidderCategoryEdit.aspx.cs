/*
 * Lets an admin look up bidders by auction id or by name, change a bidder's category in a grid, or
 * delete a bid amount, with each change passed to AuctionTrack. BindBidAmount is the main loading
 * path: it picks the source by which text box is filled (auction id first), keeps that source in
 * session under memberidforcat and binds. The edit, update, cancel and paging handlers set
 * EditIndex or PageIndex before rebinding. RowDataBound fills the category list only for the row
 * in edit mode, and the old category is carried in ViewState from the edit postback to the update
 * postback.
 */
#region "Using"

using System;
using System.Data;


using System.Web.UI;
using System.Web.UI.WebControls;

#endregion

#region "Class Declaration"

public partial class Forward_Admin_BidderCategoryEdit : System.Web.UI.Page
{
    BusinessLayer.BLBidAmount bgetbiddetails = new BusinessLayer.BLBidAmount();
    /// <summary>
    /// A field value does not survive between requests, so the category seen at edit time is
    /// carried to the update in ViewState under oldcat.
    /// </summary>
    string value = "";
#region "Pageload"
    /// <summary>
    /// Every request without an admin session is redirected; only the first request binds.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {               
            SetupPage();
        }
    }
#endregion
    #region "Paging"
    protected void gvBidEdit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvBidEdit.PageIndex = e.NewPageIndex;
        BindBidAmount();
    }
#endregion 
#region "Cancel"
    protected void gvBidEdit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvBidEdit.EditIndex = -1;
        BindBidAmount();
    }
#endregion
#region "Delete"
    protected void gvBidEdit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            // Rebinding first refreshes the session table, so the row lookup below reads the same
            // rows the grid shows.
            BindBidAmount();
            bgetbiddetails.Memberid = Convert.ToInt32(gvBidEdit.DataKeys[e.RowIndex].Value);
            DataTable dtdata = new DataTable();
            // The bid amount is read from the session table BindBidAmount keeps (memberidforcat), the
            // rows the grid shows, at the clicked row's place among them (earlier pages before it).
            dtdata = (DataTable)Session["memberidforcat"];
            // For example, with PageIndex 2, PageSize 10 and the third row clicked (RowIndex 2),
            // the table row read is 2*10+2 = 22.
            bgetbiddetails.bidAmount = Convert.ToDecimal(dtdata.Rows[gvBidEdit.PageIndex * gvBidEdit.PageSize + e.RowIndex]["BidAmount"]);
            bgetbiddetails.IP = Request.ServerVariables["REMOTE_ADDR"];
            bgetbiddetails.New = "Delete";
            string str = bgetbiddetails.DelBidAmount(bgetbiddetails.Memberid);
            bgetbiddetails.AuctionID = txtAuctionId.Text;            
            // After a delete, the grid is rebound from getBidDetails rather than BindBidAmount, so
            // the session table is not refreshed here.
            gvBidEdit.DataSource = bgetbiddetails.getBidDetails(txtAuctionId.Text);
            gvBidEdit.DataBind();
            // DelBidAmount returns the string "true" on success; any other string is shown to the
            // user as the alert text.
            if (str == "true")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Confirmation", "<script>alert('Bid deleted successfully.!')</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert('" + str + "')</script>", false);
            }
            bgetbiddetails.AuctionTrack();
        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode with true wraps the message in quotes and escapes it, so
            // quotes or line breaks in the message stay inside the string literal.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert(" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message, true) + ")</script>", false);
        }
    }
#endregion
#region "Edit"
    protected void gvBidEdit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvBidEdit.EditIndex = e.NewEditIndex;
        BindBidAmount();
        // The row is read after rebinding because the edit template's drop-down exists only once
        // EditIndex is set and the grid is bound; its selection here comes from RowDataBound.
        DropDownList ddl = (DropDownList)gvBidEdit.Rows[e.NewEditIndex].Cells[2].FindControl("ddlcategory");
        value = ddl.SelectedValue;
        ViewState["oldcat"] = value;
    }
#endregion
#region "Update"
    protected void gvBidEdit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            bgetbiddetails.Memberid = Convert.ToInt32(gvBidEdit.Rows[e.RowIndex].Cells[0].Text);
            DropDownList ddl = (DropDownList)gvBidEdit.Rows[e.RowIndex].Cells[2].FindControl("ddlcategory");
            bgetbiddetails.Category = Convert.ToInt32(ddl.SelectedValue);
            bgetbiddetails.updateBiddetcatDetails();
            // Restores the category chosen before editing, so it is set on bgetbiddetails before
            // AuctionTrack is called.
            value = Convert.ToString(ViewState["oldcat"]);
            bgetbiddetails.Oldcat = value;
            bgetbiddetails.IP = Request.ServerVariables["REMOTE_ADDR"];
            bgetbiddetails.New = "Update";
            bgetbiddetails.AuctionTrack();
            gvBidEdit.EditIndex = -1;
            BindBidAmount();
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert(" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message, true) + ")</script>", false);
        }
    }
#endregion
#region "RowDatabound"
    protected void RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only the row in edit mode has the category drop-down to fill, and its current
            // Maincatid is preselected.
            if ((gvBidEdit.EditIndex == e.Row.RowIndex))
            {
                DataTable dtcat = new DataTable();
                DropDownList ddl = (DropDownList)e.Row.FindControl("ddlcategory");
                dtcat = bgetbiddetails.Categorydetails();
                ddl.DataSource = dtcat;
                ddl.DataTextField = "MaincatDesc";
                ddl.DataValueField = "Maincatid";
                ddl.DataBind();
                String RowValue = DataBinder.Eval(e.Row.DataItem, "Maincatid").ToString();
                ddl.Items.FindByValue(RowValue).Selected = true;
            }
        }        
    }
#endregion
#region "SetUp"
    private void SetupPage()
    {
        // When neither text box has text, nothing is bound and both boxes are set empty.
        if (txtAuctionId.Text != "")
        {
            BindBidAmount();
        }
        else if (Txticname.Text != "")
        {
            BindBidAmount();
        }
        else
        {
            txtAuctionId.Text = "";
            Txticname.Text = "";
        }
    }
#endregion
#region "BindBidAmount"
    private void BindBidAmount()
    {        
        if (txtAuctionId.Text != "")
        {
            gvBidEdit.DataSource = bgetbiddetails.getBidderDetails(txtAuctionId.Text);
        }
        else if (Txticname.Text != "")
        {
            gvBidEdit.DataSource = bgetbiddetails.getBidderDetailsbyname(Txticname.Text);
        }
        Session["memberidforcat"] = gvBidEdit.DataSource;
        // Both lookups are checked, so the alert shows only when the auction id and the name each
        // return no rows, even if just one box was filled.
        if (bgetbiddetails.getBidderDetails(txtAuctionId.Text).Rows.Count == 0 && bgetbiddetails.getBidderDetailsbyname(Txticname.Text).Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Confirmation", "<script>alert('No Record Present')</script>", false);
        }
        gvBidEdit.DataBind();
        
    }
#endregion
#region "Submit Button Click"
    protected void ibtnSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        BindBidAmount();
    }
#endregion
#region "Back"
    protected void ImgBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
#endregion
#region "TabIndex"
    protected void gvBidEdit_DataBound(object sender, EventArgs e)
    {
        // Tab indexes start at 68 and rise by one across the header cells and then row by row;
        // with 3 columns and 2 rows, the header gets 68-70 and the rows get 71-76.
        int i = 68;
        GridViewRow HeaderRow1 = gvBidEdit.HeaderRow;
        if (gvBidEdit.Rows.Count > 0)
        {
            for (int j = 0; j < HeaderRow1.Cells.Count; j++)
            {
                HeaderRow1.Cells[j].TabIndex = Int16.Parse(i++.ToString());
            }
            for (int k = 0; k < gvBidEdit.Rows.Count; k++)
            {
                for (int j = 0; j < HeaderRow1.Cells.Count; j++)
                {
                    gvBidEdit.Rows[k].Cells[j].TabIndex = Int16.Parse(i++.ToString());
                }
            }

        }
    }
#endregion
}
#endregion
