/*
 * Shows the logged-in member's PG records in a GridView and passes the one the user picks to
 * PGLogin.aspx. On first load, Page_Load checks the session member id, then GetTotalPGDetails uses
 * that same id to fetch rows through BidderDetails and bind them. After binding, the DataBound
 * handler numbers the tab order across the grid. A link click stores its command argument in
 * session under "purgpid" and redirects.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;


public partial class Forward_BuyerPGList : System.Web.UI.Page
{
    BidderDetails bidderDetails = new BidderDetails();
    DataTable dt = new DataTable();
    DataTable dt1 = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            int BuyerId = 0;
            if (Session["MemberId"] != null)
            {
                BuyerId = Convert.ToInt32(Session["MemberId"].ToString());
            }
            else
            {
                // Redirect ends the response here, so GetTotalPGDetails is not reached without a
                // member id.
                Response.Redirect("~/IndexLogout.aspx");
            }
            GetTotalPGDetails();

        }

    }
    protected void lnkPGName_Click(object sender, EventArgs e)
    {
        LinkButton lnkOnline = (LinkButton)sender;
        string pccmclient_puid = lnkOnline.CommandArgument;
        Session["purgpid"] = pccmclient_puid;
        Response.Redirect("PGLogin.aspx");
    }
    private void GetTotalPGDetails()
    {
        // Depends on Page_Load having confirmed MemberId is in session.
        int GetPGid = Convert.ToInt32(Session["MemberId"].ToString());
        bidderDetails.PGid = GetPGid;
        dt = bidderDetails.GetTotalPGDetails();

        // Only null triggers the alert; an empty but non-null table is still bound.
        if (dt == null)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                     "<script type='text/javascript'> alert('There is No PG Available For This Buyer.');</script>", false);

        }
        else
        {
            grvmmlist.DataSource = dt;
            grvmmlist.DataBind();
        }

    }
    /// <summary>
    /// Starting at 19, a three-column grid gives header cells 19 to 21, then the first data row 22
    /// to 24, and so on.
    /// </summary>
    protected void grvmmlist_DataBound(object sender, EventArgs e)
    {
        /* Set tab index to the GridViewRow */
        int tabindex = 19;
        GridViewRow pagerRow = grvmmlist.HeaderRow;
        if (grvmmlist.Rows.Count > 0)
        {
            //Each header cell
            for (int k = 0; k < pagerRow.Cells.Count; k++)
            {
                TableCell cell = pagerRow.Cells[k];
                // Int16.Parse throws once the counter passes 32767.
                cell.TabIndex = Int16.Parse((tabindex++).ToString());
            }
            //Each cell of every data row
            for (int i = 0; i < grvmmlist.Rows.Count; i++)
            {
                // Each row is walked using the header's cell count.
                for (int j = 0; j < pagerRow.Cells.Count; j++)
                {
                    TableCell cell = grvmmlist.Rows[i].Cells[j];
                    cell.TabIndex = Int16.Parse((tabindex++).ToString());
                }
            }
        }
        /* Set tab index complete */
    }
    protected void grvmmlist_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {


    }

    protected void grvmmlist_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {


    }

    protected void grvmmlist_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {


    }

    protected void grvmmlist_RowDeleting1(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
    {

    }
    protected void grvmmlist_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
    {


    }
}
