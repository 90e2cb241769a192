/*
 * Holds auction, bidder and RFQ values in properties and turns each request into a stored
 * procedure call through one Dataaccess instance created in the constructor. Methods that take an
 * AuctionId or Memberid argument build a one-entry parameter table from that argument.
 * InsertBidders, getAuctionRange, GetvalidTimeDifference and UpdateTimeDifference read properties
 * instead, so the caller must set those first. Results come back as DataTables, except for two
 * methods: InsertBidders returns a fixed message, and the static GetCategory needs no instance and
 * makes its own Dataaccess.
 */
using System;
using System.Collections;
using DataLayer;
using System.Data;

namespace BusinessLayer
{
    /// <summary>
    /// An instance works as a parameter holder: set the properties, then call the method that reads
    /// them. Values stay on the object between calls, so one instance can serve several calls for
    /// the same auction or RFQ.
    /// </summary>
    public class BLAuctionAddBidders
    {
        #region Variable Declaration

        /// <summary>
        /// Created once in the constructor and shared by every instance method; the static
        /// GetCategory cannot reach it and builds its own.
        /// </summary>
        Dataaccess dataaccess;
        Hashtable HT_BidderDetails;
        /// <summary>
        /// Backing store for dtBidderlist; the methods here neither read nor fill it, so it holds
        /// only what a caller assigns.
        /// </summary>
        DataTable dtBidder;
        int intMemberId;
        string strBuyerregid;
        string strAuctionId;
        /// <summary>
        /// A decimal field, so it is 0 until PreBidAmount is set, and InsertBidders then sends 0 as
        /// the amount.
        /// </summary>
        decimal decPreBidAmount;
        string strToAuctionId;
        string strFromAuctionId;

        #endregion

        public BLAuctionAddBidders()
        {
            dataaccess = new Dataaccess();
        }

        public DataTable dtBidderlist
        {
            get { return dtBidder; }
            set { dtBidder = value; }
        }

        /// <summary>
        /// Get Valid time difference 
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetvalidTimeDifference()
        {
            Hashtable HT_param = new Hashtable();
            // RFQID must be set beforehand; if it is unset, the Hashtable holds null as the
            // parameter value.
            HT_param.Add("@RFQID", RFQID);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetvalidTimeDifference", HT_param);
        }
        /// <summary>
        /// Get AuctionDetails 
        /// </summary>
        /// <param name="AuctionId">AuctionId</param>
        /// <returns>Datatable</returns>
        public DataTable getAuctionDetailsrfq(string AuctionId)
        {
            Hashtable HT_param = new Hashtable();
            // Uses the argument, not the AuctionId property, so a value stored on the object has
            // no effect here.
            HT_param.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getrfqdetailsbyauctionid", HT_param);
        }
        /// <summary>
        /// MemberId
        /// </summary>
        public int MemberId
        {
            get { return intMemberId; }
            set { intMemberId = value; }
        }
        /// <summary>
        /// Buyerregid
        /// </summary>
        public string Buyerregid
        {
            get { return strBuyerregid; }
            set { strBuyerregid = value; }
        }
        /// <summary>
        /// AuctionId
        /// </summary>
        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }
        /// <summary>
        ///PreBidAmount 
        /// </summary>
        public decimal PreBidAmount
        {
            get { return decPreBidAmount; }
            set { decPreBidAmount = value; }
        }
        /// <summary>
        /// ToAuctionId
        /// </summary>
        public string ToAuctionId
        {
            get { return strToAuctionId; }
            set { strToAuctionId = value; }
        }
        /// <summary>
        /// Update Time Difference
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable UpdateTimeDifference()
        {
         
            Hashtable HT_param = new Hashtable();
            // Sends both RFQID and Dist, so setting RFQID once serves this call and
            // GetvalidTimeDifference alike.
            HT_param.Add("@RFQID", RFQID);
            HT_param.Add("@Dist", Dist);
            
           
           return  dataaccess.GetDatatableExecuteStoreProcedure("UpdateTimeDifference", HT_param);
        }
        /// <summary>
        /// FromAuctionId
        /// </summary>
        public string FromAuctionId
        {
            get { return strFromAuctionId; }
            set { strFromAuctionId = value; }
        }

        /// <summary>
        /// Auto-properties with no field above: both time-difference methods read RFQID, and only
        /// UpdateTimeDifference reads Dist.
        /// </summary>
        public string RFQID { get; set; }
        public string Dist { get; set; }

        /// <summary>
        /// Get Category Codes for bidder
        /// </summary>
        /// <param name="AuctionId">FromID</param>
        /// <returns>Datatable</returns>
        public DataTable getBidderCatCode(string AuctionId)
        {
            Hashtable HT_param = new Hashtable();
            // Like getAuctionCount and getAuctionCnt below, this takes the auction id as an
            // argument and ignores the AuctionId property.
            HT_param.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCatCode", HT_param);
        }


        /// <summary>
        /// Get Auction Count 
        /// </summary>
        /// <param name="AuctionId">FromID</param>
        /// <returns>Datatable</returns>
        public DataTable getAuctionCount(string AuctionId)
        {
            Hashtable HT_param = new Hashtable();
            HT_param.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionCount", HT_param);
        }
        /// <summary>
        /// Get Auction Count count
        /// </summary>
        /// <param name="AuctionId">FromID</param>
        /// <returns>Datatable</returns>
        public DataTable getAuctionCnt(string AuctionId)
        {
            Hashtable HT_param = new Hashtable();
            HT_param.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionCnt", HT_param);
        }
        /// <summary>
        /// Insert Bidders
        /// </summary>
        /// <returns>string</returns>
        public string InsertBidders()
        {
            Hashtable HT_param = new Hashtable();
            // Reads AuctionId, Buyerregid and PreBidAmount from the object; PreBidAmount goes out
            // under the key @PerBidAmount.
            HT_param.Add("@AuctionId", AuctionId);
            HT_param.Add("@buyerregid", Buyerregid);
            HT_param.Add("@PerBidAmount", PreBidAmount);
            // ExecuteStoreProcedure is used instead of the DataTable variant, and its result is
            // not read, so nothing from the database reaches the caller.
            dataaccess.ExecuteStoreProcedure("InsertBidders", HT_param);
            // The message is constant: it is returned whenever the call above returns normally,
            // while an exception from that call propagates to the caller instead.
            return "Bidder added Successfully";
        }
        /// <summary>
        /// Get BuyerMailId 
        /// </summary>
        /// <param name="Memberid"> MemberId</param>
        /// <returns>DataTable</returns>
        public DataTable getBuyerMailId(string Memberid)
        {            
            Hashtable HT_param = new Hashtable();
            // Memberid here is a string argument, separate from the int MemberId property on the
            // object.
            HT_param.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerMailId", HT_param);
        }
        /// <summary>
        /// Get Auction Range
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable getAuctionRange()
        {
            Hashtable HT_param = new Hashtable();
            // Both ends must be set on the object before the call; each is passed as it stands,
            // with no comparison or ordering between them here.
            HT_param.Add("@ToAuctionId", ToAuctionId);
            HT_param.Add("@FromAuctionId", FromAuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionRange", HT_param);
        }
        /// <summary>
        /// Get Category 
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetCategory()
        {
            // Static, so it builds a fresh Dataaccess rather than using the instance field, and it
            // sends no parameters.
            Dataaccess ObjData = new Dataaccess();
            DataSet ds = new DataSet();
            ds = ObjData.GetDatasetExecuteStoreProcedure("GetMatCat");
            // Only the first table of the dataset is returned; a dataset with no tables makes this
            // indexer throw.
            return ds.Tables[0]; 
        }
        /// <summary>
        /// Get Auction Details 
        /// </summary>
        /// <param name="AuctionId">id of an Auction</param>
        /// <returns>Datatable</returns>
        public DataTable getAuctionDetails(string AuctionId)
        {
            Hashtable HT_param = new Hashtable();
            // Unlike getAuctionDetailsrfq, which sends the same key to a different procedure, this
            // calls GetAuctionDetails.
            HT_param.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionDetails", HT_param);
        }
    }
}
