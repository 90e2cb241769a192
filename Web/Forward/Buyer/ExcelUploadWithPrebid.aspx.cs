/*
 * Shows a bidder's prebid page for the RFQ named in the "rfqid" query string. It lists that
 * bidder's auctions in a grid with prebid totals, exports the grid as a protected .xls template,
 * and reads a filled template back to store prebids. Page_Load, the timer tick, the refresh
 * buttons and a successful upload all lead to bindRegisterAuctionDataSeller, which loads rows,
 * turns tax codes into text, fills the footer totals and masks the start-price and decrement
 * labels. Each entry point first asks the business layer whether the prebid window is open; if it
 * is not, it shows an alert and a script redirect to checkbuyerscreen.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Drawing;
using System.IO;
using System.Globalization;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

public partial class Forward_Buyer_ExcelUploadWithPrebid : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer object shared by every method in one request. Its query methods take no
    /// arguments, so rfqid, MemberId, Auctionid or bidderid must be set on it before each call.
    /// </summary>
    private ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    private DataTable dtRegisterAuction;
    private DataTable dtRegisterownAuction;
    private DataTable dtRegisterAuction1;
    private DataTable dtAuctiondetails;
    private DataTable dtautobid;
    DataTable dtEMDStatus;
    string Rfqid;
   private static string autobid;
    private static int ctn = 0;
    private static int cntindx = 0;
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    GetAuctionDetails getauctiondetails;
    decimal grandTotal = 0;
    /// <summary>
    /// Set while binding from the first cell of the remark-status table. "Y" in any case makes grid
    /// column 14, the Remark column, visible.
    /// </summary>
    string flag = "";
    /// <summary>
    /// Work is done only on the first request; postbacks keep the grid through view state. A
    /// session with no items sends the user to the home page. A session with items but no
    /// "Supplierid" leaves the page unbound.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    dtAuctiondetails = new DataTable();
                    getauctiondetails = new GetAuctionDetails();
                    getauctiondetails.Rfqid = Request.QueryString["rfqid"].ToString();
                    dtAuctiondetails = getauctiondetails.GetRFQDescription();

                    if (dtAuctiondetails != null && dtAuctiondetails.Rows.Count > 0)
                    {
                        lblRFQID.Text = Request.QueryString["rfqid"].ToString();
                        lblRFQDesc.Text = Convert.ToString(dtAuctiondetails.Rows[0]["rfqdescription"]);
                    }
                    else
                    {
                        lblRFQID.Text = "";
                        lblRFQDesc.Text = "";
                    }
                    lblBidderName.Text = Session["SupplierUserName"].ToString();
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    // The start check returns "1" while prebidding has not begun, and the end
                    // check returns "1" once it has closed. The end result is tested first, so a
                    // closed window always shows the "over" message. Any other pair of values lets
                    // the grid bind.
                    string validatestartnew = viewRegisterAuctions.ValidatestarttimeNew();
                    string validateendnew = viewRegisterAuctions.validateendtimeNew();
                    if (validateendnew.ToString() != "1")
                    {
                        if (validatestartnew.ToString() == "1")
                        {
                            // The alert and redirect run in the browser after this response
                            // arrives. Returning here leaves the grid unbound, so only the RFQ
                            // labels are filled.
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction prebid not yet started'); window.location='checkbuyerscreen.aspx';", true);

                            return;

                        }

                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction prebid time is over'); window.location='checkbuyerscreen.aspx';", true);

                        return;

                    }
                    bindRegisterAuctionDataSeller();
                }
            }
            else
            {
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("/Forward/Homepage.aspx");
                }
                else
                {
                    Response.Redirect("/Forward/Homepage.aspx");
                }
            }

        }
    }
    /// <summary>
    /// Runs once for each grid row created during DataBind. For a data row it copies the row's
    /// auction id into viewRegisterAuctions, ViewState and Session["Auctionid"], so after binding
    /// all three hold the last data row's id. It then rechecks the prebid window. While the window
    /// is open, both outcomes of the prebid check replace the start-price and decrement labels with
    /// "-". Only the end-time recheck in the else branch can raise the "over" alert instead.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox txtBid = (TextBox)e.Row.FindControl("TxtBid");

            // DataKeys is indexed by the row's position, so the grid must declare DataKeyNames for
            // this lookup to return the auction id.
            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            string itemrankobj = e.Row.Cells[9].Text.ToString();
            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();
            viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();

            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            
            
            // The auction id read from the bound item's "auctionid" column replaces the value
            // taken from DataKeys just above.
            string auctionIDCheck = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = auctionIDCheck;
            ViewState["Auctionid"] = auctionIDCheck;
            
            Session["Auctionid"] = auctionIDCheck; // Store in Session
        
        
            viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
            string validateprebidtimenew = viewRegisterAuctions.ValidatetimeforprebidNew();
            string validateendnew = viewRegisterAuctions.validateendtimeNew();
            if (validateendnew.ToString() != "1")
            {

                if (validateprebidtimenew.ToString() == "0")
                {

                    // Walks every row already in the grid, not only e.Row. Each start-price and
                    // decrement label becomes a centred, full-width "-".
                    foreach (GridViewRow row in gvRegisterAuction.Rows)
                    {
                        Label lblOpening = (Label)row.FindControl("lblOpening");
                        Label lblDecrement = (Label)row.FindControl("lblDecrement");
                        HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                        HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                        if (lblOpening != null && lblDecrement != null)
                        {
                            lblOpening.Text = "-";
                            lblDecrement.Text = "-";
                            lblOpening.Style["text-align"] = "center";
                            lblDecrement.Style["text-align"] = "center";
                            lblOpening.Style["display"] = "block";
                            lblDecrement.Style["display"] = "block";
                            lblOpening.Style["width"] = "100%";
                            lblDecrement.Style["width"] = "100%";
                        }
                    }

                }
                else
                {
                    dtautobid = new DataTable();
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    string validatenew1 = viewRegisterAuctions.validateendtimeNew();
                    if (validatenew1.ToString() == "1")
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction prebid time is over'); window.location='checkbuyerscreen.aspx';", true);

                        return;


                    }

                    // Same masking as the other branch, reached only after the end time has been
                    // confirmed not yet passed.
                    foreach (GridViewRow row in gvRegisterAuction.Rows)
                    {
                        Label lblOpening = (Label)row.FindControl("lblOpening");
                        Label lblDecrement = (Label)row.FindControl("lblDecrement");
                        HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                        HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                        if (lblOpening != null && lblDecrement != null)
                        {
                            lblOpening.Text = "-";
                            lblDecrement.Text = "-";
                            lblOpening.Style["text-align"] = "center";
                            lblDecrement.Style["text-align"] = "center";
                            lblOpening.Style["display"] = "block";
                            lblDecrement.Style["display"] = "block";
                            lblOpening.Style["width"] = "100%";
                            lblDecrement.Style["width"] = "100%";
                        }
                    }


                }

            }



        }

    }
    /// <summary>
    /// Polls the prebid window on each tick. Unlike Page_Load, the start check runs before the end
    /// check, and each alert registers under its own script key. While the window is open, the grid
    /// is rebound so rows and totals reflect the stored prebids, and the time labels are shown.
    /// With no rfqid in the query string, the time labels are hidden.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        string rfqid = Convert.ToString(Request.QueryString["rfqid"]);

        if (!string.IsNullOrEmpty(rfqid))
        {
            viewRegisterAuctions.rfqid = rfqid;
            string validatestartnew = viewRegisterAuctions.ValidatestarttimeNew();
            string validateendnew = viewRegisterAuctions.validateendtimeNew();

            if (validatestartnew == "1")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect1", "alert('Auction prebid not yet started'); window.location='checkbuyerscreen.aspx';", true);
                return;
            }

            if (validateendnew == "1")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect2", "alert('Auction prebid time is over'); window.location='checkbuyerscreen.aspx';", true);
                return;
            }

            bindRegisterAuctionDataSeller();
            lblStartTime.Visible = true;
            lblEndTime.Visible = true;
        }
        else
        {
            lblStartTime.Visible = false;
            lblEndTime.Visible = false;
        }
    }
    /// <summary>
    /// Adds hover highlighting to data rows. On mouseover the row's current background is saved in
    /// an expando property on the element, and on mouseout it is restored, so rows with their own
    /// colour get it back.
    /// </summary>
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");

            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
        }
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }

    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Loads the bidder's rows for the RFQ with getsellerdataexcel, using MemberId and rfqid. It
    /// replaces coded tax values with text, binds the grid and writes totals into the footer. An
    /// empty result still binds one blank row so the grid renders its header. Afterwards the window
    /// is checked again: a closed window raises the "over" alert; otherwise the price labels in
    /// every row are masked.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        // Response.Redirect with a single argument ends the request, so nothing below runs for a
        // logged-out user.
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {

            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        // Every caller relies on the rfqid set just above; the upload handler reuses this same
        // call to build its set of allowed auction ids.
        dtRegisterAuction = viewRegisterAuctions.getsellerdataexcel();
       

        // The filters compare the Excise and VAT columns with the strings -1.00 and -2.00.
        // Matching rows get "As Applicable" or "Not Applicable" written by position into columns
        // 22 and 23, so the column order returned by getsellerdataexcel must keep those columns
        // there.
        DataRow[] resultsExciseC = dtRegisterAuction.Select("Excise='-1.00'");
        DataRow[] resultsExciseNC = dtRegisterAuction.Select("Excise='-2.00'");
        DataRow[] resultsVATC = dtRegisterAuction.Select("VAT='-1.00'");
        DataRow[] resultsVATNC = dtRegisterAuction.Select("VAT='-2.00'");

        foreach (DataRow dr in resultsExciseC) { dr[22] = "As Applicable"; }
        foreach (DataRow dr in resultsExciseNC) { dr[22] = "Not Applicable"; }
        foreach (DataRow dr in resultsVATC) { dr[23] = "As Applicable"; }
        foreach (DataRow dr in resultsVATNC) { dr[23] = "Not Applicable"; }

        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;

            // sumofunitprice adds prebidamount alone, treating null as 0. sumoftotal adds
            // prebidamount × Quantity for each row, with either null counted as 0. Example: rows
            // (100.50, qty 4) and (20, qty 10) give 120.50 and 402.00 + 200.00 = 602.00.
            decimal sumofunitprice = dtRegisterAuction.AsEnumerable().Sum(row => row.Field<decimal?>("prebidamount") ?? 0);
            decimal sumoftotal = dtRegisterAuction.AsEnumerable().Sum(row =>
      (row["prebidamount"] != DBNull.Value ? Convert.ToDecimal(row["prebidamount"]) : 0) *
      (row["Quantity"] != DBNull.Value ? Convert.ToDecimal(row["Quantity"]) : 0));

            DataTable dtstatus = new DataTable();
            AuctionupdateStatus auctionstatus = new AuctionupdateStatus();
            auctionstatus.rfqid = Request.QueryString["Rfqid"].ToString();
            dtstatus = auctionstatus.getremarkstatusofcolumn();

            if (dtstatus != null && dtstatus.Rows.Count > 0)
            {
                // Inner spaces are removed as well as trimmed, so " y " or "Y " still shows the
                // Remark column. A missing status row, or any other value, hides it.
                flag = dtstatus.Rows[0][0].ToString().Trim().Replace(" ", "");
                if (flag.Equals("Y", StringComparison.OrdinalIgnoreCase))
                {
                    gvRegisterAuction.Columns[14].Visible = true;
                }
                else
                {
                    gvRegisterAuction.Columns[14].Visible = false;
                }

            }
            else
            {
                gvRegisterAuction.Columns[14].Visible = false;
            }

            // FooterRow exists only after DataBind, so the footer is filled afterwards. Cell 8
            // carries the "Total" label, cell 11 the prebid sum and cell 13 the sum of line
            // totals.
            gvRegisterAuction.DataBind();
            gvRegisterAuction.FooterRow.Visible = true;
            gvRegisterAuction.FooterRow.BackColor = System.Drawing.Color.Yellow;
            gvRegisterAuction.FooterRow.Cells[8].Text = "Total";
            gvRegisterAuction.FooterRow.Cells[8].Font.Bold = true;
            gvRegisterAuction.FooterRow.Cells[11].HorizontalAlign = HorizontalAlign.Right;
            // en-IN formatting uses Indian digit grouping with two decimals, e.g. 1234567.5
            // becomes "12,34,567.50".
            gvRegisterAuction.FooterRow.Cells[11].Text = sumofunitprice.ToString("N2", new CultureInfo("en-IN"));
            gvRegisterAuction.FooterRow.Cells[13].HorizontalAlign = HorizontalAlign.Right;
            gvRegisterAuction.FooterRow.Cells[13].Font.Bold = true;
            gvRegisterAuction.FooterRow.Cells[13].Text = sumoftotal.ToString("N2", new CultureInfo("en-IN"));
            DataTable dtstarttimechecking = new DataTable();
            DataTable extensionalltime = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            viewRegisterAuctions.getextensiondetails();

                // The first row of this table supplies the start and end times shown above the
                // grid; with no row, the labels keep their previous text.
                dtstarttimechecking = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dtstarttimechecking.Rows.Count > 0)
                {
                    lblStartTime.Text = dtstarttimechecking.Rows[0]["starttime"].ToString();
                    lblEndTime.Text = dtstarttimechecking.Rows[0]["endtime"].ToString();

                }
           

        }
        else
        {
            // The grid renders nothing for an empty source, so one blank row is added before
            // binding. Its cells are then merged into a single empty cell.
            dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());

            DataTable dtstatus = new DataTable();
            AuctionupdateStatus auctionstatus = new AuctionupdateStatus();
            auctionstatus.rfqid = Request.QueryString["Rfqid"].ToString();
            dtstatus = auctionstatus.getremarkstatusofcolumn();

            if (dtstatus != null && dtstatus.Rows.Count > 0)
            {
                string remarkFlag = dtstatus.Rows[0][0].ToString().Trim().Replace(" ", "");
                if (remarkFlag.Equals("Y", StringComparison.OrdinalIgnoreCase))
                {
                    gvRegisterAuction.Columns[14].Visible = true;
                }
                else
                {
                    gvRegisterAuction.Columns[14].Visible = false;
                }

            }
            else
            {
                gvRegisterAuction.Columns[14].Visible = false;
            }


            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            // Rows[0] is the blank data row just bound. Its cell count, taken before clearing,
            // becomes the column span of the single replacement cell.
            int TotalColumns = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();
            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = TotalColumns;
            gvRegisterAuction.Rows[0].Cells[0].Text = "";





        }
        viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
        string validateprebidtimenew = viewRegisterAuctions.ValidatetimeforprebidNew();
        string validateendnew = viewRegisterAuctions.validateendtimeNew();
        // A closed window takes no action here. While it is open, both outcomes of the prebid
        // check mask start price and decrement, and only the recheck inside the else branch can
        // alert.
        if (validateendnew.ToString() != "1")
        {
            if (validateprebidtimenew.ToString() == "0")
            {



                foreach (GridViewRow row in gvRegisterAuction.Rows)
                {
                    Label lblOpening = (Label)row.FindControl("lblOpening");
                    Label lblDecrement = (Label)row.FindControl("lblDecrement");
                    HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                    HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                    if (lblOpening != null && lblDecrement != null)
                    {
                        lblOpening.Text = "-";
                        lblDecrement.Text = "-";
                        lblOpening.Style["text-align"] = "center";
                        lblDecrement.Style["text-align"] = "center";
                        lblOpening.Style["display"] = "block";
                        lblDecrement.Style["display"] = "block";
                        lblOpening.Style["width"] = "100%";
                        lblDecrement.Style["width"] = "100%";
                    }
                }

            }
            else
            {
                viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                string validateend = viewRegisterAuctions.validateendtimeNew();
                if (validateend.ToString() == "1")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction prebid time is over'); window.location='checkbuyerscreen.aspx';", true);
                    return;

                }

                foreach (GridViewRow row in gvRegisterAuction.Rows)
                {
                    Label lblOpening = (Label)row.FindControl("lblOpening");
                    Label lblDecrement = (Label)row.FindControl("lblDecrement");
                    HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                    HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                    if (lblOpening != null && lblDecrement != null)
                    {
                        lblOpening.Text = "-";
                        lblDecrement.Text = "-";
                        lblOpening.Style["text-align"] = "center";
                        lblDecrement.Style["text-align"] = "center";
                        lblOpening.Style["display"] = "block";
                        lblDecrement.Style["display"] = "block";
                        lblOpening.Style["width"] = "100%";
                        lblDecrement.Style["width"] = "100%";
                    }
                }

            }

        }
    }
    /// <summary>
    /// Rebinds on request and reveals the time labels. An empty rfqid skips both.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        Rfqid = Request.QueryString["rfqid"].ToString();

        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            lblStartTime.Visible = true;
            lblEndTime.Visible = true;
        }
    }
    /// <summary>
    /// Rebinds without checking rfqid and reveals the time labels.
    /// </summary>
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        bindRegisterAuctionDataSeller();
        lblStartTime.Visible = true;
        lblEndTime.Visible = true;

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }
    /// <summary>
    /// Rebinds like btnSeller_Click but leaves the time labels' visibility as it was.
    /// </summary>
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        Rfqid = Request.QueryString["rfqid"].ToString();

        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            
        }
    }


    /// <summary>
    /// Builds an Excel 97–2003 workbook with NPOI's HSSF classes from the rows the grid holds now.
    /// On a postback these come from view state, so masked start-price and decrement cells export
    /// as "-". Only the Enter PreBid cells and, when enabled, the Remark cells are unlocked. The
    /// sheet is then protected, so other cells cannot be edited in Excel. The file is sent as an
    /// attachment and the request is completed so no page markup follows.
    /// </summary>
    protected void ExportGridToExcel_NPOI()
    {
        // Logic to fetch and export grid data using NPOI

        IWorkbook workbook = new HSSFWorkbook();
        ISheet sheet = workbook.CreateSheet("AuctionData");

        bool isremarkcolumnvisible = false;
        DataTable dtstatus = new DataTable();
        AuctionupdateStatus auctionstatus = new AuctionupdateStatus();
        auctionstatus.rfqid = Request.QueryString["Rfqid"].ToString();
        dtstatus = auctionstatus.getremarkstatusofcolumn();

        if (dtstatus != null && dtstatus.Rows.Count > 0)
        {
            // Trimmed and upper-cased before comparing, so "y" also turns the Remark column on in
            // the export.
            string flag = dtstatus.Rows[0][0].ToString().Trim();
            if (flag.ToUpper() == "Y")
            {
                isremarkcolumnvisible = true;
            }
        }

        ICellStyle headerStyle = workbook.CreateCellStyle();
        IFont headerFont = workbook.CreateFont();
        headerFont.FontName = "Calibri";
        headerFont.FontHeightInPoints = 11;
        headerFont.Color = IndexedColors.White.Index;
        headerStyle.SetFont(headerFont);
        headerStyle.Alignment = HorizontalAlignment.Center;
        headerStyle.VerticalAlignment = VerticalAlignment.Center;
        headerStyle.FillForegroundColor = IndexedColors.DarkBlue.Index;
        headerStyle.FillPattern = FillPattern.SolidForeground;
        headerStyle.BorderBottom = BorderStyle.Medium;

        // Cells are locked by default under sheet protection; this style marks the only cells the
        // bidder may edit.
        ICellStyle unlockedStyle = workbook.CreateCellStyle();
        unlockedStyle.IsLocked = false;

        IRow headerRow = sheet.CreateRow(0);
        headerRow.HeightInPoints = 30;

        // colIdx advances after each header. btnUpload_Click reads this layout back by position:
        // Auction ID at index 1, Enter PreBid at 9, Remark at 10, so the two methods must change
        // together.
        int colIdx = 0;
        headerRow.CreateCell(colIdx++).SetCellValue("Sr No");
        headerRow.CreateCell(colIdx++).SetCellValue("Auction ID");
        headerRow.CreateCell(colIdx++).SetCellValue("Description");
        headerRow.CreateCell(colIdx++).SetCellValue("Item Name");
        headerRow.CreateCell(colIdx++).SetCellValue("Quantity");
        headerRow.CreateCell(colIdx++).SetCellValue("UOM");
        headerRow.CreateCell(colIdx++).SetCellValue("Start Price");
        headerRow.CreateCell(colIdx++).SetCellValue("Bid Decrement");
        headerRow.CreateCell(colIdx++).SetCellValue("My PreBid");
        headerRow.CreateCell(colIdx++).SetCellValue("Enter PreBid");

        // Store the index of the Enter PreBid column
        int enterPreBidColIndex = colIdx-1;

        // -1 means there is no remark column; it is used only inside the isremarkcolumnvisible
        // branches.
        int remarkColIndex = -1;
        if (isremarkcolumnvisible)
        {
            headerRow.CreateCell(colIdx++).SetCellValue("Remark");
            remarkColIndex = colIdx - 1;
        }
        

        // Drives header styling and auto-sizing: 10 columns without Remark, 11 with it.
        int colCount = colIdx;

        for (int i = 0; i < colCount; i++)
        {
            headerRow.GetCell(i).CellStyle = headerStyle;
        }

        int rowIdx = 1;
        // Grid row n becomes sheet row n+1 under the header. The grid cell indexes used (0, 16, 2,
        // 5, 6, 11) and the control ids are tied to the grid markup. HtmlDecode turns encoded cell
        // text such as "&amp;" or "&nbsp;" back into characters.
        foreach (GridViewRow row in gvRegisterAuction.Rows)
        {
            IRow sheetRow = sheet.CreateRow(rowIdx++);
            int cellIdx = 0;
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[0].Text));
            // The Auction ID column is read from grid cell 16, while the Description column takes
            // the link button's text.
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[16].Text));
            LinkButton lnkAuctionId = row.FindControl("lnkAuctionIdclick") as LinkButton;
            sheetRow.CreateCell(cellIdx++).SetCellValue(lnkAuctionId != null ? lnkAuctionId.Text : "");
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[2].Text));
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[5].Text));
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[6].Text));
            Label lblOpening = (Label)row.FindControl("lblOpening");
            sheetRow.CreateCell(cellIdx++).SetCellValue(lblOpening != null ? lblOpening.Text : "");
            Label lblDecrement = (Label)row.FindControl("lblDecrement");
            sheetRow.CreateCell(cellIdx++).SetCellValue(lblDecrement != null ? lblDecrement.Text : "");
            sheetRow.CreateCell(cellIdx++).SetCellValue(HttpUtility.HtmlDecode(row.Cells[11].Text));

            // Enter PreBid starts blank and gets the unlocked style so it stays editable after
            // protection.
            var prebidCell = sheetRow.CreateCell(cellIdx++);
            prebidCell.SetCellValue("");
            prebidCell.CellStyle = unlockedStyle;  // Apply unlocked style

            if (isremarkcolumnvisible)
            {
                // The Remark cell is prefilled with the grid's current remark text and also left
                // unlocked.
                Label lblRemark = (Label)row.FindControl("lblRemark");
                var remarkCell = sheetRow.CreateCell(cellIdx++);
                remarkCell.SetCellValue(lblRemark != null ? lblRemark.Text : "");
                remarkCell.CellStyle = unlockedStyle;
            }
        }
        // Limits the Enter PreBid cells, from row 1 to the last data row, to decimals bounded by 0
        // and 999999999. Excel shows the error box for anything else.
        HSSFDataValidationHelper dvHelper = new HSSFDataValidationHelper((HSSFSheet)sheet);
        IDataValidationConstraint dvConstraint = dvHelper.CreateDecimalConstraint(0, "0", "999999999");
        CellRangeAddressList addressList = new CellRangeAddressList(1, rowIdx - 1, enterPreBidColIndex, enterPreBidColIndex);
        IDataValidation validation = dvHelper.CreateValidation(dvConstraint, addressList);
        validation.ShowErrorBox = true;
        validation.CreateErrorBox("Invalid PreBid", "Only numeric or decimal value allowed");
        sheet.AddValidationData(validation);

        if (isremarkcolumnvisible)
        {
            // The rule needs a non-empty remark and SEARCHes each of its first 255 characters in
            // the listed letters, digits and dot. Replacing "A1" with the remark column letter in
            // row 1 (index 10 gives "K1") lets Excel shift the reference for each validated cell.
            string strFormula = "AND(LEN(A1)>0,ISNUMBER(LOOKUP(2^15,SEARCH(MID(A1,ROW($1:$255),1),\"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.\"))))";

            // Replace `A1` with the actual cell reference
            IDataValidationConstraint dvConstraintRemark = dvHelper.CreateCustomConstraint(strFormula.Replace("A1", CellReference.ConvertNumToColString(remarkColIndex) + "1"));
            CellRangeAddressList addressListRemark = new CellRangeAddressList(1, rowIdx - 1, remarkColIndex, remarkColIndex);
            IDataValidation validationRemark = dvHelper.CreateValidation(dvConstraintRemark, addressListRemark);

            validationRemark.ShowErrorBox = true;
            validationRemark.CreateErrorBox("Invalid Remark", "Only alphabets, numbers and decimal (.) allowed");
            sheet.AddValidationData(validationRemark);
        }


        // Freezes row 0 so the header stays visible while scrolling.
        sheet.CreateFreezePane(0, 1);

        // Auto size all columns so everything is visible
        for (int i = 0; i < colCount; i++)
        {
            sheet.AutoSizeColumn(i);
        }

        // Protection enforces the locked flags, so only cells with unlockedStyle accept edits.
        sheet.ProtectSheet("SHEET_PASSWORD_PLACEHOLDER");

        // Drops any buffered output and headers so the response body is only the workbook bytes.
        Response.Clear();
        Response.Buffer = true;
        Response.ClearContent();
        Response.ClearHeaders();
        Response.Charset = "";

        // Set the content type for the Excel file
        Response.ContentType = "application/vnd.ms-excel";

        Response.AddHeader("Content-Disposition", "attachment; filename=AuctionData.xls");

        // HSSF writes to a stream; the buffer's bytes are then sent in one BinaryWrite.
        using (MemoryStream memoryStream = new MemoryStream())
        {
            workbook.Write(memoryStream);
            memoryStream.Position = 0;
            Response.BinaryWrite(memoryStream.ToArray());
            Response.Flush();
        }
        // SuppressContent with CompleteRequest stops the page's HTML from being appended to the
        // file, without the thread abort that Response.End causes.
        Response.SuppressContent = true;
        HttpContext.Current.ApplicationInstance.CompleteRequest();
    }

    protected void btndownload_Click(object sender, EventArgs e)
    {
        ExportGridToExcel_NPOI();
    }

    /// <summary>
    /// Checks the window, saves the uploaded .xls under ~/PrebidExcelFile with a
    /// bidder-and-timestamp suffix, and reads it back row by row. A row is stored only when its
    /// auction id is among this bidder's auctions for the RFQ and its prebid reads as a number.
    /// Each stored row calls insertBuyerPreBidValuesformultiwithremark once. Rows failing a check
    /// are skipped without a message, and the grid is rebound with a success alert only when at
    /// least one row was stored.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
        string validatestartnew = viewRegisterAuctions.ValidatestarttimeNew();
        string validateendnew = viewRegisterAuctions.validateendtimeNew();
        if (validateendnew.ToString() != "1")
        {
            if (validatestartnew.ToString() == "1")
            {
                // The script text carries its own script tags, so addScriptTags is false here,
                // unlike the other alerts on this page.
                ScriptManager.RegisterStartupScript(
        this.Page, this.GetType(),
        "temp",
        "<script type='text/javascript'> alert('Prebid not yet started');</script>",
        false);
                return;
            }

        }
        else
        {

            ScriptManager.RegisterStartupScript(
        this.Page, this.GetType(),
        "temp",
        "<script type='text/javascript'> alert('Prebid Over');</script>",
        false);
            return;

        }
        GetAuctionBiddingDetails obj = new GetAuctionBiddingDetails();

        // No file, a non-.xls extension or a missing sheet all return without any message.
        if (!fuExcel.HasFile)
            return;

        string buyerId = Session["Supplierid"].ToString();

        viewRegisterAuctions.MemberId = buyerId;
        // Reuses the rfqid set at the top, so the set holds only this bidder's auctions for this
        // RFQ. Ids are trimmed, blanks dropped, and matches are case-insensitive.
        DataTable dtSupplierAuctions = viewRegisterAuctions.getsellerdataexcel();
        HashSet<string> supplierAuctionIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (dtSupplierAuctions != null && dtSupplierAuctions.Columns.Contains("auctionid"))
        {
            foreach (DataRow dr in dtSupplierAuctions.Rows)
            {
                string id = Convert.ToString(dr["auctionid"]).Trim();
                if (id.Length > 0) supplierAuctionIds.Add(id);
            }
        }

        string uploadFolder = Server.MapPath("~/PrebidExcelFile/");
        if (!Directory.Exists(uploadFolder)) Directory.CreateDirectory(uploadFolder);

        string originalFileName = Path.GetFileNameWithoutExtension(fuExcel.FileName);
        string extension = Path.GetExtension(fuExcel.FileName);
        if (!string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase))
            return;
        // Produces "<original>_Buyer_<Supplierid>_<yyyyMMddHHmmss>.xls", so saved uploads are kept
        // apart by bidder and by second.
        string newFileName = $"{originalFileName}_Buyer_{buyerId}_{DateTime.Now:yyyyMMddHHmmss}{extension}";

        string savePath = Path.Combine(uploadFolder, newFileName);
        fuExcel.SaveAs(savePath);
        using (var stream = new FileStream(savePath, FileMode.Open, FileAccess.Read))
        {
            IWorkbook workbook = new HSSFWorkbook(stream);
            // Uses the sheet name written by the export and falls back to the first sheet.
            ISheet sheet = workbook.GetSheet("AuctionData") ?? workbook.GetSheetAt(0);

            if (sheet == null) return;

            int lastRow = sheet.LastRowNum;
            int successCount = 0;

            // Row 0 is the header. LastRowNum is the zero-based index of the last row, hence the
            // inclusive bound.
            for (int i = 1; i <= lastRow; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;

                ICell auctionIdCell = row.GetCell(1);
                ICell prebidCell = row.GetCell(9);

                if (auctionIdCell != null)
                {
                    string auctionId = auctionIdCell.ToString().Trim();
                    if (string.IsNullOrEmpty(auctionId)) continue;
                    // Rows whose id is not in the bidder's set are skipped.
                    if (!supplierAuctionIds.Contains(auctionId)) continue;

                    double priceValue;
                    bool isNumeric = false;

                    if (prebidCell != null)
                    {
                        // Numeric cells are used as they are. Text cells are parsed with the
                        // invariant culture allowing only a leading sign and a decimal point:
                        // "1250.50" and "-5" pass, while "1,250.50" or "1 250" skip the row. A
                        // blank prebid also skips the row.
                        if (prebidCell.CellType == CellType.Numeric)
                        {
                            priceValue = prebidCell.NumericCellValue;
                            isNumeric = true;
                        }
                        else
                        {
                            string priceText = prebidCell.ToString().Trim();
                            if (string.IsNullOrEmpty(priceText)) continue;

                            if (!double.TryParse(priceText, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out priceValue))
                                continue;
                            isNumeric = true;
                        }
                        // Column 10 is read whether or not the remark column was exported; a
                        // missing cell gives an empty remark.
                        ICell remarkCell = row.GetCell(10);
                        string remarkValue = "";
                        if (remarkCell != null)
                        {
                            remarkValue = remarkCell.ToString().Trim();
                        }
                        if (isNumeric)
                        {
                            // obj is reused for every row, so each field is reassigned before the
                            // insert. The IP address is the request's client address.
                            obj.AuctionId = auctionId;
                            obj.Bidamount = priceValue;
                            obj.BuyerRegId = buyerId;
                            obj.Remark = remarkValue;
                            obj.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            obj.insertBuyerPreBidValuesformultiwithremark();
                            successCount++;
                        }
                    }
                }
            }

            // Rebinding shows the stored prebids in the grid and its totals. With zero stored
            // rows, nothing is rebound and no alert appears.
            if (successCount > 0)
            {
                bindRegisterAuctionDataSeller();
                ScriptManager.RegisterStartupScript(this, GetType(), "success",
                   "alert('Excel uploaded successfully.');", true);
            }
        }
    }
}
