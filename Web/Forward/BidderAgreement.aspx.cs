/*
 * Shows the bidder agreement to a signed-in member and records their acceptance. Page_Load sends
 * visitors with an empty session to the index page. It sends members to OTP verification when the
 * OTP setting is "Y" and they have not verified yet. Otherwise it loads the agreement text from a
 * file into a read-only box. Agreeing stores a "Y" status with the client address, then routes by
 * whether the member has a digital certificate on record; disagreeing returns to the index page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class Forward_BidderAgreement : System.Web.UI.Page
{
    BusinessLayer.BidderAgreementAdd bAgreementAdd = new BusinessLayer.BidderAgreementAdd();
    BusinessLayer.AuctionUpdate admethod = new BusinessLayer.AuctionUpdate();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any session entry counts as signed in here; the member id itself is read only when the
        // member agrees.
        if (Session.Count > 0)
        {
            BusinessLayer.UserLoginn userlogin = new BusinessLayer.UserLoginn();
            System.Data.DataTable dt = userlogin.getotpvalue();
            // The OTP setting is the first cell of the first row; any value other than "Y" skips
            // verification.
            if (dt.Rows[0][0].ToString() == "Y" && Session["otpverifieduser"] == null)
            {
                Response.Redirect("~/otpverification.aspx");
            }
            //Agreeement Data's  
            FileStream fs = new FileStream(Server.MapPath("~/Forward/Agreement/Agreement.txt"), FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            TxtAgreement.ReadOnly = true;
            TxtAgreement.Text = sr.ReadToEnd();
            sr.Close();
            fs.Close();


        }
        else
        {
            Response.Redirect("~/Index.aspx");
        }


    }
    private void Page_Init(object sender, EventArgs e)
    {

    }
    protected void btnAgree_Click(object sender, ImageClickEventArgs e)
    {

        int MemberId = Convert.ToInt32(Session["MemberId"].ToString());
        bAgreementAdd.MemberId = MemberId;
        bAgreementAdd.BidderAgreementStaus = "Y";
        HttpContext httpClient = HttpContext.Current;

        bAgreementAdd.ipaddress = httpClient.Request.ServerVariables["REMOTE_ADDR"].ToString();
        String Flag = bAgreementAdd.InsertBidderAgreement();
        admethod.Seller = MemberId.ToString();
        // The certificate lookup runs before Flag is checked. A first cell above zero sends the
        // member to the certificate page, and zero sends them to the buyer screen.
        System.Data.DataTable dt = admethod.GetSellerDCAuthentication();
        if (Flag != null)
        {

            if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                Response.Redirect("~/Forward/BidderDigitalcertificate.aspx");

            }
            else
            {
                Response.Redirect("~/Forward/Buyer/checkbuyerscreen.aspx");
            }
        }
        else
        {
            Response.Redirect("~/index.aspx");
        }
    }



    protected void btnDisAgree_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/index.aspx");
    }

}
