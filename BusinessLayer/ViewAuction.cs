/*
 * Checks a buyer's name and password against the database via stored procedures and, on a match,
 * records the buyer's login status. Set BuyerName and Password before calling getValidBuyerLogin,
 * which returns 1 on a match, otherwise 0.
 */
using System;
using System.Collections;
using DataLayer;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;

namespace BusinessLayer
{
    public class ViewAuction
    {
        private string strBuyerName = String.Empty;
        private string strPassword = String.Empty;

        public string BuyerName
        {
            get { return strBuyerName; }
            set { strBuyerName = value; }
        }
        public string Password
        {
            get { return strPassword; }
            set { strPassword = value; }
        }
        private Dataaccess dataaccess;
        private DataTable dtLogin;

        public int getValidBuyerLogin()
        {
            dataaccess = new Dataaccess();
            dtLogin = new DataTable();
            Hashtable objHash = new Hashtable();
            objHash.Add("@BidLogin", BuyerName);
            objHash.Add("@BidPassword", Password);
            dtLogin = dataaccess.GetDatatableExecuteStoreProcedure("GetValidViewAuctionLogin", objHash);
            // Any returned row counts as a valid login; the row contents are never read.
            if (dtLogin.Rows.Count > 0)
            {
                // Reuses the same hashtable, so this procedure also receives both the login name
                // and the password.
                dataaccess.ExecuteStoreProcedure("SetBuyerLoginStatus", objHash);
                return 1;

            }
            else
            {
                return 0;
            }

        }
    }
}
