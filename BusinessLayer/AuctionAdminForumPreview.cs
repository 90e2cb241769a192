/*
 * Loads forum details for one auction. The caller sets AuctionId and calls GetAuctionForumDetails,
 * which runs the GetForumDet stored procedure with that id and returns its table, or null if
 * anything throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    public class AuctionAdminForumPreview
    {
        private string strAuctionId;
        private int strParent;
        private Dataaccess dataaccess = new Dataaccess();

        public string AuctionId
        {
            get
            {
                return strAuctionId;
            }
            set
            {
                strAuctionId = value;
            }
        }

        public int Parent
        {
            get
            {
                return strParent;
            }
            set
            {
                strParent = value;
            }
        }

        public DataTable GetAuctionForumDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                // Builds its own data-access object for the call rather than using the instance
                // field.
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();
                htParam.Add("@AuctionId", AuctionId);
                dt = da.GetDatatableExecuteStoreProcedure("GetForumDet", htParam);
                return dt;
            }
            catch (Exception ex)
            {
                // A null return means the call failed. The exception itself is discarded, so
                // callers must treat null as an error.
                return null;
            }
        }
    }
}
