/*
 * Lets a supplier enter one auction item, lock the form for preview, and then save it as one or
 * more auction records with their taxes, price-value types and document flags. Page_Load fills the
 * lookup lists on the first request. The preview button validates prices and locks the inputs; the
 * back button unlocks them. Submit checks the time pickers, computes the duration and a per-lot
 * opening price into page fields, then calls SetPageValues once per lot. Each call reads those
 * fields and shares the RFQ id and auction id through Session. Finally the collected auction ids
 * are put in Session before redirecting to the thanks page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Globalization;
public partial class Forward_Supplier_AuctionItemUpload : System.Web.UI.Page
{

    private string strResult = string.Empty;
    BusinessLayer.MasterEntryClass masterEntryClass = new BusinessLayer.MasterEntryClass();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any failure during the initial load is shown to the user as a browser alert built from
        // the exception message, instead of an error page.
        try
        {

            // Lookup lists are bound only on the first GET; postbacks keep their items and
            // selections through view state, so rebinding here would reset the user's choices.
            if (!IsPostBack)
            {
                // Both a purchasing group in Session and an EventId in the query string are
                // required; the event id is read again from the query string on every submit.
                if (Session["PurchasinggroupId"] != null && !string.IsNullOrEmpty(Request.QueryString["EventId"]))
                {
                    // Setting StartDate to today stops the calendar pop-ups from offering past
                    // dates.
                    CalendarExtender6.StartDate = DateTime.Today;
                    CalendarExtender4.StartDate = DateTime.Today;
                    CalendarExtender5.StartDate = DateTime.Today;
                    GetMainCategory();
                    // The main category must be bound first so that SelectedValue holds the first
                    // bound category before it is copied to Session.
                    Session["MainCatId"] = ddlMainCategory.SelectedValue;
                    GetSubCategory1();
                    GetPresentCondition();
                    GetPaymentType();
                    GetAuctionType();
                    GetCurrencyType();
                    TxtDisable();
                    rblAuctionType.SelectedIndex = 0;
                }
                else
                {
                    // Without the group or event there is nothing to attach the auction to, so the
                    // user goes back to the start page.
                    Response.Redirect("~/Index.aspx");
                }
            }
        }
        catch (Exception Ex)
        {
            // The exception text is put unescaped inside a single-quoted script string.
            this.Page.RegisterClientScriptBlock("Message", "<script>alert('" + Ex.Message.ToString() + "');</script>");
        }
    }
    /// <summary>
    /// Binds the currency list; SetPageValues later sends the selected item's display text, not its
    /// CurrencyId value.
    /// </summary>
    private void GetCurrencyType()
    {
        BusinessLayer.BLAuctionItemDetails TPObj = new BusinessLayer.BLAuctionItemDetails();
        DataTable dt = (DataTable)TPObj.GetCurrencyType();
        DdlCurrency.DataSource = dt;
        DdlCurrency.DataValueField = "CurrencyId";
        DdlCurrency.DataTextField = "Currency";
        DdlCurrency.DataBind();

    }
    /// <summary>
    /// Working values for one submit. btnSubmit_Click sets TimeDist, Durationtime and OpeningPrice
    /// before each SetPageValues call, which reads them. A new page instance is created per
    /// request, so they hold nothing between postbacks.
    /// </summary>
    private int TimeDist;
    private int StartMin;
    private int StartHour;
    private int StartDay;
    private int DurMin;
    private int DurHour;
    private int Durationtime;
    private string Day;
    private string GetDate;
    private decimal OpeningPrice;

    /// <summary>
    /// Preview mode: disables or hides every input so the supplier can review what will be saved,
    /// swaps the Preview button for Submit, and shows the lots row (trLots), whose textbox
    /// btnSubmit_Click reads for the number of records to create.
    /// </summary>
    private void txtPreview()
    {
        ddlMainCategory.Enabled = false;
        txtrfqdescription.Enabled = false;
        txtItemName.Enabled = false;
        txtItemUse.Enabled = false;
        txtItemDesc.Enabled = false;
        txtItemDesc.Enabled = false;
        myNewTable.Disabled = true;
        trdoc.Visible = false;
        trdoc1.Visible = false;
        trdoc2.Visible = false;
        trdoc3.Visible = false;
        rdbRequiredNotRequired.Enabled = false;
        txtManufacture.Enabled = false;
        txtModalNumber.Enabled = false;
        txtYearofManufacture.Enabled = false;
        txtHS1.Enabled = false;
        txtHS2.Enabled = false;
        txtHS3.Enabled = false;
        txtUNSPSC1.Enabled = false;
        txtUNSPSC2.Enabled = false;
        txtUNSPSC3.Enabled = false;
        txtUNSPSC4.Enabled = false;
        rdPhotograph.Enabled = false;
        txtWarrantyGuarantee.Enabled = false;
        txtLocation.Enabled = false;
        txtQuantity.Enabled = false;
        txtUnitOfMeasurement.Enabled = false;
        Txtbrand.Enabled = false;
        ddlPresentCondition.Enabled = false;
        rbBuyersChargeableBasis.Enabled = false;
        rbOnsiteInspection.Enabled = false;
        txtPreferredDateTime.Enabled = false;
        rbClearTitle.Enabled = false;
        txtClearTitleDetails.Enabled = false;
        rbValuation.Enabled = false;
        Image4.Visible = false;
        txtValuationAgency.Enabled = false;
        chkValuation.Enabled = false;
        Image5.Visible = false;
        ddlHours.Enabled = false;
        ddlMin.Enabled = false;
        ddlAmPm.Enabled = false;
        DropDownList1.Enabled = false;
        DropDownList2.Enabled = false;
        txtReservePrice.Enabled = false;
        txtOpeningPrice.Enabled = false;
        txtMinimumBidIncrement.Enabled = false;
        rblAuctionType.Enabled = false;
        txtPaymentTerms.Enabled = false;
        Image1.Visible = false;
        Image2.Visible = false;
        Image3.Visible = false;
        Image6.Visible = false;
        txtAnyOther1.Enabled = false;
        txtAnyOther2.Enabled = false;
        txtTransportation.Enabled = false;
        txtInsuranceRequired.Enabled = false;
        txtAdditionalComments.Enabled = false;
        txtStandardPackingAmount.Enabled = false;
        txtExportWorthy.Enabled = false;
        txtSearchKeywords.Enabled = false;
        txtSDpayment.Enabled = false;
        txtBuyerRegistration.Enabled = false;
        txtAuctionForum.Enabled = false;
        txtTentativeDate.Enabled = false;
        txtDateOfValuation.Enabled = false;
        ddlReservePrice.Visible = false;
        ddlOpeningPrice.Visible = false;
        ddlMinimumBidIncrement.Visible = false;
        // Submit only becomes reachable from preview mode, so btnPreview_Click's price check has
        // run before anything is saved.
        btnSubmit.Visible = true;
        btnPreview.Visible = false;
        trLots.Visible = true;
        txtOpeningPriceForDutch.Enabled = false;
        txtReservePriceforDutch.Enabled = false;
        txtMinimumBidDecrementForDutch.Enabled = false;
        ddlOpeningPricefordutch.Enabled = false;
        ddlReservePriceForDutch.Enabled = false;
        ddlMinimumBidDecrementforDutch.Enabled = false;
        TxtTimeDist.Enabled = false;
        DdlCurrency.Enabled = false;
        TxtBestOn.Enabled = false;
        ddlGST.Enabled = false;
        ddlCGST.Enabled = false;
        ddlSGST.Enabled = false;
        ddlIGST.Enabled = false;
        txtCGST.Enabled = false;
        txtSGST.Enabled = false;
        txtIGST.Enabled = false;
        TxtGST.Enabled = false;
    }

    /// <summary>
    /// Returns from preview to edit mode by re-enabling the inputs, hiding Submit and the lots row,
    /// and showing Preview again.
    /// </summary>
    private void txtBack()
    {
        ddlMainCategory.Enabled = true;
        txtrfqdescription.Enabled = true;
        txtItemName.Enabled = true;
        txtItemUse.Enabled = true;
        txtItemDesc.Enabled = true;
        txtItemDesc.Enabled = true;
        rdbRequiredNotRequired.Enabled = true;
        txtManufacture.Enabled = true;
        txtModalNumber.Enabled = true;
        txtYearofManufacture.Enabled = true;
        txtHS1.Enabled = true;
        txtHS2.Enabled = true;
        txtHS3.Enabled = true;
        txtUNSPSC1.Enabled = true;
        txtUNSPSC2.Enabled = true;
        txtUNSPSC3.Enabled = true;
        txtUNSPSC4.Enabled = true;
        rdPhotograph.Enabled = true;
        txtWarrantyGuarantee.Enabled = true;
        txtLocation.Enabled = true;
        txtQuantity.Enabled = true;
        txtUnitOfMeasurement.Enabled = true;
        Txtbrand.Enabled = true;
        ddlPresentCondition.Enabled = true;
        rbBuyersChargeableBasis.Enabled = true;
        rbOnsiteInspection.Enabled = true;
        txtPreferredDateTime.Enabled = true;
        rbClearTitle.Enabled = true;
        txtClearTitleDetails.Enabled = true;
        rbValuation.Enabled = true;
        Image4.Visible = true;
        txtValuationAgency.Enabled = true;
        chkValuation.Enabled = true;
        Image5.Visible = true;
        ddlHours.Enabled = true;
        ddlMin.Enabled = true;
        ddlAmPm.Enabled = true;
        DropDownList1.Enabled = true;
        DropDownList2.Enabled = true;
        txtReservePrice.Enabled = true;
        txtOpeningPrice.Enabled = true;
        txtMinimumBidIncrement.Enabled = true;
        rblAuctionType.Enabled = true;
        txtPaymentTerms.Enabled = true;
        Image1.Visible = true;
        Image2.Visible = true;
        Image3.Visible = true;
        txtAnyOther1.Enabled = true;
        txtAnyOther2.Enabled = true;
        txtTransportation.Enabled = true;
        txtInsuranceRequired.Enabled = true;
        txtAdditionalComments.Enabled = true;
        txtStandardPackingAmount.Enabled = true;
        txtExportWorthy.Enabled = true;
        txtSearchKeywords.Enabled = true;
        txtSDpayment.Enabled = true;
        txtBuyerRegistration.Enabled = true;
        txtAuctionForum.Enabled = true;
        txtTentativeDate.Enabled = true;
        txtDateOfValuation.Enabled = true;
        btnPreview.Visible = true;
        ddlReservePrice.Visible = true;
        ddlOpeningPrice.Visible = true;
        ddlMinimumBidIncrement.Visible = true;
        btnSubmit.Visible = false;
        btnPreview.Visible = true;
        trLots.Visible = false;
        txtOpeningPriceForDutch.Enabled = true;
        txtReservePriceforDutch.Enabled = true;
        txtMinimumBidDecrementForDutch.Enabled = true;
        ddlOpeningPricefordutch.Enabled = true;
        ddlReservePriceForDutch.Enabled = true;
        ddlMinimumBidDecrementforDutch.Enabled = true;
        TxtTimeDist.Enabled = true;
        DdlCurrency.Enabled = true;
        TxtBestOn.Enabled = true;
        ddlGST.Enabled = true;
        ddlCGST.Enabled = true;
        ddlSGST.Enabled = true;
        ddlIGST.Enabled = true;
        txtCGST.Enabled = true;
        txtSGST.Enabled = true;
        txtIGST.Enabled = true;
        TxtGST.Enabled = true;
    }

    public bool compareDates()
    {
        BusinessLayer.MasterEntryClass TP_BAObj = new BusinessLayer.MasterEntryClass();

        return true;
    }
    /// <summary>
    /// Builds one HTML table row per tax type, containing a label, a three-choice dropdown and a
    /// hidden textbox. It also keeps a copy of the tax table in view state with an added TaxAmount
    /// column. These controls exist only for the current request, so the change handler wired below
    /// can only fire if controls with the same IDs are created again on the postback.
    /// </summary>
    private void LoadTaxes()
    {
        try
        {
            BusinessLayer.BLAuctionItemDetails TP_AucObj = new BusinessLayer.BLAuctionItemDetails();
            DataTable Tax = TP_AucObj.GetTaxTypes();
            // A second copy of the tax list is fetched so that adding a column to it leaves the
            // table that drives the rows unchanged.
            DataTable dtTempTax = TP_AucObj.GetTaxTypes();

            ViewState["NoOfTaxes"] = Tax.Rows.Count;
            ViewState["NoOfTaxes1"] = Tax.Rows.Count;

            for (int i = 0; i < Tax.Rows.Count; i++)
            {

                System.Web.UI.WebControls.Label lblCriteria = new System.Web.UI.WebControls.Label();

                lblCriteria.ID = "Label" + Tax.Rows[i]["TaxId"].ToString();
                lblCriteria.Text = Tax.Rows[i]["Description"].ToString() + lblCriteria.Text;

                System.Web.UI.WebControls.TextBox txt = new System.Web.UI.WebControls.TextBox();
                System.Web.UI.WebControls.TableCell tcNewCell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.TableRow dRow = new System.Web.UI.WebControls.TableRow();
                // The textbox ID "tb" + TaxId is how ddltype_SelectedIndexChanged finds it again
                // inside the row.
                txt.ID = "tb" + Tax.Rows[i]["TaxId"].ToString();
                txt.Visible = false;

                System.Web.UI.WebControls.DropDownList ddl = new System.Web.UI.WebControls.DropDownList();

                // The ID carries both the TaxId and the row position, for example
                // "DropDownList7_2" for TaxId 7 in the third row; the change handler parses both
                // back out of it.
                ddl.ID = "DropDownList" + Tax.Rows[i]["TaxId"].ToString() + "_" + i.ToString();
                ddl.AutoPostBack = true;
                ddl.EnableViewState = true;
                // AutoPostBack makes each change post back at once so the handler can show or hide
                // the row's textbox.
                ddl.SelectedIndexChanged += new EventHandler(ddltype_SelectedIndexChanged);
                ddl.Items.Add("Not Applicable");
                ddl.Items.Add("Applicable");
                ddl.Items.Add("Specific");

                System.Web.UI.HtmlControls.HtmlTableRow HTMLRow1 = new System.Web.UI.HtmlControls.HtmlTableRow();
                HTMLRow1.ID = "RW" + i.ToString();

                System.Web.UI.HtmlControls.HtmlTableCell HCell = new System.Web.UI.HtmlControls.HtmlTableCell();
                HCell.Align = "Left";
                HCell.Width = "270px";
                HCell.Controls.Add(lblCriteria);
                HTMLRow1.Cells.Add(HCell);

                System.Web.UI.HtmlControls.HtmlTableCell HCell1 = new System.Web.UI.HtmlControls.HtmlTableCell();
                HCell1.ID = "hc" + i.ToString() + "1";
                HCell1.Controls.Add(ddl);
                HTMLRow1.Cells.Add(HCell1);
                HCell1.Align = "Left";




                System.Web.UI.HtmlControls.HtmlTableCell HCell2 = new System.Web.UI.HtmlControls.HtmlTableCell();
                HCell2.Controls.Add(txt);
                HTMLRow1.Cells.Add(HCell2);

                // Each dropdown starts on "Applicable".
                ddl.SelectedIndex = 1;
                myNewTable.Rows.Add(HTMLRow1);
                ViewState["NoOfTaxes"] = ddl.SelectedIndex;
                {
                    // The view-state table is built only once, so later calls keep the TaxAmount
                    // values already chosen.
                    if (ViewState["dtTempTax"] == null)
                    {

                        System.Data.DataColumn NewColumn = new System.Data.DataColumn("TaxAmount");
                        dtTempTax.Columns.Add(NewColumn);

                        for (int j = 0; j < dtTempTax.Rows.Count; j++)
                        {

                            // Every tax starts with TaxAmount -2; the change handler writes -1 for
                            // index 1 and -2 for index 2.
                            dtTempTax.Rows[j]["TaxAmount"] = -2;
                        }

                        ViewState["dtTempTax"] = dtTempTax;
                    }

                }

            }

        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Binds the main category list from the static master-entry lookup; SetPageValues converts its
    /// SelectedValue to the category code with Convert.ToInt32.
    /// </summary>
    private void GetMainCategory()
    {
        ddlMainCategory.DataSource = BusinessLayer.MasterEntryClass.GetMatCatList();
        ddlMainCategory.DataValueField = "MainCatId";
        ddlMainCategory.DataTextField = "MainCatDesc";
        ddlMainCategory.DataBind();
    }

    private void GetSubCategory1()
    {
    }
    /// <summary>
    /// Binds the item condition list; its value is converted to ConditionId when saving.
    /// </summary>
    private void GetPresentCondition()
    {
        BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();
        ddlPresentCondition.DataSource = TP_AuctObj.GetPrsentCondition();
        ddlPresentCondition.DataValueField = "conditionId";
        ddlPresentCondition.DataTextField = "ConditionType";
        ddlPresentCondition.DataBind();

    }
    /// <summary>
    /// Binds the auction-type radio list. Code throughout the page branches on the item text
    /// ("Dutch Auction", "RA Japanese"), while the saved AuctionTypeId comes from the value.
    /// </summary>
    private void GetAuctionType()
    {
        BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();
        rblAuctionType.DataSource = TP_AuctObj.GetAuctionType();
        rblAuctionType.DataValueField = "Auctiontypeid";
        rblAuctionType.DataTextField = "Name";
        rblAuctionType.DataBind();

    }
    private void GetPaymentType()
    {
        BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();

    }

    /// <summary>
    /// Handles a change on one of the dynamic tax dropdowns built by LoadTaxes. It finds the TaxId
    /// and row from the control ID, shows the row's textbox only for "Specific", and records the
    /// choice in the view-state tax table and in Session and view state. Any exception, including a
    /// missing view-state table, is caught and discarded.
    /// </summary>
    protected void ddltype_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            System.Web.UI.WebControls.DropDownList ddl1 = (System.Web.UI.WebControls.DropDownList)sender;
            string S = ddl1.ID;
            string numChars = S.IndexOf('t').ToString();

            // The text between the first 't' and the '_' is the TaxId. In "DropDownList7_2" the
            // first 't' is the last letter of "DropDownList", so this yields "7", and the text
            // after '_' yields the row index "2".
            numChars = S.Substring(S.IndexOf('t') + 1, S.IndexOf('_') - (S.IndexOf('t') + 1));
            string index = S.Substring(S.IndexOf('_') + 1);
            Session["ddlexiciseduty"] = numChars.ToString();
            ViewState["LastChar"] = numChars;

            // Index 2 is "Specific", the only choice that needs a typed amount, so only it shows
            // the row's textbox.
            if (ddl1.SelectedIndex == 2)
            {

                ((System.Web.UI.WebControls.TextBox)(this.myNewTable.Rows[Convert.ToInt32(index)].FindControl("tb" + numChars))).Visible = true;
            }
            else
            {
                ((System.Web.UI.WebControls.TextBox)(this.myNewTable.Rows[Convert.ToInt32(index)].FindControl("tb" + numChars))).Visible = false;
            }
            Session["selectedVal"] = Convert.ToInt32(ddl1.SelectedIndex);

            DataTable dt = new DataTable();


            // The table must already be in view state from LoadTaxes; if it is not, dt is null and
            // the loop throws, which the catch below discards.
            dt = (DataTable)ViewState["dtTempTax"];

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                if (dt.Rows[i]["TaxId"].ToString().Equals(numChars))
                {

                    // Only the row whose TaxId matches the changed dropdown is updated; the other
                    // taxes keep their earlier values.
                    if (ddl1.SelectedIndex == 1)
                    {
                        dt.Rows[i]["TaxAmount"] = "-1";
                    }
                    else if (ddl1.SelectedIndex == 2)
                    {
                        dt.Rows[i]["TaxAmount"] = "-2";
                    }
                    else if (ddl1.SelectedIndex == 3)
                    {
                        dt.Rows[i]["TaxAmount"] = ((TextBox)this.myNewTable.Rows[Convert.ToInt32(numChars)].FindControl("tb" + numChars)).Text.ToString();

                    }
                }
            }
            // The table is written back to view state so the change survives the next postback.
            ViewState["dtTempTax"] = dt;
            ViewState["ddlTaxType"] = ddl1.SelectedIndex;
        }
        catch
        {

        }
    }

    /// <summary>
    /// Applies the last tax choice recorded by ddltype_SelectedIndexChanged (ViewState "LastChar"
    /// and "ddlTaxType") to the view-state tax table and stores the result as "dtVirtualTax". It
    /// needs that handler to have run first; with no "dtTempTax" in view state, dt is null and the
    /// loop throws.
    /// </summary>
    public void SaveTax()
    {
        DataTable dt = new DataTable();

        dt = (DataTable)ViewState["dtTempTax"];
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // LastChar holds the TaxId as a string, so the match compares strings.
            if (dt.Rows[i]["TaxId"].ToString().Equals(ViewState["LastChar"]))
            {
                if (Convert.ToInt32(ViewState["ddlTaxType"]) == 1)
                {
                    dt.Rows[i]["TaxAmount"] = "-1";
                }
                else if (Convert.ToInt32(ViewState["ddlTaxType"]) == 2)
                {
                    dt.Rows[i]["TaxAmount"] = "-2";
                }
                else if (Convert.ToInt32(ViewState["ddlTaxType"]) == 3)
                {
                    dt.Rows[i]["TaxAmount"] = ((TextBox)this.myNewTable.Rows[Convert.ToInt32(ViewState["LastChar"])].FindControl("tb" + ViewState["LastChar"])).Text.ToString();

                }
            }
        }
        // The updated table is stored under a separate key, so the original "dtTempTax" entry
        // stays in view state as well.
        ViewState["dtVirtualTax"] = dt;

    }

    /// <summary>
    /// Keeps Session "MainCatId" in step with the category the user picks.
    /// </summary>
    protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["MainCatId"] = ddlMainCategory.SelectedValue;
        GetSubCategory1();
    }

    /// <summary>
    /// Starts the form in edit mode: the lots row and Submit stay hidden until preview, and the
    /// unclear-title details box stays hidden until SetPageValues shows it for a "No" clear-title
    /// answer.
    /// </summary>
    private void TxtDisable()
    {

        trLots.Visible = false;
        txtClearTitleDetails.Visible = false;
        btnSubmit.Visible = false;

    }

    /// <summary>
    /// Builds a four-character year-month stamp that SetPageValues passes on as ThisMonth.
    /// </summary>
    private string temptime()
    {
        string date = DateTime.Today.Year.ToString();

        string lonyear = date;
        // Takes the two characters after the first '0' in the four-digit year, which are the last
        // two digits for any year whose second digit is 0.
        string shortyear = lonyear.Substring(lonyear.IndexOf('0') + 1, 2);

        string month = DateTime.Today.Month.ToString();
        // A one-digit month is padded with a leading zero, so month 7 becomes "07" and the stamp
        // always has four characters.
        if (month.Length == 1)
        {
            string lonmonth = "0" + month;
            return shortyear + lonmonth;
        }
        else
            return shortyear + month;
    }

    /// <summary>
    /// Records one document row per ticked document checkbox against the auction id that
    /// SetPageValues has just put in Session. The three fixed checkboxes save their own caption as
    /// the document type. The three free-form ones save the supplier's text and are skipped when
    /// that text is empty. Exceptions are caught here and not passed on, so the save goes on
    /// without them.
    /// </summary>
    private void InsertDocuments()
    {
        try
        {
            BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();
            // Session "AuctId" must already hold the new auction id; SetPageValues calls this
            // method only after setting it.
            TP_AuctObj.AuctId = Session["AuctId"].ToString();
            if (chkInstruction.Checked)
            {
                TP_AuctObj.Doctype = chkInstruction.Text.ToString();
                TP_AuctObj.InsertDocument();
            }

            if (chkMaintenanceManual.Checked)
            {
                TP_AuctObj.Doctype = chkMaintenanceManual.Text.ToString();
                TP_AuctObj.InsertDocument();
            }
            if (chkServiceMaintenanceHistory.Checked)
            {
                TP_AuctObj.Doctype = chkServiceMaintenanceHistory.Text.ToString();
                TP_AuctObj.InsertDocument();
            }
            // A ticked free-form document with an empty name is not saved.
            if (chkDocument1.Checked && txtDocument1.Text != "")
            {
                TP_AuctObj.Doctype = txtDocument1.Text.ToString();
                TP_AuctObj.InsertDocument();
            }
            if (chkDocument2.Checked && txtDocument2.Text != "")
            {
                TP_AuctObj.Doctype = txtDocument2.Text.ToString();
                TP_AuctObj.InsertDocument();
            }
            if (chkDocument3.Checked && txtDocument3.Text != "")
            {
                TP_AuctObj.Doctype = txtDocument3.Text.ToString();
                TP_AuctObj.InsertDocument();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Saves one auction record for lot number i from the form and the page fields, then saves its
    /// four tax rows, its price value-type rows and its document flags. Lot 0 obtains a new RFQ id
    /// and stores it in Session, and every later lot reuses it, so lot 0 must be saved first. Each
    /// call replaces Session "AuctId" with the id of the record it just created.
    /// </summary>
    private void SetPageValues(int i)
    {

        string eventGrpId = Convert.ToString(Session["PurchasingGroupId"]);

        string eventId = Convert.ToString(Request.QueryString["EventId"]);


        try
        {
            BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();
            DataTable UpdateTable = new DataTable();
            UpdateTable = TP_AuctObj.GetUpdateAuctionTable();
            string Flag;
            // A flag row chooses the target table: "N" selects the temporary auction table, any
            // other value selects the main one. If no flag row comes back, TableName is left as
            // the business object's default.
            if (UpdateTable.Rows.Count > 0)
            {
                Flag = UpdateTable.Rows[0]["UseAuctionTable"].ToString();
                if (Flag == "N")
                {
                    TP_AuctObj.TableName = "tbFAaucTempAuction";
                }
                else
                {
                    TP_AuctObj.TableName = "tbFAaucAuction";
                }
            }
            TP_AuctObj.ThisMonth = temptime();
            CultureInfo provider = new CultureInfo("en-US", true);
            string TentativeDateAndTime = txtTentativeDate.Text;

            // Builds a start time text such as "date 10:30:00 AM" from the date box and the three
            // time dropdowns. Every lot gets the same start text, whatever the auction type.
            string FormatDateTimeTentativeStart = TentativeDateAndTime + " " + ddlHours.SelectedItem.Text + ":" + ddlMin.SelectedItem.Text + ":00 " + ddlAmPm.SelectedItem.Text;

            TP_AuctObj.EventId = eventId;
            TP_AuctObj.PurchasingGroupId = eventGrpId;
            // An empty or non-numeric time-distance box throws a FormatException here, which
            // btnSubmit_Click reports as a numeric-value error.
            TP_AuctObj.timedist = Convert.ToInt32(TxtTimeDist.Text);
            TP_AuctObj.auctioncnt = (i);


            string startdatestr;
            if (rblAuctionType.SelectedItem.Text == "Dutch Auction" || rblAuctionType.SelectedItem.Text == "RA Japanese")
            {
                if (i == 0)
                    startdatestr = FormatDateTimeTentativeStart.ToString();
                else
                    startdatestr = FormatDateTimeTentativeStart.ToString();
            }
            else
            {
                startdatestr = FormatDateTimeTentativeStart.ToString();
            }

            TP_AuctObj.startdatestr = startdatestr;
            TP_AuctObj.ItemName = txtItemName.Text.ToString();
            TP_AuctObj.Description = txtItemDesc.Text.ToString();
            TP_AuctObj.ItemUse = txtItemUse.Text.ToString();
            // Each first-option radio answer is stored as 'Y' and any other answer as 'N'; the
            // same mapping is used for photos, samples, onsite inspection, clear title and
            // valuation.
            if (rdbRequiredNotRequired.SelectedIndex == 0)
            {
                TP_AuctObj.AdditionalInfo = 'Y';
            }
            else
            {
                TP_AuctObj.AdditionalInfo = 'N';
            }
            TP_AuctObj.Manufacturer = txtManufacture.Text.ToString();
            TP_AuctObj.ManufactureYear = txtYearofManufacture.Text.ToString();
            // The HS and UNSPSC codes are typed into separate boxes and saved as one joined
            // string, with no separator.
            TP_AuctObj.HSCode = txtHS1.Text.ToString() + txtHS2.Text.ToString() + txtHS3.Text.ToString();
            TP_AuctObj.UNSPSC = txtUNSPSC1.Text.ToString() + txtUNSPSC2.Text.ToString() + txtUNSPSC3.Text.ToString() + txtUNSPSC4.Text.ToString();
            if (rdPhotograph.SelectedIndex == 0)
            {
                TP_AuctObj.photos = 'Y';
            }
            else
            {
                TP_AuctObj.photos = 'N';
            }
            TP_AuctObj.Warranty = txtWarrantyGuarantee.Text.ToString();
            TP_AuctObj.Location = txtLocation.Text.ToString();
            TP_AuctObj.Size = "1";
            TP_AuctObj.Weight = "1";
            TP_AuctObj.Quantity = txtQuantity.Text.ToString();
            TP_AuctObj.UnitOfMeasurement = txtUnitOfMeasurement.Text.ToString();
            TP_AuctObj.brand = Txtbrand.Text.ToString();

            // The category is saved from the dropdown value, so the list must have been bound and
            // an item selected.
            TP_AuctObj.CatCd = Convert.ToInt32(ddlMainCategory.SelectedValue);
            if (rbBuyersChargeableBasis.SelectedIndex == 0)
                TP_AuctObj.Sample = 'Y';
            else
                TP_AuctObj.Sample = 'N';
            if (rbOnsiteInspection.SelectedIndex == 0)
            {
                TP_AuctObj.OnsiteInspection = 'Y';
            }
            else
            {
                TP_AuctObj.OnsiteInspection = 'N';
            }
            TP_AuctObj.validitydate = System.DateTime.Now;
            TP_AuctObj.OnSiteInspectionDetails = txtPreferredDateTime.Text.ToString();
            if (rbClearTitle.SelectedIndex == 0)
            {
                TP_AuctObj.ClearTitle = 'Y';
            }
            else
            {
                TP_AuctObj.ClearTitle = 'N';
                // Showing the details box here affects only the page that is displayed after the
                // save.
                txtClearTitleDetails.Visible = true;
            }
            if (rbValuation.SelectedIndex == 0)
            {
                TP_AuctObj.Valued = 'Y';
            }
            else
            {
                TP_AuctObj.Valued = 'N';
            }
            TP_AuctObj.ConditionId = Convert.ToInt32(ddlPresentCondition.SelectedValue);
            TP_AuctObj.ValuationDate = System.DateTime.Now;
            TP_AuctObj.ValuationAgency = txtValuationAgency.Text.ToString();
            if (chkValuation.Checked)
            {
                TP_AuctObj.ValuationPartner = 'Y';
            }
            else
            {
                TP_AuctObj.ValuationPartner = 'N';
            }

            TP_AuctObj.UnclearTitleDetails = txtClearTitleDetails.Text.ToString();
            // Both price sets are converted whatever the auction type, so the hidden set must
            // still hold numbers; rblAuctionType_SelectedIndexChanged puts placeholder values into
            // the set it hides for this reason.
            TP_AuctObj.ReservePrice = Convert.ToDecimal(txtReservePrice.Text);
            TP_AuctObj.OpeningPrice = Convert.ToDecimal(txtOpeningPrice.Text);
            TP_AuctObj.BidIncrement = Convert.ToDecimal(txtMinimumBidIncrement.Text.ToString());

            //// Var..dutch autions
            if (rblAuctionType.SelectedItem.Text == "Dutch Auction" || rblAuctionType.SelectedItem.Text == "RA Japanese")
            {
                // DutchFlag '1' covers both descending ("Dutch Auction") and ascending ("RA
                // Japanese") stepped auctions.
                TP_AuctObj.DutchFlag = '1';
            }
            else
            {
                TP_AuctObj.DutchFlag = '0';
            }

            TP_AuctObj.ReservePriceForDutch = Convert.ToDecimal(txtReservePriceforDutch.Text);

            // This replaces the OpeningPrice set a few lines above, so stepped auctions save the
            // stepped-auction opening price box and other types save the standard one.
            if (rblAuctionType.SelectedItem.Text == "Dutch Auction" || rblAuctionType.SelectedItem.Text == "RA Japanese")
            {
                TP_AuctObj.OpeningPrice = Convert.ToDecimal(txtOpeningPriceForDutch.Text);
            }
            else
            {
                TP_AuctObj.OpeningPrice = Convert.ToDecimal(txtOpeningPrice.Text);

            }
            // Per-lot opening price computed by btnSubmit_Click's loop before this call; for lot 0
            // it is the typed value, and later lots step by the decrement.
            TP_AuctObj.OpeningPriceForDutch = Convert.ToDecimal(OpeningPrice);


            TP_AuctObj.BidIncrementForDutch = Convert.ToDecimal(txtMinimumBidDecrementForDutch.Text.ToString());
            // TimeDist and Durationtime are page fields set in btnSubmit_Click, so calling this
            // method outside that flow would save zero.
            TP_AuctObj.TimeDistForDutch = TimeDist;
            TP_AuctObj.PaymentId = 1;
            TP_AuctObj.PaymentId = 1;




            TP_AuctObj.AuctionTypeId = Convert.ToInt32(rblAuctionType.SelectedValue.ToString());
            TP_AuctObj.ModelNumber = txtModalNumber.Text.ToString();
            TP_AuctObj.AnyOther = txtAnyOther1.Text.ToString();

            // An empty amount is saved as 0 instead of being sent to Convert.ToDecimal, which
            // would throw on an empty string.
            if (txtAnyOther2.Text.Trim() == "")
            {
                TP_AuctObj.AnyOtherAmount = 0;
            }
            else
            {
                TP_AuctObj.AnyOtherAmount = Convert.ToDecimal(txtAnyOther2.Text.ToString());
            }
            TP_AuctObj.TermsConditions = txtPaymentTerms.Text.ToString();
            TP_AuctObj.SDPaymentDate = System.DateTime.Now;
            TP_AuctObj.BuyerRegCutOffDate = System.DateTime.Now;
            TP_AuctObj.ForumCutOffDate = System.DateTime.Now;
            TP_AuctObj.TransportShipping = txtTransportation.Text.ToString();
            TP_AuctObj.Insurance = txtInsuranceRequired.Text.ToString();
            TP_AuctObj.SpecialRequirements = txtAdditionalComments.Text.ToString();
            TP_AuctObj.StandardPacking = txtStandardPackingAmount.Text.ToString();
            TP_AuctObj.ExportPacking = txtExportWorthy.Text.ToString();
            TP_AuctObj.SearchKeywords = txtSearchKeywords.Text.ToString();
            TP_AuctObj.EMD = 0;
            TP_AuctObj.TransactionFee = 0;
            TP_AuctObj.PreBidCutOffTime = System.DateTime.Now;
            TP_AuctObj.BestOn = TxtBestOn.Text;
            // The currency is saved as the displayed text of the selected item, not its value
            // field.
            TP_AuctObj.CurrencyId = DdlCurrency.SelectedItem.Text;

            // Duration is in minutes, for example 2 hours and 30 minutes gives "150".
            TP_AuctObj.Duration = Durationtime.ToString();
            TP_AuctObj.rfqdescription = txtrfqdescription.Text.ToString();




            DataTable dt = new DataTable();
            // Lot 0 obtains a new RFQ id and keeps it in Session so every later lot of the same
            // submit shares it.
            if (i == 0)
            {
                string RfqId = TP_AuctObj.GteRfqId();
                TP_AuctObj.RFQId = RfqId;
                Session["RFQId"] = RfqId;

            }
            else
            {
                // Session "RFQId" must have been set by a lot 0 call earlier in the same submit.
                TP_AuctObj.RFQId = Session["RFQId"].ToString();

            }
            // The returned table's first row carries the new AuctionId; if no row comes back, the
            // tax and value-type rows are not written, but the document step still runs.
            dt = TP_AuctObj.AuctionItemUpload();
            if (dt.Rows.Count > 0)
            {
                // Session "AuctId" is how InsertDocuments and btnSubmit_Click learn the id of the
                // record just created.
                Session["AuctId"] = dt.Rows[0]["AuctionId"].ToString();
                // Each of the four tax dropdowns writes one tax row with a fixed TaxId (10, 7, 8
                // and 9 in turn). TaxAmount is -2 for "Not Applicable", -1 for "Applicable", or
                // the typed amount for "Specific". Any other selected value writes nothing for
                // that tax.
                if (ddlGST.SelectedValue == "Not Applicable")
                {
                    TP_AuctObj.TaxId = 10;
                    TP_AuctObj.TaxAmount = -2;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlGST.SelectedValue == "Applicable")
                {
                    TP_AuctObj.TaxId = 10;
                    TP_AuctObj.TaxAmount = -1;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlGST.SelectedValue == "Specific")
                {
                    TP_AuctObj.TaxId = 10;
                    // A "Specific" choice with an empty or non-numeric amount throws here, which
                    // stops the save of this lot.
                    TP_AuctObj.TaxAmount = Convert.ToDecimal(TxtGST.Text.ToString());
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();
                }
                if (ddlCGST.SelectedValue == "Not Applicable")
                {
                    TP_AuctObj.TaxId = 7;
                    TP_AuctObj.TaxAmount = -2;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlCGST.SelectedValue == "Applicable")
                {
                    TP_AuctObj.TaxId = 7;
                    TP_AuctObj.TaxAmount = -1;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlCGST.SelectedValue == "Specific")
                {
                    TP_AuctObj.TaxId = 7;
                    TP_AuctObj.TaxAmount = Convert.ToDecimal(txtCGST.Text.ToString());
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();
                }
                if (ddlSGST.SelectedValue == "Not Applicable")
                {
                    TP_AuctObj.TaxId = 8;
                    TP_AuctObj.TaxAmount = -2;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlSGST.SelectedValue == "Applicable")
                {
                    TP_AuctObj.TaxId = 8;
                    TP_AuctObj.TaxAmount = -1;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlSGST.SelectedValue == "Specific")
                {
                    TP_AuctObj.TaxId = 8;
                    TP_AuctObj.TaxAmount = Convert.ToDecimal(txtSGST.Text.ToString());
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();
                }

                if (ddlIGST.SelectedValue == "Not Applicable")
                {
                    TP_AuctObj.TaxId = 9;
                    TP_AuctObj.TaxAmount = -2;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlIGST.SelectedValue == "Applicable")
                {
                    TP_AuctObj.TaxId = 9;
                    TP_AuctObj.TaxAmount = -1;
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();

                }
                else if (ddlIGST.SelectedValue == "Specific")
                {
                    TP_AuctObj.TaxId = 9;
                    TP_AuctObj.TaxAmount = Convert.ToDecimal(txtIGST.Text.ToString());
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.InsertTax();
                }

                //////////Reserve Price

                if (ddlReservePrice.SelectedIndex == 0 || ddlReservePrice.SelectedIndex == 1)
                {
                    // A value-type row is written only when the first or second option is chosen,
                    // and it carries that option's text; for any other option no row is written.
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlReservePrice.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();
                }
                ///Opening Price
                if (ddlOpeningPrice.SelectedIndex == 0 || ddlOpeningPrice.SelectedIndex == 1)
                {
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlOpeningPrice.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();
                }
                //Minimum Bid increment
                if (ddlMinimumBidIncrement.SelectedIndex == 0 || ddlMinimumBidIncrement.SelectedIndex == 1)
                {
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlMinimumBidIncrement.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();
                }
                //reserve Prince for dutch
                if (ddlReservePriceForDutch.SelectedIndex == 0 || ddlReservePriceForDutch.SelectedIndex == 1)
                {
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlReservePriceForDutch.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();
                }
                //opening pricefor dutch
                if (ddlOpeningPricefordutch.SelectedIndex == 0 || ddlOpeningPricefordutch.SelectedIndex == 1)
                {
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlOpeningPricefordutch.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();
                }
                //MinimumBidDecrement
                if (ddlMinimumBidDecrementforDutch.SelectedIndex == 0 || ddlMinimumBidDecrementforDutch.SelectedIndex == 1)
                {
                    TP_AuctObj.AuctId = Session["AuctId"].ToString();
                    TP_AuctObj.ValueType = ddlMinimumBidDecrementforDutch.SelectedItem.Text.ToString();
                    TP_AuctObj.InsertPercentval();

                }
            }



            // Runs even when no auction id came back, in which case it uses whatever id Session
            // held from before.
            InsertDocuments();
        }
        catch (SqlException ex)
        {
            // Both handlers rethrow with the original stack so btnSubmit_Click can turn the
            // failure into a user message.
            throw;
        }
        catch (Exception ex)
        {
            throw;
        }
    }
    /// <summary>
    /// Validates the time pickers, works out duration and per-lot opening prices, then saves one
    /// record per lot through SetPageValues. It collects each new auction id into a table, puts the
    /// ids, event, group and auction type in Session, and redirects to the thanks page. Any failure
    /// is shown as an alert and the user stays on the page.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {

            DataTable TempTable = new DataTable();
            DataColumn dc = new DataColumn("AucId");
            TempTable.Columns.Add(dc);
            // "Hours" and "Min" are the dropdowns' placeholder items, so seeing them means the
            // user has not picked a value.
            if (ddlHours.SelectedItem.Text == "Hours")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp1", "<script type='text/javascript'> alert('Select valid Hours of Tentative Time of Auction');</script>", false);
                ddlHours.Focus();
                return;
            }
            if (ddlMin.SelectedItem.Text == "Min")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp2", "<script type='text/javascript'> alert('Select valid Min of Tentative Time of Auction');</script>", false);
                ddlMin.Focus();
                return;
            }
            if (DropDownList1.SelectedItem.Text == "Hours")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp3", "<script type='text/javascript'> alert('Select valid Hours of Auction Duration');</script>", false);
                DropDownList1.Focus();
                return;
            }
            if (DropDownList2.SelectedItem.Text == "Min")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp4", "<script type='text/javascript'> alert('Select valid Min of Auction Duration');</script>", false);
                DropDownList2.Focus();
                return;
            }
            // A duration of 00 hours and 00 minutes would give an auction of zero minutes.
            if (DropDownList1.SelectedItem.Text == "00" && DropDownList2.SelectedItem.Text == "00")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp5", "<script type='text/javascript'> alert('Auction Duration Hours & Min cannot be 00');</script>", false);
                DropDownList1.Focus();
                return;

            }

            TimeDist = Convert.ToInt32(TxtTimeDist.Text.ToString());
            StartMin = Convert.ToInt32(ddlMin.SelectedItem.Text);
            StartHour = Convert.ToInt32(ddlHours.SelectedItem.Text);
            DurMin = Convert.ToInt32(DropDownList2.SelectedItem.Text);
            DurHour = Convert.ToInt32(DropDownList1.SelectedItem.Text);
            // Duration in minutes, for example 1 hour and 45 minutes gives 105.
            Durationtime = Convert.ToInt32((DurHour * 60) + DurMin);
            // The starting opening price for the stepped-price loop; a non-numeric entry throws a
            // FormatException here.
            OpeningPrice = Convert.ToDecimal(txtOpeningPriceForDutch.Text);


            BusinessLayer.BLAuctionItemDetails TP_AuctObj = new BusinessLayer.BLAuctionItemDetails();


            // With a lot count the loop saves several records; without one a single record is
            // saved as lot 0.
            if (txtLots.Text != "")
            {
                // The bound is inclusive, so a lot count of 3 saves four records, numbered 0 to 3.
                for (int i = 0; i <= Convert.ToInt32(txtLots.Text); i++)
                {
                    if (rblAuctionType.SelectedItem.Text == "Dutch Auction")
                    {
                        // Dutch steps go up by the decrement while the price is below the reserve.
                        // With opening 1000, decrement 100, reserve 1300 and 3 lots, the prices
                        // are 1000, 1100, 1200 and 1300. Once the price is not below the reserve,
                        // or equals the decrement, it is set to the reserve.
                        if (OpeningPrice < Convert.ToDecimal(txtReservePriceforDutch.Text) && OpeningPrice != Convert.ToDecimal(txtMinimumBidDecrementForDutch.Text))
                        {
                            if (i != 0)
                            {
                                OpeningPrice = OpeningPrice + Convert.ToDecimal(txtMinimumBidDecrementForDutch.Text);
                            }
                            else
                            {
                                OpeningPrice = Convert.ToDecimal(txtOpeningPriceForDutch.Text);
                            }
                        }
                        else
                        {
                            // Every lot after the price has reached the reserve is saved at the
                            // reserve value.
                            OpeningPrice = Convert.ToDecimal(txtReservePriceforDutch.Text);
                        }
                    }
                    else if (rblAuctionType.SelectedItem.Text == "RA Japanese")
                    {
                        // RA Japanese steps go down by the decrement under the same test. With
                        // opening 1000, decrement 100 and reserve 5000, the lots get 1000, 900,
                        // 800 and so on, until the price equals the decrement; the next lot then
                        // takes the reserve.
                        if (OpeningPrice < Convert.ToDecimal(txtReservePriceforDutch.Text) && OpeningPrice != Convert.ToDecimal(txtMinimumBidDecrementForDutch.Text))
                        {
                            if (i != 0)
                            {
                                OpeningPrice = OpeningPrice - Convert.ToDecimal(txtMinimumBidDecrementForDutch.Text);
                            }
                            else
                            {
                                OpeningPrice = Convert.ToDecimal(txtOpeningPriceForDutch.Text);
                            }
                        }
                        else
                        {
                            OpeningPrice = Convert.ToDecimal(txtReservePriceforDutch.Text);
                        }
                    }
                    // Must run before the next line, because it sets Session "AuctId" to the
                    // record just created.
                    SetPageValues(i);

                    DataRow dr = TempTable.NewRow();
                    TempTable.Rows.Add(dr);

                    // Row i is the row just added, since exactly one row is added per pass; it
                    // holds that lot's auction id.
                    TempTable.Rows[i]["Aucid"] = Session["AuctId"].ToString();
                }
            }
            else
            {
                // With no lot count the page fields still hold the typed opening price, so the
                // single record gets the unstepped value.
                SetPageValues(0);


            }

            // Holds the id of the last record saved. With no lot count, TempTable stays empty and
            // this is the only id passed on.
            Session["Singleauction"] = Session["AuctId"].ToString();
            string eventGrpId = Convert.ToString(Session["PurchasingGroupId"]);
            System.Web.HttpContext.Current.Session["PurchasingGroupId"] = eventGrpId;
            string eventId = Convert.ToString(Request.QueryString["EventId"]);
            System.Web.HttpContext.Current.Session["EventID"] = eventId;

            System.Web.HttpContext.Current.Session["AucType"] = Convert.ToInt32(rblAuctionType.SelectedValue);

            // The per-lot id table is handed to the thanks page through Session.
            Session["dtAuc"] = TempTable;
            // Response.Redirect ends the request by throwing ThreadAbortException, which the catch
            // below recognises so it does not show a failure alert.
            Response.Redirect("AuctionItemDetailsThanks.aspx");
        }
        catch (Exception ex)
        {

            // A FormatException from any numeric conversion carries this exact message, so it is
            // shown as a numeric-value error; the match is on the message text, not on the
            // exception type.
            if (ex.Message.ToString() == "Input string was not in a correct format.")
            {

                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid amount should be numeric value');</script>", false);

            }
            else if (!(ex is System.Threading.ThreadAbortException))
            {
                // Every other failure except the redirect's abort gets a generic save-failed
                // alert.
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction could not be saved. Please try again.');</script>", false);
            }

        }

    }
    /// <summary>
    /// Goes back from preview to edit mode; nothing is saved.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        txtBack();
    }
    /// <summary>
    /// Checks the standard opening price and bid step before entering preview, so Submit only
    /// appears for values that parse and make sense.
    /// </summary>
    protected void btnPreview_Click(object sender, EventArgs e)
    {

        //check for bid incremental value which should not be greater than or equal to openingprice
        decimal bidIncrement, openingPrice;
        // TryParse is used here so that bad input gives an alert instead of an exception; both
        // boxes must parse.
        if (!decimal.TryParse(txtMinimumBidIncrement.Text.Trim(), out bidIncrement) || !decimal.TryParse(txtOpeningPrice.Text.Trim(), out openingPrice))
        {
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid amount should be numeric value');</script>", false);
            return;
        }
        // Equal values are rejected too. For example, opening 100 with step 100 fails, and opening
        // 100 with step 99 passes. The message says decrement although the box checked is the
        // standard increment.
        if (bidIncrement >= openingPrice)
        {
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement must be less than Opening price');</script>", false);
            txtMinimumBidIncrement.Text = "";
            txtMinimumBidIncrement.Focus();
            return;
        }

        // Preview mode is entered only when compareDates returns true.
        if (compareDates() == true)
        {
            txtPreview();
        }

    }
    /// <summary>
    /// Shows the price rows for the chosen auction type and fills both price sets with starting
    /// values. The hidden set keeps numbers so that SetPageValues, which converts both sets, does
    /// not throw.
    /// </summary>
    protected void rblAuctionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rblAuctionType.SelectedItem.Text == "Dutch Auction" || rblAuctionType.SelectedItem.Text == "RA Japanese")
        {
            // R1 to R3 and R7 are shown for stepped auctions, and R4 to R6 for the rest.
            R1.Visible = true;
            R2.Visible = true;
            R3.Visible = true;
            R4.Visible = false;
            R5.Visible = false;
            R6.Visible = false;
            R7.Visible = true;

            // Copies the stepped-auction opening price before that box is reset below, so the
            // standard box receives the value it held before this change.
            txtOpeningPrice.Text = txtOpeningPriceForDutch.Text;
            txtMinimumBidIncrement.Text = "1";
            txtReservePrice.Text = "1";
            txtOpeningPriceForDutch.Text = "1000";
            txtMinimumBidDecrementForDutch.Text = "100";
            txtReservePriceforDutch.Text = "99999999999999";



        }
        else
        {
            R1.Visible = false;
            R2.Visible = false;
            R3.Visible = false;
            R4.Visible = true;
            R5.Visible = true;
            R6.Visible = true;
            R7.Visible = false;
            // The stepped-auction boxes are set to "0" while hidden; SetPageValues still converts
            // them, and with "0" they convert without error.
            txtOpeningPriceForDutch.Text = "0";
            txtMinimumBidDecrementForDutch.Text = "0";
            txtReservePriceforDutch.Text = "0";


            txtOpeningPrice.Text = "1000";
            txtMinimumBidIncrement.Text = "100";
            txtReservePrice.Text = "100";
        }
    }
    /// <summary>
    /// Shows the GST amount box only for "Specific", the only choice for which SetPageValues reads
    /// a typed amount.
    /// </summary>
    protected void ddlGST_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlGST.SelectedValue == "Specific")
        {
            TxtGST.Visible = true;
        }
        else
        {
            TxtGST.Visible = false;
        }
    }
    /// <summary>
    /// Shows the CGST amount box only for "Specific", the only choice whose amount SetPageValues
    /// reads.
    /// </summary>
    protected void ddlCGST_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlCGST.SelectedValue == "Specific")
        {
            txtCGST.Visible = true;
        }
        else
        {
            txtCGST.Visible = false;
        }
    }
    /// <summary>
    /// Shows the SGST amount box only for "Specific", the only choice whose amount SetPageValues
    /// reads.
    /// </summary>
    protected void ddlSGST_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlSGST.SelectedValue == "Specific")
        {
            txtSGST.Visible = true;
        }
        else
        {
            txtSGST.Visible = false;
        }
    }
    /// <summary>
    /// Shows the IGST amount box only for "Specific", the only choice whose amount SetPageValues
    /// reads.
    /// </summary>
    protected void ddlIGST_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlIGST.SelectedValue == "Specific")
        {
            txtIGST.Visible = true;
        }
        else
        {
            txtIGST.Visible = false;
        }
    }
}
