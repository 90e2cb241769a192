/*
 * Lets a signed-in buyer load the table fields of an auction and mark each field as editable or
 * not. The auction id comes from the Auctionid query string or is typed into the text box.
 * Page_Load fills the box and calls SetupPage, which binds gvBidEdit through BindBidAmount. The
 * submit handlers either rebind the grid or write one editable flag per grid row through the
 * shared BLBidAmount object, then clear the box and hide the save button.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Data.SqlClient;
using BusinessLayer;
public partial class Forward_Supplier_AddEditableField : System.Web.UI.Page
{
    /// <summary>
    /// A single business-layer object serves both lookups and inserts; its AuctionID, Columnname
    /// and Editable properties are overwritten for each row before every InsertEditablefield call.
    /// </summary>
    BusinessLayer.BLBidAmount bgetbiddetails= new BusinessLayer.BLBidAmount();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (Session["Buyerid"] != null)
            {
                int _userAccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
                ImageButton1.Visible = false;
                // A missing query value becomes an empty string, so SetupPage skips binding and
                // the save button stays hidden.
                txtAuctionId.Text = Request.QueryString["Auctionid"] ?? "";  
                SetupPage(); 
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
    }

    private void SetupPage()
    {

        if (txtAuctionId.Text != "")
        {
            BindBidAmount();
        }
        else
        {
            txtAuctionId.Text = "";
        }
    }
    private void BindBidAmount()
    {
        if (txtAuctionId.Text != "")
        {
            gvBidEdit.DataSource = bgetbiddetails.gettableFieldDetails(txtAuctionId.Text);

            ImageButton1.Visible = true;
        }
        else if (bgetbiddetails.gettableFieldDetails(txtAuctionId.Text).Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Confirmation", "<script>alert('No Record Present')</script>", false);
            ImageButton1.Visible = false;
        }
        gvBidEdit.DataBind();
    }
    private string value = "";
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {

        BindBidAmount();
       

    }
    protected void ibtnSubmit1_Click(object sender, ImageClickEventArgs e)
    { 
      
        DataTable dt1 = new DataTable();
        dt1 = bgetbiddetails.gettableFieldDetails(txtAuctionId.Text);
        // One insert runs per grid row, so a grid of 5 rows gives 5 inserts. The column name comes
        // from cell 0 and the flag from the ddledit dropdown in cell 2, parsed as an int.
        foreach (GridViewRow gvrow in gvBidEdit.Rows)
        {
            bgetbiddetails.AuctionID = txtAuctionId.Text;
            bgetbiddetails.Columnname = gvrow.Cells[0].Text;
            bgetbiddetails.Editable = Convert.ToInt32(((DropDownList)gvrow.Cells[2].FindControl("ddledit")).SelectedValue);
            bgetbiddetails.InsertEditablefield();
        }
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Confirmation", "<script>alert('Record Added Succesfully')</script>", false);
        // Clearing the box first makes SetupPage take its empty branch, so the grid is not fetched
        // again.
        txtAuctionId.Text = "";
        ImageButton1.Visible = false;
        SetupPage();
    }
}
