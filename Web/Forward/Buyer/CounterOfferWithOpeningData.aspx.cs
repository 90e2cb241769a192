/*
 * Lists the RFQs available to the supplier in the session and sends a chosen one to the
 * counter-offer preview page. Page_Load fills the grid on every request, postbacks included, and
 * sets getauctiondetails. The row command uses that object, so Page_Load must run first. When the
 * grid binds, each header and data cell gets a keyboard tab order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Common;

using System.Data.OleDb;
using BusinessLayer;


public partial class Forward_Buyer_CounterOfferWithOpeningData : System.Web.UI.Page
{
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.AuctionUpdate admethod = new BusinessLayer.AuctionUpdate();
    static int i = 0;
    private DataTable dtAuctiondetails, dtAuctiondetails2;
    private GetAuctionDetails getauctiondetails;

    private DataTable dtRegisterAuction;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Supplierid"] != null)
        {
        
                dtAuctiondetails = new DataTable();
                getauctiondetails = new GetAuctionDetails();
                // The supplier id from the session selects the rows, and the grid is bound only
                // when rows come back.
                getauctiondetails.Memberid = Session["Supplierid"].ToString();
                dtAuctiondetails = getauctiondetails.getAuctionRFQDetails();
                if (dtAuctiondetails.Rows.Count > 0)
                {
                    gvAuctionDetails.DataSource = dtAuctiondetails;
                    gvAuctionDetails.DataBind();
                }
          


        }
        gvAuctionDetails.Focus();
    }
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "RfqID")
        {
            dtAuctiondetails2 = new DataTable();
            // CommandArgument holds the row index on the current grid page, and the DataKeys entry
            // at that index gives the RFQ id passed in the query string.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionDetails.Rows[rowIndex];
            String Rfqid = gvAuctionDetails.DataKeys[rowIndex].Value.ToString().Trim();
            getauctiondetails.Rfqid = Rfqid;

            Response.Redirect("CounterOfferWithOpeningPreview.aspx?Rfqid=" + Rfqid);
        }
    }
    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        // Tab indexes run on from 19, first across the header and then row by row. For example,
        // with 3 columns and 2 rows the header gets 19–21, the first row 22–24 and the second
        // 25–27. short.Parse throws once a value passes 32767.
        int tabindex = 19;
        GridViewRow row = gvAuctionDetails.HeaderRow;
        if (gvAuctionDetails.Rows.Count > 0)
        {
            for (int i = 0; i < row.Cells.Count; i++)
            {
                TableCell tc = row.Cells[i];

                tc.TabIndex = short.Parse((tabindex++).ToString());

            }
            for (int j = 0; j < gvAuctionDetails.Rows.Count; j++)
            {
                for (int j2 = 0; j2 < row.Cells.Count; j2++)
                {
                    TableCell tc1 = gvAuctionDetails.Rows[j].Cells[j2];

                    tc1.TabIndex = short.Parse((tabindex++).ToString());
                }


            }

        }
    }

}
