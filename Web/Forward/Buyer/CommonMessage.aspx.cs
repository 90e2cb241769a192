/*
 * Lists the common messages for the logged-in buyer in grvMessages on every page load, postbacks
 * included. AuctionMessages reads the buyer id from the Supplierid session value, fetches a table
 * through AuctionViewOnlinePreview, adds a MsgCnt column that numbers the rows in descending
 * order, and binds it. Any exception in that path leaves the grid unbound. The DataBound handler
 * then gives header and data cells consecutive tab indexes starting at 19.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

    public partial class Forward_Buyer_CommonMessage : System.Web.UI.Page
    {
        AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
        protected void Page_Load(object sender, EventArgs e)
        {
            AuctionMessages();
        }
        public void AuctionMessages()
        {
            try
            {
                DataTable dtCommonMessages = new DataTable();
                // A missing or non-numeric Supplierid throws here, lands in the empty catch below,
                // and nothing is shown.
                auctionViewOnlinePreview.buyerid = Convert.ToInt32(Session["Supplierid"].ToString());
                dtCommonMessages = auctionViewOnlinePreview.GetCommonMessages();

                DataColumn dc2 = new DataColumn("MsgCnt");
                dtCommonMessages.Columns.Add(dc2);
                if (dtCommonMessages.Rows.Count > 0)
                {
                    for (int i = 0; i < dtCommonMessages.Rows.Count; i++)
                    {
                        // Rows are labelled counting down from the total: with 3 rows, row 0 gets
                        // "Msg 3 :", row 1 "Msg 2 :" and row 2 "Msg 1 :".
                        dtCommonMessages.Rows[i]["MsgCnt"] = "<b>Msg " + (dtCommonMessages.Rows.Count - i).ToString() + " :</b>";
                    }
                }

                grvMessages.DataSource = dtCommonMessages;
                grvMessages.DataBind();
            }
            catch (Exception)
            {
            }
        }
        protected void grvMessages_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only data rows get a bold first cell; header and footer rows are left as they
                // are.
                e.Row.Cells[0].Font.Bold = true;
            }
        }
        protected void grvMessages_DataBound(object sender, EventArgs e)
        {
            int i = 19;
            GridViewRow row = grvMessages.HeaderRow;

            // Tab indexes are set only when there is at least one data row, and the header row's
            // cell count is used as the column count for every data row.
            if (grvMessages.Rows.Count > 0)
            {
                for (int cellCount = 0; cellCount < row.Cells.Count; cellCount++)
                {
                    TableCell hcellchild = row.Cells[cellCount];
                    // Numbering runs across the header first and then row by row: with 2 columns
                    // and 2 rows, the header gets 19–20, the first row 21–22 and the second 23–24;
                    // Int16.Parse throws once the counter passes 32767.
                    hcellchild.TabIndex = Int16.Parse(i++.ToString());
                }
                for (int rowCount = 0; rowCount < grvMessages.Rows.Count; rowCount++)
                {
                    for (int cellCount = 0; cellCount < row.Cells.Count; cellCount++)
                    {
                        TableCell hcell = grvMessages.Rows[rowCount].Cells[cellCount];
                        hcell.TabIndex = Int16.Parse(i++.ToString());
                    }
                }
            }
        }
    }
