/*
 * Sets one currency for all suppliers of an RFQ chosen by an admin. The currency dropdown is
 * filled once on first load. On submit, the RFQ ID and currency are checked, the RFQ is looked up,
 * and only if it exists is the currency written; each outcome is reported by a JavaScript alert
 * registered under the same key.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using AjaxControlToolkit;

public partial class Forward_Admin_SupplierCurrencyAccept : System.Web.UI.Page
{
    private DataTable dtRegisterAuction;
    private ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    private GetAuctionDetails getauctiondetails;
    private string Rfqid;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            dtRegisterAuction = new DataTable();
            // The session check runs only on the first request; postbacks skip it.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            GetCurrencyType();
        }
    }


    private void GetCurrencyType()
    {
        BLAuctionItemDetails blItemDetails = new BLAuctionItemDetails();
        // Each item's value is its CurrencyId and its shown text is its Currency column.
        ddlCurrency.DataSource = blItemDetails.GetCurrencyType();
        ddlCurrency.DataValueField = "CurrencyId";
        ddlCurrency.DataTextField = "Currency";
        ddlCurrency.DataBind();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // An empty or blank RFQ ID stops the submit with an alert.
        if (txtAuctionId.Text.ToString().Trim() == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please enter RFQ ID');</script>", false);
            return;
        }
        // A selected value of "0" is treated as no currency chosen.
        if (ddlCurrency.SelectedValue.ToString() == "0")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Select Your Currency');</script>", false);
            return;
        }
        else
        {
            getauctiondetails = new GetAuctionDetails();
            Rfqid = txtAuctionId.Text.ToString().Trim();
            getauctiondetails.Rfqid = Rfqid;
            // The lookup returns "NO" when the RFQ is not found; any other answer counts as found.
            string checkfg = getauctiondetails.isrfqexist();
            if (checkfg.Trim() == "NO")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please Enter Correct Rfqid');</script>", false);
            }
            else
            {

                // The currency id is sent as the dropdown's string value, not converted to a
                // number.
                getauctiondetails.CurrencyId = ddlCurrency.SelectedValue.ToString();
                string address = getauctiondetails.insUpdateCurrencyforallsupplier();
                // Only the exact string "Success" counts as done; every other reply gets the alert
                // that the user is not yet enabled for auction.
                if (address == "Success")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Currency Accept Successfully');</script>", false);
                    // On success the browser is sent to the admin home page.
                    Response.Redirect("Adminpage.aspx");
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not Allowed to Accept Currency Yet , Becouse You are not enabled for auction.');</script>", false);
                }
            }
        }
    }

    public MasterPage_Auction Master
    {
        get
        {
            return ((MasterPage_Auction)base.Master);
        }
    }
}
