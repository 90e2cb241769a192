/*
 * Lists the buyers for a chosen sub category in a grid and offers that grid as an Excel or Word
 * download. On first load the main category list is filled and the two label texts from the markup
 * are saved in ViewState. Picking a main category reloads the sub category list. Submit checks
 * both lists, then binds the grid and sets the labels. The export buttons send the grid's current
 * contents.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessLayer;
public partial class Forward_Marketmaker_CatwiseBuyer : System.Web.UI.Page
{
    /// <summary>
    /// A new page instance is created for each request, so MainCatId or SubcatId must be set in the
    /// same request before the matching Get call.
    /// </summary>
    CategorywiseBuyerDetails buyerDetails = new CategorywiseBuyerDetails();
    private DataTable dtCategory;
    private DataTable dtBuyer;
    private DataTable dtsubCategory;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetupPage();
            // These texts are saved only on the first load, before anything is appended, so each
            // submit builds on the original wording instead of stacking counts or buyer types.
            ViewState["RecordsText"] = lblRecords.Text;
            ViewState["CategoryText"] = lblCategory.Text;
        }
    }

    #region Events
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {         
        BindData();
    }
    #endregion Events

    #region Methods
    private void SetupPage()
    {
        BindDropdowndata();
    }

    private void BindDropdowndata()
    {
        dtCategory = new DataTable();
        dtCategory = buyerDetails.GetMainCategory();
        this.ddlMainCategory.DataSource = dtCategory;
        this.ddlMainCategory.DataTextField = "Maincatdesc";
        this.ddlMainCategory.DataValueField = "maincatid";
        this.ddlMainCategory.DataBind();
        // The prompt is inserted after DataBind so it sits at index 0, which BindData treats as no
        // main category chosen.
        this.ddlMainCategory.Items.Insert(0, "Select Main Category");


    }
    #endregion Methods 

    private void BindData()
    {
        dtBuyer = new DataTable();
        // The buyer type is stored before validation and is read back later for the category
        // label.
        ViewState["BuyerType"] = this.ddlBuyerType.SelectedItem.ToString();
        ViewState["Region"] = this.ddlRegion.SelectedItem.ToString();

        // Each failed check shows an alert and returns before any data is fetched, leaving the
        // grid and labels as they were.
        if (this.ddlMainCategory.SelectedIndex == 0)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Please select Main Category.');</script>");
            return;
        }
        if (this.ddlSubcategory.SelectedIndex == 0)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Please select Sub Category.');</script>");
            return;
        }
        // Only the sub category id is sent to the query; the main category only narrows the sub
        // category list.
        buyerDetails.SubcatId = ddlSubcategory.SelectedValue.ToString();
        dtBuyer = buyerDetails.GetCatBuyerDetails();

        if (dtBuyer.Rows.Count > 0)
        {
            gvBuyerDetails.DataSource = dtBuyer;
            gvBuyerDetails.DataBind();
            
            lblCategory.Visible = true;
            lblRecords.Visible = true; 
            // The count is appended to the markup prefix saved on first load, so the label keeps
            // its prefix plus the current count on every submit.
            lblRecords.Text = ViewState["RecordsText"] + dtBuyer.Rows.Count.ToString();
            lblCategory.Text = ViewState["CategoryText"] + ViewState["BuyerType"].ToString();      
            pnlExportFile.Visible = true;   
        }
        else
        {
            // Binding the empty table clears rows left from an earlier search.
            gvBuyerDetails.DataSource = dtBuyer;
            gvBuyerDetails.DataBind();
            lblCategory.Visible = false;
            lblRecords.Visible = false;
            pnlExportFile.Visible = false;
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Sorry, No record found.');</script>");
            return;
        }
    }
    protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        dtsubCategory = new DataTable();
        buyerDetails.MainCatId = this.ddlMainCategory.SelectedValue.ToString();
        dtsubCategory = buyerDetails.GetSubCategory();
        // When the main category has no sub categories, the sub category list is cleared and
        // holds only the prompt item.
        this.ddlSubcategory.Items.Clear();
        if (dtsubCategory.Rows.Count > 0)
        {
            this.ddlSubcategory.DataSource = dtsubCategory;
            this.ddlSubcategory.DataTextField = "subcatdesc";
            this.ddlSubcategory.DataValueField = "subcatid";
            this.ddlSubcategory.DataBind();
        }
        // The prompt goes in after the bind so index 0 is always the prompt, which BindData
        // rejects.
        this.ddlSubcategory.Items.Insert(0, "Select Sub Category");
    }
    protected void lbtnExportExcel_Click(object sender, ImageClickEventArgs e)
    {
        // The file name is fixed whatever category is shown.
        GridViewExportUtil.Export("ZenlenoRateReport.xls", this.gvBuyerDetails);
    }
    protected void lbtnExportWord_Click(object sender, ImageClickEventArgs e)
    {
        GridViewExportUtil.ExportToWord("ZenlenoRateReport.doc", this.gvBuyerDetails); 
    }
}
