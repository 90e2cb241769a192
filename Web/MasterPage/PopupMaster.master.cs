/*
 * Binds header expressions on every load of a popup page and lets the close image button hide the
 * error panel and its label.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class MasterPage_PopupMaster : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Header.DataBind();
    }
    protected void imgbtnClose_Click(object sender, ImageClickEventArgs e)
    {
        pnlError.Visible = false;
        lblError.Visible = false;

    }
}
