/*
 * Collects a buyer's rating and feedback on an auction and stores it through
 * BusinessLayer.RateAuction. The auction id and description arrive as the first two query-string
 * values and are shown HTML-encoded. On submit, the id is decoded back from the label and sent
 * with the Session["Supplierid"] member and each radio list's selected text, then the user is sent
 * to AuctionOver.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Buyer_RateAuction : System.Web.UI.Page
{
    BusinessLayer.RateAuction rateAuction;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Query-string values are read by position, so the caller must put the id first and
            // the description second; with fewer than two values the indexer throws.
            lblAuctionid.Text = HttpUtility.HtmlEncode(Request.QueryString[0].ToString());
            lblAuctionDescription.Text = HttpUtility.HtmlEncode(Request.QueryString[1].ToString());
        }
    }
    protected void rblTechnical_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The detail text box is shown only while "Yes" is chosen.
        if (rblTechnical.SelectedItem.Text.ToString() == "Yes")
        {
            txtTechSpec.Visible = true;
        }
        else
        {
            txtTechSpec.Visible = false;
        }
    }
    protected void rblRegistration_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void rblInfo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rblInfo.SelectedItem.Text.ToString() == "Yes")
        {
            txtMissingInfo.Visible = true;
        }
        else
        {
            txtMissingInfo.Visible = false;
        }
    }
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            rateAuction = new BusinessLayer.RateAuction();
            rateAuction.Auctionid = HttpUtility.HtmlDecode(lblAuctionid.Text);
            rateAuction.BuyerSellerid = Session["Supplierid"].ToString();
            // Each radio list must have a selection, or SelectedItem is null and the catch below
            // shows the error alert.
            rateAuction.RegProcess = rblRegistration.SelectedItem.Text.ToString();
            rateAuction.MissingInfo = rblInfo.SelectedItem.Text.ToString();
            rateAuction.MissingInfodet = txtMissingInfo.Text;
            rateAuction.QueriesAns = rblAuctionQuery.SelectedItem.Text.ToString();
            rateAuction.TechDiff = rblTechnical.SelectedItem.Text.ToString();
            rateAuction.TechDiffdet = txtTechSpec.Text;
            rateAuction.Rating = rblOverallrate.SelectedItem.Text.ToString();
            rateAuction.Feedback = txtFeedBack.Text;
            rateAuction.insertRate();
            ClientScript.RegisterStartupScript(GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Your rating details submitted successfully');</script>");
            Response.Redirect("~/AuctionOver.aspx?fld=" + 2);
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError("RateAuction submit failed: " + ex.ToString());
            ClientScript.RegisterStartupScript(GetType(), "ErrorMessage", "<SCRIPT LANGUAGE='javascript'>window.alert('Your rating details could not be submitted. Please check your selections and try again.');</script>");
        }
    }
}
