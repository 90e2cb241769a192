using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The members' sign-in (the site's default page): user name and password through UserLoginn.GetValidlogin,
/// which sets MemberId, uid, UserName and Firstlogin in the session; a member who has not yet set his own
/// password goes to Forward/FirstLogin.aspx, the others to the Forward/Home.aspx router.
/// </summary>
public partial class Index : System.Web.UI.Page
{
    protected TextBox txtUserName;
    protected TextBox txtPassword;
    protected Label lblMessage;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        BusinessLayer.UserLoginn userlogin = new BusinessLayer.UserLoginn();
        userlogin.UserName = txtUserName.Text.Trim();
        userlogin.Password = txtPassword.Text;
        string result = userlogin.GetValidlogin();
        int memberid;
        if (!int.TryParse(result, out memberid))
        {
            lblMessage.Text = result;
            return;
        }
        string MachineId = System.Guid.NewGuid().ToString();
        Session["AuthToken"] = MachineId;
        Response.Cookies["AuthToken"].Value = MachineId;
        if (Convert.ToString(Session["Firstlogin"]) == "Y")
            Response.Redirect("~/Forward/FirstLogin.aspx");
        else
            Response.Redirect("~/Forward/Home.aspx");
    }
}
