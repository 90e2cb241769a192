/*
 * Lists online auctions in a grid for a signed-in admin and passes the checked ones on to the
 * multi-bid page. Page_Load binds the grid only on the first request, and only when the adminid
 * session value is set. BindOnlineAuctions binds the grid and sizes its scrolling container by row
 * count. On the select click, each checked row's checkbox tooltip is collected into an ArrayList,
 * which is kept in session under OnlineAuctionMembers before the redirect.
 */
#region "Using"

using System;
using System.Collections;


using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BusinessLayer;
using DataAccess;

#endregion

#region "Class Declaration"

public partial class Forward_Admin_AuctionSellerSelect : System.Web.UI.Page
{
    private BusinessLayer.AuctionSellerSelect auctionSellerSelect = new BusinessLayer.AuctionSellerSelect();


    #region "Pageload"

    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
                else
                {
                    BindOnlineAuctions();        
                }
            }
            }
            catch (Exception)
            {
        }
    }
    #endregion
    #region "OnlineSellers"

    public void BindOnlineAuctions()
    {
        grvOnlineAuctions.DataSource = auctionSellerSelect.GetOnlineAuctionData();
        grvOnlineAuctions.DataBind();
        if (grvOnlineAuctions.Rows.Count == 0)
        {
            btnselect.Enabled = false;
        }
        // Container height steps with the row count: under 5 rows gives 200px, 5 to 10 gives 300px
        // and more than 10 gives 400px; for example, 7 rows falls in the 300px branch.
        if (grvOnlineAuctions.Rows.Count < 5)
        {
            DVOnlineSeller.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvOnlineAuctions.Rows.Count <= 10)
        {
            DVOnlineSeller.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvOnlineAuctions.Rows.Count > 10)
        {
            DVOnlineSeller.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }
    }
    #endregion
    protected void btnselect_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        CheckBox ChkBoxes = new CheckBox();
        ArrayList AuctionIdsArr = new ArrayList();
        for (int i = 0; i < grvOnlineAuctions.Rows.Count; i++)
        {
            ChkBoxes = (CheckBox)grvOnlineAuctions.Rows[i].FindControl("chkICNAME");
            if (ChkBoxes.Checked == true)
            {
                // The tooltip carries the value collected for each checked row; unchecked rows add
                // nothing, so an empty list can be stored.
                AuctionIdsArr.Add(ChkBoxes.ToolTip.ToString());
            }
        }
        Session["OnlineAuctionMembers"] = AuctionIdsArr;
        Response.Redirect("AuctionAllOnlineMultiBid.aspx");
    }
}
#endregion
