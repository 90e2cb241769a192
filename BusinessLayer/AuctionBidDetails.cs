/*
 * Reads bid details for one auction and reads or updates an auto-extension setting, each through a
 * stored procedure. BindAuctionDetails uses AuctionId and returns null on any exception.
 * getAutoextension takes no input, and UpdateAutoextension sends the autoextension value and
 * returns the procedure's table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionBidDetails
    {
        private string strAuctionId;
        private Dataaccess dataaccess = new Dataaccess();
        private int intautoextension;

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
        public int autoextension
        {
            get
            {
                return intautoextension;
            }
            set
            {
                intautoextension = value;
            }
        }
        public DataTable BindAuctionDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();
                htParam.Add("@AuctionId", AuctionId);

                dt = da.GetDatatableExecuteStoreProcedure("GetAuctionBIDDetails", htParam);
                return dt;
            }
            catch (Exception ex)
            {
                // Null signals failure, and the exception is discarded.
                return null;
            }
        }
        public DataTable getAutoextension()
        {

            DataTable dt = new DataTable();
            Dataaccess da = new Dataaccess();
            // Runs with no parameters and builds its own data-access object, leaving the instance
            // field untouched.
            dt = da.GetDatatableExecuteStoreProcedure("getautoextension");
            return dt;

        }

        public DataTable UpdateAutoextension()
        {

            DataTable dt = new DataTable();
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            // autoextension is an int that reads as 0 until set, so an update made without setting
            // it sends 0.
            htTransParams.Add("@extension",autoextension);
            dt = da.GetDatatableExecuteStoreProcedure("updateautoextension",htTransParams);
            return dt;

        }
    }
}
