/*
 * Lists closed auctions from BLPostOnlineLinks.GetStatusOfAuctionClosedSelvaro in a paged grid,
 * with an admin session required on first load. Each page change queries the data again and
 * rebinds it. Row commands take the clicked row's data key as the auction id and redirect to the
 * L1, consolidated or counter-offer report page. After each bind, the header and data cells get
 * consecutive tab indexes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

public partial class Forward_Admin_PostAuctionLinkSelvaro : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            GetStatusOfAuctionClosedMulti();
        }
    }
    private void GetStatusOfAuctionClosedMulti()
    {
        BusinessLayer.BLPostOnlineLinks ObjBLPostAuctionOnline = new BusinessLayer.BLPostOnlineLinks();
        System.Data.DataTable dtb = ObjBLPostAuctionOnline.GetStatusOfAuctionClosedSelvaro();
        gvPostOnlineLinks.DataSource = dtb;
        gvPostOnlineLinks.DataBind();
    }

    /// <summary>
    /// The source is fetched again here because it is not kept between postbacks; the grid needs it
    /// to bind the new page.
    /// </summary>
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        BusinessLayer.BLPostOnlineLinks ObjBLPostAuctionOnline = new BusinessLayer.BLPostOnlineLinks();
        System.Data.DataTable dtb = ObjBLPostAuctionOnline.GetStatusOfAuctionClosedSelvaro();
        gvPostOnlineLinks.DataSource = dtb;
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;
        gvPostOnlineLinks.DataBind();

    }

    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "L1Report")
        {
            // The command argument is the row index within the current page, used to read that
            // row's data key.
            int Index = System.Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[Index];
            string L1Report = (string)gvPostOnlineLinks.DataKeys[Index].Value.ToString().Trim();
            Response.Redirect("L1Report_Selvaro.aspx?AuctionId=" + L1Report);
        }
        if (e.CommandName == "MultiReport")
        {
            int Index=System.Convert.ToInt32(e.CommandArgument);
            GridViewRow row=gvPostOnlineLinks.Rows[Index];
            string Multi=(string)gvPostOnlineLinks.DataKeys[Index].Value.ToString().Trim();
            Response.Redirect("ConsolidatedReportSelvaro.aspx?AuctionId="+Multi);
        }
        if(e.CommandName == "Rfqid")
        {
            int Index = System.Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[Index];
            string Rfqid = (string)gvPostOnlineLinks.DataKeys[Index].Value.ToString().Trim();
            
        }
        if (e.CommandName == "CounterOffer")
        {
            int Index = System.Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[Index];
            string Multi = (string)gvPostOnlineLinks.DataKeys[Index].Value.ToString().Trim();
            Response.Redirect("Counter_Offer_Report_Multi.aspx?AuctionId=" + Multi);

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
        // Tab indexes are numbered in row order from this start. With 4 header cells, the header
        // gets 63–66, the first data row 67–70 and the second 71–74.
        int tabIndex = 63;
        GridViewRow header = gvPostOnlineLinks.HeaderRow;
        // When there are no data rows, no cell gets a tab index.
        if (gvPostOnlineLinks.Rows.Count > 0)
        {
            for (int iCellIndex = 0; iCellIndex < header.Cells.Count; iCellIndex++)
            {
                header.Cells[iCellIndex].TabIndex = short.Parse((tabIndex++).ToString());
            }
            for (int iRowIndex = 0; iRowIndex < gvPostOnlineLinks.Rows.Count; iRowIndex++)
            {
                // Each data row is numbered over the header's cell count, so rows are assumed to
                // have as many cells as the header.
                for (int iCellIndex = 0; iCellIndex < header.Cells.Count; iCellIndex++)
                {
                    gvPostOnlineLinks.Rows[iRowIndex].Cells[iCellIndex].TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }
}
