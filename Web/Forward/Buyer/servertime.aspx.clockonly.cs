/*
 * Displays the server clock: Page_Load does nothing, and each UpdateTimer tick writes DateTime.Now
 * to LblUpdateServerTime as a long time string formatted with the current culture.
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

    public partial class Forward_Buyer_servertime : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void UpdateTimer_Tick(object sender, EventArgs e)
        {
            LblUpdateServerTime.Text = DateTime.Now.ToLongTimeString();
        }

    }
