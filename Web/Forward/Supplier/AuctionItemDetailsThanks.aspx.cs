/*
 * Lists the auction ids held in Session["dtAuc"] and shows the RFQ id and the
 * Session["Singleauction"] text. It then calls HideSellerNametemp on a BLEnabledisableBidder set
 * up with the first and last auction ids and HideSeller "1". All of this happens only on the first
 * request, and only when Session["dtAuc"] and Session["AucType"] are both present.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BusinessLayer;


public partial class Forward_Supplier_AuctionItemDetailsThanks : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        BLEnabledisableBidder ObjBLEDBidder = new BLEnabledisableBidder();
        if (!IsPostBack)
        {
            DataTable dt = new DataTable();
            lblauction.Text = string.Empty;
            if (Session["dtAuc"] != null && Session["AucType"] != null)
            {
                // Session["RFQId"] and Session["Singleauction"] are read without null checks, so
                // they must be set whenever dtAuc and AucType are.
                LblRfqid.Text = "RFQ Details : " + Session["RFQId"].ToString();
                int type = Convert.ToInt32(Session["AucType"].ToString());
                Label1.Text = Session["Singleauction"].ToString();

                dt = (DataTable)Session["dtAuc"];
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        lblauction.Text = lblauction.Text + " " + dt.Rows[i]["AucId"].ToString();
                    }
                    // The range runs from the first row to the last in table order; with rows A1,
                    // A2, A3 it is A1 to A3.
                    ObjBLEDBidder.AuctionidFrom = dt.Rows[0]["AucId"].ToString();
                    ObjBLEDBidder.AuctionidTo = dt.Rows[dt.Rows.Count - 1]["AucId"].ToString();
                    ObjBLEDBidder.HideSeller = "1";
                    ObjBLEDBidder.HideSellerNametemp();
                }
            }
        }
    }

    protected void lnkHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
}
