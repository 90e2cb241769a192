/*
 * Lists closed multi auctions for admins in a paged grid and sends row commands to report pages.
 * Data is fetched from the business layer on the first load and again on every page change;
 * nothing is cached between requests. Each report command reads the row's data key and redirects
 * with it as the AuctionId query value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;

using BusinessLayer;
using System.Linq.Expressions;
using System.Security.Cryptography;

using System.Management;
using System.Data.SqlTypes;
using System.Net.Mail;
using System.Xml.Serialization;
using AjaxControlToolkit;

public partial class Forward_Admin_PostAuctionLinkMulti : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The admin session check runs only on the first request, not on postbacks.
        if (!Page.IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            GetStatusOfAuctionClosedMulti();
        }
    }



    /// <summary>
    /// Binds the grid with fresh data from the business layer.
    /// </summary>
    private void GetStatusOfAuctionClosedMulti()
    {
        BusinessLayer.BLPostOnlineLinks objBLPostOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dtPostAuctionLinks = objBLPostOnlineLinks.GetStatusOfAuctionClosedMulti();
        gvPostOnlineLinks.DataSource = dtPostAuctionLinks;
        gvPostOnlineLinks.DataBind();
    }

    #region All Methods
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        BusinessLayer.BLPostOnlineLinks objBLPostOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        DataTable dtPostAuctionLinks = objBLPostOnlineLinks.GetStatusOfAuctionClosedMulti();
        gvPostOnlineLinks.DataSource = dtPostAuctionLinks;
        // The page index is set before DataBind, so the freshly fetched data is shown at the
        // requested page.
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;
        gvPostOnlineLinks.DataBind();
    }
    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "L1Report")
        {
            // CommandArgument is read as the row index, and DataKeys is indexed by the same
            // number, so the key belongs to the row that raised the command.
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvPostOnlineLinks.Rows[RowIndex];
            string AuctionId = gvPostOnlineLinks.DataKeys[RowIndex].Value.ToString().Trim();
            Response.Redirect("L1Report.aspx?AuctionId=" + AuctionId);

        }
        // The checks are independent ifs, but each matching branch redirects, which ends the
        // request before any later check runs.
        if (e.CommandName == "MultiReport")
        {
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvPostOnlineLinks.Rows[RowIndex];
            string AuctionId = gvPostOnlineLinks.DataKeys[RowIndex].Value.ToString().Trim();
            Response.Redirect("ConsolidatedReportMulti.aspx?AuctionId=" + AuctionId);
        }
        if (e.CommandName == "Rfqid")
        {
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvPostOnlineLinks.Rows[RowIndex];
            string rfqid = gvPostOnlineLinks.DataKeys[RowIndex].Value.ToString().Trim();

        }

        if (e.CommandName == "CounterOffer")
        {
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvPostOnlineLinks.Rows[RowIndex];
            string AuctionId = gvPostOnlineLinks.DataKeys[RowIndex].Value.ToString().Trim();
            Response.Redirect("Counter_Offer_Report_Multi.aspx?AuctionId=" + AuctionId);

        }
    }

    protected void gvPostOnlineLinks_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    /// <summary>
    /// Numbers tab indexes from 63 in the same way: header cells first, then each row left to
    /// right, with each row using the header's cell count.
    /// </summary>
    protected void gvPostOnlineLinks_DataBound(object sender, EventArgs e)
    {
        int index = 63;
        GridViewRow HeaderRow1 = gvPostOnlineLinks.HeaderRow;
        if (gvPostOnlineLinks.Rows.Count > 0)
        {
            for (int j = 0; j < HeaderRow1.Cells.Count; j++)
            {
                TableCell cell = HeaderRow1.Cells[j];
                cell.TabIndex = short.Parse(index++.ToString());
            }
            for (int i = 0; i < gvPostOnlineLinks.Rows.Count; i++)
            {
                for (int j = 0; j < HeaderRow1.Cells.Count; j++)
                {
                    TableCell cell = gvPostOnlineLinks.Rows[i].Cells[j];
                    cell.TabIndex = short.Parse(index++.ToString());
                }
            }
        }
    }
}
