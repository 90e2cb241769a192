using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    /// <summary>
    /// Password work for a login: BuyerPasswordManager's change of password under the caller's
    /// names (UserName, ChangeUserPassword), the change at first login by member id, the lookup of
    /// the stored e-mail and password for a forgotten password, and a plain HTML mail.
    /// </summary>
    public class PasswordManager : BuyerPasswordManager
    {
        private int intMemberid;

        public string UserName
        {
            get { return BuyerName; }
            set { BuyerName = value; }
        }
        public int Memberid
        {
            get { return intMemberid; }
            set { intMemberid = value; }
        }

        /// <summary>
        /// Returns 1 if the old password matched and the new one was set, else 0.
        /// </summary>
        public int ChangeUserPassword()
        {
            return ChangeBuyerPassword();
        }

        /// <summary>
        /// Sets NewPassword for Memberid if OldPassword (the auto password mailed to him) matches.
        /// Tables[0].Rows[0][0] is 0 when it does not; otherwise the row carries Memberid and Icname.
        /// </summary>
        public DataSet ChangeUserPasswordAtFirstLogin()
        {
            Dataaccess dataaccess = new Dataaccess();
            Hashtable ht = new Hashtable();
            ht.Add("@Memberid", Memberid);
            ht.Add("@OldPassword", OldPassword);
            ht.Add("@NewPassword", NewPassword);
            return dataaccess.GetDatasetExecuteStoreProcedure("ChangeUserPasswordAtFirstLogin", ht);
        }

        /// <summary>
        /// The EmailAddress and IePassword of the login UserName; no row if there is no such login.
        /// </summary>
        public DataTable getemailidPassword()
        {
            Dataaccess dataaccess = new Dataaccess();
            Hashtable ht = new Hashtable();
            ht.Add("@LoginName", UserName);
            return dataaccess.GetDatatableExecuteStoreProcedure("getemailidPassword", ht);
        }

        /// <summary>
        /// Sends an HTML mail through the SMTP settings of the configuration.
        /// </summary>
        public void SendMail(string strTo, string strSubject, string strBody)
        {
            new BussinessLayer.SendMail().sendNoImgEmail(strTo, "noreply@vendor.example", "", strBody, strSubject);
        }
    }
}
