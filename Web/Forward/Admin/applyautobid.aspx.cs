/*
 * Lets an admin switch automatic bidding on or off for a chosen seller and view the sellers that
 * currently have it enabled. On first load the seller and option dropdowns are filled, each with a
 * placeholder at index 0. Submit checks for those placeholders before calling InsertSellerAuto.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_applyautobid : System.Web.UI.Page
{
    AuctionUpdate admethod = new AuctionUpdate();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Seller names are shown, while accountcd is posted as the value.
            DataTable dt = admethod.getSellers("spGetSellers");
            ddlname.DataSource = dt;
            ddlname.DataTextField = "icname";
            ddlname.DataValueField = "accountcd";
            ddlname.DataBind();
            ddlname.Items.Insert(0, "Select Seller");

            // Items inserted from plain strings have the same text and value, so the status sent
            // later is the option's wording itself.
            ddlOption.Items.Insert(0, "Select");
            ddlOption.Items.Insert(1, "Disable Autobid");
            ddlOption.Items.Insert(2, "Enable Autobid");


        }
        // The admin session is checked only after the first-load binding, so the dropdowns are
        // filled before any redirect.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }
    protected void btnSubmit_click(object sender, EventArgs arg)
    {
        // Index 0 is the placeholder in both lists, so each needs a real choice before anything is
        // saved.
        if (ddlname.SelectedIndex == 0)
        {
            ScriptManager.RegisterClientScriptBlock(ddlname, ddlname.GetType(), "Alert", "<script>alert('Select Seller Name')</script>", false);
            return;
        }

        else if (ddlOption.SelectedIndex == 0)
        {
            ScriptManager.RegisterClientScriptBlock(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('Select Status')</script>", false);
            return;
        }
        else
        {
            admethod.memberid = ddlname.SelectedValue;
            admethod.Status = ddlOption.SelectedValue;
            admethod.InsertSellerAuto("spInsertSelleerautobid");
            // The seller name and status are escaped with JavaScriptStringEncode, so a quote in a
            // name stays inside the alert string.
            ScriptManager.RegisterClientScriptBlock(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ddlname.SelectedItem.Text) + " is " + HttpUtility.JavaScriptStringEncode(ddlOption.SelectedItem.Text) + "')</script>", false);
            // Both lists return to their placeholders for the next entry.
            ddlname.SelectedIndex = 0;
            ddlOption.SelectedIndex = 0;


        }


    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        GetList();
    }




    public void GetList()
    {
        try
        {
            // Shows the list and its hide link, then fills the list with enabled sellers, using
            // MemberId as the value, under a View Seller placeholder.
            ddlDCList.Visible = true;
            LinkButton2.Visible = true;
            DataTable dt = new DataTable();
            dt = admethod.getDCSellersList("spSelectEnableautoSellers");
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
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Hides the list again without clearing its items.
        ddlDCList.Visible = false;
        LinkButton2.Visible = false;
    }
}
