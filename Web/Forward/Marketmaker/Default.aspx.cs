/*
 * Gives a page whose two buttons send the bound GridView1 through GridViewExportUtil, one as a
 * spreadsheet file and one as a document file; the load, selection and data-bound handlers do
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



public partial class Forward_Marketmaker_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        GridViewExportUtil.Export("Buyer.xls", this.GridView1);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        GridViewExportUtil.ExportToWord("Buyer.doc", this.GridView1);
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void GridView1_DataBound(object sender, EventArgs e)
    {

    }
}
