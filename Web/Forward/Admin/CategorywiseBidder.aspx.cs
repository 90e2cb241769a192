/*
 * Finds bidders by category in two steps. The first load fills the main category dropdown,
 * choosing a main category loads its subcategories into the second dropdown, and submit shows the
 * bidders of the selected subcategory in the grid. Each step creates a fresh BidderList, so the
 * steps share nothing beyond the dropdowns' values.
 */
using System;
using System.Data;
using BusinessLayer;

public partial class Forward_Admin_CategorywiseBidder : System.Web.UI.Page
{
    #region "Declaration"

    BidderList bidderList;
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            SetPageValues();
        }
    }
    protected void ddlmainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        bidderList = new BidderList();
        // The subcategory list is replaced on each change, so an earlier subcategory choice is
        // lost.
        bidderList.MainCat = Convert.ToString(ddlmainCategory.SelectedValue);
        DataTable dt = bidderList.GetSubCategory();
        ddlSubCategory.DataSource = dt;
        ddlSubCategory.DataTextField = "SubCatDesc";
        ddlSubCategory.DataValueField = "SubCatId";
        ddlSubCategory.DataBind();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        GetBidderListDetails();
    }

    #region user defined functions
    /// <summary>
    /// Set Page values on Page load
    /// </summary>
    private void SetPageValues()
    {
        BindMainCategory();
    }
    /// <summary>
    /// Bind MainCategory ddl
    /// </summary>
    private void BindMainCategory()
    {
        bidderList = new BidderList();
        DataTable dt = bidderList.GetMainCategory();
        ddlmainCategory.DataSource = dt;
        ddlmainCategory.DataTextField = "maincatdesc";
        ddlmainCategory.DataValueField = "MainCatId";
        ddlmainCategory.DataBind();
    }
    /// <summary>
    /// Get Basic Supplier Details Based On Sub cat id
    /// </summary>
    private void GetBidderListDetails()
    {
        bidderList = new BidderList();
        // If no subcategories have been loaded, SelectedValue is an empty string, and that is what
        // is passed as SubCat.
        bidderList.SubCat = Convert.ToString(ddlSubCategory.SelectedValue);
        DataTable dt = bidderList.GetBidderListDetails();
        grvBidderList.DataSource = dt;
        grvBidderList.DataBind();
    }   
    #endregion
}
