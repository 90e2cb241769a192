/*
 * Shows a read-only summary of one auction named by the first query-string value, then turns the
 * seller's choice into a redirect to AuctionSellerDecision.aspx with a decision code, or opens a
 * time-stamp dialog. Details load only on the first request. The buttons later read the auction id
 * back from lblAuctionId, whose text survives postbacks in view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Supplier_AuctionOverPreview : System.Web.UI.Page
{

    BusinessLayer.GetAuctionDeatails getaucdet = new BusinessLayer.GetAuctionDeatails();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            getAuctionDetails();
        }

    }

    public void getAuctionDetails()
    {
        // Only the first query-string value is used, whatever its name. An empty value leaves the
        // labels blank, while no query string at all sends the user to the index page.
        if (Request.QueryString.Count > 0)
        {

            if (Request.QueryString[0].ToString() != "")
            {
                getaucdet.AuctionId = Request.QueryString[0].ToString();

                DataSet	ds	=	new	DataSet();
                ds = getaucdet.GetAuctionDetails();
                lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString[0].ToString());
                // Description and reserve price come from columns 0 and 2 of the first table's
                // first row, and the selling price from the second table. Each table needs at
                // least one row, or Rows[0] throws.
                lblItemDescription.Text = (ds.Tables[0].Rows[0][0].ToString());
                lblReservePrice.Text = (ds.Tables[0].Rows[0][2].ToString());
                lblSellingPrice.Text = (ds.Tables[1].Rows[0][0].ToString());
            }
        }
        else
        {
            Response.Redirect("~/Index.aspx");
        }
    }
    protected void IbtnAccept_Click(object sender, ImageClickEventArgs e)
    {
        // The decision codes Y, conf and rej match the codes MultibidAuction stores for Accept,
        // Confirm Later and Reject.
        Response.Redirect("AuctionSellerDecision.aspx?aucid=" + lblAuctionId.Text + "&dec=Y");

    }
    protected void IbtnConfirmLater_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AuctionSellerDecision.aspx?aucid=" + lblAuctionId.Text + "&dec=conf");
    }
    protected void IbtnReject_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AuctionSellerDecision.aspx?aucid=" + lblAuctionId.Text + "&dec=rej");
    }
    protected void LnkTimeStamp_Click(object sender, EventArgs e)
    {
        string url = "TimeStamp.aspx?AuctionID=" + lblAuctionId.Text;
        // The URL is JavaScript-string-encoded because it sits inside a quoted literal of the
        // showModalDialog call, which opens a 920 by 450 pixel dialog.
        ScriptManager.RegisterClientScriptBlock(LnkTimeStamp, typeof(LinkButton), "Auction", "window.showModalDialog('" + HttpUtility.JavaScriptStringEncode(url) + "',null,'status:no; resizable: no; toolbar: no; location: no; menubar: no; center: Yes; dialogHeight: 450px; dialogWidth: 920px;');", true);
    }
}
