/*
 * Admin page that marks a seller as EMD enabled or disabled and lists the sellers this applies to.
 * On first load the seller dropdown is filled from spGetSellers and the status dropdown is given
 * fixed options. Submit validates both choices, saves them through AuctionUpdate, resets the
 * dropdowns and calls GetList to show the current EMD seller list, which LinkButton2 hides again.
 */
using BusinessLayer;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_SetEMDForSailer : System.Web.UI.Page
{
    AuctionUpdate admethod = new AuctionUpdate();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            try
            {
                ddlDCList.Visible = false;
                LinkButton2.Visible = false;

                // Seller names show as icname text with accountcd as the value sent on submit.
                DataTable dtdc = admethod.getSellers("spGetSellers");

                ddlname.DataSource = dtdc;
                ddlname.DataTextField = "icname";
                ddlname.DataValueField = "accountcd";
                ddlname.DataBind();

                // The placeholders at index 0 are what the submit checks test for.
                ddlname.Items.Insert(0, "Select Seller");
                ddlOption.Items.Insert(0, "Select");
                // Items added from plain strings use their text as the value, so Status is saved
                // as "Disable" or "Enable".
                ddlOption.Items.Insert(1, "Disable");
                ddlOption.Items.Insert(2, "Enable");
            }
            catch (Exception) { throw; }
        }
        // The session check runs on every request, after the first-load data binding.
        if (Session["adminid"] == null)//For Authentication
        {
            Response.Redirect("adminlogout.aspx");
        }

    }


    protected void btnSubmit_click(object sender, EventArgs e)
    {
        try
        {
            if (ddlname.SelectedIndex == 0)
            {
                ScriptManager.RegisterStartupScript(ddlname, ddlname.GetType(), "Alert", "<script>alert('Select Seller Name')</script>", false);
                return;
            }
            else if (ddlOption.SelectedIndex == 0)
            {
                ScriptManager.RegisterStartupScript(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('Select Status')</script>", false);
                return;
            }

            admethod.Seller = ddlname.SelectedValue;
            admethod.Status = ddlOption.SelectedValue;
            admethod.InsertSellerEMD();
            // The confirmation joins seller and option text, for example "Seller A is Enable".
            ScriptManager.RegisterStartupScript(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('" + ddlname.SelectedItem.Text + " is " + ddlOption.SelectedItem.Text + "')</script>", false);
            ddlname.SelectedIndex = 0;
            ddlOption.SelectedIndex = 0;

            GetList();
            

        }
        catch (Exception)
        {
            throw;
        }
    }



    /// <summary>
    /// Shows the list and its hide link, then fills it with IcName text and MemberId values under a
    /// "View Seller" placeholder.
    /// </summary>
    public void GetList()
    {
        try
        {
            ddlDCList.Visible = true;
            LinkButton2.Visible = true;

            DataTable dt = new DataTable();
            dt = admethod.getEMDSellersList();
            ddlDCList.DataSource = dt;
            ddlDCList.DataTextField = "IcName";
            ddlDCList.DataValueField = "MemberId";
            ddlDCList.DataBind();
            ddlDCList.Items.Insert(0, "View Seller");
        }
        catch (Exception)
        {
            throw;
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

        GetList();

    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        ddlDCList.Visible = false;
        LinkButton2.Visible = false;
        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {

    }
}
