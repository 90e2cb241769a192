/*
 * Looks up an email address from the MMID and MMName values in the current session. It returns the
 * ieEmailAddress column of the first row, or the text "invalid address" when no row comes back.
 */
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace BusinessLayer
{
    public class ChangeRequestform
    {
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private DataTable dtMMEmailId;
        public string getMMEmailaddress()
        {
            dtMMEmailId = new DataTable();
            Hashtable htCRF = new Hashtable();
            // The session indexer returns null for a missing key, and these values are passed as
            // objects without conversion.
            htCRF.Add("@IEId", HttpContext.Current.Session["MMID"]);
            htCRF.Add("@MMName", HttpContext.Current.Session["MMName"]);
            dtMMEmailId = dataaccess.GetDatatableExecuteStoreProcedure("GetMMEmailaddress", htCRF);
            if (dtMMEmailId.Rows.Count > 0)
            {
                return dtMMEmailId.Rows[0]["ieEmailAddress"].ToString();
            }
            else
            {
                // This text is returned in the place of an address, so callers have to compare the
                // result against this exact string.
                return "invalid address";
            }
        }
    }
}
