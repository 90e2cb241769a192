/*
 * Lists members between two dates entered as dd/MM/yyyy. Search saves the raw entries in view
 * state, binds the grid from AdminMemberReport.GetMembersByDate and then clears the boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Transactions;
using System.Security.AccessControl;
using BusinessLayer;
using DataAccess;

/***
 * Purpose: Get List of Members Between Dates
 * **/

public partial class Forward_Admin_MemberReports : System.Web.UI.Page
{
    private AdminMemberReport adminMemberReports;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        { }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Saved because BindgrvMemberList empties both boxes after binding; paging copies them
        // back so later pages use the same date range.
        ViewState["FromDate"] = DateTextBox.Text;
        ViewState["ToDate"] = txtToDate.Text;
        BindgrvMemberList();
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        ClearFields();
    }

    protected void grvMemberList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvMemberList.PageIndex = e.NewPageIndex;
        DateTextBox.Text = Convert.ToString(ViewState["FromDate"]);
        txtToDate.Text = Convert.ToString(ViewState["ToDate"]);
        BindgrvMemberList();
    }

    protected void grvMemberList_Sorting(object sender, GridViewSortEventArgs e)
    {

    }


    protected void grvMemberList_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }

    private void BindgrvMemberList()
    {
        adminMemberReports = new AdminMemberReport();

        if (DateTextBox.Text != string.Empty)
        {
            // ParseExact throws FormatException for anything except the exact dd/MM/yyyy form; the
            // date is passed on as an MM/dd/yyyy string, so day and month swap places. An empty
            // box leaves that bound unset.
            DateTime frmdate = DateTime.ParseExact(DateTextBox.Text, "dd/MM/yyyy", null); // Parse from format: dd/MM/yyyy
            adminMemberReports.FromDate = frmdate.ToString("MM/dd/yyyy"); // Convert to format: MM/dd/yyyy
        }

        if (txtToDate.Text != string.Empty)
        {
            DateTime todate = DateTime.ParseExact(txtToDate.Text, "dd/MM/yyyy", null); // Parse from format: dd/MM/yyyy
            adminMemberReports.ToDate = todate.ToString("MM/dd/yyyy"); // Convert to format: MM/dd/yyyy
        }
        
        DataTable dt = adminMemberReports.GetMembersByDate();
        grvMemberList.DataSource = dt;
        grvMemberList.DataBind();
        // Runs after every bind, so the boxes are empty again once results show.
        ClearFields();
    }
    private void ClearFields()
    {
        txtToDate.Text = string.Empty;
        DateTextBox.Text = string.Empty;
    }

    
}
