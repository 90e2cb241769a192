/*
 * Defines an admin page whose load handler does nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Admin_AuctionBiddersRankPreview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
