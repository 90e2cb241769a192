/*
 * Administers material market-rate data through a tabbed admin page. Material categories and
 * subcategories are added, edited and deleted in two grids; rates are entered per source,
 * category, subcategory, city and company; rate history and rate reports are queried, paged,
 * edited and exported. Each handler fills a MarketTrends business object from controls and calls
 * one of its insert, update, delete or query methods, and a write counts as successful only when
 * its returned string equals "true". After most writes LoadAllTabsDetails rebinds the category
 * lists and both management grids so every tab shows current data. The rate-history grid keeps its
 * last result and search criteria in session, so paging, editing and deleting can redisplay or
 * re-run that query without the search form.
 */
using BusinessLayer;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eWorld.UI;
using AjaxControlToolkit;
using DataAccess;
public class Forward_Admin_MarketTrends : System.Web.UI.Page
{
    /// <summary>
    /// These controls are matched by ID to the page markup; a field whose name matches no control
    /// ID in the markup stays null.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtcatname;
    protected System.Web.UI.WebControls.ImageButton ibtnSubmitcatname;
    protected System.Web.UI.WebControls.GridView grvcategorylist;
    protected AjaxControlToolkit.TabPanel MatCategory;
    protected System.Web.UI.WebControls.DropDownList ddlCatelist;
    protected System.Web.UI.WebControls.TextBox txtsubcatname;
    protected System.Web.UI.WebControls.ImageButton ibtnsSubmitsubcat;
    protected System.Web.UI.WebControls.GridView grvSubcategories;
    protected AjaxControlToolkit.TabPanel TabMatsubcat;
    protected System.Web.UI.WebControls.DropDownList ddlratesource;
    protected System.Web.UI.WebControls.DropDownList ddlcatrate;
    protected System.Web.UI.WebControls.DropDownList ddlsubcatrate;
    protected System.Web.UI.WebControls.TextBox txtprice;
    protected System.Web.UI.WebControls.TextBox txtcity;
    protected System.Web.UI.WebControls.TextBox txtcompanyname;
    protected System.Web.UI.WebControls.TextBox txtratedate;
    protected System.Web.UI.WebControls.Image Image2;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected System.Web.UI.WebControls.ImageButton ibtnmatrates;
    protected AjaxControlToolkit.TabPanel TabMatprice;
    protected System.Web.UI.WebControls.DropDownList ddlratesourcereport;
    protected System.Web.UI.WebControls.DropDownList ddlmaincatreport;
    protected System.Web.UI.WebControls.TextBox txtfromdate;
    protected System.Web.UI.WebControls.Image Image4;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender4;
    protected System.Web.UI.WebControls.TextBox txttodate;
    protected System.Web.UI.WebControls.Image Image1;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected System.Web.UI.WebControls.ImageButton ibtnsearch;
    protected System.Web.UI.WebControls.GridView grvSubCategory;
    protected System.Web.UI.HtmlControls.HtmlGenericControl searchresult;
    protected AjaxControlToolkit.TabPanel TabMatpriceReports;
    protected System.Web.UI.WebControls.TextBox txtRptFrmDate;
    protected System.Web.UI.WebControls.Image Image3;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender3;
    protected System.Web.UI.WebControls.TextBox txtRptToDate;
    protected System.Web.UI.WebControls.Image Image5;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender5;
    protected System.Web.UI.WebControls.DropDownList ddlMatCat;
    protected System.Web.UI.WebControls.ImageButton imbtnRateSearc;
    protected System.Web.UI.WebControls.LinkButton lnkExport;
    protected System.Web.UI.WebControls.Label lblReportHeader;
    protected System.Web.UI.WebControls.GridView grvRateReport;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected AjaxControlToolkit.TabPanel tbpnlRateReport;
    protected System.Web.UI.WebControls.TextBox txtRateFrom;
    protected System.Web.UI.WebControls.Image Image6;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender6;
    protected System.Web.UI.WebControls.TextBox txtRateTo;
    protected System.Web.UI.WebControls.Image Image7;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender7;
    protected System.Web.UI.WebControls.ImageButton imgBtnSearch2;
    protected System.Web.UI.WebControls.LinkButton LinkButton1;
    protected System.Web.UI.WebControls.Label lblAllRateHeader;
    protected System.Web.UI.WebControls.GridView grvAllRate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
    protected AjaxControlToolkit.TabPanel TabPanel1;
    protected AjaxControlToolkit.TabContainer TabMarketTrends;

    /// <summary>
    /// Shared business object for this request. Several methods set CategoryId, SubCategoryid or
    /// Category on it before calling it, so a value set by one call stays in place for the next
    /// call in the same request. Handlers that must not disturb it create their own MarketTrends
    /// instead.
    /// </summary>
    MarketTrends markettrends = new MarketTrends();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Data is bound only on the first GET; on postbacks the controls keep their items and each
        // handler rebinds what it changed.
        if (!IsPostBack)
        {
            // An admin is recognised only by a non-null "adminid" session entry; without one, the
            // one-argument Redirect ends the response, so nothing is bound.
            if (Session["adminid"] != null)
            {
                LoadAllTabsDetails();
            }
            else
            {
                Response.Redirect("adminlogin.aspx");
            }
        }
        // Runs on every request, postbacks included, so the tab chosen on the client survives a
        // postback.
        if (Request.Cookies["tabIndex"] != null)
        {
            // Int32.Parse throws on a value that is not an integer, and nothing here catches it.
            int requestedIndex = Int32.Parse(Server.HtmlEncode(Request.Cookies["tabIndex"].Value));
            // Only indexes 0 to Tabs.Count - 1 are accepted; with five tabs, a cookie of "5" or
            // "-1" falls back to the first tab.
            if (requestedIndex > -1 && requestedIndex < TabMarketTrends.Tabs.Count)
            {
                TabMarketTrends.ActiveTabIndex = requestedIndex;
            }
            else
            {
                TabMarketTrends.ActiveTabIndex = 0;
            }
        }

    }
    /// <summary>
    /// Adds a subcategory under the material chosen in ddlCatelist, with the name trimmed; any
    /// result other than "true" shows a fixed error text. There is no try block, so an empty or
    /// non-numeric selected value makes Convert.ToInt32 throw out of the handler.
    /// </summary>
    protected void ibtnsSubmitsubcat_Click(object sender, ImageClickEventArgs e)
    {

        markettrends.CategoryId = Convert.ToInt32(ddlCatelist.SelectedValue.ToString());
        markettrends.SubCategory = txtsubcatname.Text.Trim();
        string success = markettrends.InsertSubCategory();
        if (success == "true")
        {
            Master.InlineError.SetSuccessMessage("Subcategory added successfully.");
        }
        else
        {
            Master.InlineError.SetErrorMessage("Subcategory not added.");
        }
        // Rebinding after the insert lets every tab's lists and grids show the new subcategory;
        // the text box is cleared only afterwards.
        LoadAllTabsDetails();
        txtsubcatname.Text = string.Empty;
    }
    /// <summary>
    /// Saves one market rate into a fresh MarketTrends, so the shared object is untouched. A
    /// non-numeric price makes Convert.ToDecimal throw; the catch below discards it, so no message
    /// appears and the form keeps its values.
    /// </summary>
    protected void ibtnmatrates_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            MarketTrends rates = new MarketTrends();
            rates.Source = Convert.ToInt32(ddlratesource.SelectedValue);
            rates.CategoryId = Convert.ToInt32(ddlcatrate.SelectedValue);
            rates.SubCategoryid = Convert.ToInt32(ddlsubcatrate.SelectedValue);
            rates.Price = Convert.ToDecimal(txtprice.Text);
            rates.City = txtcity.Text;
            rates.Companyname = txtcompanyname.Text;
            // The date goes through as the raw text box string, with no parsing here.
            rates.Date = txtratedate.Text;

            string success = rates.InsertMarketRates();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Rate added successfully.!");

            }
            else
            {
                // On failure the returned string itself is shown as the message.
                Master.InlineError.SetErrorMessage(success);
            }
            LoadAllTabsDetails();
            // Assigning SelectedValue needs an item with value "0" in the list; otherwise it
            // throws and the remaining fields are not cleared.
            ddlratesource.SelectedValue = "0";
            txtprice.Text = string.Empty;
            txtcity.Text = string.Empty;
            txtcompanyname.Text = string.Empty;
            txtratedate.Text = string.Empty;
        }
        catch (Exception ex)
        {


        }
    }

    /// <summary>
    /// Rebinds the category drop-downs, the category grid and the subcategory grid from fresh
    /// queries. Each loader catches its own exceptions, so one failing query does not stop the
    /// others. Because LoadCategoryListForRates also reloads ddlsubcatrate, this leaves the shared
    /// object's CategoryId at whatever ddlcatrate shows as selected after binding.
    /// </summary>
    public void LoadAllTabsDetails()
    {
        LoadCategoryListForSubcateogry();
        LoadGridCategoryList();
        LoadGridSubCategoryList();
        LoadCategoryListForSubcateogry();
        LoadCategoryListForRates();
        LoadCategoryListForReport();
    }
    //////CATEGORIES TAB///////
    public void LoadGridCategoryList()
    {
        // Binds the category grid; its PageIndex and EditIndex decide which rows appear and which
        // row uses the edit template. If the query throws, the grid keeps what it last showed.
        DataTable dt = new DataTable();
        try
        {
            dt = markettrends.GetCategoryList();
            grvcategorylist.DataSource = dt;
            grvcategorylist.DataBind();
        }
        catch (Exception ex)
        {

        }

    }

    /// <summary>
    /// Binds the subcategory management grid; its PageIndex and EditIndex likewise decide the page
    /// and the row in edit mode.
    /// </summary>
    public void LoadGridSubCategoryList()
    {
        DataTable dt = new DataTable();
        try
        {
            dt = markettrends.GetGridSubCategoryList();
            grvSubcategories.DataSource = dt;
            grvSubcategories.DataBind();
        }
        catch (Exception ex)
        {

        }

    }
    /// <summary>
    /// Returns the category table, or the empty DataTable created here if the query throws.
    /// </summary>
    public DataTable MainCatList() 
    {
        DataTable dtCatList = new DataTable();
        try
        {
            dtCatList = markettrends.GetCategoryList();
           
        }
        catch (Exception ex)
        { 
        
        }

        return dtCatList;
        }
    /// <summary>
    /// Same pattern as MainCatList for the subcategory grid's table: an empty table on failure.
    /// </summary>
    public DataTable SubCatList()
    {
        DataTable dtSubCatList = new DataTable();
        try
        {
            dtSubCatList = markettrends.GetGridSubCategoryList();
          
        }
        catch (Exception ex)
        {

        }

        return dtSubCatList;
    }

    ///// RATES TAB///////////
    ///////////////LOAD SUBCATEGORY FOR RATES///////////////////
    protected void LoadSubcategoriesforRates()
    {
        DataTable dt = new DataTable();
        try
        {
            // Reads whatever ddlcatrate shows as selected, so this must run after ddlcatrate is
            // bound. An empty list gives an empty SelectedValue, Convert.ToInt32 throws, and
            // ddlsubcatrate keeps its old items.
            markettrends.CategoryId = Convert.ToInt32(ddlcatrate.SelectedValue.ToString());
            dt = markettrends.GetSubcategoryList();
            ddlsubcatrate.DataSource = dt;
            // These column names must exist in the table GetSubcategoryList returns; a missing
            // column makes DataBind throw.
            ddlsubcatrate.DataTextField = "SubCatDesc";
            ddlsubcatrate.DataValueField = "MatSubCatId";
            ddlsubcatrate.DataBind();
        }
        catch (Exception ex)
        {
        }
    }
    ///////////////LOAD SUBCATEGORY FOR RATES.END////////////

    /////////REPORT TAB///////
    //////////LOAD REPORT GRID///////////////////
    protected void ibtnsearch_Click(object sender, ImageClickEventArgs e)
    {
        // Queries rate history by source, material and date range; the "---All---" item inserted
        // into ddlmaincatreport sends CategoryId 0.
        try
        {
            MarketTrends rates = new MarketTrends();
            rates.Source = Convert.ToInt32(ddlratesourcereport.SelectedValue);
            rates.CategoryId = Convert.ToInt32(ddlmaincatreport.SelectedValue);
            rates.Date = txtfromdate.Text;
            rates.Todate = txttodate.Text;
            DataTable dt = rates.GetMarketRatesHistory();
            if (dt.Rows.Count > 0)
            {
                grvSubCategory.DataSource = dt;
                grvSubCategory.DataBind();
                // Results and the criteria that produced them are stored in session only when rows
                // came back, so paging, editing and deleting in grvSubCategory work from the last
                // non-empty search. "currentreportsection" holds the source as text and "Source"
                // holds it as an int.
                Session["RateHistory"] = dt;
                Session["currentreportsection"] = ddlratesourcereport.SelectedValue;
                Session["Source"] = Convert.ToInt32(ddlratesourcereport.SelectedValue);
                Session["CategoryId"] = Convert.ToInt32(ddlmaincatreport.SelectedValue);
                Session["Date"] = txtfromdate.Text;
                Session["Todate"] = txttodate.Text;
            }
            else
            {
                // An empty result leaves the grid and the session entries from the previous search
                // in place.
                Master.InlineError.SetErrorMessage("Sorry, No records found..!!");
              
            }
           
            // Rebinding re-inserts the "---All---" item. The rate-entry source list is then reset
            // and both date boxes cleared, so the session entries are the only record of this
            // search's criteria.
            LoadAllTabsDetails();
            ddlratesource.SelectedValue = "0";
            txtfromdate.Text = string.Empty;
            txttodate.Text = string.Empty;

        }
        catch (Exception ex)
        {


        }

    }
    //////////LOAD REPORT GRID.END//////////////


    ////////////GENERIC METHODS//////////////
    ////////////LOAD SUBCATEGORY.STARTS///////
    protected void ddlcatrate_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Keeps ddlsubcatrate limited to subcategories of the material now chosen.
        LoadSubcategoriesforRates();
    }
    ////////////LOAD SUBCATEGORY.ENDS///////
    public void LoadCategoryListForSubcateogry()
    {
        // Fills the material list used when adding a subcategory: MaterialDesc is shown, and
        // MaterialId becomes the value read by ibtnsSubmitsubcat_Click.
        DataTable dt = new DataTable();
        try
        {
            dt = markettrends.GetCategoryList();
            ddlCatelist.DataSource = dt;
            ddlCatelist.DataTextField = "MaterialDesc";
            ddlCatelist.DataValueField = "MaterialId";
            ddlCatelist.DataBind();

        }
        catch (Exception ex)
        {

        }

    }
    public void LoadCategoryListForRates()
    {
        DataTable dt = new DataTable();
        try
        {
            dt = markettrends.GetCategoryList();
            ddlcatrate.DataSource = dt;
            ddlcatrate.DataTextField = "MaterialDesc";
            ddlcatrate.DataValueField = "MaterialId";
            ddlcatrate.DataBind();
            // Subcategories are reloaded right after binding, so ddlsubcatrate matches the
            // material now selected.
            LoadSubcategoriesforRates();

        }
        catch (Exception ex)
        {

        }
    }
    public void LoadCategoryListForReport()
    {
        DataTable dt = new DataTable();
        try
        {
            dt = markettrends.GetCategoryList();
            ddlmaincatreport.DataSource = dt;
            ddlmaincatreport.DataTextField = "MaterialDesc";
            ddlmaincatreport.DataValueField = "MaterialId";
            ddlmaincatreport.DataBind();
            // Inserted after DataBind because binding replaces the items; this value "0" is passed
            // as CategoryId for an all-materials search.
            ddlmaincatreport.Items.Insert(0, new System.Web.UI.WebControls.ListItem("---All---", "0"));
            // Rate Price report
            ddlMatCat.DataSource = dt;
            ddlMatCat.DataTextField = "MaterialDesc";
            ddlMatCat.DataValueField = "MaterialId";
            ddlMatCat.DataBind();
            // The placeholder has value "0", so a report run without choosing a material queries
            // with CategoryId 0.
            ddlMatCat.Items.Insert(0, new System.Web.UI.WebControls.ListItem("---Select Material---", "0"));
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// The local MarketTrends shadows the page field, so this lookup leaves the shared object's
    /// CategoryId unchanged. A non-numeric catid or a failed query yields an empty table.
    /// </summary>
    public DataTable MainSubCatList(String catid) {
        DataTable dtSubCat = new DataTable();
        try 
       { 
            MarketTrends markettrends = new MarketTrends();
            markettrends.CategoryId = Convert.ToInt32(catid);
            dtSubCat =markettrends.GetSubcategoryList();



    }
        catch (Exception ex)
        {

        }
        return dtSubCat;
    }
    /// <summary>
    /// Unlike MainSubCatList, this uses the shared object, so its CategoryId stays set to cateid
    /// afterwards.
    /// </summary>
    public DataTable LoadSubcategoryList(int cateid)
    {
        DataTable dt = new DataTable();
        try
        {
            markettrends.CategoryId = cateid;
            dt = markettrends.GetSubcategoryList();
        }
        catch (Exception ex)
        {
        }
        return dt;
    }
   
    protected void ddlmaincatreport_SelectedIndexChanged(object sender, EventArgs e)
    {
      
    }
  

  

    ///GRID COMMANDS
    protected void grvcategorylist_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            // DataKeys is indexed by position on the current page, so e.RowIndex yields the key of
            // the clicked row.
            markettrends.CategoryId = Convert.ToInt32(grvcategorylist.DataKeys[e.RowIndex].Value);
            string success = markettrends.DeleteCategory();
            LoadGridCategoryList();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Category deleted successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
            // The full rebind also refreshes every drop-down that listed the removed category.
            LoadAllTabsDetails();
        }
        catch (Exception ex)
        {


        }
    }
    protected void grvcategorylist_RowEditing(object sender, GridViewEditEventArgs e)
    {
        try
        {
            // The current text is read from the display row before rebinding. Once EditIndex is
            // set and data rebound, the row is rebuilt from the edit template and Label1 no longer
            // exists.
            String cat_desc = ((System.Web.UI.WebControls.Label)grvcategorylist.Rows[e.NewEditIndex].Cells[0].FindControl("Label1")).Text;
            grvcategorylist.EditIndex = e.NewEditIndex;
            // The rebind puts TextBox1 into row e.NewEditIndex, which is then filled with the
            // saved text.
            LoadAllTabsDetails();
            ((System.Web.UI.WebControls.TextBox)grvcategorylist.Rows[e.NewEditIndex].Cells[0].FindControl("TextBox1")).Text = cat_desc;
        }
        catch (Exception ex)
        {


        }

    }
    protected void grvcategorylist_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {

            // The key and the new name must be read before any rebind, since rebinding recreates
            // the rows and discards the edited text.
            markettrends.CategoryId = Convert.ToInt32(grvcategorylist.DataKeys[e.RowIndex].Value);
            markettrends.Category = ((System.Web.UI.WebControls.TextBox)grvcategorylist.Rows[e.RowIndex].Cells[0].FindControl("TextBox1")).Text;
            string success = markettrends.UpdateMainCategoty();
            // EditIndex -1 returns every row to display mode on the rebind that follows.
            grvcategorylist.EditIndex = -1;
            LoadAllTabsDetails();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Category Updated successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
        }
        catch (Exception ex)
        {


        }

    }
    /// <summary>
    /// Only the category grid is rebound, since cancelling changes no data.
    /// </summary>
    protected void grvcategorylist_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        try
        {
            grvcategorylist.EditIndex = -1;
            LoadGridCategoryList();
        }
        catch (Exception ex)
        {


        }
    }
    /// <summary>
    /// Leaves edit mode; unlike the category grid's cancel, this rebinds every tab.
    /// </summary>
    protected void grvSubcategories_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        try
        {
            grvSubcategories.EditIndex = -1;
            LoadAllTabsDetails();


        }
        catch (Exception ex)
        {


        }
    }
    protected void grvSubcategories_RowEditing(object sender, GridViewEditEventArgs e)
    {
        try
        {
            grvSubcategories.EditIndex = e.NewEditIndex;
            LoadGridSubCategoryList();
            // Controls are found by position, not ID. In the edit row, cell 0 holds the material
            // drop-down at Controls[1] and a text box with the material id at Controls[3], so any
            // change to the template layout shifts these indexes. Setting SelectedValue to an id
            // missing from the list throws, and the catch ends the method.
            string matid = ((System.Web.UI.WebControls.TextBox)grvSubcategories.Rows[e.NewEditIndex].Cells[0].Controls[3]).Text;
            ((System.Web.UI.WebControls.DropDownList)grvSubcategories.Rows[e.NewEditIndex].Cells[0].Controls[1]).SelectedValue = matid;
            // Cell 1's Controls[3] is read as a Label holding the subcategory name, which is
            // copied into tbSubCat.
            string subcat = ((System.Web.UI.WebControls.Label)grvSubcategories.Rows[e.NewEditIndex].Cells[1].Controls[3]).Text;
            ((System.Web.UI.WebControls.TextBox)grvSubcategories.Rows[e.NewEditIndex].Cells[1].FindControl("tbSubCat")).Text = subcat;
           

        }
        catch (Exception ex)
        {


        }
    }
    protected void grvSubcategories_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {

            markettrends.SubCategoryid = Convert.ToInt32(grvSubcategories.DataKeys[e.RowIndex].Value);
            // Positions must match the edit template: the text box at cell 1 Controls[1] and the
            // material drop-down at cell 0 Controls[1].
            markettrends.SubCategory = ((System.Web.UI.WebControls.TextBox)grvSubcategories.Rows[e.RowIndex].Cells[1].Controls[1]).Text;
            markettrends.CategoryId = Convert.ToInt32(((System.Web.UI.WebControls.DropDownList)grvSubcategories.Rows[e.RowIndex].Cells[0].Controls[1]).SelectedValue);
            string success = markettrends.UpdateSubcategoty();
            grvSubcategories.EditIndex = -1;
            // This DataBind runs with no new DataSource set; the rebind with fresh data comes from
            // LoadAllTabsDetails next.
            grvSubcategories.DataBind();
            LoadAllTabsDetails();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("subcategory Updated successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
        }
        catch (Exception ex)
        {


        }

    }
    protected void grvSubcategories_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            markettrends.SubCategoryid = Convert.ToInt32(grvSubcategories.DataKeys[e.RowIndex].Value);
            string success = markettrends.DeleteSubCategory();
            // The category grid and then all tabs are rebound, so the subcategory grid and
            // ddlsubcatrate drop the removed row.
            LoadGridCategoryList();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Sub Category deleted successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
            LoadAllTabsDetails();
        }
        catch (Exception ex)
        {


        }


    }

    #region GRID Event Handlers
    // Main Categories grid
    protected void grvcategorylist_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // GridView paging needs PageIndex set and the grid rebound in this handler; the rows come
        // from a fresh query.
        grvcategorylist.PageIndex = e.NewPageIndex;
        LoadGridCategoryList();
    }
    #endregion

    protected void ibtnSubmitcatname_Click3(object sender, ImageClickEventArgs e)
    {
        markettrends.Category = txtcatname.Text;
        string success = markettrends.InsertCategory();
        if (success == "true")
        {
            Master.InlineError.SetSuccessMessage("Category added successfully.");
        }
        else
        {
            Master.InlineError.SetErrorMessage("Category not added.");
        }
        LoadAllTabsDetails();
        txtcatname.Text = string.Empty;
    }

    #region GRID Event Handlers
    // Sub Category grid for Manage subcategories tab
    protected void grvSubcategories_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvSubcategories.PageIndex = e.NewPageIndex;
        LoadGridSubCategoryList();
    }


    protected void grvSubCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvSubCategory.PageIndex = e.NewPageIndex;
        // Pages through the table saved by the last search rather than querying again. If that
        // session entry is gone, the as-cast gives null and the grid shows no rows.
        grvSubCategory.DataSource = Session["RateHistory"] as DataTable;
        grvSubCategory.DataBind();
    }



    #endregion
    #region GRID Child Control events

    /// <summary>
    /// Cascades the material choice in an edit row to that row's subcategory list.
    /// </summary>
    protected void ddlgridmaincategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList maincat = (DropDownList)sender;
        // In a template field the drop-down's parent is the table cell and the cell's parent is
        // the GridViewRow, so Parent.Parent finds the row being edited and FindControl searches
        // only that row.
        GridViewRow gvr = (sender as DropDownList).Parent.Parent as GridViewRow;
        DropDownList ddl = (DropDownList)gvr.FindControl("ddlgridsubcategory");
        // A fresh MarketTrends keeps the shared object's CategoryId unchanged.
        MarketTrends markettrends = new MarketTrends();
        markettrends.CategoryId = Convert.ToInt32(maincat.SelectedValue);
        DataTable dtsubcat = markettrends.GetSubcategoryList();
        ddl.DataSource = dtsubcat;
        ddl.DataTextField = "SubCatDesc";
        ddl.DataValueField = "MatSubCatId";
        ddl.DataBind();
    }

    #endregion
    protected void grvSubCategory_RowEditing(object sender, GridViewEditEventArgs e)
    {
        try
        {
            // All display values are captured before rebinding, because the rebind builds this row
            // from the edit template. FindControl on a cell searches the whole row, since a cell
            // is not a naming container, so the cell index does not narrow the search.
            String cat_desc = ((System.Web.UI.WebControls.Label)grvSubCategory.Rows[e.NewEditIndex].Cells[1].FindControl("Label1")).Text;
            String subcat_desc = ((System.Web.UI.WebControls.Label)grvSubCategory.Rows[e.NewEditIndex].Cells[2].FindControl("lblSubCat")).Text;
            String compname = ((System.Web.UI.WebControls.Label)grvSubCategory.Rows[e.NewEditIndex].Cells[3].FindControl("lblcompname")).Text;
            String price = ((System.Web.UI.WebControls.Label)grvSubCategory.Rows[e.NewEditIndex].Cells[4].FindControl("lblprice")).Text;
            String city = ((System.Web.UI.WebControls.Label)grvSubCategory.Rows[e.NewEditIndex].Cells[4].FindControl("lblcity")).Text;
            grvSubCategory.EditIndex = e.NewEditIndex;
            // Rebinds from the session table rather than a new query, so the edit row shows values
            // as of the last search.
            DataTable dtRateHistory = (DataTable)Session["RateHistory"];
            grvSubCategory.DataSource = dtRateHistory;
            // The drop-downs are then selected by matching the captured text. FindByText returns
            // null when no item matches, IndexOf(null) is -1, and SelectedIndex -1 clears the
            // selection instead of throwing.
            grvSubCategory.DataBind();

            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[1].FindControl("ddlgridmaincategory")).SelectedIndex =
            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[1].FindControl("ddlgridmaincategory")).Items.IndexOf(
            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[1].FindControl("ddlgridmaincategory")).Items.FindByText(cat_desc));


            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[2].FindControl("ddlgridsubcategory")).SelectedIndex =
            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[2].FindControl("ddlgridsubcategory")).Items.IndexOf(
            ((DropDownList)grvSubCategory.Rows[e.NewEditIndex].Cells[2].FindControl("ddlgridsubcategory")).Items.FindByText(subcat_desc));


            ((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.NewEditIndex].Cells[3].FindControl("txtcompname")).Text = compname;
            ((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.NewEditIndex].Cells[4].FindControl("txtprice")).Text = price;
            ((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.NewEditIndex].Cells[4].FindControl("txtcity")).Text = city;


        }
        catch (Exception ex)
        {


        }

    }

    protected void grvSubCategory_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            // The source comes from session because the grid row does not carry it. If the session
            // has expired, ToString on null throws and the catch ends the update with no message.
            String source = Session["currentreportsection"].ToString();
            MarketTrends markettrends = new MarketTrends();
            // The row's data key is passed as Materialid to identify the rate to change.
            markettrends.Materialid = Convert.ToInt32(grvSubCategory.DataKeys[e.RowIndex].Value);
            markettrends.CategoryId = Convert.ToInt32(((DropDownList)grvSubCategory.Rows[e.RowIndex].Cells[1].FindControl("ddlgridmaincategory")).SelectedValue);
            markettrends.SubCategoryid = Convert.ToInt32(((DropDownList)grvSubCategory.Rows[e.RowIndex].Cells[2].FindControl("ddlgridsubcategory")).SelectedValue);
            markettrends.Companyname = ((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.RowIndex].Cells[3].FindControl("txtcompname")).Text;
            // A price that Convert.ToDecimal cannot parse throws before anything is saved.
            markettrends.Price = Convert.ToDecimal(((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.RowIndex].Cells[3].FindControl("txtprice")).Text);
            markettrends.City = ((System.Web.UI.WebControls.TextBox)grvSubCategory.Rows[e.RowIndex].Cells[3].FindControl("txtcity")).Text;
            markettrends.Source = Convert.ToInt32(source);
            string success = markettrends.UpdateMarketRates();
            grvSubCategory.EditIndex = -1;
            // After saving, the same object is loaded with the last search's criteria and
            // re-queried. The fresh table replaces the session copy, so later paging and edits see
            // the change.
            markettrends.Source = Convert.ToInt32(Session["Source"]);
            markettrends.CategoryId = Convert.ToInt32(Session["CategoryId"]);
            markettrends.Date = Session["Date"].ToString();
            markettrends.Todate = Session["Todate"].ToString();
            DataTable dt = markettrends.GetMarketRatesHistory();
            Session["RateHistory"] = dt;

            grvSubCategory.DataSource = dt;
            grvSubCategory.DataBind();
            
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Rate Updated successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
        }
        catch (Exception ex)
        {


        }

    }

    /// <summary>
    /// Cancel redisplays the cached table without querying.
    /// </summary>
    protected void grvSubCategory_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        try
        {
            grvSubCategory.EditIndex = -1;
            DataTable dtRateHistory = (DataTable)Session["RateHistory"];
            grvSubCategory.DataSource = dtRateHistory;
            grvSubCategory.DataBind();

        }
        catch (Exception ex)
        {


        }
    }
   
    protected void grvSubCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            // Needs the same session entries as the update handler; if they are missing, the catch
            // ends the delete silently.
            String source = Session["currentreportsection"].ToString();
            MarketTrends markettrends = new MarketTrends();
            markettrends.Materialid = Convert.ToInt32(grvSubCategory.DataKeys[e.RowIndex].Value);
            markettrends.Source = Convert.ToInt32(source);
            string success = markettrends.DeleteMarketRates();
            if (success == "true")
            {
                Master.InlineError.SetSuccessMessage("Rate deleted successfully.!");
               
                // Only after a successful delete is the last search re-run and the session table
                // replaced; on failure the grid stays as it was and the returned text is shown.
                markettrends.Source = Convert.ToInt32(Session["Source"]);
                markettrends.CategoryId = Convert.ToInt32(Session["CategoryId"]);
                markettrends.Date = Session["Date"].ToString();
                markettrends.Todate = Session["Todate"].ToString();
                DataTable dt = markettrends.GetMarketRatesHistory();
                Session["RateHistory"] = dt;

                grvSubCategory.DataSource = dt;
                grvSubCategory.DataBind();
            }
            else
            {
                Master.InlineError.SetErrorMessage(success);
            }
        }
        catch (Exception ex)
        {


        }
    }
    /// <summary>
    /// Records the newly active tab index in view state under "tabid".
    /// </summary>
    protected void TabMarketTrends_ActiveTabChanged(object sender, EventArgs e)
    {
        int index = Convert.ToInt32(TabMarketTrends.ActiveTabIndex);
        ViewState["tabid"] = index;
    }

    // Market Rates Report
    protected void imbtnRateSearc_Click(object sender, ImageClickEventArgs e)
    {
        BindRateReport();
        
    }

    private void BindRateReport()
    {
        try
        {
            // The header is set before the dates are parsed, so a failed parse below still changes
            // the header while the grid keeps its previous rows. An empty ddlMatCat gives a null
            // SelectedItem, which also ends in the catch.
            lblReportHeader.Text = "Rate Report Dated " + txtRptFrmDate.Text + " to " + txtRptToDate.Text + " for Material " + ddlMatCat.SelectedItem.Text;
            MarketTrends objMarketTrends = new MarketTrends();
            objMarketTrends.CategoryId = Convert.ToInt32(ddlMatCat.SelectedValue);
            // Dates are parsed with the current culture and rewritten as month, day, year; in a
            // custom format "/" becomes the culture's date separator. An empty or unparsable text
            // box throws FormatException, which the catch discards.
            DateTime temp = Convert.ToDateTime(txtRptFrmDate.Text);
            objMarketTrends.FromDate = temp.ToString("MM/dd/yyyy");
            temp = Convert.ToDateTime(txtRptToDate.Text);
            objMarketTrends.ToDate = temp.ToString("MM/dd/yyyy");
            // GetRates receives the material id and both formatted dates through the object's
            // properties.
            grvRateReport.DataSource = objMarketTrends.GetRates().DefaultView;
            grvRateReport.DataBind();
        }
        catch (Exception ee)
        { 
        
        }

    }

    protected void grvRateReport_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging re-runs the report from the current control values, so changing the dates or
        // material before paging changes the rows shown.
        grvRateReport.PageIndex = e.NewPageIndex;
        BindRateReport();
    }
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        // Exports grvRateReport as RateReport.xls; the grid is not rebound in this handler first.
        GridViewExportUtil.Export("RateReport.xls", this.grvRateReport);
    }

    protected void grvAllRate_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Like the single-material report, paging re-runs the query from the current date boxes.
        grvAllRate.PageIndex = e.NewPageIndex;
        BindAllRateReport();
    }
    protected void imgBtnSearch2_Click(object sender, ImageClickEventArgs e)
    {
        BindAllRateReport();
    }
    private void BindAllRateReport()
    {
        try
        {
            // Same flow as BindRateReport, without a material filter: the header is set first, and
            // date parse failures are discarded by the catch.
            lblAllRateHeader.Text = "Complete Rate Report for all Materials Dated  " + txtRateFrom.Text + " to " + txtRateTo.Text;
            MarketTrends objMarketTrends = new MarketTrends();
            DateTime temp = Convert.ToDateTime(txtRateFrom.Text);
            objMarketTrends.FromDate = temp.ToString("MM/dd/yyyy");
            temp = Convert.ToDateTime(txtRateTo.Text);
            objMarketTrends.ToDate = temp.ToString("MM/dd/yyyy");
            grvAllRate.DataSource = objMarketTrends.GetAllRates().DefaultView;
            grvAllRate.DataBind();
        }
        catch (Exception ee)
        {

        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Exports grvAllRate as AllRateReport.xls without rebinding it first.
        GridViewExportUtil.Export("AllRateReport.xls", this.grvAllRate);
    }
    /// <summary>
    /// Property to get Master Page instance.
    /// </summary>
    public MasterPage_Auction Master {
        get {
            // Hides Page.Master with a typed version so handlers can reach InlineError; the cast
            // throws InvalidCastException if the page runs under a different master page type.
            return (MasterPage_Auction)base.Master;
        }
    }
}
