/*
 * Admin preview of one auction, keyed by the AuctionId query string that every method reads. On
 * the first request with an admin session it sets button visibility, links to the photo preview
 * and fills labels, EMD, percent markers and the tax grid. The binding also keeps ItemName,
 * Description and StartTime in ViewState. The deletion path mails each buyer, then the seller,
 * then one notice built from all registered buyers; those bodies read the ViewState values, so
 * they depend on the first load having found an item row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Web.Configuration;

using BusinessLayer;

using System.Management;

public class Forward_Admin_auctionItemDetailsPreview : System.Web.UI.Page
{
    protected HyperLink hlClickHere1;
    protected Label lblAuctionId;
    protected Label lblDescription;
    protected TextBox TxtDescription;
    protected Label lblItemCategory;
    protected Label lblUseOfItem;
    protected Label lblAdditionalDescription;
    protected HyperLink hlViewFile;
    protected Label lblPhotographs;
    protected Label lblLocation;
    protected Label lblSize;
    protected Label lblWeight;
    protected Label lblQuantity;
    protected Label lblUnitOfMeasurement;
    protected Label lblPresentCondition;
    protected Label lblSamplesAvailable;
    protected Label lblReservePrice;
    protected Label lblRpval;
    protected Label lblOpeningBid;
    protected Label lblopval;
    protected Label lblBidIncrement;
    protected Label lblBival;
    protected HyperLink hlclickhere;
    protected Label lblTechnicalReport;
    protected Label lblPaymentMethod;
    protected Label lblPaymentTerms;
    protected GridView grvAucTaxDetails;
    protected Label lblAnyOther;
    protected Label lblAnyOtherAmount;
    protected Label lblSearchKeywords;
    protected Label lblemd;
    protected TextBox txtemd;
    protected ImageButton btnModify;
    protected ImageButton btnDelete;

    /// <summary>
    /// Both business objects are created per request and given the AuctionId before each call.
    /// </summary>
    BusinessLayer.AuctionItemDetailsPreview auctionItemDetailsPreview = new BusinessLayer.AuctionItemDetailsPreview();
    BusinessLayer.GetAuctionDetails getAuctionDetails = new BusinessLayer.GetAuctionDetails();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Without an admin session the page redirects to the logout page and binds
                // nothing.
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }

                else
                {
                    // Visibility of the modify and delete buttons is decided by comparing the
                    // session usertype with "faadmin".
                    if (Session["usertype"] != "faadmin")
                    {

                        btnDelete.Visible = false;
                        btnModify.Visible = false;
                    }
                    else
                    {
                        btnDelete.Visible = true;
                        btnModify.Visible = true;
                    }

                    hlClickHere1.NavigateUrl = "AuctionPhotosPreview.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString();

                    // Any exception in these calls, such as a missing AuctionId making QueryString
                    // return null, is caught below, and the page renders with whatever was filled
                    // so far.
                    BindauctionItemDetails();
                    GetAuctionBuyersCount();


                }
            }
        }
        catch (Exception)
        {
        }
    }

    public void GetAuctionBuyersCount()
    {
        DataTable dt = new DataTable();
        dt = auctionItemDetailsPreview.GetAuctionBuyersCount();
    }

    /// <summary>
    /// Runs three lookups for the same auction id: item details, EMD and percent flag. It then
    /// fills the labels and binds the tax grid.
    /// </summary>
    public void BindauctionItemDetails()
    {
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dt = new DataTable();
        dt = auctionItemDetailsPreview.BindAAuctionItemDetails();

        getAuctionDetails.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dt1 = new DataTable();
        dt1 = getAuctionDetails.getAuctionEmd();

        BusinessLayer.BLAuctionItemUpdate objem = new BusinessLayer.BLAuctionItemUpdate();

        DataTable dt4 = new DataTable();
        objem.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt4 = objem.GetPercentVal();

        // A '%' in the first cell switches the opening, reserve and increment suffix labels to
        // '%'; otherwise they keep their markup text. The table needs at least one row or Rows[0]
        // throws.
        if (dt4.Rows[0][0].ToString().Trim() == "%")
        {
            lblopval.Text = "%";

            lblRpval.Text = "%";
            lblBival.Text = "%";
        }
        if (dt1.Rows.Count > 0)
        {
            // A first-column value of 1 or more shows the second column in the EMD box with a
            // black label. Zero, or no row at all, leaves the label red.
            if (Convert.ToInt32(dt1.Rows[0][0].ToString()) >= 1)
            {
                lblemd.Attributes.Add("style", "color:black");
                txtemd.Text = dt1.Rows[0][1].ToString();
            }
            else
                lblemd.Attributes.Add("style", "color:red");
        }
        else
        {
            lblemd.Attributes.Add("style", "color:red");
        }

        lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();

        if (dt.Rows.Count > 0)
        {
            lblDescription.Text = dt.Rows[0]["Description"].ToString();
            // Kept in ViewState because the mail methods run on a later postback and read these
            // keys; when no item row is found they stay unset and those reads throw.
            this.ViewState["ItemName"] = dt.Rows[0]["ItemName"].ToString();
            this.ViewState["Description"] = dt.Rows[0]["Description"].ToString();
            this.ViewState["StartTime"] = dt.Rows[0]["StartTime"].ToString();
            TxtDescription.Text = dt.Rows[0]["Description"].ToString();
            lblItemCategory.Text = dt.Rows[0]["SubCatDesc"].ToString();

            if (dt.Rows[0]["ItemUse"].ToString().Trim() == "Y")
            {
                lblUseOfItem.Text = "YES";

            }
            else
            {
                lblUseOfItem.Text = "NO";
            }
            if (dt.Rows[0]["AdditionalInfo"].ToString().Trim() == "Y")
            {
                lblAdditionalDescription.Text = "YES";
                hlViewFile.Visible = true;
                hlViewFile.NavigateUrl = dt.Rows[0]["FileName"].ToString();
            }
            else
            {
                hlViewFile.Visible = false;
                lblAdditionalDescription.Text = "NO";
            }
            // The technical report link appears only when FileNM is not DBNull; an empty string
            // still counts as present.
            if (dt.Rows[0]["FileNM"] != DBNull.Value)
            {
                hlclickhere.Visible = true;
                hlclickhere.NavigateUrl = dt.Rows[0]["FileNM"].ToString();
                lblTechnicalReport.Text = "to view Technical Report.";
            }
            else
            {
                hlclickhere.Visible = false;
                lblTechnicalReport.Text = "Technical Report Not Uploaded Yet.";
            }
            if (dt.Rows[0]["Photos"].ToString().Trim() == "Y")
            {
                lblPhotographs.Text = "YES";
            }
            else
            {
                lblPhotographs.Text = "NO";
            }
            lblLocation.Text = dt.Rows[0]["Location"].ToString();
            lblSize.Text = dt.Rows[0]["Size"].ToString();
            lblWeight.Text = dt.Rows[0]["Weight"].ToString();
            lblQuantity.Text = dt.Rows[0]["Quantity"].ToString();
            lblUnitOfMeasurement.Text = dt.Rows[0]["UnitOfMeasurement"].ToString();
            lblPresentCondition.Text = dt.Rows[0]["ConditionType"].ToString();
            if (dt.Rows[0]["Sample"].ToString().Trim() == "Y")
            {
                lblSamplesAvailable.Text = "YES";
            }
            else
            {
                lblSamplesAvailable.Text = "NO";
            }

            lblReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();
            lblOpeningBid.Text = dt.Rows[0]["OpeningPrice"].ToString();

            lblBidIncrement.Text = dt.Rows[0]["BidIncrement"].ToString();
            lblPaymentMethod.Text = dt.Rows[0]["TYPE"].ToString();
            lblPaymentTerms.Text = dt.Rows[0]["TermsConditions"].ToString();
            lblAnyOther.Text = dt.Rows[0]["AnyOther"].ToString();
            // AnyOtherAmount must parse as a double or the binding throws. Above zero it shows
            // with ' %', so '2.5' becomes '2.5 %'; zero or less leaves the label unchanged.
            double AnyOtherAmount = double.Parse(dt.Rows[0]["AnyOtherAmount"].ToString());
            if (AnyOtherAmount > 0)
            {
                lblAnyOtherAmount.Text = dt.Rows[0]["AnyOtherAmount"].ToString() + " %";
            }

            lblSearchKeywords.Text = dt.Rows[0]["SearchKeywords"].ToString();
        }
        // The tax grid binds whether or not the item row was found, using the AuctionId already
        // set on the preview object.
        DataTable dt2 = new DataTable();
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
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Sends withdrawal mails for the auction in the query string: one per buyer row, then the
    /// seller mails.
    /// </summary>
    public void AuctionDeletion()
    {
        DataTable dt = new DataTable();
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionItemDetailsPreview.GetAuctionBuyersIDS();

        if (dt.Rows.Count > 0)
        {
            // Each mail uses that row's e-mail address, user name and ICNAME.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                SendMails(dt.Rows[i]["EMailAddress"].ToString(), dt.Rows[i]["Username"].ToString(), dt.Rows[i]["ICNAME"].ToString());
            }
        }

        // Seller mails go out even when no buyer row came back.
        SendMailToSeller(Request.QueryString["AuctionId"].ToString());
    }

    /// <summary>
    /// The seller's withdrawal mail is sent only when a seller row exists. The rescheduling notice
    /// after it always runs.
    /// </summary>
    public void SendMailToSeller(string AuctionId)
    {

        BussinessLayer.SendMail objSendMailWithNoImages = new BussinessLayer.SendMail();
        string MailBodyWithNoImages;
        DataTable dt1 = new DataTable();
        auctionItemDetailsPreview.AuctionId = AuctionId;
        dt1 = auctionItemDetailsPreview.GetAuctionSellerDetails();


        if (dt1.Rows.Count > 0)
        {
            MailBodyWithNoImages = objSendMailWithNoImages.GetMailSellerBodyWithNoImg(dt1.Rows[0]["UserName"].ToString(), Request.QueryString["AuctionId"].ToString(), dt1.Rows[0]["ICNAME"].ToString(), ViewState["ItemName"].ToString(), ViewState["Description"].ToString()).ToString();
            objSendMailWithNoImages.sendNoImgEmail(dt1.Rows[0]["EMailAddress"].ToString(), "admin@auction-mail.example", "", MailBodyWithNoImages, "Auction withdrawn");
        }

        // Runs outside the seller row check and reads the first seller row's IELoginName and
        // Username, so with no seller row this indexer throws.
        ImpMailWithImages(ViewState["ItemName"].ToString(), ViewState["StartTime"].ToString(), dt1.Rows[0]["IELoginName"].ToString(), dt1.Rows[0]["Username"].ToString());
    }

    /// <summary>
    /// Fetches all registered buyers of the auction and hands them to the SendMail object before
    /// building the body. It sends one mail with the subject 'Rescheduling of Auction'.
    /// </summary>
    public void ImpMailWithImages(string ItemName, string StartTime, string IELoginName, string Username)
    {
        SmtpClient objSmtpClient = new SmtpClient();
        MailMessage objMailMessage = new MailMessage();
        BussinessLayer.SendMail objSendMail = new BussinessLayer.SendMail();
        string MailBody;
        DataTable dt1 = new DataTable();
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt1 = auctionItemDetailsPreview.GetAllRegisteredBuyersOfAuction();
        objSendMail.RegisteredBuyers = dt1;
        MailBody = objSendMail.GetMailBodyFormat(Request.QueryString["AuctionId"].ToString(), ItemName, StartTime, IELoginName, Username).ToString();
        objSendMail.sendImgEmail("notify@auction-mail.example", "admin@auction-mail.example", "admin@auction-mail.example", MailBody, "Rescheduling of Auction");
    }
    /// <summary>
    /// Builds one buyer's withdrawal body from the arguments plus the auction id and the ViewState
    /// item name and description, then sends it to that buyer.
    /// </summary>
    public void SendMails(string EmailId, string UserName, string ICNAME)
    {
        SmtpClient objSmtpClient = new SmtpClient();
        MailMessage objMailMessage = new MailMessage();
        BussinessLayer.SendMail objSendMailWithNoImages = new BussinessLayer.SendMail();

        string MailBodyWithNoImages;

        MailBodyWithNoImages = objSendMailWithNoImages.GetMailBodyWithNoImg(UserName, Request.QueryString["AuctionId"].ToString(), ICNAME, ViewState["ItemName"].ToString(), ViewState["Description"].ToString()).ToString();
        objSendMailWithNoImages.sendNoImgEmail(EmailId, "admin@auction-mail.example", "", MailBodyWithNoImages, "Auction withdrawn");
    }
    /// <summary>
    /// Redirects to the update page, carrying the same AuctionId in the query string.
    /// </summary>
    protected void btnModify_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AuctionItemDetailsUpdate.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString());
    }
    protected void btnDelete_Click(object sender, ImageClickEventArgs e)
    {

    }
}
