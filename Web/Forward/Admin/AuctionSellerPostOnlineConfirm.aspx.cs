/*
 * Shows a grid confirming the auctions whose ids an earlier step stored in Session["AUCIDS"]. For
 * each id it fetches the auction's details from BLPostAuctionOnline and marks the row "Confirmed".
 * Posting online reads the ids back out of the grid's first column. It calls
 * GetConfirmedAuctionsTrans for each id and stores the list in Session["ConfirmAuctionList"]. It
 * then redirects to AddBidders.aspx with the first and last id. A row command does the same for a
 * single auction.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class Forward_Admin_AuctionSellerPostOnlineConfirm : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only the first request checks for an admin session; postbacks skip this check.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            GetPostOnlineConfirmed();
        }
    }
    private void GetPostOnlineConfirmed()
    {

        BusinessLayer.BLPostAuctionOnline ObjBLPostAuctionOnline = new BusinessLayer.BLPostAuctionOnline();
        System.Data.DataTable dtbConAuc = new System.Data.DataTable();
        System.Data.DataTable dtbConfirmAuc = new System.Data.DataTable();
        System.Data.DataColumn AuctionId = new System.Data.DataColumn("AuctionId");
        System.Data.DataColumn ItemName = new System.Data.DataColumn("ItemName");
        System.Data.DataColumn IeLoginName = new System.Data.DataColumn("IeLoginName");
        System.Data.DataColumn Location = new System.Data.DataColumn("Location");
        System.Data.DataColumn TotalSDPayable = new System.Data.DataColumn("TotalSDPayable");
        System.Data.DataColumn SDReceived = new System.Data.DataColumn("SDReceived");
        System.Data.DataColumn sdstatus = new System.Data.DataColumn("Expr1");
        System.Data.DataColumn AuctionConfirm = new System.Data.DataColumn("AuctionConfirm");

        dtbConfirmAuc.Columns.Add(AuctionId);
        dtbConfirmAuc.Columns.Add(ItemName);
        dtbConfirmAuc.Columns.Add(IeLoginName);
        dtbConfirmAuc.Columns.Add(Location);
        dtbConfirmAuc.Columns.Add(TotalSDPayable);
        dtbConfirmAuc.Columns.Add(SDReceived);
        dtbConfirmAuc.Columns.Add(sdstatus);
        dtbConfirmAuc.Columns.Add(AuctionConfirm);

        // When the session table exists but has no rows, the header rows keep their markup
        // visibility and the grid binds empty.
        if (Session["AUCIDS"] != null)
        {

            dtbConAuc = (DataTable)Session["AUCIDS"];
            if (dtbConAuc.Rows.Count > 0)
            {
                for (int i = 0; i < dtbConAuc.Rows.Count; i++)
                {
                    ObjBLPostAuctionOnline.AuctionId = dtbConAuc.Rows[i][0].ToString();
                    System.Data.DataTable AuctionDetails = ObjBLPostAuctionOnline.GetConfirmedAuction();
                    // The new row is added before details are copied, so Rows[i] below is this
                    // row. With ids A and B, rows 0 and 1 hold A's and B's details.
                    System.Data.DataRow row = dtbConfirmAuc.NewRow();

                    dtbConfirmAuc.Rows.Add(row);
                    // Each detail row overwrites the same output row, so the last detail row wins.
                    // With no detail rows, every column stays empty, including AuctionConfirm.
                    for (int j = 0; j < AuctionDetails.Rows.Count; j++)
                    {
                        dtbConfirmAuc.Rows[i]["AuctionId"] = AuctionDetails.Rows[j]["AuctionId"];
                        dtbConfirmAuc.Rows[i]["ItemName"] = AuctionDetails.Rows[j]["ItemName"];
                        dtbConfirmAuc.Rows[i]["IeLoginName"] = AuctionDetails.Rows[j]["IeLoginName"];
                        dtbConfirmAuc.Rows[i]["Location"] = AuctionDetails.Rows[j]["Location"];
                        dtbConfirmAuc.Rows[i]["TotalSDPayable"] = AuctionDetails.Rows[j]["TotalSDPayable"];
                        dtbConfirmAuc.Rows[i]["SDReceived"] = AuctionDetails.Rows[j]["SDReceived"];
                        dtbConfirmAuc.Rows[i]["Expr1"] = AuctionDetails.Rows[j]["Expr1"];
                        dtbConfirmAuc.Rows[i]["AuctionConfirm"] = "Confirmed";
                    }
                }
            }
        }
        else
        {
            // With no id list in session, the header rows are swapped and the grid binds to the
            // empty column-only table.
            trheader1.Visible = false;
            trheader2.Visible = true;

        }
        gvPostOnlineConfirm.DataSource = dtbConfirmAuc;
        gvPostOnlineConfirm.DataBind();

    }

    protected void gvPostOnlineConfirm_RowCommand(object sender, CommandEventArgs e)
    {
        BusinessLayer.BLPostAuctionOnline ObjBLPostAuctionOnline = new BusinessLayer.BLPostAuctionOnline();
        System.Data.DataTable dtbConAuc = new System.Data.DataTable();

        if (e.CommandName == "SelectBidder")
        {
            // The command argument is taken as the grid row index, which addresses both Rows and
            // DataKeys.
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineConfirm.Rows[Index];
            // The row's data key is used as the auction id for the call below and the redirect.
            string AuctionConfirmed = (string)gvPostOnlineConfirm.DataKeys[Index].Value.ToString().Trim();
            ObjBLPostAuctionOnline.AuctionId = AuctionConfirmed.ToString();
            ObjBLPostAuctionOnline.GetConfirmedAuctionsTrans();
            Response.Redirect("AddBidders.aspx?AuctionId=" + AuctionConfirmed);
        }

    }
    protected void lnkSelectBidder_Click1(object sender, EventArgs e)
    {

    }
    protected void btnPostOnline_Click(object sender, ImageClickEventArgs e)
    {
        GetAuctionOnline();
        // Reads back the list that GetAuctionOnline stored just above.
        System.Data.DataTable dtbConAuc = (System.Data.DataTable)Session["ConfirmAuctionList"];
        if (dtbConAuc.Rows.Count == 0)
            return;

        // The range runs from the first to the last grid row. For example, grid ids 101, 102 and
        // 105 give auctionid=101&toauctionid=105. Only the first id is trimmed.
        Response.Redirect("AddBidders.aspx?auctionid=" + dtbConAuc.Rows[0]["aucid"].ToString().Trim() + "&toauctionid=" + dtbConAuc.Rows[dtbConAuc.Rows.Count - 1]["aucid"].ToString());
    }
    /// <summary>
    /// Walks every row on the grid and calls GetConfirmedAuctionsTrans for each, keeping the ids in
    /// grid order in a one-column table.
    /// </summary>
    public void GetAuctionOnline()
    {
        BusinessLayer.BLPostAuctionOnline ObjBLPostAuctionOnline = new BusinessLayer.BLPostAuctionOnline();
        System.Data.DataTable dtbConAuc = new System.Data.DataTable();
        System.Data.DataColumn AUCID = new System.Data.DataColumn("AUCID");
        dtbConAuc.Columns.Add(AUCID);

        for (int i = 0; i < gvPostOnlineConfirm.Rows.Count; i++)
        {
            // The auction id is taken from the rendered text of the row's first cell, not from
            // DataKeys.
            ObjBLPostAuctionOnline.AuctionId = gvPostOnlineConfirm.Rows[i].Cells[0].Text.ToString();
            ObjBLPostAuctionOnline.GetConfirmedAuctionsTrans();
            System.Data.DataRow row = dtbConAuc.NewRow();
            row["AUCID"] = gvPostOnlineConfirm.Rows[i].Cells[0].Text.ToString();
            dtbConAuc.Rows.Add(row);

        }
        Session["ConfirmAuctionList"] = dtbConAuc;
    }
}
