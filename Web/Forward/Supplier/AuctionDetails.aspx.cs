/*
 * Shows one auction's item and tax details and lets the user withdraw the auction, which notifies
 * the buyers and then the seller. Page_Load fills the labels only on the first request, through
 * BindauctionItemDetails. That method also stores the item name, description and start time in
 * ViewState. On a later postback, the delete path (AuctionDeletion) reads the item name and
 * description back from ViewState to build the seller's mail, so it depends on an earlier bind.
 * Data lookups use the auction id in session under graphauctionid, while the displayed id comes
 * from a different session key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Mail;
using System.Data;
using BusinessLayer;


public partial class Forward_Supplier_AuctionDetails : System.Web.UI.Page
{
    /// <summary>
    /// One instance serves every call in the request. GetAuctionBuyersCount relies on the AuctionId
    /// that BindauctionItemDetails sets on it just before.
    /// </summary>
    private AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without the auctionbidhistory session value the page renders with its unbound
            // labels. This check runs before the login check, on first requests and postbacks
            // alike.
            if (Session["auctionbidhistory"] == null)
            {
              
                return;
            }
            if (!IsPostBack)
            {
                if (Session["uid"] == null)
                {
                    // Only checked on the first request; postbacks skip it.
                    Response.Redirect("~/admin.aspx");
                }
                // Order matters: binding sets the shared AuctionId that GetAuctionBuyersCount then
                // queries with.
                BindauctionItemDetails();
                GetAuctionBuyersCount();
            }
        }
        catch (Exception ex)
        {
        }
    }

    public void GetAuctionBuyersCount()
    {
        DataTable tablelots = new DataTable();
        
        auctionItemDetailsPreview.GetAuctionBuyersCount();
    }
   

    protected void lnkAuction_Click(object sender, EventArgs e)
    {
        LinkButton lnkcmd = (LinkButton)sender;
        string id = lnkcmd.CommandArgument;
        // The id travels to the timestamp page in session, not in its query string.
        Session["bidtimestamp"] = id;
        Response.Redirect("../Admin/Timestamp.aspx");
    }

    public void BindauctionItemDetails()
    {
        auctionItemDetailsPreview.AuctionId = Session["graphauctionid"].ToString();
        DataTable dt1 = new DataTable();
        BLAuctionItemUpdate auctionItemUpdate = new BLAuctionItemUpdate();
        auctionItemUpdate.AuctionId = Session["graphauctionid"].ToString();
        DataTable dt3 = new DataTable();
        dt3 = auctionItemUpdate.GetPercentVal();
        // Assumes the query returns at least one row. When its first cell is '%', the reserve,
        // opening and increment unit labels show a percent sign; otherwise they keep their markup
        // default.
        if (dt3.Rows[0][0].ToString().Trim() == "%")
        {
            lblresVal.Text = "%";
            lblopval.Text = "%";
            lblbival.Text = "%";
        }
        
            DataTable dt4 = auctionItemUpdate.gethideqtystatus();
        // '0' shows the quantity value and its caption; any other value hides both.
        if (dt4.Rows[0][0].ToString() == "0")
        {
            lblQuantity.Visible = true;
            lblqt.Visible = true;

        }
        else
        {
            lblQuantity.Visible = false;
            lblqt.Visible = false;
        }
            dt1 = auctionItemDetailsPreview.BindAAuctionItemDetails();
        // The shown id comes from auctionbidhistory, while the details above were fetched with
        // graphauctionid.
        lblAuctionId.Text = Session["auctionbidhistory"].ToString();
        if (dt1.Rows.Count > 0)
        {
            lblSellerName.Text = dt1.Rows[0]["icname"].ToString();
            lblDescription.Text = dt1.Rows[0]["Description"].ToString();

            // Kept across postbacks because SendMailToSeller reads ItemName and Description when
            // the auction is withdrawn.
            this.ViewState["ItemName"] = dt1.Rows[0]["ItemName"].ToString();
            this.ViewState["Description"] = dt1.Rows[0]["Description"].ToString();
            this.ViewState["StartTime"] = dt1.Rows[0]["StartTime"].ToString();

            lblItemCategory.Text = dt1.Rows[0]["SubCatDesc"].ToString();
            // Only an exact 'Y' after trimming shows YES; 'N', an empty value or anything else
            // shows NO.
            if (dt1.Rows[0]["ItemUse"].ToString().Trim() == "Y")
            {
                lblUseOfItem.Text = "YES";
            }
            else
            {
                lblUseOfItem.Text = "NO";
            }
            lblLocation.Text = dt1.Rows[0]["Location"].ToString();
            lblSize.Text = dt1.Rows[0]["Size"].ToString();
            lblWeight.Text = dt1.Rows[0]["Weight"].ToString();
            lblQuantity.Text = dt1.Rows[0]["Quantity"].ToString();
            lblUnitOfMeasurement.Text = dt1.Rows[0]["UnitOfMeasurement"].ToString();
            lblReservePrice.Text = dt1.Rows[0]["ReservePrice"].ToString();
            lblOpeningBid.Text = dt1.Rows[0]["OpeningPrice"].ToString();
            lblBidIncrement.Text = dt1.Rows[0]["BidIncrement"].ToString();
        }
        DataTable dt2 = new DataTable();
        // The tax grid is bound even when no item row came back.
        dt2 = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        grvAucTaxDetails.DataSource = dt2;
        grvAucTaxDetails.DataBind();
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {

    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            AuctionDeletion();
        }
        catch (Exception se)
        {
        }
    }

    public void AuctionDeletion()
    {
        DataTable dt1 = new DataTable();
       
        // Buyers are notified first, with one SendMails call per returned row, and the seller
        // last.
        auctionItemDetailsPreview.AuctionId = Session["graphauctionid"].ToString();
        dt1 = auctionItemDetailsPreview.GetAuctionBuyersIDS();
        if (dt1.Rows.Count > 0)
        {
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                SendMails(dt1.Rows[i]["EMailAddress"].ToString(), dt1.Rows[i]["Username"].ToString(), dt1.Rows[i]["ICNAME"].ToString());
            }
        }
        SendMailToSeller(Session["graphauctionid"].ToString());
    }

    public void SendMailToSeller(string AuctionId)
    {
        global::BussinessLayer.SendMail objSendMail = new global::BussinessLayer.SendMail();
        string body;
        DataTable dt1 = new DataTable();
        
        auctionItemDetailsPreview.AuctionId = AuctionId;
        // Only the first seller row is used; with no rows, no mail goes out.
        dt1 = auctionItemDetailsPreview.GetAuctionSellerDetails();
        if (dt1.Rows.Count > 0)
        {
            // The lookup uses the AuctionId argument, but the body takes the id from session;
            // AuctionDeletion passes that same session value. ViewState must hold ItemName and
            // Description, or ToString throws and btnDelete_Click's catch ends the withdrawal.
            body = objSendMail.GetMailSellerBodyWithNoImg(dt1.Rows[0]["UserName"].ToString(), Session["graphauctionid"].ToString(), dt1.Rows[0]["ICNAME"].ToString(), this.ViewState["ItemName"].ToString(), this.ViewState["Description"].ToString()).ToString();
            objSendMail.sendNoImgEmail(dt1.Rows[0]["EMailAddress"].ToString(), "admin@mailer.example", "", body, "Auction withdrawn");
        }

    }

    public void ImpMailWithImages(string ItemName, string StartTime, string IELoginName, string Username)
    {
    }
    public void SendMails(string EmailId, string UserName, string ICNAME)
    {
    }

    protected void btnModify_Click(object sender, ImageClickEventArgs e)
    {
        // A missing AuctionId query value throws here; ClosedAuction opens this page with that
        // value set.
        Response.Redirect("AuctionItemDetailsUpdate.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString());
    }
    protected void btnDelete_Click(object sender, ImageClickEventArgs e)
    {
    }


    protected void lnkphoto_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionPhotosPreview.aspx?Auctionid=" + Request.QueryString["AuctionId"].ToString());
    }

    protected void LnkBidtimeStamp_Click(object sender, EventArgs e)
    {
       
    }
}
