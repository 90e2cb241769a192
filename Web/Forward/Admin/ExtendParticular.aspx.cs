/*
 * Lets an admin add minutes to the end time of chosen auctions. Without a non-blank "adminid" in
 * session, the user is sent to the logout page. On the first load, gvBidderEdit is bound from
 * GetOnlineAuctionDetailsExtend for the "auctionid" query value. On submit, each checked row's
 * first-cell text is used as an auction id and extended by the entered minutes. The handler then
 * alerts the list of ids and rebinds through BindallDetails, so the grid shows the new times.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;
using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_ExtendParticular : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();

    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null || Session["adminid"].ToString().Trim() == "")
        {
             Response.Redirect("adminlogout.aspx");
             return;
        }
        if (!IsPostBack)
        {
            AuctionAllOnlinePreview.AuctionId= Request.QueryString["auctionid"].ToString();


             DataTable dt= AuctionAllOnlinePreview.GetOnlineAuctionDetailsExtend();

            gvBidderEdit.DataSource = dt;
            gvBidderEdit.DataBind(); 
        }
    }
    protected void gvBidderEdit_SelectedIndexChanged(object sender, EventArgs e)
    {


    }
    public void BindallDetails()
    {
        // Repeats the first-load binding so the grid can be refreshed after extensions are
        // applied.
        AuctionAllOnlinePreview.AuctionId = Request.QueryString["auctionid"].ToString();
        DataTable dt = AuctionAllOnlinePreview.GetOnlineAuctionDetailsExtend();
        gvBidderEdit.DataSource = dt;
        gvBidderEdit.DataBind();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            string strauctionid = "";
            // Blank input is checked first because Convert.ToInt32 of an empty string throws.
            // Non-numeric text does throw here, and the catch shows the same alert. For example,
            // "15" passes both checks and extends every checked auction by 15 minutes.
            if (TxtMinutes.Text.ToString() == "")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Number of minutes extend must be greater than 0');</script>", false);
                return;
            }
            if (Convert.ToInt32(TxtMinutes.Text.ToString()) == 0)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Number of minutes extend must be greater than 0');</script>", false);
                return; 
            }
            for (int i = 0; i < gvBidderEdit.Rows.Count; i++)
            {
                // The checkbox "chkitem" sits in cell 0, and that cell's text is also read as the
                // auction id.
                CheckBox chkItm = (CheckBox)gvBidderEdit.Rows[i].Cells[0].FindControl("chkitem");
                if (chkItm.Checked)
                {
                    auctionViewOnlinePreview.AuctionId = gvBidderEdit.Rows[i].Cells[0].Text;
                    auctionViewOnlinePreview.ExtendTime = Convert.ToInt32(TxtMinutes.Text.ToString());
                    auctionViewOnlinePreview.ExtendOnlineAuctionTime();
                    gvBidderEdit.Rows[i].BackColor = System.Drawing.Color.FromName("#E56E94");
                    // The ids are gathered with a trailing comma, for example "101,102,", for the
                    // closing alert.
                    strauctionid = strauctionid + gvBidderEdit.Rows[i].Cells[0].Text +",";
                }
            }
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Time extended for auctionids"+strauctionid.ToString()+"');</script>", false);
            // Leaving edit mode before rebinding makes the refreshed rows render in normal mode.
            gvBidderEdit.EditIndex = -1;
            BindallDetails();
        }
        catch(Exception ex)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Number of minutes extend must be greater than 0');</script>", false);
        }
    }
}
