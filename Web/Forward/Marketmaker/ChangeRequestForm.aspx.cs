/*
 * Builds a change request e-mail from the form fields and sends it through the business layer's
 * mail helper. The first load needs a session value MMName, or the user is sent to the login page;
 * otherwise the request date and requester name are shown in labels. On submit the user's address
 * is looked up first, and the mail is built and sent only when that lookup does not return the
 * marker text for a missing address.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BusinessLayer;
using BussinessLayer;

public partial class Forward_Marketmaker_ChangeRequestForm : System.Web.UI.Page
{
    BussinessLayer.SendMail objbllsendmail = new BussinessLayer.SendMail();
    BusinessLayer.ChangeRequestform objbllchangerequestform = new BusinessLayer.ChangeRequestform();
    string MailBody = string.Empty;
    string strEmailaddress = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["MMName"] != null)
            {
                // Only the date part is shown, in the current culture's short date pattern, and
                // the same label text is reused in the mail body and subject.
                lblReqDate.Text = DateTime.Now.Date.ToShortDateString();
                lblReqBy.Text = Session["MMName"].ToString();
            }
            else
            {
                Response.Redirect("MarketmakerLogin.aspx");
            }
        }
    }

    protected void lbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        strEmailaddress = objbllchangerequestform.getMMEmailaddress();

         // The lookup reports a missing address with this exact text, so a change to
         // getMMEmailaddress's wording has to be made here too.
         if(strEmailaddress == "invalid address")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Please update your Emailaddress.');</script>");
            return;
         }
         MailBody = objbllsendmail.getMessagebody(txtExistingCompany.Text.ToString(),lblReqDate.Text.ToString(), txtExistingCompany.Text.ToString(), txtNewCompany.Text.ToString(), txtloginId.Text.ToString(), txtCity.Text.Trim(),
                                                           txtContactPerson.Text.ToString(), txtTelephoneNo.Text.ToString(), txtFaxNo.Text.ToString(), txtEmailAddress.Text.ToLower(), txtCategory.Text.ToString());
        objbllsendmail.sendEmail("requests@vendor.example", strEmailaddress, "", MailBody, "Change Request Form : " + lblReqDate.Text.ToString() + ".");
        ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Your email has been sent to admin@vendor.example.');</script>");

        ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'> ResetPagevalues();</script>");
    }
    protected void lbtnCancel_Click(object sender, ImageClickEventArgs e)
    {
    }
}
