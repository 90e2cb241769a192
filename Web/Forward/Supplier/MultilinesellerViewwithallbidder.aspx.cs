/*
 * Runs a supplier's live view of the multi-line auction named by the rfqid query string. It binds
 * the lines grid, the start, end and remaining times, the extension counts, the bidder counts and
 * lists, and the message thread. The same pair, BindOnlineAuctions then AuctionMessages, runs on
 * first load, on the refresh link and on each timer tick. Every bind reads Buyerid,
 * PurchasingGroupId, UserName and rfqid from session and query string. Grid rows highlight the
 * cell before any L1 cell and shorten long text. A Select command enables a row's submit controls
 * only when the end-time check returns "1".
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using BusinessLayer;
using System.Web.Security;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Configuration;
using System.Net.Configuration;


public partial class Forward_Supplier_MultilinesellerViewwithallbidder : System.Web.UI.Page
{
    BusinessLayer.AuctionInProgressPreview auctionInProgressPreview = new BusinessLayer.AuctionInProgressPreview();
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    /// <summary>
    /// Page_Load fills this list from the first column of the online auction data.
    /// BindOnlineAuctions then replaces it with a list holding at most the SelectedSeller
    /// view-state value.
    /// </summary>
    ArrayList arSeller = new ArrayList();
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreviewnew = new BusinessLayer.AuctionViewOnlinePreview();
    BusinessLayer.AuctionMultiBidPreview auctionMultiBidPreview = new BusinessLayer.AuctionMultiBidPreview();


    protected void Page_Load(object sender, EventArgs e)
    {



        // Runs on every request, including postbacks and timer ticks, before the first-load check.
        DataTable dt = AuctionAllOnlinePreview.GetOnlineAuctionData();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            arSeller.Add(dt.Rows[i][0].ToString());
        }
        if (!IsPostBack)
        {

           
            

            if (Session.Count <= 0)
            {
                if (Session["Buyerid"] == null && Session["PurchasinggroupId"] == null)
                {
                    Response.Redirect("~/Indexlogout.aspx");
                    return;
                }
                else if (Session["Buyerid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/Indexlogout.aspx");
                    return;
                }
            }
            else
            {
                // Any session with at least one entry reaches the bind. Buyerid must be numeric
                // there, because Convert.ToInt32 throws FormatException otherwise.
                this.BindOnlineAuctions();

                this.AuctionMessages();
            }
        }
    }

    public void BindOnlineAuctions()
    {
        arSeller = new ArrayList();
        if (ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(ViewState["SelectedSeller"].ToString());
        }

        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
        auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
        viewRegisterAuctions.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
        // Requires rfqid in the query string; without it, ToString on the null value throws.
        auctionInProgressPreview.rfqid = Request.QueryString["rfqid"].ToString();
        DataTable dt = new DataTable();
        dt = auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();


        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.GetSellerName();
        lblSellerName.Text = Session["UserName"].ToString();

        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
        DataTable dt1 = AuctionAllOnlinePreview.GetOnlineAuction();

        // Everything below depends on at least one online auction row for this member and rfqid.
        // With none, the grid, times and counts keep their previous values.
        if (dt1.Rows.Count > 0)
        {
            DataTable dt2 = AuctionAllOnlinePreview.GetOnlineAuctionMultiline();
            GridView1.DataSource = dt2;
            GridView1.DataBind();

            // Bidder counts and lists come from the first returned auction's id only.
            this.AuctionBiddersRankPreview(dt1.Rows[0]["AuctionId"].ToString());
            DataTable dt3 = new DataTable();
            DataTable dt4 = new DataTable();
            // SellerId and rfqid are set again before each viewRegisterAuctions call. Only the
            // first row of each result is shown.
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
            dt3 = viewRegisterAuctions.getminmaxstarttimeSellermulti();
            if (dt3.Rows.Count > 0)
            {
                LblstartTime.Text = dt3.Rows[0]["starttime"].ToString();
                LblEndTime.Text = dt3.Rows[0]["endtime"].ToString();
                LblRemainTime.Text = dt3.Rows[0]["Remaining"].ToString();
            }
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
            dt4 = viewRegisterAuctions.getExtentionCountSeller();
            if (dt4.Rows.Count > 0)
            {
                LblExtention.Text = dt4.Rows[0]["Fixedextention"].ToString();
                LblNoofExtention.Text = dt4.Rows[0]["Noofextention"].ToString();
            }
        }

    }




    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        // Nothing is sent without a query string. MessageTo and MessageFrom take the fixed codes
        // "A" and "B".
        if (Request.QueryString.Count > 0)
        {
            AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            AuctionAllOnlinePreview.MessageTo = "A";
            AuctionAllOnlinePreview.MessageFrom = "B";
            // Only an exactly empty box is rejected; the text is not trimmed, so whitespace is
            // sent as a message.
            if (txtMessage.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }

            AuctionAllOnlinePreview.Message = txtMessage.Text.ToString();
            // On success the thread is rebound so the new message appears before the alert runs.
            // On a false result nothing is shown and the text stays.
            if (AuctionAllOnlinePreview.InsertOnlineAuctionMessagefrombuyermultiline())
            {
                AuctionMessages();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }




    }

    public void AuctionMessages()
    {
        DataTable dt = new DataTable();

        AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
        dt = AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline();

        //***Adding new colum to assing Ref no for the Snd/Rcvd Msg's of this Auction
        DataColumn dc = new DataColumn("MsgCnt");
        dt.Columns.Add(dc);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Numbers count down from the row total: with 3 rows, row 0 gets Msg3, row 1 Msg2
                // and row 2 Msg1.
                dt.Rows[i]["MsgCnt"] = "<b>Msg" + (dt.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dt;
        grvMessages.DataBind();
    }
    public void AuctionBiddersRankPreview(string AucId)
    {
        DataTable dtBidders = new DataTable();
        DataTable dtOnline = new DataTable();
        auctionViewOnlinePreviewnew.AuctionId = AucId;
        dtBidders = auctionViewOnlinePreviewnew.GetAuctionBiddersRankDetails();
        // The count labels change only when a rank row exists; otherwise they keep their earlier
        // text.
        if (dtBidders.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + dtBidders.Rows[0]["RegBidders"].ToString();

            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + dtBidders.Rows[0]["OnlineBidders"].ToString();
        }
        DataTable dt = new DataTable();
        dt = auctionViewOnlinePreviewnew.GetHighestBidauctionDetails();

        // dtOnline is reused for both lists. Each grid is bound before the variable is reassigned,
        // so each grid binds its own table.
        dtOnline = auctionViewOnlinePreviewnew.GetNOOFARBuyers();
        DLNORB.DataSource = dtOnline;
        DLNORB.DataBind();
        dtOnline = auctionViewOnlinePreviewnew.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dtOnline;
        DLNOOFONLINEBUYERS.DataBind();
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        this.BindOnlineAuctions();
        this.AuctionMessages();
    }
    protected void lnlNORB_Click(object sender, EventArgs e)
    {
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        this.BindOnlineAuctions();
        this.AuctionMessages();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            int TotColumn = e.Row.Cells.Count;
            // Starting at 1 keeps mCol - 1 in range, so the first cell can be highlighted but is
            // never checked or shortened itself. For example, cells "Item A" and "L1" turn "Item
            // A" green and bold.
            for (int mCol = 1; mCol < TotColumn; mCol++)
            {
                if (e.Row.Cells[mCol].Text.ToString().Trim() == "L1")
                {
                    e.Row.Cells[mCol - 1].BackColor = System.Drawing.Color.LightGreen;
                    e.Row.Cells[mCol - 1].Font.Bold = true;
                }


                // The full text is taken before truncation. A cell of 45 characters shows its
                // first 30 followed by "...more", and its tooltip holds all 45.
                string tooltip = e.Row.Cells[mCol].Text;
                if (e.Row.Cells[mCol].Text.Length >= 30)
                {
                    e.Row.Cells[mCol].Text = e.Row.Cells[mCol].Text.Substring(0, 30) + "...more";
                    e.Row.Cells[mCol].ToolTip = tooltip;
                }

            }
            e.Row.Cells[0].Font.Bold = true;
        }
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {

            // The Select command argument carries the row index, which is used for both the row
            // and its data key.
            Int32 RowIndex = Convert.ToInt32(e.CommandArgument);

            GridViewRow myrow = GridView1.Rows[RowIndex];
            Button b = (Button)(myrow.FindControl("btnSubmit"));
            DropDownList ddlopinion = (DropDownList)(myrow.FindControl("ddlOpinion"));

            string Auctionid;
            Auctionid = GridView1.DataKeys[RowIndex].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = Auctionid;
            // The row's button and dropdown are enabled only when the check returns "1"; any other
            // result leaves them as they were.
            string strt = auctionMultiBidPreview.Validateendtime();
            if (strt == "1")
            {
                b.Enabled = true;
                ddlopinion.Enabled = true;
            }
        }

    }
}
