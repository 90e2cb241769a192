/*
 * Collects a feedback form and hands its fields to SendFeedback, which sends them; a confirmation
 * popup is then shown. Submitting needs a Supplierid in session, otherwise the user is redirected
 * to the index page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BusinessLayer;


public partial class Forward_Buyer_Feedback : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so focus returns to the name box each
        // time.
        txtName.Focus();
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["Supplierid"] != null)
        {
            sendUserFeedback();
            
        }
        else
        {
            Response.Redirect("~/Index.aspx");
        }
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
    }

    private void sendUserFeedback()
    {
        SendFeedback sendfeedback = new SendFeedback();
        sendfeedback.Name = txtName.Text.ToString();
        // The email address is lower-cased, and each dropdown contributes the display text of its
        // selected item rather than its value.
        sendfeedback.EmailId = txtEmailId.Text.ToLower();
        sendfeedback.MailFor = ddlMailFor.SelectedItem.ToString();
        sendfeedback.Layout = ddlLayout.SelectedItem.ToString();
        sendfeedback.GeneralContent = ddlGeneralContent.SelectedItem.ToString();
        sendfeedback.ResponseTime = ddlResponseTime.SelectedItem.ToString();
        sendfeedback.SpecificModule = txtSpecificModule.Text.ToString();
        sendfeedback.SpecificCategory = txtSpecificCategory.Text.ToString();
        sendfeedback.OtherFeedback = txtAnyOtherFeedback.Text.ToString();
        
        sendfeedback.SendUserFeedback();
        // The popup appears only after SendUserFeedback returns; if that call throws, no
        // confirmation is shown.
        modelpopMsg.Show();
    }
}
