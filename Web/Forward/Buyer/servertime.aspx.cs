/*
 * Buyer message panel: on the first load it fills two grids, one with auction messages and one
 * with common messages, for the account in session "Buyerid". Three tick handlers refresh, in
 * turn, the server time label, the auction-message grid and the common-message grid. Both message
 * loaders check the session the same way and send the account id to AuctionBidPreview.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;

public class Forward_Buyer_servertime : System.Web.UI.Page
{
    protected AjaxControlToolkit.ToolkitScriptManager ScriptManager;
    protected Label Label1;
    protected Label LblUpdateServerTime;
    protected UpdatePanel UpdatePanel1;
    protected Timer UpdateTimer;
    protected GridView grdMessages;
    protected UpdatePanel UpdatePanel2;
    protected Timer Timer1;
    protected GridView grvMessages;
    protected UpdatePanel UpdatePanel3;
    protected Timer Timer2;
    protected HtmlForm form1;

    #region Class level declarations
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    String tmpCategoryName = "";

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            auctionmessages();
            commonmessages();
        }
    }
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // Server local time in the current culture's long time format.
        LblUpdateServerTime.Text = System.DateTime.Now.ToLongTimeString();

    }



    public void auctionmessages()
    {
        // A missing id goes to the logout page; a blank id returns quietly and leaves the grid as
        // it was.
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            return;
        }
        else if (Session["Buyerid"].ToString().Trim() == "")
        {
            return;
        }

        DataTable dt = new DataTable();
        // Convert.ToInt32 throws on a non-numeric id; no catch surrounds it here.
        auctionBidPreview.Accountcd = Convert.ToInt32(Session["Buyerid"].ToString());
        dt = auctionBidPreview.GetSellerAuctionMessagesAll();
        grdMessages.DataSource = dt;
        grdMessages.DataBind();
    }

    public void commonmessages()
    {
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            return;
        }
        else if (Session["Buyerid"].ToString().Trim() == "")
        {
            return;
        }

        try
        {
            DataTable dt = new DataTable();

            auctionBidPreview.Accountcd = Convert.ToInt32(Session["Buyerid"].ToString());
            dt = auctionBidPreview.GetSellerCommonMessagesAll();

            // An extra column holding an HTML label that numbers messages in reverse: with 3 rows,
            // row 0 gets "Msg 3" and row 2 gets "Msg 1".
            DataColumn dc = new DataColumn("MsgCnt");

            dt.Columns.Add(dc);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["MsgCnt"] = "<b>Msg " + (dt.Rows.Count - i) + " :</b>";
                }
            }

            grvMessages.DataSource = dt;
            grvMessages.DataBind();
        }
        catch (Exception ex)
        { }
    }

    protected void grdMessages_RowDataBound(object sender, GridViewRowEventArgs e)
    {

      
    }
    protected void UpdateTimer1_Tick(object sender, EventArgs e)
    {
        auctionmessages();
    }
    protected void UpdateTimer2_Tick(object sender, EventArgs e)
    {
        commonmessages();
    }
}
