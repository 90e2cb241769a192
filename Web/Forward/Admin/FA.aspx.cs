/*
 * Takes an auction id range, a bid login and an action from the form and passes them to
 * AdminFA.EnableDisableAuction when Submit is clicked. The outcome is reported inline on the
 * master page. Page_Load only turns away requests that have no admin id in session.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Admin_FA : System.Web.UI.Page
{
    #region Variables
    AdminFA adminFA;
    DataTable dtAuctions;
    #endregion
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        DisableEnableAuction();
    }
    #endregion

    #region Defined Functions
    /// <summary>
    /// To enable or disable the auctions in the given range for the given bid login.
    /// </summary>
    public void DisableEnableAuction()
    {
            adminFA = new AdminFA();
            adminFA.FromAuctionId = txtFromAuctionId.Text;
            adminFA.ToAuctionId = txtToAuctionId.Text;
            adminFA.BidLogin = txtBidLogin.Text;
            adminFA.Action = ddlAction.SelectedValue;

            // Any row in the returned table counts as success and shows "Auctions are updated.";
            // an empty table shows that none were available.
            dtAuctions = adminFA.EnableDisableAuction();
            if (dtAuctions.Rows.Count >= 1)
            {
                Master.InlineError.SetErrorMessage("Auctions are updated.");
            }
            else
            {
                Master.InlineError.SetErrorMessage("No auctions are available.");
            }
    }
    #endregion

  
}
