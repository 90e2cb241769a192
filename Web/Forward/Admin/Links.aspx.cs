/*
 * Page with no server-side behaviour; its load handler is empty.
 */
using System;
public partial class Forward_Admin_Links : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
