/*
 * Code-behind whose load handler is empty, so the page renders only what its markup holds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Sockets;
using BusinessLayer;
using DataLayer;

public partial class Forward_Buyer_multilineauctionprebidold : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
