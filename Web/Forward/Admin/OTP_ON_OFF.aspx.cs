/*
 * Admin page that switches a Y/N on/off flag and shows its current state in a grid. Each button
 * sets onoffflag, calls updateOTPonoff, rebinds the grid from OTPonoff, and then registers a
 * startup alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;


public partial class Forward_Admin_OTP_ON_OFF : System.Web.UI.Page
{
    BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
     DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A session without an admin id is redirected, and the grid is bound only on the first
            // request.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                BindData();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    protected void btnActive_Click(object sender, EventArgs e)
    {
        try
        {
            // Rebinding after the update shows the stored state once the change has been made.
            ulogin.onoffflag = "Y";
            ulogin.updateOTPonoff();
            BindData();
            // The script is registered under the fixed key "temp", so a response carries one such
            // alert.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('First bid Status ON Sucessfully.');</script>", false);
        }
        catch (Exception ex)
        {
        }
    }

    private void BindData()
    {
        dt = ulogin.OTPonoff();

        grdkyc.DataSource = dt;
        grdkyc.DataBind();
    }
    protected void btnInActive_Click(object sender, EventArgs e)
    {
        try
        {
            ulogin.onoffflag = "N";
            ulogin.updateOTPonoff();
            BindData();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('First bid Status OFF Sucessfully.');</script>", false);
        }
        catch (Exception ex)
        {
        }
    }
}
