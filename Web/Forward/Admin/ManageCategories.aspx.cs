using System;
using BusinessLayer;

/// <summary>
/// The main-category page the category menu (category.aspx) links to, which the first commit lacks: lists the main
/// categories and adds one through ManageCat, as ManageSubCategories.aspx does for the sub-categories.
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
        LoadCategories();
    }

    void LoadCategories()
    {
        grvMainCategory.DataSource = manageCat.GetMainCatList();
        grvMainCategory.DataBind();
    }
}
