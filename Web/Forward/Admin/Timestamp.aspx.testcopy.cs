/*
 * On the first request, binds the timestamp rows BLPostOnlineLinks returns for one fixed auction
 * id to the reptTimestamp repeater.
 */
using System;
using System.Data;
using BusinessLayer;
using System.Web.UI;

public partial class Forward_Admin_Timestamp : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            GetTimeStamp();
        }
    }
    private void GetTimeStamp()
    {
        BLPostOnlineLinks bllink = new BLPostOnlineLinks();

        DataTable dt = new DataTable();
        bllink.AucId = "A09030002";
        dt = bllink.GetTimeStamp();
        reptTimestamp.DataSource = dt;
        reptTimestamp.DataBind();
    }
}
