/*
 * Lets an admin list, add, search, edit and delete sub categories, each under a main category, in
 * one GridView. The grid's footer row doubles as the input form: the Add and Search buttons each
 * take two clicks, the first to show the footer and the second to act on its dropdown and text
 * box. The table last bound to the grid is kept in Session["dtSearchSubCat"], so editing and
 * paging can rebind it without a new query. Session["SearchDisable"] records whether a search
 * result is showing (false) or was cancelled (true). Business calls report success with the string
 * "true"; any other string is shown as the error.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;


public partial class Forward_Admin_ManageSubCategories : System.Web.UI.Page
{
	/// <summary>
	/// Holds the filter values for searches and the id for deletes between setting them and the
	/// call that reads them.
	/// </summary>
	private ManageSubCat manageSubCat = new ManageSubCat();
	protected void Page_Load(object sender, EventArgs e)
	{

		if (!IsPostBack)
		{
             // The admin session is checked only on the first request; postbacks skip this check.
             if (Session["adminid"] == null)
             {
                 Response.Redirect("adminlogout.aspx");
                 return;
             }
			ibtnCancel.Visible = false;
			LoadSubCategories();
		}
	}
	protected void ibtnAddSubCategory_Click(object sender, ImageClickEventArgs e)
	{
		string checkerr = string.Empty;
		try
		{
			// First click only reveals the footer form and hides Search so the two footer modes
			// cannot be mixed.
			if (!grvSubCategory.FooterRow.Visible)
			{
				ibtnCancel.Visible = true;
				grvSubCategory.FooterRow.Visible = true;
				ibtnSearch.Visible = false;
			}
			else
			{
				// Reads the main category id and the trimmed name from the footer, inserts, then
				// reloads the grid so the new row appears.
				checkerr = manageSubCat.InsertSubCat(Convert.ToInt32(((DropDownList)grvSubCategory.FooterRow.Cells[0].FindControl("ddlMainCat")).SelectedValue), ((TextBox)grvSubCategory.FooterRow.Cells[1].FindControl("tbSubCat")).Text.Trim());
				LoadSubCategories();
				ibtnAddSubCategory.Visible = true;
				ibtnCancel.Visible = false;
				ibtnSearch.Visible = true;
				if (checkerr == "true")
				{
					Master.InlineError.SetSuccessMessage("Sub Category added successfully.!");
				}
				else
				{
					Master.InlineError.SetErrorMessage(checkerr);
				}
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_DataBound(object sender, EventArgs e)
	{
		// Numbers header cells first, then every cell row by row, counting up from 63; with 4
		// columns and 2 rows the header gets 63–66, row 0 gets 67–70 and row 1 gets 71–74.
		int tabIndex = 63;
		GridViewRow headerRow = grvSubCategory.HeaderRow;
		if (grvSubCategory.Rows.Count > 0)
		{
			for (int x = 0; x < headerRow.Cells.Count; x++)
			{
				TableCell headerCell = headerRow.Cells[x];
				{
					int temptabindex0 = tabIndex++;
					// TabIndex is a short, so short.Parse throws once the count passes 32767.
					headerCell.TabIndex = short.Parse(temptabindex0.ToString());
				}
			}

			for (int y = 0; y < grvSubCategory.Rows.Count; y++)
			{
				for (int x = 0; x < headerRow.Cells.Count; x++)
				{
					TableCell headerCell = grvSubCategory.Rows[y].Cells[x];
					{
						int temptabindex0 = tabIndex++;
						headerCell.TabIndex = short.Parse(temptabindex0.ToString());
					}
				}
			}
		}
	}
	protected void grvSubCategory_RowDataBound(object sender, GridViewRowEventArgs e)
	{
	}
	protected void grvSubCategory_RowEditing(object sender, GridViewEditEventArgs e)
	{
		try
		{
			// Editing only works from the cached table; if the session entry is gone, nothing
			// happens.
			if ((Session["dtSearchSubCat"] != null))
			{
				grvSubCategory.EditIndex = e.NewEditIndex;
				DataTable dtSearchSubCat = (DataTable)Session["dtSearchSubCat"];
				grvSubCategory.DataSource = dtSearchSubCat;
				// The grid must be rebound with the new EditIndex before the edit row's controls
				// exist to be read.
				grvSubCategory.DataBind();
				grvSubCategory.FooterRow.Visible = false;
				// Takes the main category text from a label in the edit row, then selects the
				// dropdown item with that text; if no item matches, IndexOf gives -1 and no item
				// is selected.
				string strmaincat = ((Label)grvSubCategory.Rows[e.NewEditIndex].Cells[0].Controls[3]).Text;
				((DropDownList)grvSubCategory.Rows[grvSubCategory.EditIndex].Cells[0].Controls[1]).SelectedIndex = ((DropDownList)grvSubCategory.Rows[grvSubCategory.EditIndex].Cells[0].Controls[1]).Items.IndexOf(((DropDownList)grvSubCategory.Rows[grvSubCategory.EditIndex].Cells[0].Controls[1]).Items.FindByText(strmaincat));
				// The toolbar stays disabled until RowUpdating or RowCancelingEdit turns it back
				// on.
				ibtnAddSubCategory.Enabled = false;
				ibtnSearch.Enabled = false;
				ibtnCancel.Enabled = false;
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
	{
		try
		{
			grvSubCategory.EditIndex = -1;
			LoadSubCategories();
			ibtnAddSubCategory.Enabled = true;
			ibtnSearch.Enabled = true;
			ibtnCancel.Enabled = true;
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_RowUpdating(object sender, GridViewUpdateEventArgs e)
	{
		try
		{
			// The sub category id comes from the grid's DataKeys, not from a visible cell, so it
			// survives the edit template.
			string checkerr = manageSubCat.UpdateSubCategory(System.Convert.ToInt32(grvSubCategory.DataKeys[e.RowIndex].Value), ((TextBox)(grvSubCategory.Rows[e.RowIndex].Cells[1].FindControl("tbSubCat"))).Text, Convert.ToInt32(((DropDownList)(grvSubCategory.Rows[e.RowIndex].Cells[1].FindControl("ddlgridmaincategory"))).SelectedValue));
			// Leaving edit mode before reloading makes the refreshed grid render in read-only
			// form.
			grvSubCategory.EditIndex = -1;
			LoadSubCategories();
			ibtnAddSubCategory.Enabled = true;
			ibtnSearch.Enabled = true;
			ibtnCancel.Enabled = true;
			if (checkerr == "true")
			{
				Master.InlineError.SetSuccessMessage("Sub category updated successfully.!");
			}
			else
			{
				Master.InlineError.SetErrorMessage(checkerr);
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
	{
		try
		{
			// The id is stored on manageSubCat and then passed back into DelSubCat.
			manageSubCat.SubCatID = System.Convert.ToInt32(grvSubCategory.DataKeys[e.RowIndex].Value);
			string checkerr = manageSubCat.DelSubCat(manageSubCat.SubCatID);
			LoadSubCategories();
			if (checkerr == "true")
			{
				Master.InlineError.SetSuccessMessage("Sub category deleted successfully.!");
			}
			else
			{
				Master.InlineError.SetErrorMessage(checkerr);
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
	{
		try
		{
			// While a search is active, pages come from the cached search result; otherwise the
			// full list is fetched again and cached.
			if (Session["dtSearchSubCat"] != null && Session["SearchDisable"] != null && !((bool)Session["SearchDisable"]))
			{
				grvSubCategory.PageIndex = e.NewPageIndex;
				DataTable dtSearchSubCat = (DataTable)Session["dtSearchSubCat"];
				grvSubCategory.DataSource = dtSearchSubCat;
				grvSubCategory.DataBind();
				grvSubCategory.FooterRow.Visible = false;
			}
			else
			{
				grvSubCategory.PageIndex = e.NewPageIndex;
				DataTable dtSubCat = manageSubCat.BindGrid();
				grvSubCategory.DataSource = dtSubCat;
				grvSubCategory.DataBind();
				Session["dtSearchSubCat"] = dtSubCat;
				grvSubCategory.FooterRow.Visible = false;
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void ibtnCancel_Click(object sender, ImageClickEventArgs e)
	{
		try
		{
			LoadSubCategories();
			ibtnSearch.Visible = true;
			ibtnCancel.Visible = false;
			ibtnAddSubCategory.Visible = true;
			// Marks the search as cancelled so later paging uses the full list again.
			Session["SearchDisable"] = true;
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
	{
		try
		{
			if (!grvSubCategory.FooterRow.Visible)
			{
				grvSubCategory.FooterRow.Visible = true;
				ibtnCancel.Visible = true;
				ibtnAddSubCategory.Visible = false;
			}
			else
			{
				// Second click: runs the search with the footer's main category and trimmed text.
				manageSubCat.SubCatDesc = ((TextBox)grvSubCategory.FooterRow.Cells[1].FindControl("tbSubCat")).Text.Trim();
				manageSubCat.MainCatID = Convert.ToInt32(((DropDownList)grvSubCategory.FooterRow.FindControl("ddlMainCat")).SelectedValue);
				DataTable dtSearchSubCat = manageSubCat.SearchSubCat(manageSubCat.MainCatID, manageSubCat.SubCatDesc);
				bool noRecords = dtSearchSubCat.Rows.Count == 0;
				if (noRecords)
				{
					// An empty result gets one blank row so the grid still renders, and that row
					// is then replaced by a single cell spanning 4 columns with the message.
					dtSearchSubCat.Rows.Add(dtSearchSubCat.NewRow());
				}
				grvSubCategory.DataSource = dtSearchSubCat;
				grvSubCategory.DataBind();
				if (noRecords)
				{
					grvSubCategory.Rows[0].Cells.Clear();
					grvSubCategory.Rows[0].Cells.Add(new TableCell());
					grvSubCategory.Rows[0].Cells[0].ColumnSpan = 4;
					grvSubCategory.Rows[0].Cells[0].Text = "No Records Found.";
				}
				Session["dtSearchSubCat"] = dtSearchSubCat;
				grvSubCategory.FooterRow.Visible = false;
				// Marks a search result as showing so paging keeps using it, and hides Add until
				// Cancel brings it back.
				Session["SearchDisable"] = false;
				ibtnAddSubCategory.Visible = false;
			}
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
	}
	protected void grvSubCategory_PageIndexChanged(object sender, EventArgs e)
	{
	}
	protected void grvSubCategory_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
	{
	}
	//To Bind datagrid and footer datagrid
	public void LoadSubCategories()
	{
		DataTable dtSubCat = manageSubCat.BindGrid();
		// Caches the full list so editing and paging can rebind without a query.
		Session["dtSearchSubCat"] = dtSubCat;
		if (dtSubCat.Rows.Count > 0)
		{
			grvSubCategory.DataSource = dtSubCat;
			grvSubCategory.DataBind();
			grvSubCategory.FooterRow.Visible = false;
		}
		else
		{
			dtSubCat.Rows.Add(dtSubCat.NewRow());
			grvSubCategory.DataSource = dtSubCat;
			grvSubCategory.DataBind();
			grvSubCategory.Rows[0].Cells.Clear();
			grvSubCategory.Rows[0].Cells.Add(new TableCell());
			grvSubCategory.Rows[0].Cells[0].ColumnSpan = 4;
			grvSubCategory.Rows[0].Cells[0].Text = "No Records Found.";
			// With no rows, the footer form stays visible so a first sub category can be added.
			grvSubCategory.FooterRow.Visible = true;
		}
	}
	/// <summary>
	/// Returns the main category list, or an empty table if the call throws.
	/// </summary>
	public DataTable GetMainCat()
	{
		DataTable dtMainCat = new DataTable();
		try
		{
            dtMainCat = MasterEntryClass.GetMainCategoryList();
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
		return dtMainCat;
	}
	/// <summary>
	/// Same result as GetMainCat under another name.
	/// </summary>
	public DataTable MainCatList()
	{
		DataTable dt = new DataTable();
		try
		{
            dt = MasterEntryClass.GetMainCategoryList();
		}
		catch (Exception ex)
		{
			ex.ToString();
		}
		return dt;
	}
	protected void ImgBack_Click(object sender, ImageClickEventArgs e)
	{
		Response.Redirect("adminpage.aspx");
	}

	/// <summary>
	/// Gives typed access to the master page, whose InlineError shows the success and error
	/// messages.
	/// </summary>
	public MasterPage_Auction Master
	{
		get
		{
			return ((MasterPage_Auction)base.Master);
		}
	}
}
