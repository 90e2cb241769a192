/*
 * Lets a signed-in admin view and edit agreement text kept in a file on the server. The text box
 * is read-only by default. The edit button unlocks it, and save writes the box back to the file
 * and locks it again. Page_Load checks the admin session and fills the box only on the first
 * request, so edits survive postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class Forward_Admin_Agrrement : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no "adminid" in session the request goes to the logout page, and return skips the
        // loading below.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Postbacks skip the reload because Page_Load runs before the button handlers, and
        // reloading would overwrite the typed text before Save reads it.
        if (!IsPostBack)
        {
            FetchData();
        }
    }
    private void FetchData()
    {
        //Agreeement Data's  
        FileStream fs = new FileStream(Server.MapPath("~/Forward/Agreement/Agreement.txt"), FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        TxtAgreement.ReadOnly = true;
        TxtAgreement.Text = sr.ReadToEnd();
        sr.Close();
        fs.Close();
    }
    protected void btnEdit_Click(object sender, ImageClickEventArgs e)
    {
        // Edit unlocks the box and rereads the file, so any unsaved changes already in the box are
        // discarded.
        TxtAgreement.ReadOnly = false;

        //Agreeement Data's  
        FileStream fs = new FileStream(Server.MapPath("~/Forward/Agreement/Agreement.txt"), FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        TxtAgreement.Text = sr.ReadToEnd();
        fs.Close();
        sr.Close();
    }
    protected void btnRefresh_Click(object sender, ImageClickEventArgs e)
    {
        FetchData();
    }
    protected void btnSave_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            TxtAgreement.ReadOnly = true;

            // WriteAllText replaces the whole file with the box contents, creating the file if it
            // is absent.
            File.WriteAllText(Server.MapPath("~/Forward/Agreement/Agreement.txt"), TxtAgreement.Text);

        }
        catch (Exception ex)
        {
            TxtAgreement.Text = ex.ToString();
        }
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

}
