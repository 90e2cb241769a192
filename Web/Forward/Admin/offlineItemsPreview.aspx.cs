/*
 * Admin page that lists offline auctions in a grid, opens an auction's preview, and uploads
 * attachments for each grid row. On first load with an admin session, the grid is filled from
 * GetAuctionDetails, and paging queries it again. Each row has seven file slots: one
 * additional-information file, one technical report and five photos, each photo paired with a
 * description box. Files are saved under an Attachments folder named after the row's seller login,
 * and each saved file's relative path is recorded against the auction through insertFilePath.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;

public partial class Forward_Admin_offlineItemsPreview : System.Web.UI.Page
{
    /// <summary>
    /// Filled by bindOfflineAuctionDetails on each bind; not kept across postbacks.
    /// </summary>
    DataTable dtAuctiondetails;
    BusinessLayer.GetAuctionDetails getauctiondetails;
    /// <summary>
    /// Physical paths of the files saved by the current upload click, one per slot; they last only
    /// for the current request.
    /// </summary>
    string AdditionalInfoPath = string.Empty;
    string TechnicalReportPath = string.Empty;
    string PhotoPath = string.Empty;
    string PhotoPath1 = string.Empty;
    string PhotoPath2 = string.Empty;
    string PhotoPath3 = string.Empty;
    string PhotoPath4 = string.Empty;

    /// <summary>
    /// CommandArgument is read as a row index on the current grid page, so "2" selects the third
    /// row, whose data key is the auction ID sent to the preview page with FLAG=OFF.
    /// </summary>
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            int Row = Convert.ToInt32(e.CommandArgument);
            GridViewRow gridrow = gvAuctionDetails.Rows[Row];
            string Auctionid = gvAuctionDetails.DataKeys[Row].Value.ToString().Trim();
            Response.Redirect("SellerAuctionDetailsPreview.aspx?AuctionID=" + Auctionid + "&FLAG=OFF");
        }
    }
    protected void gvAuctionDetails_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        
    }
    /// <summary>
    /// Handles one row's upload button: the button's ToolTip holds that row's index, which locates
    /// the auction ID and the row's upload, label and description controls.
    /// </summary>
    protected void ibtnUpload_Click(object sender, EventArgs e)
    {
        getauctiondetails = new GetAuctionDetails();
        ImageButton ibtnupload = (ImageButton)sender;
        int Row = Convert.ToInt32(ibtnupload.ToolTip.ToString());
        GridViewRow gridrow = gvAuctionDetails.Rows[Row];
        string Auctionid = gvAuctionDetails.DataKeys[Row].Value.ToString().Trim();
        FileUpload fu1 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuAdditionalInfo");
        FileUpload fu2 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuTechnicalReport");
        FileUpload fu3 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuPhoto1");
        FileUpload fu4 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuPhoto2");
        FileUpload fu5 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuPhoto3");
        FileUpload fu6 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuPhoto4");
        FileUpload fu7 = (FileUpload)gvAuctionDetails.Rows[Row].FindControl("fuPhoto5");
        Label lblSellerLoginName = (Label)gvAuctionDetails.Rows[Row].FindControl("lblSellerLoginName");
        TextBox txtdescription1 = (TextBox)gvAuctionDetails.Rows[Row].FindControl("txtDescription1");
        TextBox txtdescription2 = (TextBox)gvAuctionDetails.Rows[Row].FindControl("txtDescription2");
        TextBox txtdescription3 = (TextBox)gvAuctionDetails.Rows[Row].FindControl("txtDescription3");
        TextBox txtdescription4 = (TextBox)gvAuctionDetails.Rows[Row].FindControl("txtDescription4");
        TextBox txtdescription5 = (TextBox)gvAuctionDetails.Rows[Row].FindControl("txtDescription5");
       try
        {
            // The folder is created only when at least one of the seven slots has a file;
            // CreateDirectory does nothing if the folder already exists.
            if (fu1.HasFile || fu2.HasFile || fu3.HasFile || fu4.HasFile || fu5.HasFile || fu6.HasFile || fu7.HasFile)
            {
                // This path is relative to the page's folder, so it names the same Attachments
                // directory used by the ~/Forward/Admin/Attachments saves.
                System.IO.Directory.CreateDirectory(Server.MapPath("Attachments\\" + lblSellerLoginName.Text.ToString()));
                if (fu1.HasFile && fu1.PostedFile.ContentLength > 0)
                {
                    // Each slot has its own try block, so a failed save or insert for one file
                    // shows an alert and the remaining slots are still tried.
                    try
                    {

                        fu1.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu1.FileName));
                        AdditionalInfoPath = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu1.FileName);
                        // The database gets the path relative to the admin folder, not the
                        // physical one; type "1" marks the additional-information file, and its
                        // description is a single space.
                        getauctiondetails.insertFilePath(Auctionid, "1", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu1.FileName, " ");
                    }
                    catch (Exception ex)
                    {

                        // Every alert uses the key "Message", and ClientScript registers a given
                        // type and key only once per page, so only the first alert from a click is
                        // added.
                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");

                    }
                }
                if (fu2.HasFile && fu2.PostedFile.ContentLength > 0)
                {
                    try
                    {

                        fu2.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu2.FileName));
                        TechnicalReportPath = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu2.FileName);
                        // Type "2" marks the technical report, again with a single-space
                        // description.
                        getauctiondetails.insertFilePath(Auctionid, "2", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu2.FileName, " ");
                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");

                    }
                }
                if (fu3.HasFile && fu3.PostedFile.ContentLength > 0)
                {
                    try
                    {
                        // This slot reaches the folder through ..\Admin from the page's own
                        // folder, which resolves to the same Attachments directory as the other
                        // slots.
                        fu3.SaveAs(Server.MapPath("..\\Admin\\Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu3.FileName));
                        PhotoPath = Server.MapPath("..\\Admin\\Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu3.FileName);
                        // Type "3" is shared by all five photos; each takes the text of its own
                        // box, txtDescription1 through txtDescription5 in slot order.
                        getauctiondetails.insertFilePath(Auctionid, "3", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu3.FileName, txtdescription1.Text.ToString());

                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");
                    }


                }
                if (fu4.HasFile && fu4.PostedFile.ContentLength > 0)
                {
                    try
                    {
                        fu4.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu4.FileName));
                        PhotoPath1 = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu4.FileName);
                        getauctiondetails.insertFilePath(Auctionid, "3", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu4.FileName, txtdescription2.Text.ToString());

                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");
                    }
                }
                if (fu5.HasFile && fu5.PostedFile.ContentLength > 0)
                {
                    try
                    {
                        fu5.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu5.FileName));
                        PhotoPath2 = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu5.FileName);
                        getauctiondetails.insertFilePath(Auctionid, "3", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu5.FileName, txtdescription3.Text.ToString());

                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");
                    }
                }
                if (fu6.HasFile && fu6.PostedFile.ContentLength > 0)
                {
                    try
                    {
                        fu6.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu6.FileName));
                        PhotoPath3 = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu6.FileName);
                        getauctiondetails.insertFilePath(Auctionid, "3", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu6.FileName, txtdescription4.Text.ToString());

                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");
                    }
                }
                if (fu7.HasFile && fu7.PostedFile.ContentLength > 0)
                {
                    try
                    {
                        fu7.SaveAs(Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu7.FileName));
                        PhotoPath4 = Server.MapPath("~/Forward/Admin/Attachments/" + lblSellerLoginName.Text.ToString() + "\\" + fu7.FileName);
                        getauctiondetails.insertFilePath(Auctionid, "3", "Attachments\\" + lblSellerLoginName.Text.ToString() + "\\" + fu7.FileName, txtdescription5.Text.ToString());

                    }
                    catch (Exception ex)
                    {

                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");
                    }
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('You have not specified a file.');</script>");
                }
            }
            else
            {
                // Reached when none of the seven boxes holds a file, so nothing is saved or
                // recorded.
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('You have not specified a file.');</script>");
            }
        }

        catch (Exception ex)
        {

            // Catches failures outside the per-slot blocks, such as creating the folder, and shows
            // the message as an alert.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + ex.Message.ToString() + "');</script>");

        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Only the first request checks the session and binds the grid; postbacks skip both,
            // and the grid is bound again only through the pager.
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("~/admin.aspx");
                }
                else
                {
                    bindOfflineAuctionDetails();
                }

            }
        }
        catch (Exception)
        {



        }
        

    }
    /// <summary>
    /// Queries offline auctions again on each call; when the query returns no rows, the grid is
    /// left as it was rather than cleared.
    /// </summary>
    private void bindOfflineAuctionDetails()
    {
        dtAuctiondetails = new DataTable();
        getauctiondetails = new GetAuctionDetails();
        dtAuctiondetails = getauctiondetails.getOfflineAuctionDetails();
        if (dtAuctiondetails.Rows.Count > 0)
        {
            gvAuctionDetails.DataSource = dtAuctiondetails;
            gvAuctionDetails.DataBind();

        }
    }
    protected void gvAuctionDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index has to be set before binding so the grid shows the right slice of the
        // fresh data.
        gvAuctionDetails.PageIndex = e.NewPageIndex;
        bindOfflineAuctionDetails();
    }
    protected void gvAuctionDetails_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
