/*
 * Loads buyer-enable data and private-auction names for the auction in AuctionId, which must be
 * set first. Both methods pass it as @AuctionId to a stored procedure through a new Dataaccess,
 * and both return null if anything throws.
 */
using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionBuyerLoginEnable
    {
        private string auctionId;
        public string AuctionId
        {
            get { return auctionId; }
            set { auctionId = value; }
        }

        /// <summary>
        /// This object is created with each instance, so constructing the class also runs the
        /// Dataaccess constructor; the methods below each build their own.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();

        public DataTable GetAuctionBuyerData()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetEnableBuyerData", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetLoginData()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetNameOfPrivateAuctions", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
