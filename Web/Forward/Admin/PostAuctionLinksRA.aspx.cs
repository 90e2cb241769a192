/*
 * Lists the closed auctions returned by GetStatusOfAuctionClosedrajapanases for an admin and links
 * each row to its report page. The adminid session value is checked only on the first request.
 * Binding and paging both fetch the table anew from BLPostOnlineLinks. The RajapaneseReport row
 * command takes the auction id from DataKeys and redirects with it as Rfqid. The DataBound handler
 * gives sequential tab indexes to the header and data cells.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;
public partial class Forward_Admin_PostAuctionLinksRA : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else
            {
                GetStatusOfAuctionClosed();
            }
        }
    }

    private void GetStatusOfAuctionClosed()
    {
        BLPostOnlineLinks objpost = new BLPostOnlineLinks();
        DataTable dt = objpost.GetStatusOfAuctionClosedrajapanases();
        gvPostOnlineLinks.DataSource = dt;
        gvPostOnlineLinks.DataBind();
    }
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        BLPostOnlineLinks objpost = new BLPostOnlineLinks();
        DataTable dt = objpost.GetStatusOfAuctionClosedrajapanases();
        gvPostOnlineLinks.DataSource = dt;
        // Setting PageIndex before DataBind makes the refetched table render at the requested
        // page.
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;
        gvPostOnlineLinks.DataBind();
    }
    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "RajapaneseReport")
        {
            // The command argument is read as the row's index within the page shown, which matches
            // both Rows and DataKeys.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[index];
            String RFQID = gvPostOnlineLinks.DataKeys[index].Value.ToString().Trim();
            // The redirect ends the request and carries the auction id as the Rfqid query value.
            Response.Redirect("RajapaneseRpt.aspx?Rfqid=" + RFQID);
        }
    }
    protected void gvPostOnlineLinks_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

    protected void gvPostOnlineLinks_DataBound(object sender, EventArgs e)
    {
        // Numbering starts at 63: header cells first, then each data row from left to right. With
        // 3 columns and 1 row, the header gets 63–65 and the row 66–68. Nothing is numbered when
        // the grid has no rows, and a counter above 32767 makes Int16.Parse throw.
        int i = 63;
        GridViewRow HeaderRow = gvPostOnlineLinks.HeaderRow;

        if (gvPostOnlineLinks.Rows.Count > 0)
        {

            for (int j = 0; j < HeaderRow.Cells.Count; j++)
            {
                TableCell HeaderCell = HeaderRow.Cells[j];

                HeaderCell.TabIndex = Int16.Parse((i++).ToString());

            }

            for (int r = 0; r < gvPostOnlineLinks.Rows.Count; r++)
            {
                for (int cc = 0; cc < HeaderRow.Cells.Count; cc++)
                {
                    TableCell DataRowCell = gvPostOnlineLinks.Rows[r].Cells[cc];

                    DataRowCell.TabIndex = Int16.Parse((i++).ToString());

                }
            }
        }
    }
}
