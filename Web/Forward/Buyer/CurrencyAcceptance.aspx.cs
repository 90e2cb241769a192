/*
 * Lets a supplier choose the currency they bid in for the auction named by the Rfqid query string.
 * The first GET checks the session and fills the dropdown from BLAuctionItemDetails. The submit
 * click reads Rfqid again from the query string and saves the choice through
 * GetAuctionDetails.insUpdateCurrency. When that call reports Success, the user moves on to
 * CheckbuyerScreen.aspx.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public class Forward_Buyer_CurrencyAcceptance : System.Web.UI.Page
{
    protected DropDownList ddlCurrency;
    protected Button btnSubmit;
    GetAuctionDetails getauctiondetails;
    DataTable dtRegisterAuction;
    string Rfqid;
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString.Count > 0)
            {
                dtRegisterAuction = new DataTable();
                // Without a supplier in session the user is sent to the logout page before any
                // currency data is loaded.
                if (Session["Supplierid"] == null)
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
                else
                {
                    // This field lives only for the current request, since page fields are not
                    // kept across postbacks. That is why the submit handler reads Rfqid from the
                    // query string again.
                    Rfqid = Request.QueryString["Rfqid"].ToString();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    GetCurrencyType();
                }
            }
        }
    }
    private void GetCurrencyType()
    {
        BLAuctionItemDetails POItemslist = new BLAuctionItemDetails();
        ddlCurrency.DataSource = POItemslist.GetCurrencyType();
        ddlCurrency.DataValueField = "CurrencyId";
        ddlCurrency.DataTextField = "Currency";
        ddlCurrency.DataBind();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // A selected value of "0" is treated as no currency chosen, and nothing is saved.
        if (ddlCurrency.SelectedValue.ToString() == "0")
        {
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Select Your Currency');</script>", false);
            return;
        }
        else
        {
            if (Session["Supplierid"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
                return;
            }
            getauctiondetails = new GetAuctionDetails();
            Rfqid = Request.QueryString["Rfqid"].ToString();
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            getauctiondetails.Rfqid = Rfqid;
            getauctiondetails.CurrencyId = ddlCurrency.SelectedValue.ToString();
            string Result = getauctiondetails.insUpdateCurrency();
            // Only the exact string Success counts as saved; any other result leaves the user on
            // this page with an alert.
            if (Result == "Success")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Currency Accept Successfully');</script>", false);
                Response.Redirect("CheckbuyerScreen.aspx");
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('You are not Allowed to Accept Currency Yet , Becouse You are not enabled for auction.');</script>", false);
            }
        }
    }

}
