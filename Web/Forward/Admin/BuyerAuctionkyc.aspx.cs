/*
 * Records and edits buyer auction entries keyed by an RFQ ID, and only for sessions that hold an
 * adminid. Every database call goes through BusinessLayer.UserLoginn, which is used as a
 * set-properties-then-call object. The entry form fills in steps: an event loads the RFQ list, an
 * RFQ loads its category and location lists, and the details button can prefill prices. Submit
 * sends the form to the insert method, the grid's edit row sends its controls to the update
 * method, and an Excel upload inserts or updates each row depending on a count lookup. The grid is
 * always bound through bindgridtable, which applies an RFQ filter kept in ViewState; both export
 * buttons ignore that filter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_BuyerAuctionkyc : System.Web.UI.Page
{
    /// <summary>
    /// Shared by most handlers as a parameter holder: a handler sets the properties a call needs
    /// (rfqid, Quantity, Buyerid and so on) and then calls the method that reads them, so
    /// set-then-call order matters. The page object is rebuilt on every request, so values set here
    /// do not carry over between postbacks. PopulateCategory, PopulateLocation, the grid helpers
    /// and the upload loop create their own instances instead of using this one.
    /// </summary>
    BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();

    /// <summary>
    /// The session check runs before any binding, so a request without adminid never touches the
    /// database. Lists and the grid are bound only on the first load. Later postbacks restore them
    /// from ViewState, and rebinding here would wipe the user's selections before the event
    /// handlers read them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // Only the event list, buyers, fixed lists and grid are filled here. The RFQ list
            // stays empty until an event is confirmed through btneventsubmit_Click, and category
            // and location wait for an RFQ.
            BindEventID();
            bindbuyername();
            BindStaticDropdowns();
            // On first load SelectedRFQID is null, so this shows every row from getgriddataall.
            bindgridtable();

        }
    }

    protected void BindEventID()
    {
        // A display column is added so both parts show in one item. For example, EventId 12 with
        // description "Steel" appears as "12 - Steel", while the item value stays the bare EventId
        // "12".
        DataTable dtyear = ulogin.GetEventData();
        if (dtyear != null && dtyear.Rows.Count > 0)
        {
            dtyear.Columns.Add("Event_Description", typeof(string));

            foreach (DataRow row in dtyear.Rows)
            {
                row["Event_Description"] = row["EventId"].ToString() + " - " + row["EventDescription"].ToString();
            }

            ddleventid.DataSource = dtyear;
            ddleventid.DataTextField = "Event_Description"; // Now shows both Event ID and Description
            ddleventid.DataValueField = "EventId";
            ddleventid.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the whole item
            // list; inserting it earlier would lose it.
            ddleventid.Items.Insert(0, new ListItem("--Select Event ID--", ""));
        }
        else
        {
            // The list is cleared first so items from an earlier binding do not sit beside the
            // "not found" message.
            ddleventid.Items.Clear();
            ddleventid.Items.Insert(0, new ListItem("--No Event ID Found--", ""));
        }
    }

    /// <summary>
    /// Fills the RFQ list for the event chosen in ddleventid. The event ID is passed in
    /// ulogin.rfqid, the property set before getauctionrfqs is called. Each item's value is the
    /// bare RFQId, which the submit, details and calculate handlers read back from the list.
    /// </summary>
    protected void bindrfqdetails()
    {
        ulogin.rfqid = ddleventid.SelectedValue;
        DataTable dtRFQ = ulogin.getauctionrfqs();

        if (dtRFQ != null && dtRFQ.Rows.Count > 0)
        {
            dtRFQ.Columns.Add("DisplayText", typeof(string));

            foreach (DataRow row in dtRFQ.Rows)
            {
                // Same pattern as the event list: RFQId "R100" with description "Pipes" shows as
                // "R100 - Pipes" and keeps "R100" as its value.
                row["DisplayText"] = row["RFQId"].ToString() + " - " + row["Rfqdescription"].ToString();
            }

            ddlrfq.DataSource = dtRFQ;
            ddlrfq.DataTextField = "DisplayText";  // Shows both RFQId and Description
            ddlrfq.DataValueField = "RFQId";
            ddlrfq.DataBind();

            ddlrfq.Items.Insert(0, new ListItem("--Select RFQ--", ""));
        }
        else
        {
            ddlrfq.Items.Clear();
            ddlrfq.Items.Insert(0, new ListItem("--No RFQ found--", ""));
        }
    }

    /// <summary>
    /// Buyer items carry srno as their value. btnSubmit_Click converts that value to an int buyer
    /// ID, and the grid rows later match their stored buyerid against the same srno values.
    /// </summary>
    protected void bindbuyername()
    {

        DataTable buyeridandname = ulogin.getbuyerdatainfo();

        if (buyeridandname != null && buyeridandname.Rows.Count > 0)
        {
            ddlbuyername.DataSource = buyeridandname;
            ddlbuyername.DataTextField = "buyername";
            ddlbuyername.DataValueField = "srno";
            ddlbuyername.DataBind();
            ddlbuyername.Items.Insert(0, new ListItem("--Select Buyer--", ""));
        }
        else
        {
            ddlbuyername.Items.Clear();
            ddlbuyername.Items.Insert(0, new ListItem("No Buyer found", ""));
        }
    }

    /// <summary>
    /// Reads every form field first, then validates in a fixed order: RFQ, price status, category,
    /// year, month, vendor count. Each failed check registers an alert and returns before anything
    /// is saved. Values that pass are copied onto ulogin and inserted as one new record. The grid
    /// is then rebound so the row appears, and the form is reset.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int nuvenderCount = 0;
        string rfqtext = txtrfq.Text.Trim();
        string rfqddl = ddlrfq.SelectedValue.Trim();
        int buyerId = 0;
        string buyerText = string.Empty;
        // When the buyer placeholder with value "" is selected, buyerId stays 0 and buyerText
        // stays empty. No later check rejects this, so the save goes ahead with Buyerid 0.
        if (!string.IsNullOrEmpty(ddlbuyername.SelectedValue))
        {
            buyerId = Convert.ToInt32(ddlbuyername.SelectedValue);
            buyerText = ddlbuyername.SelectedItem.Text;
        }
        string buyerid = buyerId.ToString();
        string gstno = txtgst.Text.Trim();
        string location = ddllocation.SelectedValue;
        string prnno = txtprnnu.Text.Trim();
        string prestatus = ddlpricestatus.SelectedValue;
        string Radecision = ddlradecision.SelectedValue;
        string poaproval = txtpoapproval.Text.Trim();
        string status = ddlstatus.SelectedValue;
        string quantity = txtqty.Text.Trim();
        string vendercount = txtvender.Text.Trim();
        string cenral = ddllocalcentral.SelectedValue;
        string remark = txtrmk.Text;
        string inv = txtinvoice.Text;


        decimal precruent;
        decimal synisecr;
        decimal postra;
        decimal percentsave;
        decimal llp;
        decimal tenure;
        decimal sbp;


        // TryParse leaves 0 when the text is empty or not a number, so "" or "12x" becomes 0
        // rather than an error. Each value is later passed to ulogin as text through ToString, so
        // "1500.50" goes on as "1500.50" and a blank box goes on as "0".
        decimal.TryParse(txtranegoprice.Text.Trim(), out precruent);
        decimal.TryParse(txtsynisecharges.Text.Trim(), out synisecr);
        decimal.TryParse(txtpostra.Text.Trim(), out postra);
        decimal.TryParse(txtpercentage.Text.Trim(), out percentsave);
        decimal.TryParse(txtllp.Text.Trim(), out llp);
        decimal.TryParse(txttenure.Text.Trim(), out tenure);
        decimal.TryParse(txtsbp.Text.Trim(), out sbp);

        int Categoryid;
        // The category placeholder has value "", which fails to parse and leaves Categoryid 0; the
        // category check below rejects that.
        int.TryParse(ddlCategory.SelectedValue, out Categoryid);


        // An RFQ ID must come from the text box or the dropdown. If both have a value, the text
        // box wins: with "R100" typed and "R200" selected, "R100" is saved.
        if (string.IsNullOrEmpty(rfqtext) && string.IsNullOrEmpty(rfqddl))
        {
            ClientScript.RegisterStartupScript(GetType(), "InvalidRFQ", "alert('Enter RFQ ID or select from dropdown.');", true);
            return;
        }

        string selectedRFQId = !string.IsNullOrEmpty(rfqtext) ? rfqtext : rfqddl;
        if (!string.IsNullOrEmpty(rfqtext))
        {
            selectedRFQId = rfqtext;
        }

        // The price status placeholder added by BindStaticDropdowns has value "", so an empty
        // value means nothing was chosen; "0" is rejected as well.
        if (string.IsNullOrEmpty(ddlpricestatus.SelectedValue) || ddlpricestatus.SelectedValue == "0")
        {
            ClientScript.RegisterStartupScript(GetType(), "Validation",
            "alert('Please select Price Status');", true);
            ddlpricestatus.Focus();
            return;
        }

        if (ddlCategory.SelectedValue == "0" || Categoryid == 0)
        {
            ClientScript.RegisterStartupScript(GetType(), "Validation", "alert('Please select Category');", true);
            ddlCategory.Focus();
            return;
        }

        if (ddlyear.SelectedValue == "0")
        {
            ClientScript.RegisterStartupScript(GetType(), "Validation", "alert('Please select Year');", true);
            ddlyear.Focus();
            return;
        }

        if (ddlmonth.SelectedValue == "0")
        {
            ClientScript.RegisterStartupScript(GetType(), "Validation", "alert('Please select Month');", true);
            ddlmonth.Focus();
            return;
        }

        // An empty vendor count is allowed and saved as 0. Text that is not a whole number, such
        // as "5a" or "3.5", stops the save with an alert.
        if (!string.IsNullOrEmpty(vendercount))
        {
            if (!int.TryParse(vendercount, out nuvenderCount))
            {
                ClientScript.RegisterStartupScript(GetType(), "InvalidVendorCount", "alert('Please enter a valid number for Vendor Count');", true);
                txtvender.Focus();
                return;
            }
        }
        else
        {
            nuvenderCount = 0;
        }
        // Convert.ToInt32 throws on non-numeric text, so these two lines rely on the year and
        // month lists holding numeric values for every choice that passes the "0" checks above.
        int moth = Convert.ToInt32(ddlmonth.SelectedValue);
        int year = Convert.ToInt32(ddlyear.SelectedValue);

        // Assign to Business Layer for insertion
        ulogin.rfqid = selectedRFQId;
        // buyerid is just buyerId written as text, so this gives back the same number, or 0 when
        // no buyer was chosen.
        ulogin.Buyerid = Convert.ToInt32(buyerid);
        ulogin.gst = gstno;
        ulogin.location = location;
        ulogin.prnnu = prnno;
        ulogin.pricestatus = prestatus;
        ulogin.preranegprice = precruent.ToString();
        ulogin.radecision = Radecision;
        ulogin.synisechr = synisecr.ToString();
        ulogin.poapproval = poaproval;
        ulogin.status = status;
        ulogin.Quantity = quantity;
        ulogin.NuNewBidder = nuvenderCount;
        ulogin.CentralLocal = cenral;
        ulogin.POSTRA = postra.ToString();
        ulogin.PERCENTAGE = percentsave.ToString();
        ulogin.Catgoryid = Categoryid;
        ulogin.Yearid = year;
        ulogin.Monthid = moth;
        ulogin.LLP = llp.ToString();
        ulogin.Tenure = tenure.ToString();
        ulogin.SBP = sbp.ToString();
        ulogin.REMARK = remark;
        ulogin.Invoice = inv;

        // The insert reads all the properties set above, so every one of them has to be assigned
        // before this call.
        ulogin.insertbuyerauctiondata();

        // The alert is registered before the grid rebinds and the form clears. It runs in the
        // browser once the refreshed page loads.
        ClientScript.RegisterStartupScript(GetType(), "Message", "alert('Details Saved Successfully');", true);
        bindgridtable();
        ClearForm();
    }


    /// <summary>
    /// The delete button only resets the entry form and does not touch any stored record.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        ClearForm();
    }
    /// <summary>
    /// Sets each dropdown back to its first item instead of clearing it, so the lists keep their
    /// options for the next entry. ClearSelections, by contrast, empties most of the item lists.
    /// </summary>
    private void ClearForm()
    {
        txtrfq.Text = "";
        ResetDropDown(ddlrfq);
        ResetDropDown(ddlbuyername);
        ResetDropDown(ddllocation); 
        ResetDropDown(ddlpricestatus);
        ResetDropDown(ddlradecision); 
        ResetDropDown(ddlstatus);
        ResetDropDown(ddlCategory);
        ResetDropDown(ddllocalcentral);
        ResetDropDown(ddlyear); 
        ResetDropDown(ddlmonth);
        txtpercentage.Text = ""; txtgst.Text = ""; txtpostra.Text = ""; txtprnnu.Text = ""; txtranegoprice.Text = ""; txtsynisecharges.Text = "";
        txtpoapproval.Text = ""; txtvender.Text = ""; txtqty.Text = ""; txtllp.Text = ""; txttenure.Text = ""; txtrmk.Text = ""; txtsbp.Text = ""; txtinvoice.Text = "";
    }

    /// <summary>
    /// Does nothing for an empty list. Otherwise it selects index 0, which is the placeholder
    /// wherever one was inserted first.
    /// </summary>
    private void ResetDropDown(DropDownList ddl)
    {
        if (ddl != null && ddl.Items.Count > 0)
            ddl.SelectedIndex = 0; // Resets to first item (e.g., "Select Location")
    }

    /// <summary>
    /// The single entry point for grid binding; editing, updating, cancelling, paging, submit and
    /// upload all call it. Because the RFQ filter lives in ViewState through SelectedRFQID, a
    /// search result stays filtered across those postbacks until the search box is submitted empty.
    /// </summary>
    protected void bindgridtable()
    {
        if (!string.IsNullOrEmpty(SelectedRFQID))
        {
            BindGridByRFQ(SelectedRFQID);
        }
        else
        {
            DataTable dt = ulogin.getgriddataall();
            grvrfqdata.DataSource = dt;
            grvrfqdata.DataBind();
        }
    }

    /// <summary>
    /// EditIndex has to be set before rebinding. The grid then renders that row with its edit
    /// controls, and grvrfqdata_RowDataBound fills their lists during the bind.
    /// </summary>
    protected void grvrfqdata_RowEditing(object sender, GridViewEditEventArgs e)
    {

        grvrfqdata.EditIndex = e.NewEditIndex;
        bindgridtable();


    }
    /// <summary>
    /// Handles the delete event by showing a message only. No data is removed and the grid is not
    /// rebound.
    /// </summary>
    protected void grvrfqdata_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        System.Web.UI.ScriptManager.RegisterStartupScript(
            this,
            this.GetType(),
            "alertIT",
            "alert('You are not allowed to delete this record. Please contact IT team.');",
            true
        );
    }

    /// <summary>
    /// Reads the edited values from the controls of the row being edited, found by ID. The ?. and
    /// ?? operators turn a missing control into "" instead of an exception. A category is required;
    /// the other fields go through as entered. The values are copied onto ulogin, the update runs,
    /// and the grid leaves edit mode.
    /// </summary>
    protected void grvrfqdata_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            GridViewRow row = grvrfqdata.Rows[e.RowIndex];
            // The row's srno comes from the grid's DataKeys, which identifies which record the
            // update changes.
            int srno = Convert.ToInt32(grvrfqdata.DataKeys[e.RowIndex].Value);
            // The RFQ ID is read from the text of cell 1, so this depends on the column order. If
            // the grid's columns are moved, a different value is read here.
            string rfqid = grvrfqdata.Rows[e.RowIndex].Cells[1].Text.Trim();


            TextBox txtGstNo = (TextBox)row.FindControl("txtGstNo");
            DropDownList ddllocation = (DropDownList)row.FindControl("ddllocations");
            TextBox txtPrNo = (TextBox)row.FindControl("txtPrNo");
            DropDownList ddlpricestatus1 = (DropDownList)row.FindControl("ddlPriceStatus");
            TextBox txtPreRenego = (TextBox)row.FindControl("txtPreRenego");
            DropDownList ddlRaDecision = (DropDownList)row.FindControl("ddlRaDecision");
            TextBox txtZenleno = (TextBox)row.FindControl("txtZenleno");
            TextBox txtPOApproval = (TextBox)row.FindControl("txtPOApproval");
            DropDownList ddlGridStatus = (DropDownList)row.FindControl("ddlGridStatus");
            TextBox txtGridQty = (TextBox)row.FindControl("txtGridQty");
            TextBox txttbxcount = (TextBox)row.FindControl("txtvendorCount");
            DropDownList ddlBuyerId = (DropDownList)row.FindControl("ddlBuyerId");
            TextBox txtpostra = (TextBox)row.FindControl("txtpostra12");
            DropDownList ddlcentrallocal = (DropDownList)row.FindControl("ddlcentrallocal");
            TextBox txtpercentage = (TextBox)row.FindControl("txtpercentage1");
            DropDownList ddlyear1 = (DropDownList)row.FindControl("ddlYear");
            DropDownList ddlmonth1 = (DropDownList)row.FindControl("ddlmonth");
            TextBox txtllp1 = (TextBox)row.FindControl("txtllp1");
            DropDownList ddlcategory1 = (DropDownList)row.FindControl("ddlcatgory");
            TextBox txttenure1 = (TextBox)row.FindControl("txttenure1");
            TextBox txtsbp1 = (TextBox)row.FindControl("txtsbp1");
            TextBox txtremark1 = (TextBox)row.FindControl("txtremark1");
            TextBox txtinvson = (TextBox)row.FindControl("txtinvoices1");

            // newBuyerId stays 0 when the buyer list is missing or its placeholder is selected.
            int newBuyerId = 0;
            if (ddlBuyerId != null && !string.IsNullOrEmpty(ddlBuyerId.SelectedValue))
                int.TryParse(ddlBuyerId.SelectedValue, out newBuyerId);

            // Get values safely
            string newGstNo = txtGstNo?.Text?.Trim() ?? "";
            string newLocation = ddllocation?.SelectedValue ?? "";
            string newPrNo = txtPrNo?.Text?.Trim() ?? "";
            string newPriceStatus = ddlpricestatus1?.SelectedValue ?? "";
            string newRaDecision = ddlRaDecision?.SelectedValue ?? "";
            string newZenleno = txtZenleno?.Text?.Trim() ?? "";
            string newPreRenego = txtPreRenego?.Text?.Trim() ?? "";
            string newPoapproval = txtPOApproval?.Text?.Trim() ?? "";
            string newstatus1 = ddlGridStatus?.SelectedValue ?? "";
            string newQuantity = txtGridQty?.Text?.Trim() ?? "";
            string newVendorCount = txttbxcount?.Text?.Trim() ?? "";
            string popstra = txtpostra?.Text?.Trim() ?? "";
            string cenncld=ddlcentrallocal?.SelectedValue??"";
            string perncnt = txtpercentage?.Text?.Trim() ?? "";
            string catgorydd1 =ddlcategory1?.SelectedValue ?? "";
            string monday1 = ddlmonth1?.SelectedValue ?? "";
            string year11 = ddlyear1?.SelectedValue ?? "";
            string lpp11 = txtllp1?.Text?.Trim() ?? "";
            string tenure10 = txttenure1?.Text?.Trim() ?? "";
            string sbp10 = txtsbp1?.Text?.Trim() ?? "";
            string remark10 = txtremark1?.Text ?? "";
            string invoicenu10 = txtinvson?.Text ?? "";
            // Returning here leaves EditIndex unchanged, so the row stays in edit mode with the
            // user's input while the alert shows.
            if (string.IsNullOrEmpty(catgorydd1))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "alert",
                    "alert('Please select a category');", true);
                return;
            }


            ulogin.SRNO = srno;
            ulogin.rfqid = rfqid;
            ulogin.Buyerid = newBuyerId;
            ulogin.gst = newGstNo;
            ulogin.location = newLocation;
            ulogin.prnnu = newPrNo;
            ulogin.pricestatus = newPriceStatus;
            // Unlike btnSubmit_Click, the price, charge and percentage fields here are passed as
            // typed. They are not parsed, so "1,500" reaches the update unchanged.
            ulogin.preranegprice = newPreRenego;
            ulogin.radecision = newRaDecision;
            ulogin.synisechr = newZenleno;
            ulogin.poapproval = newPoapproval;
            ulogin.status = newstatus1;
            ulogin.Quantity = newQuantity;
            ulogin.POSTRA = popstra;
            ulogin.CentralLocal = cenncld;
            ulogin.PERCENTAGE = perncnt;
            ulogin.SBP = sbp10;
            ulogin.REMARK = remark10;
            ulogin.Invoice = invoicenu10;


            // Unlike the submit form, a vendor count that is not a whole number becomes 0 silently
            // instead of raising an alert.
            int vendorCount = 0;
            int.TryParse(newVendorCount, out vendorCount);
            ulogin.NuNewBidder = vendorCount;
            // This cannot see an empty string because of the check above; the value comes from the
            // MainCatId values bound into the row's category list.
            ulogin.Catgoryid = Convert.ToInt32(catgorydd1);

            int monthid = 0;
            // A placeholder ("") or non-numeric month or year is sent as 0 instead of throwing.
            if (!string.IsNullOrEmpty(monday1) && IsNumeric(monday1))
                monthid = Convert.ToInt32(monday1);
            ulogin.Monthid = monthid;

            int yearid = 0;
            if (!string.IsNullOrEmpty(year11) && IsNumeric(year11))
                yearid = Convert.ToInt32(year11);
            ulogin.Yearid = yearid;
            ulogin.LLP = lpp11;
            ulogin.Tenure = tenure10;
            // Execute update
            ulogin.UpdateBuyerRfqsdata();

            // EditIndex is reset before rebinding so the row renders as read-only with the saved
            // values.
            grvrfqdata.EditIndex = -1;
            bindgridtable();

            ScriptManager.RegisterStartupScript(this, this.GetType(), "updateSuccess", "alert('Record updated successfully.');", true);
        }
        catch (Exception ex)
        {
            // Single quotes in the message are escaped so the text stays inside the JavaScript
            // string; "can't" becomes "can\'t" and the alert still runs.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "updateFail", "alert('Update failed: " + ex.Message.Replace("'", "\\'") + "');", true);
        }



    }


    /// <summary>
    /// Runs once for each data row while the grid binds. For each dropdown that exists in the row,
    /// it rebuilds the items and selects the row's stored value with FindByValue. A stored value
    /// missing from the list leaves the placeholder selected. In display mode the edit controls are
    /// absent, so the null checks skip them and only the category label is filled.
    /// </summary>
    protected void grvrfqdata_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            object dataItem = e.Row.DataItem;

            // -------Buyer ID Dropdown
            DropDownList ddlBuyerId = (DropDownList)e.Row.FindControl("ddlBuyerId");
            if (ddlBuyerId != null)
            {
                ddlBuyerId.Items.Clear();
                // GetBuyerList queries the buyer data again, once for each row that contains this
                // dropdown.
                ddlBuyerId.DataSource = GetBuyerList(); // returns DataTable with srno & buyername
                ddlBuyerId.DataTextField = "buyername";
                ddlBuyerId.DataValueField = "srno";
                ddlBuyerId.DataBind();
                ddlBuyerId.Items.Insert(0, new ListItem("--Select Buyer--", ""));

                // The stored buyerid is compared as text with the srno values, so a stored 7
                // selects the item whose value is "7".
                string selectedBuyerId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "buyerid"));
                var item = ddlBuyerId.Items.FindByValue(selectedBuyerId);
                if (item != null)
                    item.Selected = true;
            }

            // -------Price Status Dropdown
            DropDownList ddlPriceStatus = (DropDownList)e.Row.FindControl("ddlPriceStatus");
            if (ddlPriceStatus != null)
            {
                ddlPriceStatus.Items.Clear();
                ddlPriceStatus.Items.Add(new ListItem("--Select--", ""));
                ddlPriceStatus.Items.Add(new ListItem("Negotiated", "Negotiated"));
                ddlPriceStatus.Items.Add(new ListItem("Non Negotiated", "Non Negotiated"));

                string pricestatus = Convert.ToString(DataBinder.Eval(dataItem, "pricestatus"));
                var priceItem = ddlPriceStatus.Items.FindByValue(pricestatus);
                if (priceItem != null)
                    priceItem.Selected = true;
            }

            // -------RA Decision Dropdown
            DropDownList ddlRaDecision = (DropDownList)e.Row.FindControl("ddlRaDecision");
            if (ddlRaDecision != null)
            {
                ddlRaDecision.Items.Clear();
                ddlRaDecision.Items.Add(new ListItem("--Select--", ""));
                ddlRaDecision.Items.Add(new ListItem("Success", "Success"));
                ddlRaDecision.Items.Add(new ListItem("Not Success", "Not Success"));

                string raDecision = Convert.ToString(DataBinder.Eval(dataItem, "radecision"));
                var raItem = ddlRaDecision.Items.FindByValue(raDecision);
                if (raItem != null) raItem.Selected = true;
            }
            // -------CentalLocal Dropdown
            DropDownList ddlcentrallocal = (DropDownList)e.Row.FindControl("ddlcentrallocal");
            if (ddlcentrallocal != null)
            {
                ddlcentrallocal.Items.Clear();
                ddlcentrallocal.Items.Add(new ListItem("--Select--", ""));
                ddlcentrallocal.Items.Add(new ListItem("Local", "Local"));
                ddlcentrallocal.Items.Add(new ListItem("Central", "Central"));
                string cenm = Convert.ToString(DataBinder.Eval(dataItem, "centrallocal"));
                var cennl = ddlcentrallocal.Items.FindByValue(cenm);
                if (cennl != null) cennl.Selected = true;

            }

            // -------Status Dropdown
            DropDownList ddlGridStatus = (DropDownList)e.Row.FindControl("ddlGridStatus");
            // Only selects the stored status; the items already present in this control are used
            // as they are.
            if (ddlGridStatus != null)
            {
                string statusValue = Convert.ToString(DataBinder.Eval(dataItem, "status"));
                var statusItem = ddlGridStatus.Items.FindByValue(statusValue);
                if (statusItem != null)
                    statusItem.Selected = true;
            }

            // -------Month Dropdown
            DropDownList ddlmonth = (DropDownList)e.Row.FindControl("ddlmonth");
            if (ddlmonth != null)
            {
                ddlmonth.Items.Clear();
                ddlmonth.Items.Insert(0, new ListItem("--Select--", ""));
                string[] months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
                for (int i = 0; i < months.Length; i++)
                {
                    // Month values are "1" to "12", matching the numeric monthid stored for each
                    // row. For example, monthid 3 selects "March".
                    ddlmonth.Items.Add(new ListItem(months[i], (i + 1).ToString()));
                }

                string monthid = Convert.ToString(DataBinder.Eval(dataItem, "monthid"));
                var monthItem = ddlmonth.Items.FindByValue(monthid);
                if (monthItem != null)
                    monthItem.Selected = true;
            }

            // -------Year Dropdown
            DropDownList ddlYear = (DropDownList)e.Row.FindControl("ddlYear");
            if (ddlYear != null)
            {
                ddlYear.Items.Clear();
                ddlYear.Items.Insert(0, new ListItem("--Select--", ""));
                // Lists the seven years 2025 to 2031. A stored year outside that range leaves the
                // placeholder selected, so saving that row unchanged sends Yearid 0.
                int startYear = 2025;
                for (int i = startYear; i <= startYear + 6; i++)
                {
                    ddlYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                string yearid = Convert.ToString(DataBinder.Eval(dataItem, "yearid"));
                var yearItem = ddlYear.Items.FindByValue(yearid);
                if (yearItem != null)
                    yearItem.Selected = true;
            }

            // ------- Category Dropdown (EDIT MODE)

            string rfqId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "rfqid"));
            string selectedCategoryId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "categoryid"));
            // RowState is a set of flags; an edited alternating row is Edit combined with
            // Alternate. That is why this is a bitwise test, where a plain equality check would
            // miss alternating rows.
            if ((e.Row.RowState & DataControlRowState.Edit) > 0)
            {
                DropDownList ddlCategory = (DropDownList)e.Row.FindControl("ddlcatgory");
                if (ddlCategory != null)
                {
                    // A separate instance is used so this per-row lookup does not change rfqid on
                    // the shared ulogin.
                    BusinessLayer.UserLoginn ulogin1 = new BusinessLayer.UserLoginn();
                    ulogin1.rfqid = rfqId;
                    DataTable dt = ulogin1.GetCategoriesByRFQ();

                    ddlCategory.Items.Clear();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        ddlCategory.DataSource = dt;
                        ddlCategory.DataTextField = "MainCatDesc"; // Display Category Name
                        ddlCategory.DataValueField = "MainCatId";  // Store CategoryId in DB
                        ddlCategory.DataBind();
                    }

                    ddlCategory.Items.Insert(0, new ListItem("--Select--", ""));

                    // Set selected category
                    ListItem catItem = ddlCategory.Items.FindByValue(selectedCategoryId);
                    if (catItem != null)
                        catItem.Selected = true;
                }
            }
            else
            {
                // In display mode the category ID is turned into its name with one category query
                // for each row.
                Label lblCategoryName = (Label)e.Row.FindControl("lblCategoryName");
                if (lblCategoryName != null)
                {
                    string rfqIdr = DataBinder.Eval(e.Row.DataItem, "rfqid").ToString();
                    string categoryId = DataBinder.Eval(e.Row.DataItem, "categoryid").ToString();
                    lblCategoryName.Text = GetCategoryNameById(rfqIdr, categoryId);
                }
            }

            // ---Location Dropdown

            DropDownList ddlLocation = (DropDownList)e.Row.FindControl("ddllocations");
            // Each row's location list comes from that row's own RFQ, so rows with different RFQ
            // IDs offer different locations.
            if (ddlLocation != null)
            {
                string RFQID = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "rfqid"));
                string selected = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "location"));
                PopulateLocationForGrid(ddlLocation, RFQID, selected);

            }


            // -------Row highlight in edit mode
            if ((e.Row.RowState & DataControlRowState.Edit) > 0)
                e.Row.CssClass = "grid-edit-row";
        }
    }

    /// <summary>
    /// Resetting EditIndex to -1 and rebinding discards the user's unsaved edits in the row.
    /// </summary>
    protected void grvrfqdata_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        grvrfqdata.EditIndex = -1;   // Exit edit mode
        bindgridtable();             // Rebind data to show updated results
    }

    /// <summary>
    /// Queries the buyer data fresh on every call; nothing is cached between calls.
    /// </summary>
    private DataTable GetBuyerList()
    {
        // Pull from your database and return srno and buyername
        DataTable dt = ulogin.getbuyerdatainfo();
        return dt;
    }

    /// <summary>
    /// The new page index must be set before rebinding. Going through bindgridtable keeps any
    /// active RFQ filter while paging.
    /// </summary>
    protected void grvrfqdata_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvrfqdata.PageIndex = e.NewPageIndex;  // Navigate to the selected page
        bindgridtable();                        // Reload grid data with the new page
    }

    /// <summary>
    /// Picks the RFQ from the text box first, then the dropdown, and loads the category and
    /// location lists for it. When both are empty, the RFQ inputs and those two lists are cleared
    /// and an alert is shown.
    /// </summary>
    protected void txtrfq_TextChanged(object sender, EventArgs e)
    {
        string selectedRFQId = "";

        // Check textbox first
        if (!string.IsNullOrEmpty(txtrfq.Text.Trim()))
        {
            selectedRFQId = txtrfq.Text.Trim();
        }
        // else check dropdown
        else if (!string.IsNullOrEmpty(ddlrfq.SelectedValue))
        {
            selectedRFQId = ddlrfq.SelectedValue;
        }

        // If RFQ selected, populate category & location
        if (!string.IsNullOrEmpty(selectedRFQId))
        {
            PopulateCategory(selectedRFQId);
            PopulateLocation(selectedRFQId);
        }
        else
        {
            // Reset if nothing entered
            txtrfq.Text = "";
            ddlrfq.ClearSelection();
            ddlCategory.Items.Clear();
            ddllocation.Items.Clear();
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('RFQ Id not found.');", true);
        }
    }

    /// <summary>
    /// ClearSelections empties the fixed lists and the buyer list, so BindStaticDropdowns and
    /// bindbuyername must run after it to refill them. BindStaticDropdowns fills only empty lists,
    /// so this order is what forces a fresh fill.
    /// </summary>
    protected void ddlrfq_SelectedIndexChanged(object sender, EventArgs e)
    {
        ClearSelections();
        BindStaticDropdowns();
        bindbuyername();
        string selectedRFQId = "";

        // Priority: textbox first, then dropdown
        if (!string.IsNullOrEmpty(txtrfq.Text.Trim()))
        {
            selectedRFQId = txtrfq.Text.Trim();
        }
        else if (!string.IsNullOrEmpty(ddlrfq.SelectedValue))
        {
            selectedRFQId = ddlrfq.SelectedValue;
        }

        if (!string.IsNullOrEmpty(selectedRFQId))
        {
            PopulateCategory(selectedRFQId);
            PopulateLocation(selectedRFQId);
        }
        else
        {
            // Reset if nothing selected
            txtrfq.Text = "";
            ddlrfq.ClearSelection();
            ddlCategory.Items.Clear();
            ddllocation.Items.Clear();
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('RFQ Id not found.');", true);
        }
    }

    // Category population
    private void PopulateCategory(string rfqId)
    {
        // This local instance hides the ulogin field, so the rfqid set here does not reach the
        // shared instance.
        BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
        ulogin.rfqid = rfqId;
        DataTable dt = ulogin.GetCategoriesByRFQ();

        if (dt != null && dt.Rows.Count > 0)
        {
            // DataBind replaces the existing items, so no Clear is needed before it in this
            // branch.
            ddlCategory.DataSource = dt;
            ddlCategory.DataTextField = "MainCatDesc"; // Display name
            ddlCategory.DataValueField = "MainCatId";  // Store ID
            ddlCategory.DataBind();
            ddlCategory.Items.Insert(0, new ListItem("--Select--", ""));
        }
        else
        {
            ddlCategory.Items.Clear();
            ddlCategory.Items.Add(new ListItem("--Select--", ""));
        }
    }

    // Location population
    private void PopulateLocation(string rfqId)
    {
        // The location name is used as both text and value, so selections and saved values are
        // location names rather than IDs.
        BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
        ulogin.rfqid = rfqId;
        DataTable dt = ulogin.GetLocationsByRFQ();

        if (dt != null && dt.Rows.Count > 0)
        {
            ddllocation.DataSource = dt;
            ddllocation.DataTextField = "location"; // Display text
            ddllocation.DataValueField = "location";
            ddllocation.DataBind();

            ddllocation.Items.Insert(0, new ListItem("--Select--", ""));
        }
        else
        {
            ddllocation.Items.Clear();
            ddllocation.Items.Insert(0, new ListItem("--Select--", ""));
        }
    }
    // Dropdown populate for grid edit mode
    private void PopulateCategoryForGrid(DropDownList ddl, string rfqId, string selectedCategoryId)
    {
        BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
        ulogin.rfqid = rfqId;
        DataTable dt = ulogin.GetCategoriesByRFQ();

        ddl.Items.Clear();
        if (dt != null && dt.Rows.Count > 0)
        {
            ddl.DataSource = dt;
            ddl.DataTextField = "MainCatDesc";
            ddl.DataValueField = "MainCatId";
            ddl.DataBind();
        }
        ddl.Items.Insert(0, new ListItem("--Select--", ""));

        // The FindByValue check is needed because setting SelectedValue to a value missing from
        // the list throws an ArgumentOutOfRangeException.
        if (!string.IsNullOrEmpty(selectedCategoryId) && ddl.Items.FindByValue(selectedCategoryId) != null)
            ddl.SelectedValue = selectedCategoryId;
    }

    /// <summary>
    /// Builds a grid row's location list for an RFQ and selects the stored location when it is
    /// present. It follows the same clear, bind, placeholder, then guarded select order as the
    /// category helper.
    /// </summary>
    private void PopulateLocationForGrid(DropDownList ddl, string rfqId, string selectedLocation)
    {
        BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
        ulogin.rfqid = rfqId;
        DataTable dt = ulogin.GetLocationsByRFQ();

        ddl.Items.Clear();
        if (dt != null && dt.Rows.Count > 0)
        {
            ddl.DataSource = dt;
            ddl.DataTextField = "location";
            ddl.DataValueField = "location";
            ddl.DataBind();
        }
        ddl.Items.Insert(0, new ListItem("--Select--", ""));

        if (!string.IsNullOrEmpty(selectedLocation) && ddl.Items.FindByValue(selectedLocation) != null)
            ddl.SelectedValue = selectedLocation;
    }

    /// <summary>
    /// Turns a month number into its name for display; for example, 3 gives "March". Null,
    /// non-numeric input such as "abc", or a number outside 1 to 12 such as 13 gives "".
    /// </summary>
    protected string GetMonthName(object monthIdObj)
    {
        if (monthIdObj == null)
            return "";

        int monthId;
        if (!int.TryParse(monthIdObj.ToString(), out monthId))
            return ""; // invalid number

        if (monthId < 1 || monthId > 12)
            return ""; // out of range

        string[] monthNames = {
        "January","February","March","April","May","June",
        "July","August","September","October","November","December"
    };

        return monthNames[monthId - 1];
    }

    /// <summary>
    /// Looks up a buyer name by srno with a fresh buyer query on each call. An ID of 7 builds the
    /// filter "srno = 7" and returns that row's buyername. When nothing matches, the ID text itself
    /// is returned so something still shows.
    /// </summary>
    protected string GetBuyerName(object buyerIdObj)
    {
        if (buyerIdObj == null || buyerIdObj == DBNull.Value)
            return "";

        string buyerId = buyerIdObj.ToString();

        // Get Buyer List from database
        DataTable dt = GetBuyerList();

        if (dt != null && dt.Rows.Count > 0)
        {
            // Filter row based on srno
            DataRow[] rows = dt.Select($"srno = {buyerId}");
            if (rows.Length > 0)
            {
                return rows[0]["buyername"].ToString();
            }
        }

        // If not found, return ID itself
        return buyerId;
    }
    /// <summary>
    /// Resolves a category ID to its description using ulogin.GetCategoriesByRFQ, with whatever
    /// rfqid the shared instance last received. IDs are compared both as text and as numbers, so a
    /// stored "05" matches a list ID of 5. When nothing matches, the ID text is returned.
    /// </summary>
    protected string GetCategoryName(object categoryIdObj)
    {
        if (categoryIdObj == null || categoryIdObj == DBNull.Value)
            return "";

        string categoryId = categoryIdObj.ToString().Trim();
        if (categoryId == "")
            return "";

        // Step 1: Get category dataset
        DataTable dt = ulogin.GetCategoriesByRFQ();

        if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("MainCatId") && dt.Columns.Contains("MainCatDesc"))
        {
            // Step 2: Filter valid rows
            DataRow[] rows = dt.Select("MainCatId IS NOT NULL AND MainCatId <> 0");

            foreach (DataRow row in rows)
            {
                string sqlCatId = row["MainCatId"].ToString().Trim();

                int parsedDbCatId;
                if (int.TryParse(sqlCatId, out parsedDbCatId))
                {
                    if (sqlCatId == categoryId || parsedDbCatId == Convert.ToInt32(categoryId))
                    {
                        return row["MainCatDesc"].ToString();
                    }
                }
            }
        }

        return categoryId;
    }

    /// <summary>
    /// Checks the extension, saves the file under ExcelFile/Admin with its original name, and reads
    /// the first sheet through OLE DB. Each row is then inserted or updated according to a per-row
    /// RFQ count. A saved file with the same name is replaced. Any failure while saving, opening or
    /// processing ends in the catch with an alert; rows already written before the failure stay
    /// written.
    /// </summary>
    protected void upload_Click(object sender, EventArgs e)
    {
        if (!fileUploadExcel.HasFile)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "nofile",
                "alert('Please select an Excel file.');", true);
            return;
        }

        string fileName = Path.GetFileName(fileUploadExcel.FileName);
        string ext = Path.GetExtension(fileName).ToLower();

        if (ext != ".xls" && ext != ".xlsx")
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "invalidfile",
                "alert('Only Excel files (.xls, .xlsx) are allowed.');", true);
            return;
        }

        // Save folder
        string folderPath = Server.MapPath("~/Forward/Admin/ExcelFile/Admin/");
        if (!Directory.Exists(folderPath))
            Directory.CreateDirectory(folderPath);

        string fullpath = Path.Combine(folderPath, fileName);

        try
        {
            // Save the uploaded file
            fileUploadExcel.SaveAs(fullpath);

            // Connection string for Excel
            string connString = "";
            if (ext == ".xls")
            {
                // HDR=YES makes the first sheet row the column names. IMEX=1 reads mixed-type
                // columns as text, which is why the values below go through string parsing
                // helpers. .xls files use the Excel 8.0 format setting and .xlsx files use Excel
                // 12.0 Xml.
                connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" +
                             fullpath +
                             ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            }
            else if (ext == ".xlsx")
            {
                connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" +
                             fullpath +
                             ";Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"";
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "invalidfile",
                    "alert('Only Excel files (.xls, .xlsx) are allowed.');", true);
                return;
            }

            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();

                // ----------------------------------------
                // Check if "Sheet1" exists
                // ----------------------------------------
                DataTable sheetsSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                bool found = false;

                // Sheet names come from the schema table. The test is a case-insensitive substring
                // match, so names such as "Sheet1$" or "'Sheet1'" both pass.
                foreach (DataRow row in sheetsSchema.Rows)
                {
                    string sheet = row["TABLE_NAME"].ToString();  
                    // Could be "Sheet1$" or "'Sheet1'" or "Sheet One 1$"

                    if (sheet.ToLower().Contains("sheet1"))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "nosheet",
                        "alert('Excel must contain a sheet named Sheet1.');", true);
                    return;
                }

                // ----------------------------------------
                // Load ONLY Sheet1
                // ----------------------------------------
                OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", conn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                conn.Close();

                // Remove spaces from column headers
                foreach (DataColumn col in dt.Columns)
                {
                    col.ColumnName = col.ColumnName.Trim();
                }

                // ============================================
                // Loop data through Business Layer
                // ============================================
                foreach (DataRow dr in dt.Rows)
                {
                    // Read values safely
                    string rfqid = GetSafeValue(dr, "rfqid");
                    // A row is processed only if rfqid, Buyeridint, radecision, catgoryid, monthid
                    // and year all have values. Incomplete rows are skipped silently with no count
                    // or message. GetSafeInt returns 0 for text that is not a whole number, so a
                    // monthid of "Mar" or "3.0" also causes a skip.
                    int buyerid = GetSafeInt(dr, "Buyeridint");
                    string radecision = GetSafeValue(dr, "radecision");

                    // Numeric ids
                    int catid = GetSafeInt(dr, "catgoryid");
                    int monthid = GetSafeInt(dr, "monthid");
                    int yearid = GetSafeInt(dr, "year");

                    // Skip zero/empty rows
                    if (string.IsNullOrEmpty(rfqid) || buyerid == 0 || string.IsNullOrEmpty(radecision) ||
                        catid == 0 || monthid == 0 || yearid == 0)
                    {
                        continue; // skip this row
                    }

                    // ------------------------------------
                    // Check if RFQ ID already exists
                    // ------------------------------------
                    int rfqCount = 0;
                    BusinessLayer.UserLoginn BL = new BusinessLayer.UserLoginn();
                    DataTable dtCount = BL.GetRFQCount(rfqid);

                    // The count is read from the first cell of the first result row; an empty or
                    // unreadable result leaves rfqCount 0, which leads to an insert.
                    if (dtCount != null && dtCount.Rows.Count > 0)
                        int.TryParse(dtCount.Rows[0][0].ToString(), out rfqCount);

                    // ------------------------------------
                    // Map Excel Data → Business Layer Properties
                    // ------------------------------------
                    BL.SRNO = GetSafeInt(dr, "srno");
                    BL.rfqid = rfqid;
                    BL.Buyerid = buyerid;
                    BL.gst = GetSafeValue(dr, "gst");
                    BL.location = GetSafeValue(dr, "location");
                    BL.prnnu = GetSafeValue(dr, "prnnu");
                    BL.pricestatus = GetSafeValue(dr, "pricestatus");
                    // SafeParseDecimal returns normalised text: " 1500.50 " becomes "1500.50", and
                    // a blank or invalid cell becomes "0".
                    BL.preranegprice = SafeParseDecimal(dr, "preranegprice");
                    BL.radecision = radecision;
                    BL.synisechr = SafeParseDecimal(dr, "synisechr");
                    BL.poapproval = GetSafeValue(dr, "poapproval");
                    BL.status = GetSafeValue(dr, "status");
                    BL.Quantity = GetSafeValue(dr, "quantity");
                    BL.NuNewBidder = GetSafeInt(dr, "nunewbidder");
                    BL.POSTRA = SafeParseDecimal(dr, "postra");
                    BL.CentralLocal = GetSafeValue(dr, "centrallocal");
                    BL.PERCENTAGE = SafeParseDecimal(dr, "percentage");
                    BL.Catgoryid = catid;
                    BL.Monthid = monthid;
                    BL.Yearid = yearid;
                    BL.LLP = SafeParseDecimal(dr, "llp");

                    // ------------------------------------
                    // INSERT or UPDATE Logic
                    // ------------------------------------
                    if (rfqCount > 0)
                    {
                        // RFQ exists -> UPDATE
                        BL.UpdateBuyerRfqsdata();
                    }
                    else
                    {
                        // New RFQ -> INSERT
                        BL.insertbuyerauctiondata();
                    }
                }


                // The grid is rebound once after the loop so all changes from the upload appear
                // together.
                bindgridtable();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "uploadSuccess",
                    "alert('Excel uploaded and data from Sheet1 processed successfully.');", true);
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(
                this,
                this.GetType(),
                "uploadFail",
                "alert('Upload failed: " + ex.Message.Replace("'", "\\'") + "');",
                true
            );
        }

    }

    /// <summary>
    /// Chooses the RFQ ID, typed text first and dropdown second, and checks GetRFQCountininvoice.
    /// With a count of 0 it prefills the form from GetRFQIDDETAILS. With a higher count it alerts
    /// and resets the form. If the count lookup returns no rows, nothing on the form changes and no
    /// message is shown.
    /// </summary>
    protected void btn_getdetails_Click(object sender, EventArgs e)
    {

        string searchText = txtrfq.Text != null ? txtrfq.Text.Trim() : "";
        string selectedRFQId = ddlrfq.SelectedValue != null ? ddlrfq.SelectedValue.Trim() : "";

        string finalRFQId = "";

        if (!string.IsNullOrEmpty(searchText))
        {
            finalRFQId = searchText;
        }
        else if (!string.IsNullOrEmpty(selectedRFQId))
        {
            finalRFQId = selectedRFQId;
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alert",
                "alert('Please enter or select an RFQ ID');", true);
            return;
        }
        ulogin.rfqid = finalRFQId;
        // First, check if RFQ already exists
        DataTable dtCount = ulogin.GetRFQCountininvoice(finalRFQId);
        if (dtCount != null && dtCount.Rows.Count > 0)
        {
            int rfqCount = 0;
            int.TryParse(dtCount.Rows[0][0].ToString(), out rfqCount);
            if(rfqCount==0)
            {
                // RFQ does not exist, fetch details from RFQ stored procedure
                DataTable dt = ulogin.GetRFQIDDETAILS(finalRFQId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    // Populate Category & Location dropdowns
                    PopulateCategory(finalRFQId);
                    PopulateLocation(finalRFQId);
                    BindStaticDropdowns();
                    bindbuyername();

                    // Fill UI fields with RFQ data
                    txtranegoprice.Text = dr["preranegotiated"].ToString();
                    txtpostra.Text = dr["postra"].ToString();
                    txtpercentage.Text = dr["persaving"].ToString();
                    txtsynisecharges.Text = dr["synisecharges"].ToString();
                    SetDropdownValue(ddllocation, dr, "location");
                    string categoryValue = GetSafeValue(dr, "category");
                    // The category cell may hold an ID or a name; it is tried as a value first and
                    // then as display text.
                    ListItem catItem = ddlCategory.Items.FindByValue(categoryValue) ?? ddlCategory.Items.FindByText(categoryValue);
                    if (catItem != null && !string.IsNullOrEmpty(categoryValue))
                    {
                        ddlCategory.ClearSelection();
                        catItem.Selected = true;
                    }
                    string raDecisionValue = dr["radecision"].ToString().Trim();
                    if (ddlradecision.Items.Count > 0)
                    {
                        ddlradecision.ClearSelection();

                        // A "-" in the RA decision is treated like an empty value and leaves the
                        // placeholder selected.
                        if (!string.IsNullOrEmpty(raDecisionValue) && raDecisionValue != "-")
                        {
                            ListItem item = ddlradecision.Items.FindByValue(raDecisionValue);
                            if (item != null)
                            {
                                item.Selected = true;
                            }
                            else
                            {
                                // If value not found in dropdown, select "--Select--"
                                ddlradecision.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // If RA Decision is empty or "-", select "--Select--"
                            ddlradecision.SelectedIndex = 0;
                        }
                    }
                    txtqty.Text = dr["quantity"].ToString();
                    // Setting SelectedValue throws when the value is not in the list. The stored
                    // monthid and yearid therefore have to match existing items in ddlmonth and
                    // ddlyear.
                    ddlmonth.SelectedValue = dr["monthid"].ToString();
                    ddlyear.SelectedValue = dr["yearid"].ToString();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alert",
                        "alert('No details found for the given RFQ ID');", true);
                    ClearSelections();
                }
            }

            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "alert",
                   "alert('RFQID Found With Data.If you want to edit then go for Data edit in below grid Table');", true);
                // The RFQ dropdown goes back to its placeholder, and the rest of the form is
                // emptied so no data from the existing record is prefilled.
                ddlrfq.SelectedIndex = 0;
                ClearSelections();
            }

        }
    }

    // SAFE STRING GET
    private string GetSafeValue(DataRow dr, string columnName)
    {
        // Returns "" for a missing column or a database null; otherwise it returns the value's
        // text with spaces trimmed.
        if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
            return dr[columnName].ToString().Trim();
        else
            return "";
    }

    /// <summary>
    /// Selects a list item only when the value exists, avoiding the exception SelectedValue throws
    /// for unknown values.
    /// </summary>
    private void SetDropdownValue(DropDownList ddl, DataRow dr, string columnName)
    {
        string val = GetSafeValue(dr, columnName);
        if (!string.IsNullOrEmpty(val) && ddl.Items.FindByValue(val) != null)
            ddl.SelectedValue = val;
    }
    /// <summary>
    /// Finds the column by a case-insensitive name match, so "RFQID" matches "rfqid". The cell is
    /// parsed as a whole number: "12" gives 12, while "12.0", "" or a database null give 0. A
    /// missing column also gives 0.
    /// </summary>
    private int GetSafeInt(DataRow dr, string colName)
    {
        foreach (DataColumn col in dr.Table.Columns)
        {
            if (string.Equals(col.ColumnName, colName, StringComparison.OrdinalIgnoreCase))
            {
                int result = 0;
                int.TryParse(dr[col].ToString().Trim(), out result);
                return result;
            }
        }
        return 0;
    }
    /// <summary>
    /// True only for text that parses as an int; "3" passes, while "" and "3.5" fail.
    /// </summary>
    private bool IsNumeric(string value)
    {
        int temp;
        return int.TryParse(value, out temp);
    }

    /// <summary>
    /// Returns a category name for display labels. MainCatId is compared as exact text, so "05"
    /// does not match "5", unlike GetCategoryName. When nothing matches, the result is "" rather
    /// than the ID.
    /// </summary>
    private string GetCategoryNameById(string rfqId, string categoryId)
    {
        if (string.IsNullOrEmpty(rfqId) || string.IsNullOrEmpty(categoryId))
            return "";

        BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
        ulogin.rfqid = rfqId;
        DataTable dt = ulogin.GetCategoriesByRFQ();

        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row["MainCatId"].ToString() == categoryId)
                    return row["MainCatDesc"].ToString();
            }
        }
        return "";
    }

    /// <summary>
    /// Exports every row from getgriddataall, not just the filtered or current grid page. The data
    /// goes into a temporary GridView, which is rendered to HTML and sent with an .xls name and
    /// Excel content type so a spreadsheet program opens it. The file name carries a timestamp in
    /// dd-MM-yyyy_HH-mm-ss form.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dt = ulogin.getgriddataall();

            if (dt != null && dt.Rows.Count > 0)
            {
                // Clearing first keeps earlier buffered output out of the download.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment;filename=AuctionRecords_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xls");
                Response.Charset = "";
                Response.ContentType = "application/vnd.ms-excel";

                using (StringWriter sw = new StringWriter())
                {
                    using (HtmlTextWriter hw = new HtmlTextWriter(sw))
                    {
                        // Create GridView to render data
                        GridView gv = new GridView();
                        gv.DataSource = dt;
                        gv.DataBind();

                        // White background, black bold header
                        gv.HeaderStyle.BackColor = System.Drawing.Color.White;
                        gv.HeaderStyle.ForeColor = System.Drawing.Color.Black;
                        gv.HeaderStyle.Font.Bold = true;
                        gv.HeaderStyle.BorderColor = System.Drawing.Color.Black;
                        gv.HeaderStyle.BorderWidth = Unit.Pixel(1);

                        gv.RowStyle.BackColor = System.Drawing.Color.White;
                        gv.RowStyle.BorderColor = System.Drawing.Color.Black;
                        gv.RowStyle.BorderWidth = Unit.Pixel(1);

                        gv.AlternatingRowStyle.BackColor = System.Drawing.Color.White;
                        gv.GridLines = GridLines.Both;
                        gv.BorderColor = System.Drawing.Color.Black;
                        gv.BorderWidth = Unit.Pixel(1);

                        // Render the GridView in Excel
                        gv.RenderControl(hw);

                        // The rendered table is written straight to the response. Response.End
                        // then stops the page so its normal HTML is not appended to the file.
                        Response.Output.Write(sw.ToString());
                        Response.Flush();
                        Response.End();
                    }
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('No data available to export.');", true);
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('Error exporting data: " + ex.Message.Replace("'", "\\'") + "');", true);
        }

    }


    /// <summary>
    /// Gives the decimal value of a cell, or 0 when the column is missing, the cell is null, or the
    /// text does not parse.
    /// </summary>
    private decimal GetSafeDecimal(DataRow dr, string columnName)
    {
        try
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
            {
                string val = dr[columnName].ToString().Trim();
                decimal result;
                if (decimal.TryParse(val, out result))
                    return result;
            }
        }
        catch { }
        return 0;
    }
    /// <summary>
    /// Same checks as GetSafeDecimal, but returns text: "1500.50" for a valid cell, "0" otherwise.
    /// The BusinessLayer properties it feeds are strings.
    /// </summary>
    private string SafeParseDecimal(DataRow dr, string columnName)
    {
        try
        {
            decimal value;
            if (dr.Table.Columns.Contains(columnName) &&
                dr[columnName] != DBNull.Value &&
                decimal.TryParse(dr[columnName].ToString().Trim(), out value))
            {
                return value.ToString();
            }
        }
        catch { }

        return "0";
    }
    /// <summary>
    /// Loads the RFQ list for the selected event.
    /// </summary>
    protected void btneventsubmit_Click(object sender, EventArgs e)
    {

        if (ddleventid.SelectedValue == "0")
        {
            ClientScript.RegisterStartupScript(GetType(), "Invalid", "alert('Please Select Event ID');", true);
            return;
        }

        bindrfqdetails();
    }

    /// <summary>
    /// Unlike ClearForm, this removes the items of most dropdowns, not just their selection.
    /// BindStaticDropdowns, bindbuyername, PopulateCategory and PopulateLocation must refill them
    /// before they are used again. Year and month keep their items and only lose the selection.
    /// </summary>
    protected void ClearSelections()
    {
        txtqty.Text = "";
        txtpercentage.Text = "";
        txtpostra.Text = "";
        txtpercentage.Text = "";
        txtsynisecharges.Text = "";
        txtranegoprice.Text = "";
        txtranegoprice.Text = "";
        txtsynisecharges.Text = "";
        ddllocation.Items.Clear();
        ddlCategory.Items.Clear();
        ddlpricestatus.Items.Clear();
        ddlradecision.Items.Clear();
        ddlstatus.Items.Clear();
        ddlbuyername.Items.Clear();
        ddlCategory.Items.Clear();
        ddllocalcentral.Items.Clear();
        ddlyear.ClearSelection();
        ddlmonth.ClearSelection();
        txtllp.Text = "";
        txttenure.Text = "";
        txtrmk.Text = "";
        txtsbp.Text= "";
        txtinvoice.Text = "";
    }

    /// <summary>
    /// Changing the event empties the form and drops the RFQ selection. The RFQ list itself keeps
    /// the previous event's items until btneventsubmit_Click rebinds it.
    /// </summary>
    protected void ddleventid_SelectedIndexChanged(object sender, EventArgs e)
    {
        ClearSelections();
        ddlrfq.ClearSelection();
    }

    /// <summary>
    /// Sends the RFQ from the dropdown (not the text box) and the typed quantity to
    /// Calculatepreandpostrawithnewqty. The returned prenegotiated and postra values are put into
    /// their text boxes. The alert scripts carry their own script tags, so they are registered with
    /// addScriptTags set to false.
    /// </summary>
    protected void Calculateimg_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            string strsb = txtqty.Text.Trim();
            string rfqnuid = ddlrfq.SelectedValue;
            if (string.IsNullOrEmpty(strsb))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                "<script type='text/javascript'> alert('Enter Quantity');</script>", false);
                txtqty.Focus();
                return;
            }
            if (string.IsNullOrEmpty(rfqnuid))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                  "<script type='text/javascript'> alert('RFQ ID IS Blank');</script>", false);
                ddlrfq.Focus();
                return;
            }
           
            ulogin.rfqid = rfqnuid;
            ulogin.Quantity = strsb;
            // rfqid and Quantity are the inputs this call receives; both have to be set on ulogin
            // just before it.
            DataTable dt = ulogin.Calculatepreandpostrawithnewqty();
            if (dt != null && dt.Rows.Count > 0)
            {
                txtranegoprice.Text = dt.Rows[0]["prenegotiated"].ToString();
                txtpostra.Text = dt.Rows[0]["postra"].ToString();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                "<script type='text/javascript'> alert('Error');</script>", false);
                return;
            }
            
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Returns the full unfiltered table; filtering is done in memory by the callers.
    /// </summary>
    private DataTable GetAllGridData()
    {
        // Fetch all data without filter
        return ulogin.getgriddataall();
    }

    /// <summary>
    /// Filters the grid to one RFQ ID. An empty search box clears the filter and shows all rows. A
    /// search that matches nothing shows an alert and leaves the current grid and filter unchanged.
    /// </summary>
    protected void btnserachrfqid_Click(object sender, EventArgs e)
    {
        string searchrfq = txtsearchrfqid.Text.Trim();

        if (string.IsNullOrEmpty(searchrfq))
        {
            // Search box empty: reset to show all data
            SelectedRFQID = null;
            bindgridtable(); // bindgridtable() should fetch all data when SelectedRFQID is null
            return;
        }

        DataTable dt = GetAllGridData(); // Fetch all rows (not just rfqid)
        if (dt == null || dt.Rows.Count == 0)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "noData", "alert('No data available');", true);
            return;
        }

        // Check if RFQ ID exists using DataView filter
        DataView dv = new DataView(dt);
        // Single quotes are doubled for the filter expression, so a search for O'Neil becomes
        // rfqid = 'O''Neil' and stays a valid expression.
        dv.RowFilter = "rfqid = '" + searchrfq.Replace("'", "''") + "'";

        if (dv.Count == 0)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "rfqNotFound", "alert('RFQ ID not found');", true);
            return;
        }

        // RFQ found: store in ViewState and bind grid
        SelectedRFQID = searchrfq;
        BindGridByRFQ(searchrfq);
    }

    // Store selected RFQ ID in ViewState
    private string SelectedRFQID
    {
        // Kept in ViewState so the value survives postbacks of this page; null means no filter is
        // active.
        get { return ViewState["SelectedRFQID"] as string; }
        set { ViewState["SelectedRFQID"] = value; }
    }

    // Bind GridView with filtered data
    private void BindGridByRFQ(string rfqid)
    {
        DataTable dt = GetAllGridData();
        if (dt == null || dt.Rows.Count == 0)
        {
            grvrfqdata.DataSource = null;
            grvrfqdata.DataBind();
            return;
        }

        DataView dv = new DataView(dt);
        dv.RowFilter = "rfqid = '" + rfqid.Replace("'", "''") + "'";

        grvrfqdata.DataSource = dv;
        grvrfqdata.DataBind();
    }

    /// <summary>
    /// Does the same as btnExport_Click, but also sets a black row text colour. Its error text
    /// removes single quotes instead of escaping them, which also keeps the JavaScript string
    /// valid.
    /// </summary>
    protected void btnallexport_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dt = ulogin.getgriddataall();

            if (dt != null && dt.Rows.Count > 0)
            {
                Response.Clear();
                Response.Buffer = true;
                Response.Charset = "";
                string fileName = "AuctionRecords_All_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xls";
                Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
                Response.ContentType = "application/vnd.ms-excel";

                using (StringWriter sw = new StringWriter())
                {
                    using (HtmlTextWriter hw = new HtmlTextWriter(sw))
                    {
                        // Create GridView to render data
                        GridView gv = new GridView();
                        gv.DataSource = dt;
                        gv.DataBind();

                        // White background, black bold header
                        gv.HeaderStyle.BackColor = System.Drawing.Color.White;
                        gv.HeaderStyle.ForeColor = System.Drawing.Color.Black;
                        gv.HeaderStyle.Font.Bold = true;
                        gv.HeaderStyle.BorderColor = System.Drawing.Color.Black;
                        gv.HeaderStyle.BorderWidth = Unit.Pixel(1);

                        gv.RowStyle.BackColor = System.Drawing.Color.White;
                        gv.RowStyle.ForeColor = System.Drawing.Color.Black;
                        gv.RowStyle.BorderColor = System.Drawing.Color.Black;
                        gv.RowStyle.BorderWidth = Unit.Pixel(1);

                        gv.AlternatingRowStyle.BackColor = System.Drawing.Color.White;
                        gv.GridLines = GridLines.Both;
                        gv.BorderColor = System.Drawing.Color.Black;
                        gv.BorderWidth = Unit.Pixel(1);

                        // Render GridView in Excel
                        gv.RenderControl(hw);

                        Response.Output.Write(sw.ToString());
                        Response.Flush();
                        Response.End();
                    }
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "nodata",
                    "alert('No records available to export.');", true);
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "exporterror",
                "alert('Error exporting data: " + ex.Message.Replace("'", "") + "');", true);
        }
    }

    /// <summary>
    /// Fills each fixed list only when it is empty. Repeated calls therefore neither duplicate
    /// items nor reset a selection, and ClearSelections has to empty a list to force it to be
    /// refilled.
    /// </summary>
    protected void BindStaticDropdowns()
    {
        //  Price Status Dropdown
        if (ddlpricestatus.Items.Count == 0)
        {
            ddlpricestatus.Items.Clear();
            ddlpricestatus.Items.Add(new ListItem("--Select--", ""));
            ddlpricestatus.Items.Add(new ListItem("Negotiated", "Negotiated"));
            ddlpricestatus.Items.Add(new ListItem("Non Negotiated", "Non Negotiated"));
        }

        //  RA Decision Dropdown
        if (ddlradecision.Items.Count == 0)
        {
            ddlradecision.Items.Clear();
            ddlradecision.Items.Add(new ListItem("--Select--", ""));
            ddlradecision.Items.Add(new ListItem("Success", "Success"));
            ddlradecision.Items.Add(new ListItem("Not Success", "Not Success"));
        }

        //  Status Dropdown
        if (ddlstatus.Items.Count == 0)
        {
            ddlstatus.Items.Clear();
            ddlstatus.Items.Add(new ListItem("--Select--", ""));
            ddlstatus.Items.Add(new ListItem("WIP", "WIP"));
            ddlstatus.Items.Add(new ListItem("DONE", "DONE"));
        }

        //  Local/Central Dropdown
        if (ddllocalcentral.Items.Count == 0)
        {
            ddllocalcentral.Items.Clear();
            ddllocalcentral.Items.Add(new ListItem("--Select--", ""));
            ddllocalcentral.Items.Add(new ListItem("Local", "Local"));
            ddllocalcentral.Items.Add(new ListItem("Central", "Central"));
        }
    }
}
