/*
 * Collects the signed-in user's rating of a finished auction and saves it through
 * RateAuction.insertRate. On first load the page shows the auction id, taken from the first
 * query-string value, plus the description and buyer name from GetAuctionDetails. Two radio lists
 * show or hide text boxes for extra detail. Submit copies every answer into a new RateAuction,
 * saves it and then redirects to ~/AuctionOver.aspx?fld=2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Supplier_RateAuction : System.Web.UI.Page
{
    private RateAuction rateAuction;

    GetAuctionDeatails getauc = new GetAuctionDeatails();


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Takes the first query-string value by position, whatever its key is called.
            lblAuctionid.Text = Request.QueryString[0].ToString();
            getauc.AuctionId = lblAuctionid.Text;
            DataSet d = new DataSet();
            d = getauc.GetAuctionDetails();
            // Columns are read by position from the first row of the first table: index 1 is the
            // description and index 4 is the buyer name.
            lblAuctionDescription.Text = d.Tables[0].Rows[0][1].ToString();
            lblBuyerName.Text = d.Tables[0].Rows[0][4].ToString();
        }
    }
    protected void rblTechnical_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The detail box appears only when the selected item's display text is exactly "Yes", so
        // renaming the list items changes this behaviour.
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
            rateAuction = new RateAuction();

            // The label keeps the auction id across the postback through view state.
            rateAuction.Auctionid = lblAuctionid.Text;

            rateAuction.BuyerSellerid = Session["Buyerid"].ToString();
            // SelectedItem is null when nothing is chosen, so an unanswered list throws here and
            // the catch below shows its alert.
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
            Response.Redirect("~/AuctionOver.aspx?fld=2");

        }
        catch (Exception ex)
        {
            // Any failure lands here and gets this same message, including a missing session
            // Buyerid or an error inside insertRate.
            ClientScript.RegisterStartupScript(GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Your rating details could not be submitted. Please answer all questions and try again.');</script>");
        }

    }
}
