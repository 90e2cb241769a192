/*
 * Fetches preview data for one auction, and seller message lists, from stored procedures. Callers
 * set AuctionId or Accountcd first. Each method then reads one of them, puts it into a fresh
 * Hashtable under the procedure's parameter name, hands that to a new Dataaccess and returns the
 * table it produces. Every method except GetAuctionDetails catches any exception and returns null
 * instead.
 */
using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionBidPreview
    {
        private string StrAuctionId;
        private int intAccountcd;

        public string AuctionId
        {
            get { return StrAuctionId; }
            set { StrAuctionId = value; }
        }
        public int Accountcd
        {
            get { return intAccountcd; }
            set { intAccountcd = value; }
        }

        /// <summary>
        /// Unlike the rest of the class, this method has no try/catch. A failure in the data layer
        /// therefore reaches the caller as an exception rather than as a null table.
        /// </summary>
        public DataTable GetAuctionDetails()
        {
            Dataaccess dat = new Dataaccess();
            Hashtable htin = new Hashtable();
            htin.Add("@AuctionId", AuctionId);
            return dat.GetDatatableExecuteStoreProcedure("getOnlineAuctionPreviewDetails", htin);
        }

        public DataTable GetSellerAuctionMessages()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetSellerAuctionMessages", htin);
            }
            catch (Exception)
            {
                // The exception is swallowed here, so a caller that reads Rows without a null
                // check gets a NullReferenceException after any database failure.
                return null;
            }
        }

       

        public DataTable GetSellerAuctionMessagesAll()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@accountcd", Accountcd);
                return dat.GetDatatableExecuteStoreProcedure("GetSellerAuctionMessagesAll", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetSellerCommonMessagesAll()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                // This sends the same Accountcd value as GetSellerAuctionMessagesAll, but under
                // the key @SellerID, which has to match this procedure's parameter name.
                htin.Add("@SellerID", Accountcd);
                return dat.GetDatatableExecuteStoreProcedure("spGetMsgForSeller", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetBiddersBids()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAucBiddersBids", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetBiddersBids3()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                // This takes the same AuctionId input under the same key as GetBiddersBids; only
                // the procedure that runs is different.
                return dat.GetDatatableExecuteStoreProcedure("GetAucBiddersBids3ra", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetOnlineBidDateTimeDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetOnlineBidDateTimeDetails", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
