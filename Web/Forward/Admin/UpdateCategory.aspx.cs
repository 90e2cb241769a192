/*
 * Admin page for changing the category of the RFQ whose ID is typed in. On first load it fills the
 * category drop-down. The update button sends the RFQ ID and the chosen category to BidderDetails
 * and, on success, rebinds the grid for that RFQ. Controls are declared here as protected fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public class Forward_Admin_UpdateCategory : System.Web.UI.Page
{
    protected Label lblRFQID;
    protected TextBox txtRFQID;
    protected Label lblCategory;
    protected DropDownList ddlcategory;
    protected Button btnUpdate;
    protected Button btnback;
    protected Label lblMessage;
    protected GridView gvcategory;

    BusinessLayer.BidderDetails bidderDetails = new BusinessLayer.BidderDetails();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {
            // Filled only on first load; later postbacks rely on view state to keep the items and
            // the user's choice.
            GetCategory();
        }
    }

    private void GetCategory()
    {
        DataTable dtCategory = bidderDetails.GetCategory();
        if (dtCategory != null && dtCategory.Rows.Count > 0)
        {
            ddlcategory.DataSource = dtCategory;
            ddlcategory.DataTextField = "MainCatDesc";
            ddlcategory.DataValueField = "MainCatId";
            ddlcategory.DataBind();
            // The placeholder is added after binding, at index 0 with value 0, which
            // btnUpdate_Click treats as no selection. When the query returns no rows, neither the
            // items nor the placeholder are added.
            ddlcategory.Items.Insert(0, new ListItem("--Select Category--", "0"));
        }
    }

    private void BindGrid()
    {
        bidderDetails.RfqID = txtRFQID.Text.Trim();
        DataTable dtGrid = bidderDetails.GetGridBind();
        // An empty result skips binding, so the grid keeps whatever it last showed.
        if (dtGrid != null && dtGrid.Rows.Count > 0)
        {
            gvcategory.DataSource = dtGrid;
            gvcategory.DataBind();
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            bidderDetails.RfqID = txtRFQID.Text.Trim();
            // A selected value of 0 means the placeholder is chosen, so no update is made and a
            // red prompt is shown instead.
            if (ddlcategory.SelectedValue != null && ddlcategory.SelectedValue != "0")
            {
                bidderDetails.CategoryID = Convert.ToInt32(ddlcategory.SelectedValue);
                bidderDetails.UpdateCategory();
                lblMessage.ForeColor = System.Drawing.Color.Green;
                lblMessage.Text = "Category updated successfully.";
                BindGrid();
            }
            else
            {
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = "Please select a valid category.";                
            }
        }
        catch (Exception ex)
        {
            lblMessage.ForeColor = System.Drawing.Color.Red;
            // Any exception from parsing or the update is shown in red in the message label, and
            // the grid is left unchanged.
            lblMessage.Text = "Error: " + ex.Message;
        }
    }

    protected void btnback_Click(object sender, EventArgs e)
    {

    }
    #region [To handle the session]
    /// <summary>
    /// These two members hide the base ones with typed versions that cast the current context's
    /// profile and application instance.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }
    #endregion
}
