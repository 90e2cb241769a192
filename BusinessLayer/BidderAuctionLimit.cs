/*
 * Wraps three auction-limit calls to Dataaccess: one write that records an auction for limiting,
 * and two reads keyed by AuctionId, one of which also takes Bidamount. Callers set AuctionId, and
 * Bidamount for the autobid check, before calling. Each method builds a fresh parameter Hashtable
 * from the current property values, so only those properties carry over between calls.
 */
using System;
using System.Data;
using System.Collections;
namespace BusinessLayer
{
    public class BidderAuctionLimit
    {
        private DataLayer.Dataaccess dataaccess;
        private DataTable dtBidder;
        private string strAuctionId;
        private float fltBidamount;
        public BidderAuctionLimit()
        {
            this.dataaccess = new DataLayer.Dataaccess();
        }
        public string AuctionId
        {
            get { return this.strAuctionId; }
            set { this.strAuctionId = value; }
        }
        public float Bidamount
        {
            get { return this.fltBidamount; }
            set { this.fltBidamount = value; }
        }
        /// <summary>
        /// Returns the same fixed message whenever the call returns; if ExecuteStoreProcedure
        /// throws, the exception propagates and no message is produced.
        /// </summary>
        public string InsertAuctionLimit()
        {
            Hashtable htBidder = new Hashtable();
            htBidder.Add("@AuctionId", this.AuctionId);
            this.dataaccess.ExecuteStoreProcedure("InsertAuctionforLimit", htBidder);
            return "Auction limited added Successfully";
        }
        public DataSet CheckAuctionLimit()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            DataSet ds = new DataSet();
            Hashtable htBidder = new Hashtable();
            htBidder.Add("@AuctionId", this.AuctionId);
            return dataaccess.GetDatasetExecuteStoreProcedure("CheckAuctionLimit", htBidder);
        }
        public int Checkauctionautobid()
        {
            this.dataaccess = new DataLayer.Dataaccess();
            DataTable dtCheck = new DataTable();
            Hashtable htBidder = new Hashtable();
            htBidder.Add("@AuctionId", this.AuctionId);
            htBidder.Add("@Bidamount", this.Bidamount);
            dtCheck = this.dataaccess.GetDatatableExecuteStoreProcedure("Checkauctionautobid", htBidder);
            // Only the first cell of the first row is read: "0" yields 0 and any other number
            // yields the row count, so one row holding 7 returns 1. An empty table throws
            // IndexOutOfRangeException, and a null or non-numeric cell throws FormatException.
            if (Convert.ToInt32(dtCheck.Rows[0][0].ToString()) == 0)
                return 0;
            else
                return dtCheck.Rows.Count;
        }
    }
}
