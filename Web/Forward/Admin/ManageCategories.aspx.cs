using System;
using System.Data;
using System.Web.UI.WebControls;
using BusinessLayer;

/// <summary>
/// The main-category page the category menu (category.aspx) links to, which the first commit lacks: lists, adds,
/// renames, deletes and searches the main categories through ManageCat, as ManageSubCategories.aspx does for the
/// sub-categories. SearchMainCat also finds messages (it serves the message pages' search): the grid shows its
/// main categories.
/// </summary>
public partial class Forward_Admin_ManageCategories : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.TextBox txtMainCat;
    protected System.Web.UI.WebControls.GridView grvMainCategory;
    ManageCat manageCat = new ManageCat();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
            LoadCategories();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        string result = manageCat.InsertMainCat(txtMainCat.Text.Trim());
        lblMessage.Text = result == "true" ? "Category added successfully." : result;
        txtMainCat.Text = string.Empty;
        ViewState["Search"] = null;
        LoadCategories();
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ViewState["Search"] = txtMainCat.Text.Trim();
        grvMainCategory.EditIndex = -1;
        LoadCategories();
    }

    protected void grvMainCategory_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grvMainCategory.EditIndex = e.NewEditIndex;
        LoadCategories();
    }

    protected void grvMainCategory_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        grvMainCategory.EditIndex = -1;
        LoadCategories();
    }

    protected void grvMainCategory_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        string desc = ((TextBox)grvMainCategory.Rows[e.RowIndex].FindControl("tbMainCat")).Text.Trim();
        string result = manageCat.UpdateMainCategoty(Convert.ToInt32(grvMainCategory.DataKeys[e.RowIndex].Value), desc);
        lblMessage.Text = result == "true" ? "Category updated successfully." : result;
        grvMainCategory.EditIndex = -1;
        LoadCategories();
    }

    protected void grvMainCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string result = manageCat.DelMainCat(Convert.ToInt32(grvMainCategory.DataKeys[e.RowIndex].Value));
        lblMessage.Text = result == "true" ? "Category deleted successfully." : result;
        LoadCategories();
    }

    /// <summary>The main categories, or those the last search found.</summary>
    void LoadCategories()
    {
        string search = (string)ViewState["Search"];
        grvMainCategory.DataSource = search == null ? manageCat.GetMainCatList().DefaultView
            : new DataView(manageCat.SearchMainCat(search), "MainCatId IS NOT NULL", "MainCatDesc", DataViewRowState.CurrentRows);
        grvMainCategory.DataBind();
    }
}
