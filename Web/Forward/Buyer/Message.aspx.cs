/*
 * Code-behind for a page that opens its modal popup on every load, whether first request or
 * postback. The password image button's click handler has an empty body.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net.Mime;
using BusinessLayer;
using DataAccess;
public partial class Forward_Buyer_Message : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ModalPopupExtender1.Show();
    }

    protected void ibtnChangePassword_Click(object sender, ImageClickEventArgs e)
    {
      
    }
}
