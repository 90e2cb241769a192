/*
 * Shows admins a grid of closed-auction previews. On the first request, an adminid session value
 * leads to one stored-procedure read through the data layer, which fills the grid. A missing
 * session value sends the user to the logout page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Data.SqlClient;

using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_AuctionStatusClosedPreview : System.Web.UI.Page
{
    BusinessLayer.MasterEntryClass masterEntryClass = new MasterEntryClass();
    /// <summary>
    /// Data-layer helper that runs the stored procedure. It is created with each page instance, so
    /// nothing is kept between requests.
    /// </summary>
    DataLayer.Dataaccess dataaccess = new Dataaccess();
   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else
            {
                BindGrid();
            }
        }
    }
    private void BindGrid()
    {
        try
        {
            
            DataTable dt = new DataTable();
            // The returned table is bound as it is. If the call throws, the catch below leaves the
            // grid unbound and shows no message.
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionStsPrv");            
            grvAuctionClosedPreview.DataSource = dt;
            grvAuctionClosedPreview.DataBind();
        }
        catch (Exception ex)
        {
        }

    }
           
}
