/*
 * An admin sets whether the seller name is shown for a range of auction IDs. Submit strips the
 * first five characters of both IDs and parses the rest as integers. Only when To is at least From
 * does it pass the full ID texts and the dropdown choice to BLEnabledisableBidder.HideSellerName.
 * The outcome is reported in a JavaScript alert. Page_Load redirects sessions without "adminid" on
 * every request, including postbacks.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Admin_RangeAuctionHideSeller : System.Web.UI.Page
{
    /// <summary>
    /// A new instance is created with each page object, which means once per request.
    /// </summary>
    BLEnabledisableBidder bgetbidderdetails = new BLEnabledisableBidder();

    #region Profile Property

    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    #region Page Load Event

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
    }
    #endregion

    #region Button Event

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // Everything from the sixth character on is taken as the number: an ID with a
            // five-character prefix followed by 120 gives "120". Text shorter than five characters
            // throws ArgumentOutOfRangeException, and a non-numeric rest throws FormatException;
            // both end in the catch below.
            string bid1 = txtAuctionIdFrom.Text.Substring(5);
            string bid2 = txtAuctionIdTo.Text.Substring(5);

            int num1, num2;

            // num1 holds the To number and num2 the From number, so the check passes when To ≥
            // From. Equal values allow a single-auction range. The prefixes are never compared.
            num1 = Convert.ToInt32(bid2);
            num2 = Convert.ToInt32(bid1);

            if (num1 >= num2)
            {

                bgetbidderdetails.AuctionidFrom = txtAuctionIdFrom.Text.ToString();
                bgetbidderdetails.AuctionidTo = txtAuctionIdTo.Text.ToString();
                // HideSeller gets the SelectedIndex as a string, while the alert below tests the
                // selected item's Value. The two agree only if the markup values equal the item
                // positions.
                bgetbidderdetails.HideSeller = ddlhidedisplay.SelectedIndex.ToString();
                bgetbidderdetails.HideSellerName();
                if (ddlhidedisplay.SelectedItem.Value.ToString() == "0")
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Seller Name will be displayed for this auction range');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Seller Name will be not displayed for this auction range');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction To must be greater than auctionid From');</script>", false);
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one thrown inside HideSellerName, shows this same message.
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction id is invalid');</script>", false);
        }
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("Adminpage.aspx");
    }


    #endregion
}
