/*
 * Shows an admin the members returned for a from/to date range. Without an "adminid" session
 * value, every request is redirected to adminlogout.aspx. The submit button and grid paging both
 * call SetPageValues, which reformats the dates, queries BLMemberList again and rebinds the grid,
 * so no member data is kept between postbacks. After each bind, gvMemberList_DataBound numbers the
 * cells' tab indexes.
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

public class Forward_Admin_MemberList : System.Web.UI.Page
{
    protected TextBox txtFromDate;
    protected Image Image4;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender4;
    protected TextBox txtToDate;
    protected Image Image1;
    protected AjaxControlToolkit.CalendarExtender Calendarextender1;
    protected ImageButton ibtnSubmit;
    protected GridView gvMemberList;
    protected ImageButton ImgBack;

    string strResult = string.Empty;
    BLMemberList bBidders = new BLMemberList();
    DataTable dtMembers = new DataTable();
    public new MasterPage_Auction Master
    {
        get { return ((MasterPage_Auction)(base.Master)); }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        //Retreiving value(s) from Session
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }

    }


    #region Control Events

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            SetPageValues();
        }
        catch (Exception exc)
        {
        }
    }
    private void SetPageValues()
    {
        BLMemberList BlMemberList = new BLMemberList();

        // Both boxes must match dd/MM/yyyy exactly or ParseExact throws, and from the submit
        // button that exception is swallowed, leaving the grid as it was. Day 5 of month 3 comes
        // in as "05/03/…" and is handed on as "03/05/…".
        DateTime TempDate = DateTime.ParseExact(txtToDate.Text, "dd/MM/yyyy", null);
       BlMemberList.toDate  = TempDate.ToString("MM/dd/yyyy");

        TempDate = DateTime.ParseExact(txtFromDate.Text, "dd/MM/yyyy", null);
        BlMemberList.FromDate = TempDate.ToString("MM/dd/yyyy");

         dtMembers = BlMemberList.getMemberList();
        gvMemberList.DataSource = dtMembers;
        gvMemberList.DataBind();


    }

    #endregion

    protected void gvMemberList_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    protected void gvMemberList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index is set before rebinding, so the fresh query result opens at the requested
        // page.
        gvMemberList.PageIndex = e.NewPageIndex;
        SetPageValues();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void gvMemberList_DataBound(object sender, EventArgs e)
    {
        // Tab indexes count up from 70, header cells first and then each row left to right, so 3
        // columns and 2 rows give 70–72, 73–75 and 76–78. Values above 32767 make short.Parse
        // throw OverflowException.
        int startIndex = 70;
        GridViewRow headerRow = gvMemberList.HeaderRow;
        if (gvMemberList.Rows.Count > 0)
        {
            for (int s = 0; s < headerRow.Cells.Count; s++)
            {
                headerRow.Cells[s].TabIndex = short.Parse((startIndex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < gvMemberList.Rows.Count; rowIndex++)
            {
                for (int cellIndex = 0; cellIndex < headerRow.Cells.Count; cellIndex++)
                {
                    gvMemberList.Rows[rowIndex].Cells[cellIndex].TabIndex = short.Parse((startIndex++).ToString());
                }
            }
        }
    }
}
