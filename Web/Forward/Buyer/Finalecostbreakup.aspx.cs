/*
 * A WebForms page where a signed-in supplier records a cost breakup for the auction id held in
 * session. On first load it redirects if there is no supplier id. Otherwise Loaddata pre-fills the
 * basic price and the description, and Checkprevstatus then replaces the fields with any breakup
 * already saved. The calculate button sums the entered amounts into the total and net landed cost.
 * Submit validates and parses the fields, copies them onto the shared UserLoginn object, calls
 * inserttotalcb, then alerts and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
public partial class Forward_Buyer_Finalecostbreakup : System.Web.UI.Page
{
    /// <summary>
    /// One UserLoginn instance serves every handler in the request, and each method sets
    /// AuctionidFrom (and Supplierid where needed) before querying, as these properties feed its
    /// calls.
    /// </summary>
    UserLoginn userloggg = new UserLoginn();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so on postbacks the values the user typed, kept in view
        // state, are not overwritten.
        if (!IsPostBack)
        {
            if (Session["Supplierid"] == null || string.IsNullOrEmpty(Session["Supplierid"].ToString()))
            {
                Response.Redirect("~/IndexLogout.aspx");
                // The return keeps the rest of the method from running on this path.
                return;
            }

            string auctionId = "";
            if (Session["cbauctionid"] != null && Session["cbauctionid"].ToString() != "")
            {
                // All spaces are removed, not just the ends, so "AU 12 " becomes "AU12", the same
                // cleaning Loaddata and Checkprevstatus apply.
                auctionId = Session["cbauctionid"].ToString().Replace(" ", "").Trim();
                lblAuctionId.Text = auctionId;
                // Loaddata must run before Checkprevstatus, so a saved basic price overwrites the
                // opening price and not the other way round.
                Loaddata();
                Checkprevstatus();
            }
            else
            {
                lblAuctionId.Text = "-";
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // 1. Session checks
        string auctionId = "";
        if (Session["cbauctionid"] != null)
        {
            // Here the id is used exactly as stored, without the space removal the load path
            // applies.
            auctionId = Session["cbauctionid"].ToString();
        }
        else
        {
            ShowMsg("Auction ID not found. Please reload the page.");
            return;
        }

        string supplierId = "";
        if (Session["Supplierid"] != null)
        {
            supplierId = Session["Supplierid"].ToString();
        }
        else
        {
            ShowMsg("Supplier ID not found. Please reload the page.");
            return;
        }

        decimal basic, freight, otherCost;

        // 2. Validate & parse fields
        if (!ValidateAndParseField(txtBasicPrice.Text.Trim(), "Basic Price", out basic))
            return;

        if (!ValidateAndParseField(txtFreight.Text.Trim(), "Freight amount", out freight))
            return;

        if (!ValidateAndParseField(txtOtherCost.Text.Trim(), "Other Cost", out otherCost))
            return;

        // GST is checked only for being non-empty and is passed on as text, never parsed as a
        // number.
        if (string.IsNullOrEmpty(txtGST.Text.Trim()))
        {
            ShowMsg("Please enter GST.");
            return;
        }

        decimal totallanded;
        // These boxes are filled by the calculate button but not recomputed here, so whatever they
        // hold at submit time is what gets saved.
        if (!ValidateAndParseField(txtTotalLanded.Text.Trim(), "Total Landed Cost", out totallanded, "Please Calculate Total Landed Cost."))
            return;

        decimal landednet;
        if (!ValidateAndParseField(txtNetLanded.Text.Trim(), "Net Landed Cost", out landednet, "Please Calculate Net Landed Cost."))
            return;


        // 4. Set up parameters for UserLoginn
        userloggg.AuctionidFrom = auctionId;
        userloggg.Supplierid = supplierId;
        userloggg.basic = basic;
        userloggg.freight = freight;
        userloggg.anyothercast = otherCost;
        userloggg.gst = txtGST.Text.Trim();
        userloggg.totallanded = totallanded;
        userloggg.landednet = landednet;

        // 5. Submit to BLL
        userloggg.inserttotalcb();

        // 6. Response
        string sbconfirm = ResolveUrl("~/Forward/Buyer/checkbuyerscreen.aspx");
        // The alert and the redirect run in the browser when the response renders, after
        // inserttotalcb has returned.
        ScriptManager.RegisterStartupScript(
            this,
            this.GetType(),
            "successRedirect",
            "alert('Cost Breakup Saved successfully.'); window.location='" + sbconfirm + "';",
            true
        );
    }

protected void btnReset_Click(object sender, EventArgs e)
{
    txtBasicPrice.Text = "";
    txtFreight.Text = "";
    txtOtherCost.Text = "";
    txtGST.Text = "";
    txtTotalLanded.Text = "";
    txtNetLanded.Text = "";
        // Reloading leaves the basic price pre-filled from the opening price when one is found,
        // rather than blank.
        Loaddata();
    }
    protected void btncal_Click(object sender, EventArgs e)
    {
        // ValidateField only rejects blank input, and GetDecimal turns non-numeric text into 0, so
        // the sums below still run.
        if (!ValidateField(txtBasicPrice, "Please enter Basic Price")) return;
        if (!ValidateField(txtFreight, "Please enter Freight Charges")) return;
        if (!ValidateField(txtOtherCost, "Please enter Other Cost")) return;
        if (!ValidateField(txtGST, "Please enter GST amount")) return;

        decimal basic = GetDecimal(txtBasicPrice.Text);
        decimal freight = GetDecimal(txtFreight.Text);
        decimal other = GetDecimal(txtOtherCost.Text);
        decimal gst = GetDecimal(txtGST.Text);

        // Example: basic 1000, freight 50, other 25, GST 180 gives total 1255.00 and net 1075.00,
        // the landed cost before GST.
        decimal totalLanded = basic + freight + other + gst;
        decimal netLanded = totalLanded - gst;

        txtTotalLanded.Text = totalLanded.ToString("0.00");
        txtNetLanded.Text = netLanded.ToString("0.00");
    }

    public void Loaddata()
    {
        string cbauctionid = "";
        if (Session["cbauctionid"] != null)
            cbauctionid = Session["cbauctionid"].ToString().Trim().Replace(" ", "");

        // With no auction id only the basic price is cleared, and the description label is left as
        // it was.
        if (string.IsNullOrEmpty(cbauctionid))
        {
            txtBasicPrice.Text = "";
            return;
        }

        userloggg.AuctionidFrom = cbauctionid;
        DataTable dtop = userloggg.getop();
        if (dtop != null && dtop.Rows.Count > 0)
        {
            txtBasicPrice.Text = dtop.Rows[0]["OpeningPrice"].ToString();
        }
        else
        {
            txtBasicPrice.Text = "";
        }

        DataTable dtdesc = userloggg.getdescpauc();
        if (dtdesc != null && dtdesc.Rows.Count > 0)
        {
            lbldescp.Text = dtdesc.Rows[0]["rfqdescription"].ToString();
        }
        else
        {
            lbldescp.Text = "NO RFQ DESCRIPTION FOUND";
        }
    }



    public void Checkprevstatus()
    {
        string cbauctionid = "";
        if (Session["cbauctionid"] != null)
        {
            cbauctionid = Session["cbauctionid"].ToString().Trim().Replace(" ", "");
        }

        userloggg.AuctionidFrom = cbauctionid;
        // Read without a null check, which relies on Page_Load's redirect having run first.
        userloggg.Supplierid = Session["Supplierid"].ToString();

        DataTable dtstatus = userloggg.getstatus();
        // Only the first returned row is used.
        if (dtstatus != null && dtstatus.Rows.Count > 0)
        {
            txtBasicPrice.Text = dtstatus.Rows[0]["basic"].ToString();
            txtFreight.Text = dtstatus.Rows[0]["freight"].ToString();
            txtOtherCost.Text = dtstatus.Rows[0]["anyothercost"].ToString();
            txtGST.Text = dtstatus.Rows[0]["GSTamount"].ToString();
            txtTotalLanded.Text = dtstatus.Rows[0]["totallanded"].ToString();
            txtNetLanded.Text = dtstatus.Rows[0]["landednet"].ToString();
        }
        else
        {
            // The basic price is left alone here so the opening price set by Loaddata stays.
            txtFreight.Text = "";
            txtOtherCost.Text = "";
            txtGST.Text = "";
            txtTotalLanded.Text = "";
            txtNetLanded.Text = "";
        }
    }

    #region Helper methods
    private bool ValidateAndParseField(string value, string fieldName, out decimal result, string emptyMessage = "")
    {
        result = 0;
        if (string.IsNullOrEmpty(value))
        {
            // For example "Freight amount" with no custom message gives "Please enter Freight
            // amount.".
            string msg = string.IsNullOrEmpty(emptyMessage) ? "Please enter " + fieldName + "." : emptyMessage;
            ShowMsg(msg);
            return false;
        }

        // On failure TryParse sets result to 0, and parsing follows the current culture's number
        // format.
        if (!decimal.TryParse(value, out result))
        {
            ShowMsg(fieldName + " must be numeric.");
            return false;
        }
        return true;
    }

    private bool ValidateField(TextBox textBox, string message)
    {
        // Whitespace-only text counts as empty here, while ValidateAndParseField receives text
        // already trimmed by its callers.
        if (string.IsNullOrWhiteSpace(textBox.Text))
        {
            ShowMsg(message);
            textBox.Focus();
            return false;
        }
        return true;
    }

    private decimal GetDecimal(string value)
    {
        decimal result;
        // The success flag is ignored, so unparseable text yields 0.
        decimal.TryParse(value, out result);
        return result;
    }

    private void ShowMsg(string message)
    {
        // Every caller returns right after ShowMsg fails a check, so at most one message is
        // registered per request under this shared key.
        ScriptManager.RegisterStartupScript(
            this,
            this.GetType(),
            "msg",
            "alert('" + message + "');",
            true
        );
    }
    #endregion
}
