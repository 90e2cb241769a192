/*
 * Checks login credentials through stored procedures and, on success, records who logged in in the
 * ASP.NET session. Callers set UserName and Password, then call a login method. Each login method
 * returns the id from the first matching row, or the literal "Invalid UserName or Password.", so a
 * caller tells success from failure by comparing with that text. Checkusername needs only
 * UserName, answers "Yes" or "No" and leaves the session alone. The session writes go through
 * HttpContext.Current, so the login methods work only inside a web request with session state.
 */
using DataLayer;
using System.Collections;
using System.Data;
using System.Web;

namespace BusinessLayer
{
    public class BLadminLogin
    {
        /// <summary>
        /// Holds the dataset from the latest login call; Checkusername declares its own local of
        /// the same name, leaving this field untouched.
        /// </summary>
        private DataSet dsLogin;
        private int compareString;
        private bool ValidPassword;
        private string strUserName;
        private string strPassword;
        public string UserName
        {
            get { return strUserName; }
            set { strUserName = value; }
        }
        public string Password
        {
            get { return strPassword; }
            set { strPassword = value; }
        }
        /// <summary>
        /// To validate the username and Password into the user table
        /// </summary>
        /// <returns>return the MemberId</returns>
        public string GetadminValidlogin()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable HT_param = new Hashtable();
            HT_param.Add("@userName", UserName);
            HT_param.Add("@password", Password);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetValidLogin", HT_param);        //Calling the GetDataset method
            // Any row counts as a match, and only the first row is read even if the procedure
            // returns several; its MemberId, usertype and uname fill the session keys MemberId,
            // UserType and UserName.
            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                (HttpContext.Current.Session)["MemberId"] = dsLogin.Tables[0].Rows[0]["MemberId"].ToString();
                (HttpContext.Current.Session)["UserType"] = dsLogin.Tables[0].Rows[0]["usertype"].ToString();
                (HttpContext.Current.Session)["UserName"] = dsLogin.Tables[0].Rows[0]["uname"].ToString();
                // The same MemberId just stored in the session is returned, so callers can use
                // either source.
                return dsLogin.Tables[0].Rows[0]["MemberId"].ToString();
            }
            return "Invalid UserName or Password.";
        }



        public string Checkusername()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataSet dsLogin = new DataSet();
            Hashtable HT_param = new Hashtable();
            // Only the user name is sent; no password is involved in this check.
            HT_param.Add("@userName", UserName);

            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("CheckUsername", HT_param); 


          
            // Any returned row means the name is taken; the row contents are never read.
            if (dsLogin.Tables[0].Rows.Count > 0)        //If the username exists
            {
                return "Yes";
            }
            return "No";
        }

        public string GetValidloginForAdmin()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable HT_param = new Hashtable();
            HT_param.Add("@userName", UserName);
            HT_param.Add("@password", Password);
            // The same pattern as GetadminValidlogin, but the row is expected to carry AdminId,
            // TypeId and Fullname columns.
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetValidAdminLogin", HT_param);        //Calling the GetDataset method
            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                (HttpContext.Current.Session)["AdminId"] = dsLogin.Tables[0].Rows[0]["AdminId"].ToString();
                // TypeId is compared as text: "1" maps to FASuperAdmin, and every other value,
                // DBNull included, maps to FAAdmin.
                if (dsLogin.Tables[0].Rows[0]["TypeId"].ToString() == "1")
                {
                    (HttpContext.Current.Session)["UserType"] = "FASuperAdmin";

                }
                else
                {
                    (HttpContext.Current.Session)["UserType"] = "FAAdmin";

                }
                (HttpContext.Current.Session)["UserName"] = dsLogin.Tables[0].Rows[0]["Fullname"].ToString();

                // Returns AdminId; this path sets AdminId, UserType and UserName in the session
                // but no MemberId key.
                return dsLogin.Tables[0].Rows[0]["AdminId"].ToString();
            }
            return "Invalid UserName or Password.";
        }


    }
}
