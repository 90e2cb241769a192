/*
 * Admin page that lists the fields of one auction and stores, per field, whether it is editable.
 * Page_Load checks the admin session and, on the first request, takes the id from the Auctionid
 * query value and calls SetupPage, which binds the grid through BindBidAmount only when an id is
 * present. ibtnSubmit_Click rebinds for a typed id. ibtnSubmit1_Click walks the bound grid rows
 * and saves each row's dropdown choice, so a bind that returned rows must come first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public class Forward_Admin_AddEditableField : System.Web.UI.Page
{
    protected TextBox txtAuctionId;
    protected AjaxControlToolkit.FilteredTextBoxExtender txtAuctionIdcheck;
    protected ImageButton ibtnSubmit;
    protected GridView gvBidEdit;
    protected ImageButton ImageButton1;

    BusinessLayer.BLBidAmount bgetbiddetails = new BusinessLayer.BLBidAmount();
    String value = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the page redirects before anything is bound.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {

            int adminid = Convert.ToInt32(Session["adminid"].ToString());

            ImageButton1.Visible = false;
            // A missing query value becomes an empty box, which SetupPage leaves unbound.
            txtAuctionId.Text = Request.QueryString["Auctionid"] ?? "";
            SetupPage();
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
        DataTable dtEmailPages = new DataTable();

        if (txtAuctionId.Text != "")
        {

            dtEmailPages = bgetbiddetails.gettableFieldDetails(txtAuctionId.Text);

            // With no rows, the grid and ImageButton1 keep their earlier state, and the method
            // returns before the final DataBind.
            if (dtEmailPages.Rows.Count > 0)
            {
                gvBidEdit.Visible = true;
                gvBidEdit.DataSource = dtEmailPages;
                gvBidEdit.DataBind();
                ImageButton1.Visible = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Nodata", "<script>alert('No Record Present')</script>", false);
                return;
            }
        }

        else if (bgetbiddetails.gettableFieldDetails(txtAuctionId.Text).Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Confirmation", "<script>alert('No Record Present')</script>", false);
            ImageButton1.Visible = false;
        }

        gvBidEdit.DataBind();
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        BindBidAmount();
    }
    protected void ibtnSubmit1_Click(object sender, ImageClickEventArgs e)
    {


        DataTable fetch = new DataTable();
        DataTable dt = bgetbiddetails.gettableFieldDetails(txtAuctionId.Text);
        // Each row is saved by its own call. Cell 0's text is the column name, and the ddledit
        // list in cell 2 gives the editable value, which must parse as an int.
        foreach (GridViewRow row in gvBidEdit.Rows)
        {
            bgetbiddetails.AuctionID = txtAuctionId.Text;
            bgetbiddetails.Columnname = row.Cells[0].Text;
            bgetbiddetails.Editable = Convert.ToInt32(((DropDownList)row.Cells[2].FindControl("ddledit")).SelectedValue);
            bgetbiddetails.InsertEditablefield();
        }

        // The script alerts and then sends the browser to Adminpage.aspx, so the resets below only
        // shape the page rendered in this response.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Edit Fields", "alert('Fields set successfully!!'); window.location='Adminpage.aspx';", true);
        gvBidEdit.Visible = false;
        txtAuctionId.Text = "";
        ImageButton1.Visible = false;
    }


    protected void txtAuctionId_TextChanged(object sender, EventArgs e)
    {

    }

    protected void gvBidEdit_DataBound(object sender, EventArgs e)
    {
        // Tab indexes start at 66 and run across the header, then every data row cell by cell.
        // With 3 columns and 2 rows, that gives 66–68 for the header and 69–74 for the rows. With
        // no rows nothing is numbered, and short.Parse throws once an index passes 32767.
        int i = 66;

        GridViewRow header = gvBidEdit.HeaderRow;

        if (gvBidEdit.Rows.Count > 0)
        {

            for (int j = 0; j < header.Cells.Count; j++)
            {
                TableCell cell = header.Cells[j];
                cell.TabIndex = short.Parse((i++).ToString());
            }


            for (int k = 0; k < gvBidEdit.Rows.Count; k++)
            {
                for (int j = 0; j < header.Cells.Count; j++)
                {
                    TableCell cell = gvBidEdit.Rows[k].Cells[j];
                    cell.TabIndex = short.Parse((i++).ToString());
                }
            }
        }
    }

    #region [To handle the session]
    /// <summary>
    /// These properties cast the base Profile, ApplicationInstance and Master to this site's types.
    /// The Master cast throws if the page's master is of another type.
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

    public new MasterPage_Auction Master
    {
        get
        {
            return ((MasterPage_Auction)(base.Master));
        }
    }
    #endregion
}
