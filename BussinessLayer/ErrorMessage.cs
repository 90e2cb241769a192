/*
 * Shows or hides a status message on a passed master page through its "pnlError" panel and
 * "lblError" label.
 */
namespace BussinessLayer
{
    public class ErrorMessage : System.Web.UI.MasterPage
    {        
        public void setErrorMsg(System.Web.UI.MasterPage mymaster, string strErrorMsg, bool msgType)
        {
            // If the master lacks either control, or the message is null, the property sets or
            // ToString below throw.
            System.Web.UI.WebControls.Panel pnlErrorMain = (System.Web.UI.WebControls.Panel)mymaster.FindControl("pnlError");
            System.Web.UI.WebControls.Label lblMsg = (System.Web.UI.WebControls.Label)mymaster.FindControl("lblError");
            pnlErrorMain.Visible = true;
            lblMsg.Visible = true;
            lblMsg.Text = strErrorMsg.ToString();
            // True styles the panel as success, false as error.
            if (msgType)
                pnlErrorMain.CssClass = "successTable";
            else
                pnlErrorMain.CssClass = "errorTable";
        }

        public void CloseMsg(System.Web.UI.MasterPage mymaster)
        {
            // Only the panel is hidden; the label keeps its text until the next setErrorMsg call
            // overwrites it.
            System.Web.UI.WebControls.Panel pnlErrorMain = (System.Web.UI.WebControls.Panel)mymaster.FindControl("pnlError");
            pnlErrorMain.Visible = false;
        }

    }
}
