/*
 * Lets a logged-in admin update auctions in bulk from an uploaded .xls workbook, limited to an
 * auction ID range typed on the page. btnUpload_Click saves the file on the server and has
 * xlsInsert read Sheet1 into a DataTable through OLE DB. It then fills blank cells with defaults
 * and copies each row onto one shared NewBalforauc object, calling UpdateAuctionDetails when
 * CheckExcelAucId returns rows for the range. btnExport_Click only hands the range to another
 * page, and Page_Load sends visitors without an admin session to the logout page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using BusinessLayer;
using System.IO;

public partial class Forward_Admin_UpdateAuctionDetails : System.Web.UI.Page
{
    /// <summary>
    /// One instance serves the whole upload: each row overwrites these properties before
    /// UpdateAuctionDetails is called, so each call sees only the current row's values.
    /// </summary>
    NewBalforauc nblAccess = new NewBalforauc();
    /// <summary>
    /// Holds the physical path of the file saved in btnUpload_Click; it is set only during that
    /// request.
    /// </summary>
    string path;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so no handler runs for a request without an
        // admin session.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    public DataTable xlsInsert(string pth)
    {
        string connectionString = string.Empty;

        // Both .xls and .xlsx get the first connection string; any other extension falls to the
        // else branch.
        if (Path.GetExtension(pth).ToLower().Equals(".xls") || Path.GetExtension(pth).ToLower().Equals(".xlsx"))
        {
            // HDR=yes makes the first sheet row the column names, so data rows begin at sheet row
            // 2. IMEX=1 with ImportMixedTypes=Text reads mixed-type columns as text.
            connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" + ";Data Source=" + pth + ";Extended Properties=\"Excel 8.0;" + "IMEX=1;HDR=yes;TypeGuessRows=0;ImportMixedTypes=Text\"";
        }
        else
        {
            connectionString = "Provider=Provider=Microsoft.ACE.OLEDB.12.0;" + ";Data Source=" + pth + ";Extended Properties=\"Excel 8.0;" + "IMEX=1;HDR=Yes;TypeGuessRows=0;ImportMixedTypes=Text\"";
        }

        string query = "Select * from [Sheet1$]";
        DataTable dt = new DataTable();

        using (System.Data.OleDb.OleDbConnection oledbCon = new System.Data.OleDb.OleDbConnection(connectionString))
        {
            try
            {
                oledbCon.Open();
                // Column 2 of the Tables schema rowset is TABLE_NAME, and only the first listed
                // table is checked. On a mismatch an empty table is returned, which the caller's
                // row-count check then skips.
                DataTable schemaTable = oledbCon.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                if ((schemaTable.Rows[0][2].ToString().Trim() != "Sheet1$") && (schemaTable.Rows[0][2].ToString().Trim() != "sheet1$"))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Kindly check  file sheet name it must be Sheet1.');</script>", false);
                    return dt;
                }
                using (System.Data.OleDb.OleDbDataAdapter oledbDA = new System.Data.OleDb.OleDbDataAdapter(query, oledbCon))
                {
                    oledbDA.Fill(dt);
                }
            }
            catch (OleDbException e)
            {
                // Only the message is kept; the original exception type and stack trace are not
                // passed on.
                throw new Exception(e.Message.ToString());
            }
            finally
            {
                oledbCon.Close();
            }

            dt.AcceptChanges();
            // A readable file with a header row but no data rows ends in an exception rather than
            // an empty result.
            if (dt.Rows.Count == 0)
            {
                throw new Exception("File uploaded has no record found.");
            }
            return dt;
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        DataTable dtExcel = new DataTable();
        // The check stops only when both boxes are empty. With "5" and an empty second box, the
        // upload goes on and the empty string reaches CheckExcelAucId.
        if (txtfromaucid.Text.ToString() == "" && txttoaucid.Text.ToString() == "")
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please insert Auction ID Range!');</script>", false);
            txtfromaucid.Focus();
            return;
        }

        // The relative path resolves against this page's folder, which matches the
        // ~/Forward/Admin/ExcelFile/Admin folder used for saving. CreateDirectory does nothing if
        // the folder already exists.
        Directory.CreateDirectory(Server.MapPath("ExcelFile\\Admin"));
        // The trimmed range is kept in ViewState and read back for each row's range check.
        ViewState["AucFromID"] = txtfromaucid.Text.Trim();
        ViewState["AucToID"] = txttoaucid.Text.Trim();
        if (xlsUpload.HasFile)
        {
            string Extention = Path.GetExtension(xlsUpload.FileName.ToString());
            // Only .xls passes here, even though xlsInsert also accepts .xlsx.
            if (Extention.Trim().ToLower() == ".xls")
            {
                string path = "~/Forward/Admin/ExcelFile/Admin/" + Path.GetFileName(xlsUpload.FileName.ToString());
                xlsUpload.SaveAs(Server.MapPath(path));
                this.path = Server.MapPath(path);
                try
                {
                    dtExcel = xlsInsert(this.path);
                    if (dtExcel != null && dtExcel.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtExcel.Rows)
                        {
                            // Rows whose first column (the auction id) is null or blank are
                            // skipped without any message.
                            if (!dr.IsNull(0) && dr[0].ToString() != "")
                            {
                                nblAccess.Auctionid = dr[0].ToString().TrimStart().TrimEnd();
                                nblAccess.Item = dr[1].ToString().TrimStart().TrimEnd();
                                nblAccess.Description = dr[2].ToString().TrimStart().TrimEnd();
                                // Blank cells get defaults written into the DataRow before
                                // conversion: opening price 100000000, bid increment and quantity
                                // 1, columns 8–11 set to 0, and columns 12–13 set to "NA".
                                if (dr[3].ToString() == "")
                                    dr[3] = 100000000;
                                if (dr[4].ToString() == "")
                                    dr[4] = 1;
                                if (dr[5].ToString() == "")
                                    dr[5] = 1;
                                if (dr[8].ToString() == "")
                                    dr[8] = 0;
                                if (dr[9].ToString() == "")
                                    dr[9] = 0;
                                if (dr[10].ToString() == "")
                                    dr[10] = 0;
                                if (dr[11].ToString() == "")
                                    dr[11] = 0;
                                if (dr[12].ToString() == "")
                                    dr[12] = "NA";
                                if (dr[13].ToString() == "")
                                    dr[13] = "NA";
                                nblAccess.OpeningPrice = Convert.ToDouble(dr[3].ToString().TrimStart().TrimEnd());
                                nblAccess.BidIncrement = Convert.ToDouble(dr[4].ToString().TrimStart().TrimEnd());
                                nblAccess.Qty = Convert.ToDouble(dr[5].ToString().TrimStart().TrimEnd());
                                nblAccess.UOM = dr[6].ToString().TrimStart().TrimEnd();
                                nblAccess.Location = dr[7].ToString().TrimStart().TrimEnd();
                                nblAccess.GST = Convert.ToDouble(dr[8].ToString().TrimStart().TrimEnd());
                                nblAccess.CGST = -1;
                                nblAccess.SGST = -1;
                                nblAccess.IGST = -1;
                                nblAccess.brand = dr[12].ToString().TrimStart().TrimEnd();
                                nblAccess.baseon = dr[13].ToString().TrimStart().TrimEnd();
                                DataTable dt = new DataTable();
                                // The check is given only the page's range, not this row's
                                // Auctionid, so it returns the same result for every row.
                                dt = nblAccess.CheckExcelAucId(ViewState["AucFromID"].ToString(), ViewState["AucToID"].ToString());

                                if (dt.Rows.Count >= 1)
                                {
                                        nblAccess.UpdateAuctionDetails();
                                        // ScriptManager registers a script only once for the same
                                        // type and key. Several successful rows therefore produce
                                        // one alert and one redirect to SellerItemsPreview.aspx.
                                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Excel uploading", "alert('EXCEL file has been uploaded successfully!!'); window.location='SellerItemsPreview.aspx';", true);
                                }
                                else
                                {
                                    // Uses the same "temp" key as the other alerts on this page,
                                    // so only the first one registered in a request is shown.
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auctionid not in range!');</script>", false);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Only EXCEL(.xls) files are allowed!');</script>", false);
                return;
            }
        }
        else
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please select file to upload');</script>", false);
        }
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        if (txtfromaucid.Text.ToString() == "" && txttoaucid.Text.ToString() == "")
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please insert Auction ID Range!');</script>", false);
            txtfromaucid.Focus();
            return;
        }
        String _AFrom, _ATo;
        _AFrom = txtfromaucid.Text.ToString();
        _ATo = txttoaucid.Text.ToString();
        // Passes the typed range to AucExporttoExcel.aspx in the aucfrom and auctoid query
        // parameters.
        Response.Redirect("AucExporttoExcel.aspx?aucfrom=" + _AFrom + " &auctoid=" + _ATo);
    }
}
