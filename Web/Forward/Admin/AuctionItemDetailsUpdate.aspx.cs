/*
 * Lets a signed-in admin edit an existing auction item whose id comes from the AuctionId query
 * string, with business-layer objects doing every read and write. On the first request the page
 * checks Session["adminid"] and binds the payment-type and condition lists. It then loads the
 * deposit (EMD) and the three tax selections, and fills the form from the registered auction.
 * Later postbacks only repeat the session check, so view state keeps the admin's edits. Submitting
 * writes the deposit, the price value types, the item fields and the tax rows in that order, then
 * redirects to the seller preview unless the save registered its failure alert. The tax dropdowns
 * show or hide their rate boxes on change, and saved tax codes use -2 for not applicable, -1 for
 * applicable and a plain number for a specific rate.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;

public class Forward_Admin_AuctionItemDetailsUpdate : System.Web.UI.Page
{
    /// <summary>
    /// Server controls declared in the markup; ASP.NET assigns each field to the control whose ID
    /// matches its name, so renaming one here needs the same change in the .aspx.
    /// </summary>
    protected Label lblAuctionId;
    protected TextBox txtItemName;
    protected TextBox txtItemDesc;
    protected TextBox txtItemUse;
    protected RadioButtonList rdbRequiredNotRequired;
    protected TextBox txtManufacture;
    protected TextBox txtLocation;
    protected TextBox txtSize;
    protected TextBox txtWeight;
    protected TextBox txtQuantity;
    protected RequiredFieldValidator rfqQuantity;
    protected CompareValidator cvQuantity;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender22;
    protected TextBox txtUnitOfMeasurement;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender7;
    protected DropDownList ddlPresentCondition;
    protected RadioButtonList rbBuyersChargeableBasis;
    protected RadioButtonList rbOnsiteInspection;
    protected TextBox txtPreferredDateTime;
    protected System.Web.UI.WebControls.Image Image6;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender6;
    protected TextBox txtReservePrice;
    protected DropDownList ddlReservePrice;
    protected RequiredFieldValidator rfvReservePrice;
    protected CompareValidator cvReservePrice;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
    protected TextBox txtOpeningPrice;
    protected DropDownList ddlOpeningPrice;
    protected RequiredFieldValidator rfvOpeningPrice;
    protected CompareValidator cvOpeningPrice;
    protected CompareValidator cvOpeningPrice1;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
    protected TextBox txtMinimumBidIncrement;
    protected DropDownList ddlMinimumBidIncrement;
    protected RequiredFieldValidator rfvDecrement;
    protected CompareValidator CompareValidator1;
    protected CompareValidator cvBidDecrement;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
    protected RadioButtonList rblPaymentType;
    protected TextBox txtPaymentTerms;
    protected HtmlTableCell Td1;
    protected HtmlTableCell tdTaxes;
    protected HtmlTableCell Td2;
    protected HtmlTable myNewTable;
    protected HtmlTableCell tdTaxControls;
    protected HtmlTableRow txttaxes;
    /// <summary>
    /// The three tax rows: the dropdowns carry the values "Not Applicable", "Applicable" and
    /// "Specific", which UpdateAuctionItem and the change handlers compare as text, and the text
    /// boxes hold a rate only for "Specific".
    /// </summary>
    protected DropDownList ddlExcise;
    protected TextBox txtExcise;
    protected UpdatePanel updatepanel;
    protected DropDownList ddlSalesTax;
    protected TextBox txtSalesTax;
    protected UpdatePanel updatepanel1;
    protected DropDownList ddlOctoroi;
    protected TextBox txtoctroi;
    protected UpdatePanel updatepanel2;
    protected TextBox txtAnyOther1;
    protected TextBox txtAnyOther2;
    protected TextBox txtSearchKeywords;
    protected Label lblemd;
    protected TextBox txtemd;
    protected ImageButton btnBack;
    protected ImageButton btnSubmit;

    /// <summary>
    /// A new page instance is built for every request, so this object and the one below start empty
    /// each time; GetPaymentType and UpdateAuctionItem each set AuctionId on them before use.
    /// </summary>
    private AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();
    private GetAuctionDetails getAuctionDetails = new GetAuctionDetails();
    protected void Page_Load(object sender, EventArgs e)
    {
        BLAuctionItemUpdate BLauctionItemUpdate = new BLAuctionItemUpdate();
        // Form values are loaded only on the first request; a postback (a tax dropdown change or a
        // button click) must not reload them, or the values the admin typed would be overwritten
        // with the stored ones before the handlers read them.
        if (!IsPostBack)
        {
            GetAuctionDocument();
            if (Session["adminid"] == null)
            {
                // Response.Redirect with a single argument ends the response, so none of the
                // loading below runs for a request without an admin session.
                Response.Redirect("adminlogout.aspx");
            }
            else
            { 
                // The order matters: the payment and condition lists must be bound before
                // GetAucRegistered sets their selection by index and by value.
                GetPaymentType();
                getcondition();
            
                GetAucRegistered();
            }
        }
        else if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }


    }
    //FetchRecords
    private void GetAucRegistered()
    {
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();
        DataTable dtPercentVal = new DataTable();
        DataTable dt = new DataTable();
        // A request without the AuctionId parameter gives null here, and ToString then throws
        // before anything is loaded.
        auctionItem.AuctionId = Request.QueryString["AuctionId"].ToString();
        lblAuctionId.Text = auctionItem.AuctionId.ToString();
        dt = auctionItem.GetAuctionRegistered();
        dtPercentVal = auctionItem.GetPercentVal();
        // Only the first row's first column is checked; when it is "%" all three price dropdowns
        // switch to their second item, otherwise they keep the selection from the markup.
        if (dtPercentVal.Rows[0][0].ToString().Trim() == "%")
        {
            ddlReservePrice.SelectedIndex = 1;
            ddlOpeningPrice.SelectedIndex = 1;
            ddlMinimumBidIncrement.SelectedIndex = 1;
        }
        txtItemName.Text = dt.Rows[0]["ItemName"].ToString();
        txtItemDesc.Text = dt.Rows[0]["Description"].ToString();
        txtItemUse.Text = dt.Rows[0]["ItemUse"].ToString();
        string Additional = dt.Rows[0]["AdditionalInfo"].ToString();
        // "Y" selects the first option and any other stored value, including empty, selects the
        // second; UpdateAuctionItem maps index 0 back to 'Y', so the round trip keeps Y/N. The
        // Sample and OnsiteInspection flags below work the same way.
        if (Additional == "Y")
        {
            rdbRequiredNotRequired.SelectedIndex = 0;
        }
        else
        {
            rdbRequiredNotRequired.SelectedIndex = 1;
        }

        txtManufacture.Text = dt.Rows[0]["Manufacturer"].ToString();

        string strHscode = dt.Rows[0]["HSCode"].ToString();
        string strunspsc = dt.Rows[0]["UNSPSC"].ToString();


        var mypath = dt.Rows[0]["photos"].ToString();

        txtLocation.Text = dt.Rows[0]["Location"].ToString();
        txtSize.Text = dt.Rows[0]["Size"].ToString();
        txtWeight.Text = dt.Rows[0]["Weight"].ToString();

        txtQuantity.Text = dt.Rows[0]["Quantity"].ToString();
        txtUnitOfMeasurement.Text = dt.Rows[0]["UnitOfMeasurement"].ToString();
        // Setting SelectedValue works only because getcondition has already bound the list; the
        // stored ConditionId must match one of its conditionId values.
        ddlPresentCondition.SelectedValue = dt.Rows[0]["ConditionId"].ToString();
        string Sample = dt.Rows[0]["Sample"].ToString();
        if (Sample == "Y")
        {
            rbBuyersChargeableBasis.SelectedIndex = 0;
        }
        else
        {
            rbBuyersChargeableBasis.SelectedIndex = 1;
        }


        string Onsite = dt.Rows[0]["OnsiteInspection"].ToString();
        if (Onsite == "Y")
        {
            rbOnsiteInspection.SelectedIndex = 0;
        }
        else
        {
            rbOnsiteInspection.SelectedIndex = 1;
        }
        // The selection is made by position, not by value: PaymentId 1 picks the first item, 2 the
        // second, and any other id, for example 3 or 7, the third. This matches only when the
        // bound payment list lists ids 1 and 2 first.
        int pType = Convert.ToInt32(dt.Rows[0]["PaymentId"]);
        if (pType == 1)
        {
            rblPaymentType.SelectedIndex = 0;
        }
        else if (pType == 2)
        {
            rblPaymentType.SelectedIndex = 1;
        }
        else
        {
            rblPaymentType.SelectedIndex = 2;
        }
        txtPreferredDateTime.Text = dt.Rows[0]["OnSiteInspectionDetails"].ToString();
        string ValReport = dt.Rows[0]["Valued"].ToString();
        // Prices are shown as stored text; on save they are parsed back with Convert.ToDecimal, so
        // the text must stay a valid number in the server culture.
        txtReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();
        txtOpeningPrice.Text = dt.Rows[0]["OpeningPrice"].ToString();
        txtMinimumBidIncrement.Text = dt.Rows[0]["BidIncrement"].ToString();
        txtPaymentTerms.Text = dt.Rows[0]["TermsConditions"].ToString();
        txtAnyOther1.Text = dt.Rows[0]["AnyOther"].ToString();
        txtSearchKeywords.Text = dt.Rows[0]["SearchKeywords"].ToString();
    }
    private void GetAuctionDocument()
    {
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();
        DataTable dt = new DataTable();
        auctionItem.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionItem.GetAuctionDocument();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string firstimage = dt.Rows[i]["Type"].ToString();

                if (dt.Rows.Count > 3)
                {

                    var secondImage = dt.Rows[3]["type"].ToString();

                }
                if (dt.Rows.Count > 4)
                {

                    var thirdimage = dt.Rows[4]["type"].ToString();

                }
                if (dt.Rows.Count > 5)
                {

                    var fourth = dt.Rows[5]["type"].ToString();

                }


            }


        }



    }

    /// <summary>
    /// Saves the deposit, the value types, the item fields and then one tax row each for ids 4, 5
    /// and 6. The catch alerts the admin, so a failure at any step stops the remaining steps and
    /// btnSubmit_Click1 does not redirect.
    /// </summary>
    private void UpdateAuctionItem()
    {
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();

        MasterEntryClass mecl = new MasterEntryClass();
        BLAuctionItemDetails blAucitemT = new BLAuctionItemDetails();


        try
        {
            // The field was filled in GetPaymentType on the first request, but this postback runs
            // on a new page instance, so the id has to be set again here.
            getAuctionDetails.AuctionId = Request.QueryString["AuctionId"].ToString();

            // Empty text skips the parse; text such as "2500" sets EMD to 2500, while "0" or a
            // negative amount leaves EMD unassigned, and updateEmd is called either way. Text that
            // is not a number throws FormatException into the catch below.
            if (txtemd.Text != "" && txtemd.Text != null && Convert.ToDecimal(txtemd.Text) > 0)
            {
                getAuctionDetails.EMD = Convert.ToDecimal(txtemd.Text);
            }
            // The deposit is written first. Nothing in this method undoes a step that has already
            // run, so the EMD stays saved even when a later parse fails.
            getAuctionDetails.updateEmd();


            auctionItem.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionItem.ItemName = txtItemName.Text.ToString();
            auctionItem.Description = txtItemDesc.Text.ToString();
            auctionItem.ItemUse = txtItemUse.Text.ToString();

            if (rdbRequiredNotRequired.SelectedIndex == 0)
            {
                auctionItem.AdditionalInfo = 'Y';
            }

            else
            {
                auctionItem.AdditionalInfo = 'N';
            }

            auctionItem.Manufacturer = txtManufacture.Text.ToString();
            // These three fields are always sent as empty strings, whatever was stored before.
            auctionItem.ManufactureYear = "";
            auctionItem.HSCode = "";
            auctionItem.UNSPSC = "";
            // A two-item dropdown always reports index 0 or 1, so each of the three blocks calls
            // InsertPercentval with the same auction id and that dropdown's item text.
            // GetAucRegistered later reads only the first row returned by GetPercentVal.
            if (ddlReservePrice.SelectedIndex == 0 || ddlReservePrice.SelectedIndex == 1)
            {
                blAucitemT.AuctId = Request.QueryString["AuctionId"].ToString();
                blAucitemT.ValueType = ddlReservePrice.SelectedItem.Text.ToString();
                blAucitemT.InsertPercentval();
            }
            if (ddlOpeningPrice.SelectedIndex == 0 || ddlOpeningPrice.SelectedIndex == 1)
            {
                blAucitemT.AuctId = Request.QueryString["AuctionId"].ToString();
                blAucitemT.ValueType = ddlOpeningPrice.SelectedItem.Text.ToString();
                blAucitemT.InsertPercentval();
            }
            if (ddlMinimumBidIncrement.SelectedIndex == 0 || ddlMinimumBidIncrement.SelectedIndex == 1)
            {
                blAucitemT.AuctId = Request.QueryString["AuctionId"].ToString();
                blAucitemT.ValueType = ddlMinimumBidIncrement.SelectedItem.Text.ToString();
                blAucitemT.InsertPercentval();
            }
            auctionItem.Warranty = "";
            auctionItem.Location = txtLocation.Text.ToString();
            auctionItem.Size = txtSize.Text.ToString();
            auctionItem.Weight = txtWeight.Text.ToString();
            auctionItem.Quantity = txtQuantity.Text.ToString();
            auctionItem.UnitOfMeasurement = txtUnitOfMeasurement.Text.ToString();

            if (rbBuyersChargeableBasis.SelectedIndex == 0)
            {
                auctionItem.Sample = 'Y';
            }

            else
            {
                auctionItem.Sample = 'N';
            }
            if (rbOnsiteInspection.SelectedIndex == 0)
            {
                auctionItem.OnsiteInspection = 'Y';
            }

            else
            {
                auctionItem.OnsiteInspection = 'N';
            }
            // These fields are written with fixed values on every save; ValuationDate takes the
            // server's current local time.
            auctionItem.OnSiteInspectionDetails = "";

            auctionItem.ClearTitle = 'N';

            auctionItem.Valued = 'N';

            // SelectedValue holds the conditionId bound in getcondition, so it converts to an int.
            auctionItem.ConditionId = Convert.ToInt32(ddlPresentCondition.SelectedValue);

            auctionItem.ValuationDate = System.DateTime.Now;
            auctionItem.ValuationAgency = "";


            auctionItem.ValuationPartner = 'N';

            auctionItem.UnclearTitleDetails = "";


            // These are parsed with the server culture. Empty text throws FormatException, which
            // the outer catch turns into an alert, so UpdateAuctionItem is then never called.
            auctionItem.ReservePrice = Convert.ToDecimal(txtReservePrice.Text);
            auctionItem.OpeningPrice = Convert.ToDecimal(txtOpeningPrice.Text);
            auctionItem.BidIncrement = Convert.ToDecimal(txtMinimumBidIncrement.Text.ToString());

            // Each branch stores the selected item's value, the paymentId bound in GetPaymentType.
            // With nothing selected, SelectedIndex is -1, the else branch runs, and
            // Convert.ToInt32 on the empty SelectedValue throws FormatException into the catch.
            if (rblPaymentType.SelectedIndex == 0)
            {
                auctionItem.PaymentId = Convert.ToInt32(rblPaymentType.SelectedValue);
            }
            else if (rblPaymentType.SelectedIndex == 1)
            {
                auctionItem.PaymentId = Convert.ToInt32(rblPaymentType.SelectedValue.ToString());
            }
            else
            {
                auctionItem.PaymentId = Convert.ToInt32(rblPaymentType.SelectedValue.ToString());
            }
            auctionItem.ModelNumber = "";
            auctionItem.AnyOther = txtAnyOther1.Text.ToString();
            // A blank or whitespace-only box gives 0; otherwise the text must parse as a decimal.
            if (txtAnyOther2.Text.Trim() != "")
            {
                auctionItem.AnyOtherAmount = Convert.ToDecimal(txtAnyOther2.Text);
            }
            else
            {
                auctionItem.AnyOtherAmount = 0;
            }
            auctionItem.TermsConditions = txtPaymentTerms.Text.ToString();
            auctionItem.TransportShipping = "";
            auctionItem.Insurance = "";
            auctionItem.SpecialRequirements = "";
            auctionItem.StandardPacking = "";
            auctionItem.ExportPacking = "";
            auctionItem.SearchKeywords = txtSearchKeywords.Text.ToString();
            DataTable dtAuctid = new DataTable();

            // The item row is written before any tax rows, so a failure in a tax conversion below
            // still leaves the item update in place.
            auctionItem.UpdateAuctionItem();


            // The auction id is placed in the session and read back for each tax row; it stays in
            // the session after this page is left.
            Session["AuctId"] = Request.QueryString["AuctionId"].ToString();


            //Taxes
            if (ddlExcise.SelectedValue == "Not Applicable")
            {
                auctionItem.TaxId = 4;
                auctionItem.TaxAmount = -2;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();

            }
            else if (ddlExcise.SelectedValue == "Applicable")
            {
                auctionItem.TaxId = 4;
                auctionItem.TaxAmount = -1;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();
            }
            else if (ddlExcise.SelectedValue == "Specific")
            {
                auctionItem.TaxId = 4;
                // The "%" is removed before parsing, so "12.5%" is stored as 12.5. The box itself
                // is changed too, so if the page renders again after a failure it shows "12.5".
                txtExcise.Text = txtExcise.Text.Replace("%", "");
                txtExcise.Text.Trim();
                auctionItem.TaxAmount = Convert.ToDecimal(txtExcise.Text.ToString());
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();
            }

            //Sales Tax
            if (ddlSalesTax.SelectedValue == "Not Applicable")
            {
                auctionItem.TaxId = 5;
                auctionItem.TaxAmount = -2;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();

            }
            else if (ddlSalesTax.SelectedValue == "Applicable")
            {

                auctionItem.TaxId = 5;
                auctionItem.TaxAmount = -1;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();

            }
            else if (ddlSalesTax.SelectedValue == "Specific")
            {
                auctionItem.TaxId = 5;
                txtSalesTax.Text = txtSalesTax.Text.Replace("%", "");
                txtSalesTax.Text.Trim();
                auctionItem.TaxAmount = Convert.ToDecimal(txtSalesTax.Text.ToString());
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();
            }
            //ocotroi
            if (ddlOctoroi.SelectedValue == "Not Applicable")
            {
                // Octroi uses TaxId 6, after excise (4) and sales tax (5); GetPaymentType expects
                // the stored rows in that same order.
                auctionItem.TaxId = 6;
                auctionItem.TaxAmount = -2;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();

            }
            else if (ddlOctoroi.SelectedValue == "Applicable")
            {

                auctionItem.TaxId = 6;
                auctionItem.TaxAmount = -1;
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();
            }
            else if (ddlOctoroi.SelectedValue == "Specific")
            {
                auctionItem.TaxId = 6;
                txtoctroi.Text = txtoctroi.Text.Replace("%", "");
                txtoctroi.Text.Trim();
                auctionItem.TaxAmount = Convert.ToDecimal(txtoctroi.Text.ToString());
                auctionItem.AuctId = Session["AuctId"].ToString();
                auctionItem.InsertTax();
            }
        }
        catch (Exception)
        {
            // The key "temp" with this page's type is what btnSubmit_Click1 checks to decide
            // whether to redirect; the alert reaches the browser only because the page then
            // renders instead of redirecting.
            ClientScript.RegisterStartupScript(GetType(), "temp", "<script type='text/javascript'>alert('Item details could not be updated.');</script>");
        }
    }

    private void UpdateaucDocument()
    {
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();
        DataTable dt = new DataTable();

        auctionItem.AuctionId = "A09010001";
        dt = auctionItem.GetAuctionDocument();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
            }
        }
    }
    private void LoadTaxes()
    {

        BLAuctionItemDetails blAucitem = new BLAuctionItemDetails();
        DataTable tblTaxTypes = blAucitem.GetTaxTypes();
        DataTable taxAmount = new DataTable();
        taxAmount = blAucitem.GetTaxTypes();
        ViewState["NoOfTaxes"] = tblTaxTypes.Rows.Count;
        ViewState["NoOfTaxes1"] = tblTaxTypes.Rows.Count;

        for (int i = 0; i < tblTaxTypes.Rows.Count; i++)
        {
            int id = 4;
            Label lblTax = new Label();
            lblTax.ID = "Label" + tblTaxTypes.Rows[i]["TaxId"];
            lblTax.Text = tblTaxTypes.Rows[i]["Description"].ToString() + lblTax.Text;

            TextBox TBTax = new TextBox();
            TBTax.Text.ToString();
            TBTax.ID = "tb" + tblTaxTypes.Rows[i]["TaxId"].ToString();
            this.Page.Controls.Add(TBTax);
            TBTax.Visible = false;


            DropDownList btTax = new DropDownList();
            btTax.ID = "DropDownList" + tblTaxTypes.Rows[i]["TaxId"].ToString() + "_" + i.ToString();
            btTax.AutoPostBack = true;
            btTax.EnableViewState = true;
            btTax.SelectedIndexChanged += new EventHandler(ddltype_SelectedIndexChanged);
            btTax.Items.Add("Not Applicable");
            btTax.Items.Add("Applicable");
            btTax.Items.Add("Specific");
            btTax.SelectedIndex = 1;

            HtmlTableRow myrow = new HtmlTableRow();

            HtmlTableCell mycell1 = new HtmlTableCell();
            mycell1.Align = "Left";
            mycell1.Width = "400px";
            mycell1.Controls.Add(lblTax);
            myrow.Cells.Add(mycell1);

            HtmlTableCell mycell2 = new HtmlTableCell();
            mycell2.Controls.Add(btTax);
            myrow.Cells.Add(mycell2);
            mycell2.Align = "Left";


            HtmlTableCell mycell3 = new HtmlTableCell();

            mycell3.Controls.Add(TBTax);
            myrow.Cells.Add(mycell3);

            myNewTable.Rows.Add(myrow);

            ViewState["NoOfTaxes"] = btTax.SelectedIndex;

            if (taxAmount.Columns.Count < 3)
            {
                DataColumn taxFAmount = new DataColumn("TaxAmount");
                taxAmount.Columns.Add(taxFAmount);
            }
            if (TBTax.Visible == true)

            {


                foreach (HtmlTableRow tr in myNewTable.Controls)
                {
                    foreach (HtmlTableCell tc in tr.Controls)
                    {
                        TextBox txt = tc.Controls[2] as TextBox;

                    }
                }
                taxAmount.Rows[i]["TaxAmount"] = Request["tb" + id].ToString();
            }
            else
            {
                if (btTax.SelectedIndex.ToString() == "1")
                {
                    taxAmount.Rows[i]["TaxAmount"] = -1;
                }
                else
                {
                    taxAmount.Rows[i]["TaxAmount"] = -2;
                }
            }
            id++;

            ViewState["dtTempTax"] = taxAmount;


        }


    }

    protected void ddltype_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList lastSelection = (DropDownList)sender;

        string ss = lastSelection.ID;
        string LastChar = ss.IndexOf('t').ToString();


        LastChar = ss.Substring(ss.IndexOf('t') + 1, ss.IndexOf('_') - (ss.IndexOf('t') + 1));

        string ss1 = ss.Substring(ss.IndexOf('_') + 1);


        Session["ddlexiciseduty"] = LastChar.ToString();

        ViewState["LastChar"] = LastChar;
        if (lastSelection.SelectedIndex == 2)
        {

            
            ((TextBox)myNewTable.Rows[System.Convert.ToInt32(ss1)].FindControl("tb" + LastChar)).Visible = true;
        }
        else
        {
            

            ((TextBox)myNewTable.Rows[System.Convert.ToInt32(ss1)].FindControl("tb" + LastChar)).Visible = false;
        }
        Session["selectedVal"] = Convert.ToInt32(lastSelection.SelectedIndex);


        DataTable dtTax = new DataTable();

        dtTax = (DataTable)ViewState["dtTempTax"];
        int i;
        for (i = 0; i < dtTax.Rows.Count; i++)
        {
            if (dtTax.Rows[i]["TaxId"].ToString().Equals(LastChar))
            {

                if (lastSelection.SelectedIndex == 1)
                {
                    dtTax.Rows[i]["TaxAmount"] = "-1";
                }
                else if (lastSelection.SelectedIndex == 2)
                {
                    dtTax.Rows[i]["TaxAmount"] = "-2";
                }
                else if (lastSelection.SelectedIndex == 3)
                {

                    dtTax.Rows[i]["TaxAmount"] = ((TextBox)myNewTable.Rows[System.Convert.ToInt32(LastChar)].FindControl("tb" + LastChar)).Text.ToString();
                }

            }
        }
        ViewState["dtTempTax"] = dtTax;


        ViewState["ddlTaxType"] = lastSelection.SelectedIndex;

    }


    private void getcondition()
    {
        // The text shown is ConditionType and the value is conditionId; GetAucRegistered selects
        // by that value, so this bind must come first.
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();
        ddlPresentCondition.DataSource = auctionItem.GetPrsentCondition();
        ddlPresentCondition.DataValueField = "conditionId";
        ddlPresentCondition.DataTextField = "ConditionType";
        ddlPresentCondition.DataBind();
    }
    private void GetPaymentType()
    {
        BLAuctionItemUpdate auctionItem = new BLAuctionItemUpdate();
        // Binding happens only on the first request; the items and the selection then survive
        // postbacks through view state, and UpdateAuctionItem reads the value as the paymentId.
        rblPaymentType.DataSource = auctionItem.GetPaymentType();
        rblPaymentType.DataValueField = "paymentId";
        rblPaymentType.DataTextField = "Type";
        rblPaymentType.DataBind();
        DataTable dt = new DataTable();
        auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        // Both fields need the id before their lookups below; on the first request this is the
        // page instance that calls them.
        getAuctionDetails.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dt12 = getAuctionDetails.getAuctionEmd();
        // The first column must be a whole number of at least 1 for the deposit to show, and the
        // second column is the amount. For example, a row (1, 5000) turns the label black and puts
        // "5000" in the box; a row (0, ...) or no row leaves both as the markup sets them.
        if (dt12.Rows.Count > 0 && Convert.ToInt32(dt12.Rows[0][0].ToString()) >= 1)
        {
            lblemd.Attributes.Add("style", "color:black");
            txtemd.Text = dt12.Rows[0][1].ToString();

        }

        // The tax rows are read by position: row 0 must carry taxid 4, row 1 taxid 5 and row 2
        // taxid 6. A row with a different taxid leaves its dropdown at the markup default, and
        // fewer than three rows throws IndexOutOfRangeException.
        dt = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        if (dt.Rows[0]["taxid"].ToString() == "4")
        {

            // The saved -2 code and "NA" both mean not applicable. A saved -1 or "Applicable"
            // selects Applicable, and any other value shows as Specific in the rate box.
            if (dt.Rows[0]["taxamount"].ToString() == "-2")
            {

                ddlExcise.SelectedIndex = 0;

            }
            else if (dt.Rows[0]["taxamount"].ToString() == "NA")
            {

                ddlExcise.SelectedIndex = 0;

            }
            else if (dt.Rows[0]["taxamount"].ToString() == "Applicable" || dt.Rows[0]["taxamount"].ToString() == "-1")
            {

                ddlExcise.SelectedIndex = 1;

            }
            else
            {
                ddlExcise.SelectedIndex = 2;
                // Setting SelectedIndex from code does not raise SelectedIndexChanged, so the rate
                // box has to be made visible here. A stored 12.5 shows as "12.5", because the save
                // has already stripped the "%".
                txtExcise.Visible = true;
                txtExcise.Text = dt.Rows[0]["taxamount"].ToString();

            }

        }
        if (dt.Rows[1]["taxid"].ToString() == "5")
        {

            // Sales tax uses the same stored codes as excise: -2 or "NA" gives Not Applicable, -1
            // or "Applicable" gives Applicable, and any other value fills the rate box.
            if (dt.Rows[1]["taxamount"].ToString() == "-2")
            {

                ddlSalesTax.SelectedIndex = 0;

            }
            else if (dt.Rows[1]["taxamount"].ToString() == "NA")
            {

                ddlSalesTax.SelectedIndex = 0;

            }
            else if (dt.Rows[1]["taxamount"].ToString() == "Applicable" || dt.Rows[1]["taxamount"].ToString() == "-1")
            {

                ddlSalesTax.SelectedIndex = 1;

            }
            else
            {
                ddlSalesTax.SelectedIndex = 2;
                txtSalesTax.Visible = true;
                txtSalesTax.Text = dt.Rows[1]["taxamount"].ToString();

            }

        }

        if (dt.Rows[2]["taxid"].ToString() == "6")
        {
            // Octroi follows the same mapping, using the third stored row and its own dropdown and
            // rate box.
            if (dt.Rows[2]["taxamount"].ToString() == "-2")
            {

                ddlOctoroi.SelectedIndex = 0;

            }
            else if (dt.Rows[2]["taxamount"].ToString() == "NA")
            {

                ddlOctoroi.SelectedIndex = 0;

            }
            else if (dt.Rows[2]["taxamount"].ToString() == "Applicable" || dt.Rows[2]["taxamount"].ToString() == "-1")
            {

                ddlOctoroi.SelectedIndex = 1;

            }
            else
            {
                ddlOctoroi.SelectedIndex = 2;
                txtoctroi.Visible = true;
                txtoctroi.Text = dt.Rows[2]["taxamount"].ToString();

            }

        }

    }



    /// <summary>
    /// Redirects only when the save completes; UpdateAuctionItem alerts on any exception.
    /// </summary>
    protected void btnSubmit_Click1(object sender, ImageClickEventArgs e)
    {

        UpdateAuctionItem();
        // IsStartupScriptRegistered is checked with the same type and key that the catch in
        // UpdateAuctionItem registers. A redirect here would throw away the page along with its
        // alert, and the admin's input with it.
        if (ClientScript.IsStartupScriptRegistered(GetType(), "temp")) return;

        // Reached only after every save step ran without an exception.
        Response.Redirect("SellerItemsPreview.aspx");





    }
    protected void btnBack_Click(object sender, ImageClickEventArgs e)
    {
        // Goes back to the preview for the same auction without saving, so edits made on this page
        // are discarded.
        Response.Redirect("auctionItemDetailsPreview.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString());
    }
    protected void ddlExcise_SelectedIndexChanged(object sender, EventArgs e)
    {

        // Only the "Specific" value shows the rate box. Hiding it does not clear its text, but
        // UpdateAuctionItem reads txtExcise only when "Specific" is chosen, so hidden text is
        // never saved.
        if (ddlExcise.SelectedValue == "Specific")
        {
            txtExcise.Visible = true;
        }
        else
        {
            txtExcise.Visible = false;
        }
    }
    protected void ddlOctoroi_SelectedIndexChanged(object sender, EventArgs e)
    {

        // Shows the octroi rate box only for "Specific"; UpdateAuctionItem then parses txtoctroi
        // after removing any "%".
        if (ddlOctoroi.SelectedValue == "Specific")
        {
            txtoctroi.Visible = true;
        }
        else
        {
            txtoctroi.Visible = false;
        }
    }
    protected void ddlSalesTax_SelectedIndexChanged(object sender, EventArgs e)
    {

        // Shows the sales-tax rate box only for "Specific", so txtSalesTax is visible exactly when
        // UpdateAuctionItem will read it.
        if (ddlSalesTax.SelectedValue == "Specific")
        {
            txtSalesTax.Visible = true;
        }
        else
        {
            txtSalesTax.Visible = false;
        }
    }
}
