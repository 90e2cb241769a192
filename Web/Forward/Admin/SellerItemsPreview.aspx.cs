/*
 * Lets an admin browse auction items and upload attachments for each listed auction. The item
 * table comes from GetAuctionDetails.getAuctionitemDetails, with ParVar choosing the query: 0 for
 * the default load and paging, 1 to 4 for the four sort choices. Each grid row has its own upload
 * controls. The upload handler finds that row through the button's ToolTip, saves each chosen file
 * that passes IsValidFileExtension into a per-seller folder, and records its path against the
 * auction id. The session is checked on every request, and DataBound numbers the cells for
 * tabbing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;
using System.IO;

public partial class Forward_Admin_SellerItemsPreview : System.Web.UI.Page
{
    private string AdditionalInfoPath = string.Empty;
    private string TechnicalReportPath = string.Empty;
    private string PhotoPath = string.Empty;
    private string PhotoPath1 = string.Empty;
    private string PhotoPath2 = string.Empty;
    private string PhotoPath3 = string.Empty;
    private string PhotoPath4 = string.Empty;
    /// <summary>
    /// Recreated by each bind and not kept between requests, so every postback that rebinds fetches
    /// the table again.
    /// </summary>
    private DataTable dtAuctiondetails;
    private GetAuctionDetails getauctiondetails;
    string description = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // This test runs on every request, postbacks included, so an expired session redirects
            // before any event handler runs.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                bindAuctionDetails();
            }
        }
        catch (Exception ex)
        {

        }
    }
    protected void gvAuctionDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging rebinds through bindAuctionDetails, which always uses ParVar 0, whatever the sort
        // list shows.
        gvAuctionDetails.PageIndex = e.NewPageIndex;
        bindAuctionDetails();
    }
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // The command argument is read as the row index on the current page and selects the
            // DataKeys entry holding the auction id. FLAG=ON is added to the query string.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionDetails.Rows[index];
            String AuctionID = gvAuctionDetails.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("SellerAuctionDetailsPreview.aspx?AuctionID=" + AuctionID + "&FLAG=ON");
        }
    }
    protected void lbtnWatchDatabase_Click(object sender, EventArgs e)
    {
        Response.Redirect("WatchMyDatabase.aspx");
    }
    protected void gvAuctionDetails_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void ibtnUpload_Click(object sender, EventArgs e)
    {
        getauctiondetails = new GetAuctionDetails();
        ImageButton ibtnUpload = (ImageButton)sender;
        // The row index is stored in the clicked button's ToolTip, so the ToolTip must hold a
        // plain integer matching the row's position on the current page.
        int index = Convert.ToInt32(ibtnUpload.ToolTip.ToString());
        GridViewRow row = gvAuctionDetails.Rows[index];
        String AuctionID = gvAuctionDetails.DataKeys[index].Value.ToString().Trim();
        // Controls are looked up by ID within that row. A missing ID gives null, which makes the
        // HasFile checks below throw and the catch show the error alert.
        FileUpload AdditionalInfo = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuAdditionalInfo");
        FileUpload TechnicalReport = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuTechnicalReport");
        FileUpload Photo1 = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuPhoto1");
        FileUpload Photo2 = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuPhoto2");
        FileUpload Photo3 = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuPhoto3");
        FileUpload Photo4 = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuPhoto4");
        FileUpload Photo5 = (FileUpload)gvAuctionDetails.Rows[index].FindControl("fuPhoto5");
        Label lblSellerLoginName = (Label)gvAuctionDetails.Rows[index].FindControl("lblSellerLoginName");
        TextBox txtDescription1 = (TextBox)gvAuctionDetails.Rows[index].FindControl("txtDescription1");
        TextBox txtDescription2 = (TextBox)gvAuctionDetails.Rows[index].FindControl("txtDescription2");
        TextBox txtDescription3 = (TextBox)gvAuctionDetails.Rows[index].FindControl("txtDescription3");
        TextBox txtDescription4 = (TextBox)gvAuctionDetails.Rows[index].FindControl("txtDescription4");
        TextBox txtDescription5 = (TextBox)gvAuctionDetails.Rows[index].FindControl("txtDescription5");
        try
        {
            bool hasInvalidFiles = false;
            // Nothing happens, not even an alert, when no upload control has a file.
            if (AdditionalInfo.HasFile || TechnicalReport.HasFile || Photo1.HasFile ||
    Photo2.HasFile || Photo3.HasFile || Photo4.HasFile || Photo5.HasFile)
            {
                // The seller login name becomes the folder name, with # & $ @ ^ ( and ) each
                // replaced by an underscore. For example, "a&b(1)" becomes "a_b_1_".
                string ecName = lblSellerLoginName.Text.Trim();
                ecName = ecName.Replace("#", "_")
                               .Replace("&", "_")
                               .Replace("$", "_")
                               .Replace("@", "_")
                               .Replace("^", "_")
                               .Replace("(", "_")
                               .Replace(")", "_");


                // Both paths are made absolute and stripped of a trailing backslash so they can be
                // compared as plain strings.
                string attachmentsRoot = Path.GetFullPath(Server.MapPath(@"Attachments")).TrimEnd('\\');
                string sellerFolder = Path.GetFullPath(Path.Combine(attachmentsRoot, ecName)).TrimEnd('\\');
                // The seller folder must be the attachments root itself or lie inside it. A name
                // such as ..\x resolves outside the root and throws, so no file is saved and the
                // catch reports the message in an alert.
                if (!sellerFolder.Equals(attachmentsRoot, StringComparison.OrdinalIgnoreCase) &&
                    !sellerFolder.StartsWith(attachmentsRoot + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("Invalid seller folder name.");
                }

                // The folder is created before SaveAs writes into it. A folder that already exists
                // is left as it is.
                Directory.CreateDirectory(sellerFolder);

                if (AdditionalInfo.HasFile)
                {
                    if (IsValidFileExtension(AdditionalInfo.FileName))
                    {
                        // The path recorded in the database is relative, uses backslashes and
                        // keeps the file name as uploaded. The file itself is written to the same
                        // relative path under ~/Forward/Admin/.
                        string additionalInfoPath = "Attachments\\" + ecName + "\\" + AdditionalInfo.FileName;
                        AdditionalInfo.SaveAs(Server.MapPath("~/Forward/Admin/" + additionalInfoPath));
                        // The additional-info and technical-report entries are recorded with a
                        // single space as their description. The photos below carry their row's
                        // description text.
                        getauctiondetails.insertFilePath(AuctionID, "1", additionalInfoPath, " ");
                    }
                    else
                    {
                        // A rejected file only sets the flag; the remaining files are still
                        // checked and saved.
                        hasInvalidFiles = true;
                    }
                }

                if (TechnicalReport.HasFile)
                {
                    if (IsValidFileExtension(TechnicalReport.FileName))
                    {
                        string technicalReportPath = "Attachments\\" + ecName + "\\" + TechnicalReport.FileName;
                        TechnicalReport.SaveAs(Server.MapPath("~/Forward/Admin/" + technicalReportPath));
                        getauctiondetails.insertFilePath(AuctionID, "2", technicalReportPath, " ");
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                if (Photo1.HasFile)
                {
                    if (IsValidFileExtension(Photo1.FileName))
                    {
                        // All five photos are recorded with the same type argument and differ only
                        // in their file and description box; for example, Photo3 pairs with
                        // txtDescription3.
                        string photoPath = "Attachments\\" + ecName + "\\" + Photo1.FileName;
                        Photo1.SaveAs(Server.MapPath("~/Forward/Admin/" + photoPath));
                        getauctiondetails.insertFilePath(AuctionID, "3", photoPath, txtDescription1.Text.Trim());
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                if (Photo2.HasFile)
                {
                    if (IsValidFileExtension(Photo2.FileName))
                    {
                        string photoPath1 = "Attachments\\" + ecName + "\\" + Photo2.FileName;
                        Photo2.SaveAs(Server.MapPath("~/Forward/Admin/" + photoPath1));
                        getauctiondetails.insertFilePath(AuctionID, "3", photoPath1, txtDescription2.Text.Trim());
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                if (Photo3.HasFile)
                {
                    if (IsValidFileExtension(Photo3.FileName))
                    {
                        string photoPath2 = "Attachments\\" + ecName + "\\" + Photo3.FileName;
                        Photo3.SaveAs(Server.MapPath("~/Forward/Admin/" + photoPath2));
                        getauctiondetails.insertFilePath(AuctionID, "3", photoPath2, txtDescription3.Text.Trim());
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                if (Photo4.HasFile)
                {
                    if (IsValidFileExtension(Photo4.FileName))
                    {
                        string photoPath3 = "Attachments\\" + ecName + "\\" + Photo4.FileName;
                        Photo4.SaveAs(Server.MapPath("~/Forward/Admin/" + photoPath3));
                        getauctiondetails.insertFilePath(AuctionID, "3", photoPath3, txtDescription4.Text.Trim());
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                if (Photo5.HasFile)
                {
                    if (IsValidFileExtension(Photo5.FileName))
                    {
                        string photoPath4 = "Attachments\\" + ecName + "\\" + Photo5.FileName;
                        Photo5.SaveAs(Server.MapPath("~/Forward/Admin/" + photoPath4));
                        getauctiondetails.insertFilePath(AuctionID, "3", photoPath4, txtDescription5.Text.Trim());
                    }
                    else
                    {
                        hasInvalidFiles = true;
                    }
                }

                // The alert reports partial success when any file was rejected, even though the
                // valid files from the same click were saved.
                if (hasInvalidFiles)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Error",
                        "<script>alert('Some files had invalid extensions. Valid files uploaded only.');</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Success",
                        "<script>alert('Files Uploaded Successfully!!!');</script>");
                }
            }

        }
        catch (Exception ex)
        {
            // Single quotes are removed from the message so that a quote in it does not close the
            // alert's string literal early.
            ClientScript.RegisterStartupScript(this.GetType(), "Error", @"<script>alert('Error: " + ex.Message.Replace("'", "") + "');</script>");
        }
    }
    private void bindAuctionDetails()
    {

        dtAuctiondetails = new DataTable();
        getauctiondetails = new GetAuctionDetails();
        // ParVar 0 is the value used on the first load and by paging.
        getauctiondetails.ParVar = 0;
        dtAuctiondetails = getauctiondetails.getAuctionitemDetails();
        // With no rows the grid is not rebound at all.
        if (dtAuctiondetails.Rows.Count > 0)
        {
            gvAuctionDetails.DataSource = dtAuctiondetails;
            gvAuctionDetails.DataBind();

        }
    }
    protected void ddlSortCriteria_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected position maps to a ParVar one higher: position 0 gives 1, 1 gives 2, 2
        // gives 3 and 3 gives 4. Any other position leaves the grid untouched.
        if (ddlSortCriteria.SelectedIndex.ToString() == "0")
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.ParVar = 1;
            dtAuctiondetails = getauctiondetails.getAuctionitemDetails();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();

            }
        }
        else if (ddlSortCriteria.SelectedIndex.ToString() == "1")
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.ParVar = 2;
            dtAuctiondetails = getauctiondetails.getAuctionitemDetails();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();

            }
        }
        else if (ddlSortCriteria.SelectedIndex.ToString() == "2")
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.ParVar = 3;
            dtAuctiondetails = getauctiondetails.getAuctionitemDetails();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();

            }
        }
        else if (ddlSortCriteria.SelectedIndex.ToString() == "3")
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.ParVar = 4;
            dtAuctiondetails = getauctiondetails.getAuctionitemDetails();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();

            }
        }
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("Adminpage.aspx");
    }

    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        // Tab numbering starts at 65 here and runs through the header cells, then each data row.
        // With 6 columns and 2 rows, the headers take 65–70, row one 71–76 and row two 77–82.
        int i = 65;
        GridViewRow HeaderRow = gvAuctionDetails.HeaderRow;

        if (gvAuctionDetails.Rows.Count > 0)
        {

            for (int j = 0; j < HeaderRow.Cells.Count; j++)
            {
                TableCell HeaderCell = HeaderRow.Cells[j];

                HeaderCell.TabIndex = Int16.Parse((i++).ToString());

            }

            for (int r = 0; r < gvAuctionDetails.Rows.Count; r++)
            {
                for (int cc = 0; cc < HeaderRow.Cells.Count; cc++)
                {
                    TableCell DataRowCell = gvAuctionDetails.Rows[r].Cells[cc];

                    // Int16.Parse limits the counter to 32767, and a larger value throws.
                    DataRowCell.TabIndex = Int16.Parse((i++).ToString());

                }
            }
        }
    }
    private bool IsValidFileExtension(string fileName)
    {
        // Only these eight extensions are accepted, and they are compared in lower case.
        string[] allowedExtensions = { ".jpg", ".jpeg", ".png", ".pdf", ".doc", ".docx", ".xls", ".xlsx" };

        // Null or empty names are rejected before any path call.
        if (string.IsNullOrEmpty(fileName))
            return false;

        // Get the extension and filename
        string extension = Path.GetExtension(fileName).ToLower();
        // GetFileName drops any directory part, so only the dots in the name itself are counted
        // below.
        string filename = Path.GetFileName(fileName).ToLower();

        // Check for multiple dots
        int dotCount = 0;
        foreach (char c in filename)
        {
            if (c == '.')
                dotCount++;
        }
        // A name with more than one dot is rejected: report.pdf passes, but report.v2.pdf and
        // photo.jpg.pdf do not. A name with no dot fails later because its extension is empty.
        if (dotCount > 1)
            return false;

        // Check against the allowed extensions
        foreach (string allowed in allowedExtensions)
        {
            // The extension must equal an allowed entry, and the lower-cased name must end with
            // it. Scan.JPG passes as .jpg, while notes.txt falls through to false.
            if (extension == allowed && filename.EndsWith(allowed))
                return true;
        }

        return false;
    }
}
