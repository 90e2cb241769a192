/*
 * Previews buyer logins that an admin wants to enable for a private auction, then enables them on
 * submit. The logins are read from the text boxes txt1 to txt10 on the page that cross-posted
 * here. Each entered login is looked up and marked CORRECT or INCORRECT in a grid. The member IDs
 * of the found logins are joined with '|' into ViewState["IDLIST"]. On submit, each of those
 * members is added to the auction if not already present and sent a notification mail. Errors in
 * loading, enabling and mailing are caught and dropped.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

public partial class Forward_Admin_AuctionBuyerLoginEnablePreview : System.Web.UI.Page
{
    /// <summary>
    /// Holds AuctionId, LoginName and MemberId between calls, so each lookup sets the fields it
    /// needs just before calling.
    /// </summary>
    BusinessLayer.AuctionBuyerLoginEnablePreview auctionBuyerLoginEnablePreview = new BusinessLayer.AuctionBuyerLoginEnablePreview();
    BussinessLayer.SendMail sendMail = new BussinessLayer.SendMail();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] != null)
                {
                    SetupPageData();
                }
                else
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Needs the AuctionID query value and a cross-page post, because PreviousPage is read for the
    /// login boxes.
    /// </summary>
    public void SetupPageData()
    {
        DataTable dt = new DataTable();
        auctionBuyerLoginEnablePreview.AuctionId=Request.QueryString["AuctionID"].ToString();
        dt=auctionBuyerLoginEnablePreview.GetAuctionBuyerData();
        lblAuctionId.Text=HttpUtility.HtmlEncode(Request.QueryString["AuctionID"].ToString());
        // The auction summary labels are filled only when the auction is found; the ID label is
        // filled either way.
        if (dt.Rows.Count>0)
        {
            lblDescription.Text=dt.Rows[0]["ItemName"].ToString();
            lblLocation.Text=dt.Rows[0]["Location"].ToString();
            lblSellerLogin.Text=dt.Rows[0]["IELoginName"].ToString();
            lblDateTime.Text=dt.Rows[0]["StartTime"].ToString();
        }

        // Grid rows with two columns: the entered login and whether it was found.
        DataTable dt1 = new DataTable();
        DataColumn dc = new DataColumn("ID");
        DataColumn dc1 = new DataColumn("CORRECTYN");
        dt1.Columns.Add(dc);
        dt1.Columns.Add(dc1);

        String sLoginControlId=string.Empty;
        String sLoginControlIdList=string.Empty;
        int incorrectFound=0;
        int blankFound=0;

        // Reads the fixed set of boxes txt1 to txt10 inside the previous page's
        // "contentplaceholder1".
        for (int i=1; i <= 10; i++)
        {
            sLoginControlId="txt"+i.ToString();
            TextBox txtLogin=new TextBox();
            txtLogin=(TextBox)this.PreviousPage.Master.FindControl("contentplaceholder1").FindControl(sLoginControlId);

            // Empty boxes add no row. blankFound is set to 1 as soon as any box is filled.
            if(txtLogin.Text!=string.Empty)
            {
                blankFound=1;
                DataRow dr = dt1.NewRow();
                DataTable dtLoginName=new DataTable();
                auctionBuyerLoginEnablePreview.LoginName=txtLogin.Text;
                dtLoginName=auctionBuyerLoginEnablePreview.GetLoginIdFromLoginName();
                if (dtLoginName.Rows.Count==0)
                {
                    incorrectFound=1;
                    dr["ID"]=txtLogin.Text;
                    dr["CORRECTYN"]="INCORRECT";
                }
                else
                {
                    dr["ID"]=txtLogin.Text;
                    dr["CORRECTYN"]="CORRECT";
                    // For example, found members 12 and 40 build "12|40|"; the trailing pipe is
                    // then removed to give "12|40".
                    sLoginControlIdList=sLoginControlIdList+dtLoginName.Rows[0]["memberid"].ToString()+"|";
                }
                dt1.Rows.Add(dr);
            }
        }
        if (sLoginControlIdList.Length > 0)
        {
            sLoginControlIdList=sLoginControlIdList.Substring(0,sLoginControlIdList.Length-1);
        }
        ViewState["IDLIST"]=sLoginControlIdList;
        grvLoginData.DataSource=dt1;
        grvLoginData.DataBind();
        // The submit button appears only when at least one login was entered and every entered
        // login was found.
        if (incorrectFound==0 && blankFound==1)
        {
            btnsubmit.Visible=true;
        }
        else
        {
            btnsubmit.Visible=false;
        }
    }
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The success alert is registered even when enabling fails, because AuctionBuyerEnabledPreview
    /// catches its own errors.
    /// </summary>
    protected void btnsubmit_Click1(object sender, EventArgs e)
    {

        AuctionBuyerEnabledPreview();
        this.Page.RegisterClientScriptBlock("Message", "<script language=javascript>alert('The selected member logins have been ENABLED');</script>");
    }
    /// <summary>
    /// For each member ID in ViewState["IDLIST"], adds the member to the private auction and mails
    /// them, unless they are already on it.
    /// </summary>
    public void AuctionBuyerEnabledPreview()
    {
        try
        {
            string sIdList=ViewState["IDLIST"].ToString();
            string[] memberlist=sIdList.Split('|');
            for (int i = 0; i < memberlist.Length; i++)
            {
                DataTable dt = new DataTable();
                auctionBuyerLoginEnablePreview.AuctionId=Request.QueryString["AuctionID"].ToString();
                auctionBuyerLoginEnablePreview.MemberId=memberlist[i].ToString();
                // A count of "0" means the member is not yet on this private auction. Other counts
                // skip both the insert and the mail, so a resubmit does not add duplicates.
                dt=auctionBuyerLoginEnablePreview.GetPvtAucCount();
                if (dt.Rows[0][0].ToString()=="0")
                {
                    auctionBuyerLoginEnablePreview.InsertPvtAuction();
                    SendMail(Request.QueryString["AuctionID"].ToString(),memberlist[i].ToString());
                }
            }
        }
        catch(Exception ex)
        {

        }
    }
    /// <summary>
    /// Builds the private-auction mail from the auction and member details and sends it to the
    /// member's address. Nothing is sent when no details row comes back.
    /// </summary>
    public void SendMail(string AUCID, string MemberId)
    {
        try
        {
        DataTable dt=new DataTable();
        StringBuilder sb = new StringBuilder();

        auctionBuyerLoginEnablePreview.AuctionId=AUCID;
        auctionBuyerLoginEnablePreview.MemberId=MemberId;
        dt=auctionBuyerLoginEnablePreview.GetAucAndMemberData();
        if(dt.Rows.Count>0)
        {                    
            // The body is filled from the first row's user name, designation, auction ID, item
            // name, date and time fields.
            sb = sendMail.GetBodyOfPrivateAuctionData(dt.Rows[0]["username"].ToString(), dt.Rows[0]["DesigDesc"].ToString(), dt.Rows[0]["AuctionId"].ToString(), dt.Rows[0]["ItemName"].ToString(), dt.Rows[0]["DT"].ToString(), dt.Rows[0]["TM"].ToString());
            sendMail.sendNoImgEmail(dt.Rows[0]["EMailAddress"].ToString(), "auctionadmin@tradeportal.example", "", sb.ToString(), "Tradeportal Auctions");

        }
        }
        catch(Exception ex)
        {

        }
    }
}
