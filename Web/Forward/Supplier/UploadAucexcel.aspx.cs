/*
 * Lets a buyer download an auction's RFQ details as a tab-separated sheet and upload a filled
 * Excel workbook back. Upload saves the file under a random name and reads Sheet1 through OLE DB
 * into a DataTable. It sends the header names as one record and then each data row as a numbered
 * record through the same NewBal object, whose FLD1..FLD50 properties carry one row at a time. A
 * successful upload sends the browser to SetAuctionfield.aspx for the same auction ID. Both
 * buttons refuse to act when the auction ID box is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Web.Configuration;

public partial class Forward_Supplier_UploadAucexcel : System.Web.UI.Page
{
    protected TextBox TxtRfqID;
    protected Button BtnDownload;
    protected Label Label1;
    protected FileUpload xlsUpload;
    protected Label lblMessage;
    protected Button btnUpload;

    /// <summary>
    /// bidderDetails serves only the download and nblAccess only the upload. The download fills the
    /// dt field, while xlsInsert and btnUpload_Click declare their own local dt that hides it.
    /// </summary>
    BusinessLayer.BidderDetails bidderDetails = new BusinessLayer.BidderDetails();
    DataTable dt = new DataTable();
    BusinessLayer.NewBal nblAccess = new BusinessLayer.NewBal();
    /// <summary>
    /// Set to the saved workbook's physical path during an upload. Like every field here, it starts
    /// over on each request.
    /// </summary>
    string path=null;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on the first load only. A missing Buyerid sends the user to the logout page.
        if (!IsPostBack)
        {
            if (Session["Buyerid"] != null)
            {
                int UserID = Convert.ToInt32(Session["Buyerid"].ToString());
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
        // Unlike the session check, this runs on every request, so a query-string AuctionId
        // refills and locks the ID box on postbacks too. A missing or empty value leaves the box
        // editable.
        string strauctionID = Request.QueryString["AuctionId"];
        if (strauctionID == "")
        {
            TxtRfqID.Enabled = true;
        }
        else if (strauctionID == null)
        {
            TxtRfqID.Enabled = true;
        }
        else
        {
            TxtRfqID.Enabled = false;
            TxtRfqID.Text = Request.QueryString["AuctionId"];
        }
    }

    #region xlsInsert - Function to instert record.
    /// <summary>
    /// Reads every row of the worksheet named Sheet1 into a new DataTable. The provider is chosen
    /// by extension: .xlsx uses the ACE 12.0 driver with Excel 12.0 Xml, and anything else uses the
    /// Jet 4.0 driver with Excel 8.0. HDR=Yes turns the first sheet row into column names, and
    /// IMEX=1 makes the driver read mixed-type columns as text. A sheet with headers but no data
    /// rows throws the 'no record found' exception.
    /// </summary>
    public DataTable xlsInsert(string pth)
    {
        string connstr = string.Empty;

        if (Path.GetExtension(pth).ToLower().Equals(".xlsx"))
        {
            connstr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + pth + ";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=Yes;\"";
        }
        else
        {
            connstr = "Provider=Microsoft.jet.OLEDB.4.0;Data Source=" + pth + ";Extended Properties=\"Excel 8.0;IMEX=1;HDR=Yes;\"";
        }

        string sql = @"Select * from [Sheet1$]";
        DataTable dt = new DataTable();
        using (OleDbConnection objconn = new OleDbConnection(connstr))
        {
            try
            {
                objconn.Open();

                using (OleDbDataAdapter ad = new OleDbDataAdapter(sql, objconn))
                {
                    ad.Fill(dt);
                }
            }
            catch (OleDbException dbEx)
            {
                // Rethrows as a plain Exception that carries only the driver message, so callers
                // see a single exception type for open and read failures.
                throw new Exception(dbEx.Message.ToString());
            }
            finally
            {
                // Close runs even when Open or Fill fails, and the using block disposes the
                // connection afterwards.
                objconn.Close();
            }

            // Marks the filled rows unchanged. The upload later edits cells and adds columns in
            // this table only in memory, with no write-back to the file.
            dt.AcceptChanges();
            if (dt.Rows.Count == 0)
            {
                throw new Exception("File uploaded has no record found.");
            }

            return dt;
        }

    }
    #endregion
    #region File Uploading
    /// <summary>
    /// Exports the auction's RFQ details as tab-separated text under a .xls name with the Excel
    /// content type. A tab goes before every cell after the first and a newline after each row.
    /// Column names are not written. Response.End stops the page so no HTML follows the data.
    /// </summary>
    protected void BtnDownload_Click(object sender, EventArgs e)
    {
        if (TxtRfqID.Text.Trim() == "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Please Enter RFQID');</script>");
            return;
        }
        else
        {
            bidderDetails.RfqID = TxtRfqID.Text.Trim();
            dt = bidderDetails.RFqdetailsfordownloadexcel();
        }
        string attachment = "attachment; filename=FillRFQDetails.xls";
        // Drops any output buffered so far, so the file holds only these rows.
        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        Response.ContentType = "application/vnd.ms-excel";
        string tab = "";
        foreach (DataRow dr in dt.Rows)
        {
            tab = "";
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                Response.Write(tab + dr[i].ToString());
                tab = "\t";
            }
            Response.Write("\n");
        }
        Response.End();
    }
    #endregion
    /// <summary>
    /// Handles an upload in this order: check the auction ID, ensure the storage folder exists,
    /// check that a file was chosen with an .xls or .xlsx extension, save it, read it, insert the
    /// header record, then insert the data rows and redirect.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        if (TxtRfqID.Text.ToString() == "")
        {

            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
               "<script type='text/javascript'> alert('Please insert Auction ID !');</script>", false);
            TxtRfqID.Focus();
            return;
        }

        // Server.MapPath resolves the relative path against this page's folder, which gives the
        // same ExcelFile/Supplier folder that filelocation uses below. CreateDirectory does
        // nothing when the folder already exists.
        Directory.CreateDirectory(Server.MapPath("ExcelFile" + "\\" + "Supplier"));
        if (xlsUpload.HasFile)
        {
            string ext = Path.GetExtension(xlsUpload.FileName.ToString());
            if (ext.Trim().ToLower() == ".xls" || ext.Trim().ToLower() == ".xlsx")
            {
                // A 32-character GUID in N format plus the lower-cased extension, so each upload
                // gets its own file and the client's file name is not used in the path.
                string storedFileName = Guid.NewGuid().ToString("N") + ext.Trim().ToLower();
                string filelocation = "~/Forward/Supplier/ExcelFile/Supplier/" + storedFileName;
                xlsUpload.SaveAs(Server.MapPath(filelocation));
                path = Server.MapPath(filelocation);

                try
                {
                    string InserufileName = TxtRfqID.Text.Trim();
                    string sheetName = string.Empty;

                    dt = xlsInsert(path);
                    DataColumnCollection col = dt.Columns;
                    // The sheet's header names become the first record.
                    string[] str = dt.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();

                    // Pads the header list to exactly 50 entries. With 12 columns, entries 0 to 11
                    // hold trimmed names and 12 to 49 are empty strings, so FLD13..FLD50 below are
                    // sent empty. Columns past the 50th are dropped.
                    String[] arrayRecords = new string[50];
                    for (int i = 0; i < 50; i++)
                    {
                        if (i < str.Length)
                        {
                            arrayRecords[i] = str[i].ToString().TrimStart().TrimEnd();
                        }
                        else
                        {
                            arrayRecords[i] = "";
                        }
                    }
                    nblAccess.AucId = TxtRfqID.Text.Trim();
                    nblAccess.FLD1 = arrayRecords[0].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD2 = arrayRecords[1].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD3 = arrayRecords[2].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD4 = arrayRecords[3].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD5 = arrayRecords[4].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD6 = arrayRecords[5].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD7 = arrayRecords[6].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD8 = arrayRecords[7].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD9 = arrayRecords[8].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD10 = arrayRecords[9].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD11 = arrayRecords[10].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD12 = arrayRecords[11].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD13 = arrayRecords[12].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD14 = arrayRecords[13].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD15 = arrayRecords[14].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD16 = arrayRecords[15].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD17 = arrayRecords[16].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD18 = arrayRecords[17].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD19 = arrayRecords[18].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD20 = arrayRecords[19].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD21 = arrayRecords[20].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD22 = arrayRecords[21].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD23 = arrayRecords[22].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD24 = arrayRecords[23].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD25 = arrayRecords[24].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD26 = arrayRecords[25].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD27 = arrayRecords[26].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD28 = arrayRecords[27].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD29 = arrayRecords[28].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD30 = arrayRecords[29].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD31 = arrayRecords[30].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD32 = arrayRecords[31].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD33 = arrayRecords[32].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD34 = arrayRecords[33].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD35 = arrayRecords[34].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD36 = arrayRecords[35].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD37 = arrayRecords[36].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD38 = arrayRecords[37].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD39 = arrayRecords[38].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD40 = arrayRecords[39].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD41 = arrayRecords[40].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD42 = arrayRecords[41].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD43 = arrayRecords[42].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD44 = arrayRecords[43].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD45 = arrayRecords[44].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD46 = arrayRecords[45].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD47 = arrayRecords[46].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD48 = arrayRecords[47].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD49 = arrayRecords[48].ToString().TrimStart().TrimEnd();
                    nblAccess.FLD50 = arrayRecords[49].ToString().TrimStart().TrimEnd();

                    // The header record goes through InsertPrebidtableData with loop 1, separately
                    // from the data rows that follow.
                    int loop = 1;// To know no. of loops of insertion to know Sno.
                    nblAccess.loop = loop;
                    nblAccess.InsertPrebidtableData();
                    if (dt != null && dt.Rows.Count >= 0)
                    {
                        int Sno = 1;
                        // Skips rows whose first cell is null or empty. Sno counts only the rows
                        // that are sent, so data records are numbered 1, 2, 3 with no gaps even
                        // when blank rows sit between them.
                        foreach (DataRow dtrow in dt.Rows)
                        {
                            if (!dtrow.IsNull(0) && (dtrow[0].ToString() != ""))
                            {
                                DataTable dtSubproduct = new DataTable();

                                nblAccess.AucId = TxtRfqID.Text.ToString();
                                // Makes each row readable at indexes 0 to 49. An empty or null
                                // cell in a string column below index Columns.Count - 1 becomes a
                                // dash. Once i reaches that index, a text column is added, which
                                // raises the count, so every later i adds another. A 10-column
                                // sheet gets fld9 to fld49 on the first kept row and ends with 51
                                // columns, after which no columns are added. On later rows the
                                // empty added cells also become dashes.
                                for (int i = 0; i < 50; i++)
                                {
                                    if (i < dt.Columns.Count - 1)
                                    {
                                        if (dtrow[i].ToString() == "" && dt.Columns[i].DataType == typeof(System.String))
                                        {
                                            dtrow[i] = '-';
                                        }
                                    }
                                    else
                                    {
                                        string extracol = "fld" + i;
                                        dt.Columns.Add(extracol, typeof(System.String));
                                    }
                                }
                                // FLD1..FLD50 take this row's trimmed cell text and overwrite the
                                // previous record's values on the shared object.
                                nblAccess.AucId = TxtRfqID.Text.Trim();
                                nblAccess.FLD1 = dtrow[0].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD2 = dtrow[1].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD3 = dtrow[2].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD4 = dtrow[3].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD5 = dtrow[4].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD6 = dtrow[5].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD7 = dtrow[6].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD8 = dtrow[7].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD9 = dtrow[8].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD10 = dtrow[9].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD11 = dtrow[10].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD12 = dtrow[11].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD13 = dtrow[12].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD14 = dtrow[13].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD15 = dtrow[14].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD16 = dtrow[15].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD17 = dtrow[16].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD18 = dtrow[17].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD19 = dtrow[18].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD20 = dtrow[19].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD21 = dtrow[20].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD22 = dtrow[21].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD23 = dtrow[22].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD24 = dtrow[23].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD25 = dtrow[24].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD26 = dtrow[25].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD27 = dtrow[26].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD28 = dtrow[27].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD29 = dtrow[28].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD30 = dtrow[29].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD31 = dtrow[30].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD32 = dtrow[31].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD33 = dtrow[32].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD34 = dtrow[33].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD35 = dtrow[34].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD36 = dtrow[35].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD37 = dtrow[36].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD38 = dtrow[37].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD39 = dtrow[38].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD40 = dtrow[39].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD41 = dtrow[40].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD42 = dtrow[41].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD43 = dtrow[42].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD44 = dtrow[43].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD45 = dtrow[44].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD46 = dtrow[45].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD47 = dtrow[46].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD48 = dtrow[47].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD49 = dtrow[48].ToString().TrimStart().TrimEnd();
                                nblAccess.FLD50 = dtrow[49].ToString().TrimStart().TrimEnd();

                                // loop carries the data row's number here, while the header record
                                // above was sent with 1.
                                nblAccess.loop = Sno;
                                nblAccess.InsertPrebidData();

                                Sno = Sno + 1;
                            }
                        }

                        // Registered only after every row is sent. JavaScriptStringEncode escapes
                        // the auction ID so it stays inside the quoted URL string of the script.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Excel uploading", "alert('EXCEL file has been uploaded successfully!!'); window.location='SetAuctionfield.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(InserufileName) + "';", true);
                    }
                }
                catch (Exception)
                {
                    // Rethrows with the original stack, so a read or insert error ends the request
                    // with no alert or redirect. The saved workbook stays on disk.
                    throw;
                }
            }
            else
            {
                // Any other extension gets an alert, and nothing is saved.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
               "<script type='text/javascript'> alert('Only EXCEL files are allowed!');</script>", false);
                return;
            }
        }
        else
        {
            // When no file is chosen, the message goes to the label instead of an alert.
            lblMessage.Text = "Please select file to upload.";
        }
    }
}
