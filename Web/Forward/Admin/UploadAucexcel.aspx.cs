/*
 * Lets an admin download an auction's details as a tab-separated sheet and upload an Excel
 * workbook of bidder data for that auction. An upload saves the file under ExcelFile/Supplier and
 * reads Sheet1 through the ACE OLE DB provider, taking the first row as headers. It then sends the
 * header names as one record through InsertPrebidtableData, and each data row whose first cell is
 * filled through InsertPrebidData, always as 50 fields on the shared nblAccess object. The auction
 * id comes from the query string when one is given, else from the text box.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Services;
using System.IO;
using System.Data.OleDb;
using BusinessLayer;
using System.Data.SqlClient;
public partial class Forward_Admin_UploadAucexcel : System.Web.UI.Page
{
    /// <summary>
    /// Path of the saved upload, set in btnUpload_Click just before the file is read.
    /// </summary>
    String path;
    BidderDetails bidderDetails = new BidderDetails();
    DataTable dt = new DataTable();
    /// <summary>
    /// One instance is reused for the header record and every data row; all 50 fields are
    /// reassigned each time, so no value carries over from the row before.
    /// </summary>
    NewBal nblAccess = new NewBal();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the response here, so the code below runs only
        // with an admin session.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!Page.IsPostBack)
        {

            if (Session["adminid"] != null)
            {

                string Auctionid = Request.QueryString["AuctionId"];
                // An empty or absent AuctionId leaves the box editable; any other value fills the
                // box and locks it, so uploads and downloads go to that auction.
                if (Auctionid == "")
                {
                    this.TxtRfqID.Enabled = true;
                }
                else if (Auctionid == null)
                {
                    this.TxtRfqID.Enabled = true;

                }
                else
                {
                    this.TxtRfqID.Enabled = false;
                    TxtRfqID.Text = Request.QueryString["AuctionId"];
                }
            }
            else
            {
                Response.Redirect("adminlogout.aspx");
            }
        }

    }
   
    /// <summary>
    /// Renames each column to its trimmed first-row value when that value is not blank, keeps the
    /// default name otherwise, then drops that row; the same table is changed and returned. An
    /// empty table makes Rows[0] throw, and two equal header texts make the rename throw.
    /// </summary>
    private static DataTable BuildHeadersFromFirstRowThenRemoveFirstRow(DataTable dt)
    {
        // Take the first row as headers, preserving actual column headers from Excel
        var firstRow = dt.Rows[0];

        // Assign column names from the first row
        for (int i = 0; i < dt.Columns.Count; i++)
        {
            if (!String.IsNullOrWhiteSpace(firstRow[i].ToString()))
            {
                // Trim whitespace from the header, keep all other characters
                if (i == 0)  // First column
                {
                    dt.Columns[i].ColumnName = firstRow[i].ToString().Trim();
                }
                else // Other columns
                {
                    dt.Columns[i].ColumnName = firstRow[i].ToString().Trim();
                }
            }
        }

        // Remove the first row as it is now part of headers
        dt.Rows.RemoveAt(0);

        return dt;
    }

    /// <summary>
    /// Returns the rows of Sheet1 as a DataTable, or an empty table after registering an alert when
    /// the sheet name differs, the provider fails or no rows are found.
    /// </summary>
    public DataTable xlsInsert(string pth)
    {
        string conStr = string.Empty;

        // The .xls case uses the Excel 8.0 format name; any other extension, which after the check
        // in btnUpload_Click means .xlsx, uses Excel 12.0 Xml. HDR=yes takes column names from the
        // sheet's first row, and IMEX=1 with ImportMixedTypes=Text reads mixed columns as text.
        if (Path.GetExtension(pth).ToLower().Equals(".xls"))
        {
            conStr = "Provider=Microsoft.ACE.OLEDB.12.0;;Data Source=" + pth + ";Extended Properties=\"Excel 8.0;IMEX=1;HDR=yes;TypeGuessRows=0;ImportMixedTypes=Text\"";
        }
        else
        {
            conStr = "Provider=Microsoft.ACE.OLEDB.12.0;;Data Source=" + pth + ";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=yes;TypeGuessRows=0;ImportMixedTypes=Text\"";
        }
        string query = "Select * from [Sheet1$]";
        DataTable dt = new DataTable();
        using (OleDbConnection ExcelConn = new OleDbConnection(conStr))
        {
            try
            {
                ExcelConn.Open();
                DataTable worksheets = ExcelConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // Only the first entry of the tables schema is checked; column 2 of that schema
                // table is TABLE_NAME, which must be exactly Sheet1$ or sheet1$.
                if ((worksheets.Rows[0][2].ToString().Trim() != ("Sheet1$")) && (worksheets.Rows[0][2].ToString().Trim() != ("sheet1$")))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Kindly check  file sheet name it must be Sheet1.');</script>", false);
                    // Returning here skips the no-record alert below, so only the sheet-name
                    // message is shown.
                    return dt;
                }
                using (OleDbDataAdapter Da = new OleDbDataAdapter(query, ExcelConn))
                {
                    Da.Fill(dt);
                }
            }
            catch (OleDbException ex)
            {
                // An OleDbException leaves dt empty or partly filled. The zero-row alert below
                // uses the same type and key "temp", and the page keeps only one startup script
                // per type and key, so this message is the one shown.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Kindly check  file sheet name it must be sheet1.');</script>", false);
            }
            finally
            {
                ExcelConn.Close();
            }
        }

        dt.AcceptChanges();
        if (dt.Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('File uploaded has no record found.');</script>", false);
        }

        return dt;
    }
    protected void BtnDownload_Click(object sender, EventArgs e)
    {
        // Without an id nothing is fetched; the alert is the only output.
        if(TxtRfqID.Text.Trim() == "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Please Enter RFQID');</script>");

            return;
        }
        bidderDetails.RfqID = TxtRfqID.Text.Trim();
         // Replaces the page-level dt with the rows for this id.
         dt = bidderDetails.RFqdetailsfordownloadexcel();
        if(dt.Rows.Count > 0)
        {
            // Set the response to indicate that it's an Excel file
            string fileName = "attachment; filename=FillRFQDetails.xls";
            // ClearContent drops anything already buffered, so the download holds only the rows
            // written below.
            Response.ClearContent();
            Response.AddHeader("content-disposition", fileName);
            Response.ContentType = "application/vnd.ms-excel";

            // Iterate over the rows of the DataTable
            string tab = "";
            // Writes data rows only, with no column-name row; cells are tab-separated and each row
            // ends with a newline, so a row ("A1", 5) becomes "A1\t5\n". The .xls name and the
            // Excel content type make the browser treat this text as an Excel file.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                tab = "";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Write the data for each column, adding a tab or new line as necessary
                    Response.Write(tab + row[i].ToString());
                    tab = "\t"; // Tab separator
                }
                Response.Write("\n"); // New line after each row
            }

            // End the response
            Response.End();
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('No record available for respective auction');</script>");

        } 

    }
     protected void btnUpload_Click(object sender, EventArgs e)
    {
        DataTable dtexceldata = new DataTable();
        // An empty box only shows an alert and moves focus to it; nothing is saved.
        if (this.TxtRfqID.Text.ToString() == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please insert Auction ID !');</script>", false);
            this.TxtRfqID.Focus();
        }
        else
        {
            // The path maps relative to this page's folder, the same folder fname points to below;
            // creating a directory that already exists does nothing.
            System.IO.Directory.CreateDirectory(Server.MapPath("ExcelFile\\Supplier"));
            if (xlsUpload.HasFile)
            {
                string fileExt = Path.GetExtension(xlsUpload.FileName.ToString());
                // Only the extension is checked, after trimming and lower-casing.
                if (fileExt.Trim().ToLower() == ".xls" | fileExt.Trim().ToLower() == ".xlsx")
                {
                    // The file keeps its client-side name, so a later upload with the same name
                    // replaces it.
                    string fname = "~/Forward/Admin/ExcelFile/Supplier/" + Path.GetFileName(xlsUpload.FileName.ToString());
                    xlsUpload.SaveAs(Server.MapPath(fname));
                    path = Server.MapPath(fname);
                    try
                    {
                        string id = TxtRfqID.Text.Trim();
                       
                        dtexceldata = xlsInsert(path);
                        // xlsInsert has already registered an alert for an empty table, so
                        // returning here adds none.
                        if (dtexceldata.Rows.Count == 0)
                        {
                            return;
                        }
                        else
                        {
                            string[] columnNames = dtexceldata.Columns.Cast<DataColumn>()
                        .Select(x => x.ColumnName)
                        .ToArray();
                            // Column names past the 50th are dropped and missing ones become "",
                            // so every FLD field gets a value. With 3 sheet columns, Fieldvalue
                            // holds those 3 names followed by 47 empty strings.
                            string[] Fieldvalue = new string[50];
                            // Store all column names in an array of Strings
                            for (int i = 0; i < 50; i++)
                            {
                                if (i < columnNames.Length)
                                {
                                    Fieldvalue[i] = columnNames[i].ToString().TrimStart().TrimEnd();
                                }
                                else
                                {
                                    Fieldvalue[i] = ""; // Default if insufficient data
                                }
                            }
                            // AucId comes from the text box, which Page_Load may have filled and
                            // locked from the query string.
                            nblAccess.AucId = TxtRfqID.Text.Trim();
                            nblAccess.FLD1 = Fieldvalue[0].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD2 = Fieldvalue[1].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD3 = Fieldvalue[2].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD4 = Fieldvalue[3].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD5 = Fieldvalue[4].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD6 = Fieldvalue[5].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD7 = Fieldvalue[6].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD8 = Fieldvalue[7].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD9 = Fieldvalue[8].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD10 = Fieldvalue[9].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD11 = Fieldvalue[10].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD12 = Fieldvalue[11].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD13 = Fieldvalue[12].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD14 = Fieldvalue[13].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD15 = Fieldvalue[14].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD16 = Fieldvalue[15].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD17 = Fieldvalue[16].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD18 = Fieldvalue[17].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD19 = Fieldvalue[18].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD20 = Fieldvalue[19].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD21 = Fieldvalue[20].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD22 = Fieldvalue[21].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD23 = Fieldvalue[22].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD24 = Fieldvalue[23].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD25 = Fieldvalue[24].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD26 = Fieldvalue[25].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD27 = Fieldvalue[26].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD28 = Fieldvalue[27].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD29 = Fieldvalue[28].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD30 = Fieldvalue[29].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD31 = Fieldvalue[30].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD32 = Fieldvalue[31].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD33 = Fieldvalue[32].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD34 = Fieldvalue[33].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD35 = Fieldvalue[34].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD36 = Fieldvalue[35].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD37 = Fieldvalue[36].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD38 = Fieldvalue[37].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD39 = Fieldvalue[38].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD40 = Fieldvalue[39].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD41 = Fieldvalue[40].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD42 = Fieldvalue[41].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD43 = Fieldvalue[42].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD44 = Fieldvalue[43].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD45 = Fieldvalue[44].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD46 = Fieldvalue[45].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD47 = Fieldvalue[46].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD48 = Fieldvalue[47].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD49 = Fieldvalue[48].ToString().TrimStart().TrimEnd();
                            nblAccess.FLD50 = Fieldvalue[49].ToString().TrimStart().TrimEnd();


                            // The header record goes out first with loop set to 1; data rows below
                            // go through InsertPrebidData instead.
                            int loopdata = 1;
                            nblAccess.loop = loopdata;
                            nblAccess.InsertPrebidtableData();

                            if (dtexceldata != null && dtexceldata.Rows.Count >= 0)
                            {
                                // i counts only rows that are sent, so skipped rows leave no gaps:
                                // sheet rows 1, 2 with a blank first cell, and 3 are sent as loop
                                // 1 and 2.
                                int i = 1; // Row counter

                                // Rows whose first cell is null or empty are skipped and not
                                // counted.
                                foreach (DataRow dr in dtexceldata.Rows)
                                {
                                    // Check if the row is not empty and the first column (bidder ID) is populated
                                    if (!dr.IsNull(0) && dr[0].ToString() != "")
                                    {
                                        nblAccess.AucId = this.TxtRfqID.Text.ToString();

                                        // Loop through all columns dynamically
                                        for (int colIndex = 0; colIndex < 50; colIndex++) // Maximum 50 fields
                                        {
                                            // This loop pads the table to at least 51 columns so
                                            // that dr[0] to dr[49] exist below. With 5 columns on
                                            // the first sent row, indexes 0 to 3 are checked; at
                                            // index 4 and at each later index Count - 1 equals the
                                            // index, so one column, fld4 up to fld49, is added per
                                            // step, ending at 51 columns. On later rows all
                                            // indexes 0 to 49 are checked.
                                            if (colIndex < dtexceldata.Columns.Count - 1)
                                            {
                                                // Check for empty values in the current row column
                                                if (dr[colIndex].ToString() == "" && dtexceldata.Columns[colIndex].DataType == typeof(string))
                                                {
                                                    // Only empty cells in string columns get '-'. In the
                                                    // first sent row, cells from index Count - 1 upward
                                                    // are added during this loop and are never checked,
                                                    // so they keep "", while the same cells in later
                                                    // rows become "-".
                                                    dr[colIndex] = '-';
                                                }
                                            }
                                            else
                                            {
                                                // Add a placeholder column to the table if missing
                                                string columnName = "fld" + colIndex; // Create a column name like "fld0"
                                                // Added columns are string-typed and hold DBNull in
                                                // every row, which ToString reads as "".
                                                dtexceldata.Columns.Add(columnName, typeof(string));
                                            }
                                        }


                                        // Save data
                                        nblAccess.AucId = TxtRfqID.Text.Trim();
                                        // All 50 fields are reassigned per row; sheet columns past
                                        // the 50th are never sent.
                                        nblAccess.FLD1 = dr[0].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD2 = dr[1].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD3 = dr[2].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD4 = dr[3].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD5 = dr[4].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD6 = dr[5].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD7 = dr[6].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD8 = dr[7].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD9 = dr[8].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD10 = dr[9].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD11 = dr[10].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD12 = dr[11].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD13 = dr[12].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD14 = dr[13].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD15 = dr[14].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD16 = dr[15].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD17 = dr[16].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD18 = dr[17].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD19 = dr[18].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD20 = dr[19].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD21 = dr[20].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD22 = dr[21].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD23 = dr[22].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD24 = dr[23].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD25 = dr[24].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD26 = dr[25].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD27 = dr[26].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD28 = dr[27].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD29 = dr[28].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD30 = dr[29].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD31 = dr[30].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD32 = dr[31].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD33 = dr[32].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD34 = dr[33].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD35 = dr[34].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD36 = dr[35].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD37 = dr[36].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD38 = dr[37].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD39 = dr[38].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD40 = dr[39].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD41 = dr[40].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD42 = dr[41].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD43 = dr[42].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD44 = dr[43].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD45 = dr[44].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD46 = dr[45].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD47 = dr[46].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD48 = dr[47].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD49 = dr[48].ToString().TrimStart().TrimEnd();
                                        nblAccess.FLD50 = dr[49].ToString().TrimStart().TrimEnd();
                                        nblAccess.loop = i;
                                        // Sends one record per filled row, with loop as its
                                        // sequence number.
                                        nblAccess.InsertPrebidData();
                                        i++;

                                    }
                                }
                            
                                // Registered once after all rows, with the call adding the script
                                // tags; the id is JavaScript-string-encoded before it goes into
                                // the redirect URL to SetAuctionfield.aspx.
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Excel uploading", "alert('EXCEL file has been uploaded successfully!!'); window.location='SetAuctionfield.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(id) + "';", true);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrows with the original stack trace, so a failure in reading or
                        // sending reaches the page's normal error handling.
                        throw;
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Only EXCEL files are allowed!');</script>", false);
                }
            }
            else
            {
                // Shown in a label, not an alert, when the box has an id but no file was chosen.
                lblMessage.Text = "Please select file to upload.";
            }
        }
    }
}
