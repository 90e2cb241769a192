/*
 * Lets a logged-in user define the fields for an auction, one dynamically built panel per field.
 * Each panel holds a read-only field label, a name, an editable flag and an optional two-operand
 * formula. The Guids that identify the panels are kept in ViewState through ControlIDs, and
 * Page_Load rebuilds every panel from that list on each request. ButtonAdd_Click and
 * buttonRemove_Click change both the panels and the stored list. ButtonSave_Click reads each panel
 * into the shared business object, inserts it, and then redirects to the upload page with the same
 * AuctionId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DataAccess;
using BusinessLayer;
public partial class Forward_Supplier_ManualTableheader : System.Web.UI.Page
{
    /// <summary>
    /// One business object is shared by every panel during save; its properties are overwritten for
    /// each panel just before the insert call.
    /// </summary>
    BusinessLayer.BLAuctionItemDetails objblauctionitemdetails = new BusinessLayer.BLAuctionItemDetails();
    #region Local Declarations

    /// <summary>
    /// Next field number to show in a new panel's label. It is not persisted between requests, so
    /// in Page_Load it still holds its default 0 when passed to CreateControlSection.
    /// </summary>
    private int x;
    /// <summary>
    /// Formula text for the panel currently being saved; it is reassigned on every loop pass, so no
    /// value carries over between panels.
    /// </summary>
    string formula;
    #endregion

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the request, so a visitor without a uid in
        // Session never reaches the rebuild below.
        if (Session["uid"] == null)
        {
            Response.Redirect("~/index.aspx");
        }
  // The getter parses a fresh list from ViewState on every call, so changes to this list are not
  // stored until the setter is called.
  List<Guid> ids = this.ControlIDs;
        // Panels must be recreated on every postback with the same Guid-based IDs so their posted
        // values and Remove click events can attach to them; a panel that is not rebuilt here
        // disappears.
        foreach (Guid guid in ids)
        {
            //  Additional logic here as necessary on recreation.
            this.CreateControlSection(guid, false,x);
        }
    }
    protected void ButtonAdd_Click(object sender, EventArgs e)
    {
        // Page_Load has already recreated the existing panels by the time this handler runs, so
        // the loop below sees every current panel.
        List<Guid> ids = this.ControlIDs;
        Guid guid = Guid.NewGuid();
        ids.Add(guid);
        // The label number starts at the new panel count and is raised past any higher existing
        // label, which avoids duplicates after removals. Example: panels FLD1 and FLD3 remain
        // after FLD2 was removed; the count becomes 3, FLD3 gives n = 3 ≥ 3, so x becomes 4 and
        // the new label is FLD4.
        x = ids.Count;
        foreach (Panel panel in (this.PlaceControls.Controls).OfType<Panel>())
        {
            TextBox textBox1 = (TextBox)panel.FindControl("txtName1" + panel.ID.Replace("panelControls", string.Empty));
            int n;
            // Labels that do not parse as a number after removing "FLD" are skipped and do not
            // affect x.
            if (textBox1 != null && int.TryParse(textBox1.Text.Replace("FLD", string.Empty), out n) && n >= x)
            {
                x = n + 1;
            }
        }
        // Only this newly added panel gets default values; panels rebuilt in Page_Load keep their
        // posted values instead.
        CreateControlSection(guid, true,x);
        // Writing the list back is required because the getter returns a copy. Without this step,
        // the new panel would not be rebuilt on the next postback.
        this.ControlIDs = ids;
    }
    #endregion

    #region Creation
    protected void ButtonSave_Click(object sender, EventArgs e)
    {

        // Visits the panels in the order they were added to PlaceControls, which is the order of
        // the Guids in ViewState followed by any added in this request.
        foreach (Panel panel in (this.PlaceControls.Controls).OfType<Panel>())
        {
            // Strips the prefix to recover the Guid suffix that SetID appended to every control in
            // this panel.
            string numberGuid = panel.ID.Replace("panelControls", string.Empty);

            TextBox textBox1 = (TextBox)panel.FindControl("txtName1" + numberGuid);
            TextBox textBox = (TextBox)panel.FindControl("txtName" + numberGuid);
            DropDownList ddledit = (DropDownList)panel.FindControl("ddlEdit" + numberGuid);
            CheckBox chkformula = (CheckBox)panel.FindControl("chkformula" + numberGuid);
            DropDownList ddlfiledone = (DropDownList)panel.FindControl("ddlfiledone" + numberGuid);
            DropDownList ddlsign = (DropDownList)panel.FindControl("ddlsign" + numberGuid);
            DropDownList ddlfiledtwo = (DropDownList)panel.FindControl("ddlfiledtwo" + numberGuid);
            // With the box checked, the three selections are joined without separators. For
            // example, FLD1, "=" and FLD2 give "FLD1=FLD2". With the box unchecked, the stored
            // formula is empty.
            if (chkformula.Checked==true)
            {
                formula = ddlfiledone.SelectedValue + ddlsign.SelectedValue + ddlfiledtwo.SelectedValue;
            }
            else
            {
                formula = "";
            }
            // Requires the AuctionId query parameter; it is read again for every panel and for the
            // redirect.
            objblauctionitemdetails.AuctId = Request.QueryString["AuctionId"].ToString();
            objblauctionitemdetails.Fld = textBox1.Text.ToString();
            objblauctionitemdetails.Header = textBox.Text.ToString();
            objblauctionitemdetails.Enabledx = ddledit.SelectedValue.ToString();
            objblauctionitemdetails.Farmula = formula.ToString();
           
            
            // Each panel causes one insert call, so three panels produce three calls with the same
            // AuctionId.
            DataTable dt = new DataTable();
            dt = objblauctionitemdetails.InsertFldHeaderAndFarmula();

        }
        // Runs after all panels are inserted; with no panels, nothing is inserted but the redirect
        // still happens.
        Response.Redirect("UploadAucexcel.aspx?AuctionId="+Request.QueryString["AuctionId"].ToString());
    }
    /// <summary>
    /// Builds one field panel in a fixed order (label, name, editable flag, formula checkbox, two
    /// field lists around an operator list, Remove button), names every child with a prefix plus
    /// the Guid, and appends the panel to PlaceControls. The x parameter hides the field of the
    /// same name. giveDefaultValues is true only for a newly added panel.
    /// </summary>
    private Panel CreateControlSection(Guid guid, bool giveDefaultValues,int x)
    {
        //  Note we need to convert the guid to a string.
        //  By default it converts to "D" and we need to use
        //  "N" so it would work as an id.

        string guidString = guid.ToString("N");
        // In the "N" format the Guid becomes 32 hex digits with no hyphens, so each control ID is
        // a plain alphanumeric string.
        int y = x;
        //  Create the panel.
        Panel panelControls = new Panel();
        // The panel ID prefix "panelControls" is what save and remove strip or prepend to locate
        // the panel.
        this.SetID(panelControls, "panelControls", guidString);

        //------------------
        //  Literal.
        Literal literalNumber = this.CreateLiteral("literalNumber", guidString, "<br/>Field Number:");
        panelControls.Controls.Add(literalNumber);

        //  TextBox.
        TextBox textBox1 = new TextBox();
        this.SetID(textBox1, "txtName1", guidString);
        // Set on every build, whether new or recreated; the number comes from the caller's x.
        textBox1.Text = "FLD"+ y;
        // The readonly HTML attribute stops the user from typing in the label in the browser.
        textBox1.Attributes.Add("readonly", "readonly");
        panelControls.Controls.Add(textBox1);

        //------------------
        //  Literal.
        Literal literalName = this.CreateLiteral("literalName", guidString, "<br/>Field Name:");
        panelControls.Controls.Add(literalName);

        //  TextBox.
        TextBox textBox = new TextBox();
        this.SetID(textBox, "txtName", guidString);
        // The placeholder text is set only for a new panel, so a recreated panel does not
        // overwrite what the user typed.
        if (giveDefaultValues)
        {
            textBox.Text = "Column Name...";
        }
        panelControls.Controls.Add(textBox);

        //------------------

        Literal literalEdit = this.CreateLiteral("literalEdit", guidString, "<br/>Editable:");
        panelControls.Controls.Add(literalEdit);

        //  DropDownList.
        DropDownList dropdownEdit = new DropDownList();
        this.SetID(dropdownEdit, "ddlEdit", guidString);
        // The item values "0" and "1" are what save stores as Enabledx.
        dropdownEdit.Items.Add(new ListItem("0", "0"));
        dropdownEdit.Items.Add(new ListItem("1", "1"));
        if (giveDefaultValues)
        {
            // Index 0 selects "0", the not-editable value.
            dropdownEdit.SelectedIndex = 0;
        }
        panelControls.Controls.Add(dropdownEdit);

        //----------

        Literal literalIsformula = this.CreateLiteral("literalIsFormula", guidString, "<br/>Is Formula Required:");
        panelControls.Controls.Add(literalIsformula);

      CheckBox chkformula = new CheckBox();
        this.SetID(chkformula, "chkformula", guidString);
        // A new panel starts with no formula, so save stores an empty formula unless the user
        // ticks the box.
        if (giveDefaultValues)
        {
            chkformula.Checked = false;
        }
        panelControls.Controls.Add(chkformula);

        //---------------------------

        Literal literaFormula = this.CreateLiteral("literalFormula", guidString, "<br/>Formula:");
        panelControls.Controls.Add(literaFormula);

        // The list always offers FLD1 through FLD50, regardless of how many panels exist.
        DropDownList dropdownfileref = new DropDownList();
        this.SetID(dropdownfileref, "ddlfiledone", guidString);
        dropdownfileref.Items.Add(new ListItem("FLD1", "FLD1"));
        dropdownfileref.Items.Add(new ListItem("FLD2", "FLD2"));
        dropdownfileref.Items.Add(new ListItem("FLD3", "FLD3"));
        dropdownfileref.Items.Add(new ListItem("FLD4", "FLD4"));
        dropdownfileref.Items.Add(new ListItem("FLD5", "FLD5"));
        dropdownfileref.Items.Add(new ListItem("FLD6", "FLD6"));
        dropdownfileref.Items.Add(new ListItem("FLD7", "FLD7"));
        dropdownfileref.Items.Add(new ListItem("FLD8", "FLD8"));
        dropdownfileref.Items.Add(new ListItem("FLD9", "FLD9"));
        dropdownfileref.Items.Add(new ListItem("FLD10", "FLD10"));
        dropdownfileref.Items.Add(new ListItem("FLD11", "FLD11"));
        dropdownfileref.Items.Add(new ListItem("FLD12", "FLD12"));
        dropdownfileref.Items.Add(new ListItem("FLD13", "FLD13"));
        dropdownfileref.Items.Add(new ListItem("FLD14", "FLD14"));
        dropdownfileref.Items.Add(new ListItem("FLD15", "FLD15"));
        dropdownfileref.Items.Add(new ListItem("FLD16", "FLD16"));
        dropdownfileref.Items.Add(new ListItem("FLD17", "FLD17"));
        dropdownfileref.Items.Add(new ListItem("FLD18", "FLD18"));
        dropdownfileref.Items.Add(new ListItem("FLD19", "FLD19"));
        dropdownfileref.Items.Add(new ListItem("FLD20", "FLD20"));
        dropdownfileref.Items.Add(new ListItem("FLD21", "FLD21"));
        dropdownfileref.Items.Add(new ListItem("FLD22", "FLD22"));
        dropdownfileref.Items.Add(new ListItem("FLD23", "FLD23"));
        dropdownfileref.Items.Add(new ListItem("FLD24", "FLD24"));
        dropdownfileref.Items.Add(new ListItem("FLD25", "FLD25"));
        dropdownfileref.Items.Add(new ListItem("FLD26", "FLD26"));
        dropdownfileref.Items.Add(new ListItem("FLD27", "FLD27"));
        dropdownfileref.Items.Add(new ListItem("FLD28", "FLD28"));
        dropdownfileref.Items.Add(new ListItem("FLD29", "FLD29"));
        dropdownfileref.Items.Add(new ListItem("FLD30", "FLD30"));
        dropdownfileref.Items.Add(new ListItem("FLD31", "FLD31"));
        dropdownfileref.Items.Add(new ListItem("FLD32", "FLD32"));
        dropdownfileref.Items.Add(new ListItem("FLD33", "FLD33"));
        dropdownfileref.Items.Add(new ListItem("FLD34", "FLD34"));
        dropdownfileref.Items.Add(new ListItem("FLD35", "FLD35"));
        dropdownfileref.Items.Add(new ListItem("FLD36", "FLD36"));
        dropdownfileref.Items.Add(new ListItem("FLD37", "FLD37"));
        dropdownfileref.Items.Add(new ListItem("FLD38", "FLD38"));
        dropdownfileref.Items.Add(new ListItem("FLD39", "FLD39"));
        dropdownfileref.Items.Add(new ListItem("FLD40", "FLD40"));
        dropdownfileref.Items.Add(new ListItem("FLD41", "FLD41"));
        dropdownfileref.Items.Add(new ListItem("FLD42", "FLD42"));
        dropdownfileref.Items.Add(new ListItem("FLD43", "FLD43"));
        dropdownfileref.Items.Add(new ListItem("FLD44", "FLD44"));
        dropdownfileref.Items.Add(new ListItem("FLD45", "FLD45"));
        dropdownfileref.Items.Add(new ListItem("FLD46", "FLD46"));
        dropdownfileref.Items.Add(new ListItem("FLD47", "FLD47"));
        dropdownfileref.Items.Add(new ListItem("FLD48", "FLD48"));
        dropdownfileref.Items.Add(new ListItem("FLD49", "FLD49"));
        dropdownfileref.Items.Add(new ListItem("FLD50", "FLD50"));
        if (giveDefaultValues)
        {
            // The first operand defaults to FLD1.
            dropdownfileref.SelectedIndex = 0;
        }
        panelControls.Controls.Add(dropdownfileref);
    
        DropDownList dropdownsign = new DropDownList();
        this.SetID(dropdownsign, "ddlsign", guidString);
        // The selected operator symbol is placed between the two field names in the saved formula.
        dropdownsign.Items.Add(new ListItem("+", "+"));
        dropdownsign.Items.Add(new ListItem("-", "-"));
        dropdownsign.Items.Add(new ListItem("*", "*"));
        dropdownsign.Items.Add(new ListItem("/", "/"));
        dropdownsign.Items.Add(new ListItem("=", "="));
        if (giveDefaultValues)
        {
            // Index 4 is the fifth item, "=".
            dropdownsign.SelectedIndex = 4;
        }
        panelControls.Controls.Add(dropdownsign);


        DropDownList dropdownfiletwo = new DropDownList();
        // The ID prefix "ddlfiledtwo" must match the one save looks up.
        this.SetID(dropdownfiletwo, "ddlfiledtwo", guidString);
        dropdownfiletwo.Items.Add(new ListItem("FLD1", "FLD1"));
        dropdownfiletwo.Items.Add(new ListItem("FLD2", "FLD2"));
        dropdownfiletwo.Items.Add(new ListItem("FLD3", "FLD3"));
        dropdownfiletwo.Items.Add(new ListItem("FLD4", "FLD4"));
        dropdownfiletwo.Items.Add(new ListItem("FLD5", "FLD5"));
        dropdownfiletwo.Items.Add(new ListItem("FLD6", "FLD6"));
        dropdownfiletwo.Items.Add(new ListItem("FLD7", "FLD7"));
        dropdownfiletwo.Items.Add(new ListItem("FLD8", "FLD8"));
        dropdownfiletwo.Items.Add(new ListItem("FLD9", "FLD9"));
        dropdownfiletwo.Items.Add(new ListItem("FLD10", "FLD10"));
        dropdownfiletwo.Items.Add(new ListItem("FLD11", "FLD11"));
        dropdownfiletwo.Items.Add(new ListItem("FLD12", "FLD12"));
        dropdownfiletwo.Items.Add(new ListItem("FLD13", "FLD13"));
        dropdownfiletwo.Items.Add(new ListItem("FLD14", "FLD14"));
        dropdownfiletwo.Items.Add(new ListItem("FLD15", "FLD15"));
        dropdownfiletwo.Items.Add(new ListItem("FLD16", "FLD16"));
        dropdownfiletwo.Items.Add(new ListItem("FLD17", "FLD17"));
        dropdownfiletwo.Items.Add(new ListItem("FLD18", "FLD18"));
        dropdownfiletwo.Items.Add(new ListItem("FLD19", "FLD19"));
        dropdownfiletwo.Items.Add(new ListItem("FLD20", "FLD20"));
        dropdownfiletwo.Items.Add(new ListItem("FLD21", "FLD21"));
        dropdownfiletwo.Items.Add(new ListItem("FLD22", "FLD22"));
        dropdownfiletwo.Items.Add(new ListItem("FLD23", "FLD23"));
        dropdownfiletwo.Items.Add(new ListItem("FLD24", "FLD24"));
        dropdownfiletwo.Items.Add(new ListItem("FLD25", "FLD25"));
        dropdownfiletwo.Items.Add(new ListItem("FLD26", "FLD26"));
        dropdownfiletwo.Items.Add(new ListItem("FLD27", "FLD27"));
        dropdownfiletwo.Items.Add(new ListItem("FLD28", "FLD28"));
        dropdownfiletwo.Items.Add(new ListItem("FLD29", "FLD29"));
        dropdownfiletwo.Items.Add(new ListItem("FLD30", "FLD30"));
        dropdownfiletwo.Items.Add(new ListItem("FLD31", "FLD31"));
        dropdownfiletwo.Items.Add(new ListItem("FLD32", "FLD32"));
        dropdownfiletwo.Items.Add(new ListItem("FLD33", "FLD33"));
        dropdownfiletwo.Items.Add(new ListItem("FLD34", "FLD34"));
        dropdownfiletwo.Items.Add(new ListItem("FLD35", "FLD35"));
        dropdownfiletwo.Items.Add(new ListItem("FLD36", "FLD36"));
        dropdownfiletwo.Items.Add(new ListItem("FLD37", "FLD37"));
        dropdownfiletwo.Items.Add(new ListItem("FLD38", "FLD38"));
        dropdownfiletwo.Items.Add(new ListItem("FLD39", "FLD39"));
        dropdownfiletwo.Items.Add(new ListItem("FLD40", "FLD40"));
        dropdownfiletwo.Items.Add(new ListItem("FLD41", "FLD41"));
        dropdownfiletwo.Items.Add(new ListItem("FLD42", "FLD42"));
        dropdownfiletwo.Items.Add(new ListItem("FLD43", "FLD43"));
        dropdownfiletwo.Items.Add(new ListItem("FLD44", "FLD44"));
        dropdownfiletwo.Items.Add(new ListItem("FLD45", "FLD45"));
        dropdownfiletwo.Items.Add(new ListItem("FLD46", "FLD46"));
        dropdownfiletwo.Items.Add(new ListItem("FLD47", "FLD47"));
        dropdownfiletwo.Items.Add(new ListItem("FLD48", "FLD48"));
        dropdownfiletwo.Items.Add(new ListItem("FLD49", "FLD49"));
        dropdownfiletwo.Items.Add(new ListItem("FLD50", "FLD50"));
        if (giveDefaultValues)
        {
            // The second operand also defaults to FLD1.
            dropdownfiletwo.SelectedIndex = 0;
        }
        panelControls.Controls.Add(dropdownfiletwo);




        //  Literal for clearance.
        Literal literalRemoveButton = this.CreateLiteral("literalRemoveButton", guidString, "<br/>");
        panelControls.Controls.Add(literalRemoveButton);

        //  Create the button and specify a command argument, which will be the
        //  Guid in "N" format.

        //  The command argument will used to get the panel container.
        Button buttonRemove = new Button();
        this.SetID(buttonRemove, "buttonRemove", guidString);
        buttonRemove.Text = "Remove";
        // The CommandArgument carries the panel's Guid in "N" format so the click handler can find
        // this panel and its list entry.
        buttonRemove.CommandArgument = guidString;
        // The handler is attached on every rebuild; a button recreated without it would not raise
        // the event.
        buttonRemove.Click += this.buttonRemove_Click;
        panelControls.Controls.Add(buttonRemove);

        //  Clearance.
        Literal literalEndOfSection = this.CreateLiteral("literalEndOfSection", guidString, "<hr/>");
        panelControls.Controls.Add(literalEndOfSection);

        //  Add panel.
        PlaceControls.Controls.Add(panelControls);

        return panelControls;
    }
    private Literal CreateLiteral(string name, string uniqueID, string value)
    {
        Literal literal = new Literal();
        // Uses the same prefix-plus-Guid naming as the input controls, so every child ID in a
        // panel is unique.
        this.SetID(literal, name, uniqueID);
        literal.Text = value;

        return literal;
    }
    /// <summary>
    /// Sets the ID, giving it a unique one by combining the name with a Guid.
    /// </summary>
    private void SetID(Control control, string name, string uniqueID)
    {
        // For example, "txtName1" plus the 32-digit Guid gives the exact ID that ButtonSave_Click
        // passes to FindControl.
        control.ID = string.Format("{0}{1}", name, uniqueID);
    }
    private void buttonRemove_Click(object sender, EventArgs e)
    {
        // The sender is the Remove button of the panel being removed.
        Button button = (Button)sender;
        string indexToRemove = button.CommandArgument;
        // Guid.Parse accepts the "N" format, so the result equals the Guid stored in ViewState in
        // "D" format.
        Guid guid = System.Guid.Parse(indexToRemove);

        //  Find the control.
        Panel panelControls = (Panel)this.PlaceControls.FindControl("panelControls" + indexToRemove);
        //  Remove.
        this.PlaceControls.Controls.Remove(panelControls);

        //  Remove from ViewState.
        List<Guid> ids = this.ControlIDs;
        // Guid equality compares values, so the matching entry is removed whatever format the
        // string used; if no entry matches, the list is unchanged.
        ids.Remove(guid);
        // Storing the shortened list keeps the removed panel from being rebuilt by Page_Load on
        // later postbacks.
        this.ControlIDs = ids;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets/sets the IDs in ViewState.
    /// </summary>
    private List<Guid> ControlIDs
    {
        get
        {
            // An absent, empty or whitespace ViewState entry yields an empty list, so no panels
            // are rebuilt.
            List<Guid> ids = new List<Guid>();
            if (this.ViewState["IDs"] != null
                && !string.IsNullOrWhiteSpace((string)this.ViewState["IDs"]))
            {
                string key = (string)this.ViewState["IDs"];
                // RemoveEmptyEntries skips empty pieces, such as those produced by a trailing
                // comma.
                string[] split = key.Split(
                       new char[] { ',' },
                       StringSplitOptions.RemoveEmptyEntries);
                foreach (string stringGuid in split)
                {
                    // Each piece is trimmed before parsing; a piece that is not a valid Guid makes
                    // Guid.Parse throw.
                    ids.Add(Guid.Parse(stringGuid.Trim()));
                }
            }
            return ids;
        }

        set
        {
            // Guid.ToString() uses the hyphenated "D" format; these strings are not control IDs,
            // so the hyphens do no harm here.
            string[] guids = (from guid in value
                              select guid.ToString()).ToArray();
            string guidString = string.Join(",", guids);
            // The comma-joined list travels in ViewState, so it lasts only across postbacks of
            // this page.
            this.ViewState["IDs"] = guidString;
        }
    }
    #endregion
}
