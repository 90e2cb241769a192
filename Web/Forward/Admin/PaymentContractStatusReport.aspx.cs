/*
 * Lists auctions' payment contract status with a checkbox per row and updates the checked ones.
 * Page_Load redirects to adminlogout.aspx when the "adminid" session value is missing, and
 * otherwise binds the grid on first load only. The update button walks the grid rows and calls
 * UpdateContractStatus once for each checked row through one reused BLPaymentContractStatus
 * object, then reloads the grid. RowDataBound wires each row checkbox to the client-side
 * ChildClick script, and DataBound numbers the cells' tab indexes from 63.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using BusinessLayer;

public class Forward_Admin_PaymentContractStatusReport : System.Web.UI.Page
{
    protected GridView gvPaymentContractStatus;
    protected HiddenField hdnFldSelectedValues;
    protected ImageButton btnUpdate;
    protected ImageButton ImgBack;

    protected void Page_Load(object sender, EventArgs e)
    {

        //Retreiving value(s) from Session
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {
            // Binding only on the first load lets postbacks rebuild the grid from view state, so
            // the checkbox ticks the user posted are still there when btnUpdate_Click reads them.
            GetPeymentContractStaus();
        }
    }

    private void GetPeymentContractStaus()
    {
        BLPaymentContractStatus objPaymenrContracts = new BLPaymentContractStatus();
        DataTable dt = new DataTable();
        dt = objPaymenrContracts.GetPaymentContractStaus();
        gvPaymentContractStatus.DataSource = dt;
        gvPaymentContractStatus.DataBind();
    }
    public void GetUpdateContractStatus()
    {
        BLPaymentContractStatus objPaymenrContracts = new BLPaymentContractStatus();
        DataTable dtDetails = new DataTable();
        // Rows holds only the rows rendered for the current grid page, so only checked rows on the
        // page being shown are updated. With no rows, nothing is updated and the grid is not
        // reloaded.
        int countRows = gvPaymentContractStatus.Rows.Count;
        if (countRows > 0)
        {
            for (int i = 0; i < countRows; i++)
            {
                CheckBox cb = (CheckBox)gvPaymentContractStatus.Rows[i].FindControl("chkContractDetails");
                if (cb.Checked)
                {
                    // The auction ID is read as the text of the third cell, so the grid's column
                    // order must keep it at index 2. AuctionId is overwritten before each call on
                    // the shared object.
                    objPaymenrContracts.AuctionId =gvPaymentContractStatus.Rows[i].Cells[2].Text.ToString();
                    objPaymenrContracts.UpdateContractStatus();
                }
            }
            GetPeymentContractStaus();
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        GetUpdateContractStatus();
    }
    protected void gvPaymentContractStatus_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    protected void gvPaymentContractStatus_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvPaymentContractStatus.PageIndex = e.NewPageIndex;
        GetPeymentContractStaus();
    }
    protected void gvPaymentContractStatus_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //check whether the row is a alternate Row

            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                //captre the Select CheckBox in the current row
                CheckBox rowSelectCheckBox = (CheckBox)e.Row.Cells[1].FindControl("chkContractDetails");
                //Capture the COnfirm CheckBox in the Header Row
                CheckBox rowSelectHeaderCheckBox = (CheckBox)gvPaymentContractStatus.HeaderRow.FindControl("chkBxHeader");
                //invoke the confirm function if the select is clicked.
                rowSelectCheckBox.Attributes["onclick"] = string.Format("javascript:ChildClick(this,'{0}');", rowSelectHeaderCheckBox.ClientID);
            }
        }
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("Adminpage.aspx");
    }
    protected void gvPaymentContractStatus_DataBound(object sender, EventArgs e)
    {
        // Same scheme as the member list, counting from 63: with 2 columns and 1 row, the header
        // gets 63–64 and the row gets 65–66.
        int startIndex = 63;
        GridViewRow headerRow = gvPaymentContractStatus.HeaderRow;
        if (gvPaymentContractStatus.Rows.Count > 0)
        {
            for (int s = 0; s < headerRow.Cells.Count; s++)
            {
                headerRow.Cells[s].TabIndex = short.Parse((startIndex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < gvPaymentContractStatus.Rows.Count; rowIndex++)
            {
                for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++)
                {
                    gvPaymentContractStatus.Rows[rowIndex].Cells[cellIndex].TabIndex = short.Parse((startIndex++).ToString());
                }
            }
        }
    }
}
