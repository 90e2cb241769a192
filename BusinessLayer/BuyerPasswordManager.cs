/*
 * Changes a user's password by passing the user name, old password and new password to
 * ChangeUserPassword. It returns 1 when the procedure returns at least one row and 0 when it
 * returns none.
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
    public class BuyerPasswordManager
    {
        /// <summary>
        /// The three strings start empty, so a property that is never set is sent as "" rather than
        /// null.
        /// </summary>
        private string strBuyerName = string.Empty;
        private string strOldPassword = string.Empty;
        private string strNewPassword = string.Empty;
        private DataTable dt;
        private DataLayer.Dataaccess dataaccess;
        private DataSet dsInsertPass;
        public string BuyerName
        {
            get { return strBuyerName; }
            set { strBuyerName = value; }
        }
        public string OldPassword
        {
            get { return strOldPassword; }
            set { strOldPassword = value; }
        }
        public string NewPassword
        {
            get { return strNewPassword; }
            set { strNewPassword = value; }
        }
        public int ChangeBuyerPassword()
        {
            dt = new DataTable();
            dsInsertPass = new DataSet();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyerDetails = new Hashtable();
            htBuyerDetails.Add("@Username", BuyerName);
            htBuyerDetails.Add("@NewPassword", NewPassword);
            htBuyerDetails.Add("@OldPassword", OldPassword);
            // The result depends only on the row count, not on any row's contents. For example,
            // one row gives 1 and an empty table gives 0.
            dt = dataaccess.GetDatatableExecuteStoreProcedure("ChangeUserPassword", htBuyerDetails);
            if (dt.Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
    }
}
