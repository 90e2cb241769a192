/*
 * Serves the online auction pages with reads and writes against stored procedures. Most methods
 * follow one pattern: the caller sets properties such as MemberId, memberid, AuctionId, Rfqid,
 * PurchasinggroupId and the message fields. The method then creates a new data-access object,
 * packs those values into a Hashtable of named parameters and runs one procedure. The GetTotal
 * methods build on the single-member readers: they loop over a list of member ids, set MemberId to
 * each in turn, call the matching reader and copy selected columns into one combined table. The
 * message methods and starttimeforDutch report failure as false or null instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionAllOnlinePreview
    {
        /// <summary>
        /// Backs MemberId and holds an int, so it reads as 0 until set. It is separate from the
        /// memberid auto-property further down.
        /// </summary>
        private int strMemberId;
        private string strAuctionId;
        private string strMessage;
        private string strMessageto;
        private string strMessagefrom;

        #region RFQId
        public string Rfqid { get; set; }

        #endregion

        public int MemberId
        {
            get
            {
                return strMemberId;
            }
            set
            {
                strMemberId = value;
            }
        }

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

        public string Message
        {
            get
            {
                return strMessage;
            }
            set
            {
                strMessage = value;
            }
        }

        public string MessageTo
        {
            get
            {
                return strMessageto;
            }
            set
            {
                strMessageto = value;
            }
        }

        public string MessageFrom
        {
            get
            {
                return strMessagefrom;
            }
            set
            {
                strMessagefrom = value;
            }
        }

        public string PurchasinggroupId { get; set; }

      
        /// <summary>
        /// Returns the lot table for one buyer, purchasing group and request. The three values are
        /// sent as they stand, so an unset Rfqid or PurchasinggroupId goes in as null.
        /// </summary>
        public DataTable GetOnlineAuctionRAJapanasesLot()
        {

            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
          

            // MemberId is passed under the name @accountcd here, as in most readers in this class.
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);          
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetOnlinerajapanseLot", htTransParams);
        }
        public int memberid
        {
            get;
            set;

        }
        #region Insert Online Auction Message from supplier
        /// <summary>
        /// Sends the message text, recipient and sender along with Rfqid and memberid. Returns true
        /// once the procedure call completes, and false if any exception is thrown; the exception
        /// is discarded.
        /// </summary>
        public bool InsertOnlineAuctionMessagefromsuppliermultiline()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();



                htParam.Add("@Rfqid", Rfqid);
                htParam.Add("@Message", Message);
                htParam.Add("@MsgTo", MessageTo);
                htParam.Add("@MsgFrom", MessageFrom);
                htParam.Add("@memberid", memberid);
                da.ExecuteStoreProcedure("InsertOnlineAuctionMsgfromsuppliermultiline", htParam);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region Get Auction Messages to bidder(multiline)
        /// <summary>
        /// Returns the messages for the bidder identified by memberid on the current Rfqid, or null
        /// if the call throws.
        /// </summary>
        public DataTable GetAuctionMessagesforbiddermultiline()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();

                Hashtable htParam = new Hashtable();


                htParam.Add("@Rfqid", Rfqid);
                htParam.Add("@memberid", memberid);
                dt = da.GetDatatableExecuteStoreProcedure("GetAuctionMessagesForBidderMultiline", htParam);
                return dt;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion

        #region Insert Online Auction Message from buyer
        /// <summary>
        /// Works like the supplier insert but sends no memberid. Returns true on completion and
        /// false on any exception.
        /// </summary>
        public bool InsertOnlineAuctionMessagefrombuyermultiline()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();
                htParam.Add("@Rfqid", Rfqid);
                htParam.Add("@Message", Message);
                htParam.Add("@MsgTo", MessageTo);
                htParam.Add("@MsgFrom", MessageFrom);
                da.ExecuteStoreProcedure("InsertOnlineAuctionMsgfrombuyermultiline", htParam);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region Get Auction Messages to buyer(multiline)
        /// <summary>
        /// Filters only by Rfqid, with no member value passed. Returns null if the call throws.
        /// </summary>
        public DataTable GetAuctionMessagestobuyermultiline()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();


                htParam.Add("@Rfqid", Rfqid);
                dt = da.GetDatatableExecuteStoreProcedure("GetAuctionMessagestobuyermultiline", htParam);
                return dt;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Reads the Dutch start-time table for Rfqid, and returns null on any exception.
        /// </summary>
        public DataTable starttimeforDutch()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable htParam = new Hashtable();


                htParam.Add("@Rfqid", Rfqid);
                dt = da.GetDatatableExecuteStoreProcedure("starttimeforDutch", htParam);
                return dt;
            }
            catch (Exception ex)
            {

                return null;
            }
        }


        #region Get Online Auction Data
        /// <summary>
        /// Reads no properties, so the result does not depend on anything set on the instance.
        /// </summary>
        public DataTable GetOnlineAuctionData()
        {
            Dataaccess da = new Dataaccess();
            return da.GetDatatableExecuteStoreProcedure("GetCurrentSellers");
        }
        #endregion

        #region Check Block Auction Id
        public DataTable checkBlockauctionid()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@auctionId", AuctionId);
            return da.GetDatatableExecuteStoreProcedure("checkBlockauctionid", htTransParams);
        }
        #endregion

        #region Block Auction Id
        public DataTable BlockAuctionId()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@auctionId", AuctionId);
            return da.GetDatatableExecuteStoreProcedure("BlockAuctionId", htTransParams);
        }
        #endregion

        #region Unblock Auction Id
        public DataTable UnBlockAuctionId()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@auctionId", AuctionId);
            return da.GetDatatableExecuteStoreProcedure("UnBlockAuctionId", htTransParams);
        }
        #endregion

        #region to get Total online auction details for the seller
        /// <summary>
        /// Merges per-seller results into one table. Each entry of AR is converted with ToString
        /// and int.Parse, stored in MemberId and used by GetOnlineAuctionDetailsAdmin, and every
        /// returned row is copied column by column. For example, AR = {"101", "205"}, where the
        /// first id gives 2 rows and the second gives 3, yields 5 rows and leaves MemberId at 205.
        /// An empty list returns the empty column set. A non-numeric entry throws FormatException,
        /// and a null entry throws NullReferenceException, before anything is returned.
        /// </summary>
        public DataTable GetTotalOnlineAuctionDetailsAdmin(ArrayList AR)
        {
            DataTable dt = new DataTable();
            DataColumn dtAuctionId = new DataColumn("AuctionId");
            DataColumn dtDescription = new DataColumn("Description");
            DataColumn dtItemName = new DataColumn("itemname");
            DataColumn dtEndTime = new DataColumn("EndTime");
            DataColumn dtbidamounthigh = new DataColumn("bidamounthighest");
            DataColumn dtopeningprice = new DataColumn("openingprice");
            DataColumn dticname = new DataColumn("icname");
            DataColumn dtrfqid = new DataColumn("rfqid");
            // Columns are created with names only, so each defaults to the string type.
            // Description is declared second but added last, which places it at the end of the
            // table.
            dt.Columns.Add(dtAuctionId);
            dt.Columns.Add(dtItemName);
            dt.Columns.Add(dtEndTime);
            dt.Columns.Add(dtbidamounthigh);
            dt.Columns.Add(dtopeningprice);
            dt.Columns.Add(dticname);
            dt.Columns.Add(dtrfqid);
            dt.Columns.Add(dtDescription);
            for (int i = 0; i < AR.Count; i++)
            {
                DataTable dtOnlineAucts = new DataTable();
                // Setting the MemberId property is how the id reaches the per-member reader, which
                // takes no arguments. The change stays visible on the instance after the loop.
                MemberId = int.Parse(AR[i].ToString());
                dtOnlineAucts = GetOnlineAuctionDetailsAdmin();
                for (int j = 0; j < dtOnlineAucts.Rows.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    // Each value is read by column name from the source row. If a source table
                    // lacks any of these columns, an exception is thrown mid-merge and the partly
                    // filled table is never returned.
                    dr["AuctionId"] = dtOnlineAucts.Rows[j]["AuctionId"];
                    dr["itemname"] = dtOnlineAucts.Rows[j]["itemname"];
                    dr["EndTime"] = dtOnlineAucts.Rows[j]["EndTime"];
                    dr["bidamounthighest"] = dtOnlineAucts.Rows[j]["bidamounthighest"];
                    dr["openingprice"] = dtOnlineAucts.Rows[j]["openingprice"];
                    dr["icname"] = dtOnlineAucts.Rows[j]["icname"];
                    dr["rfqid"] = dtOnlineAucts.Rows[j]["rfqid"];
                    dr["Description"] = dtOnlineAucts.Rows[j]["Description"];

                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        /// <summary>
        /// Performs the same merge as the method above but over GetOnlineDutchAuctionDetailsAdmin.
        /// It copies the request id, description, Dutch pricing and timing columns, and also leaves
        /// MemberId set to the last id in AR.
        /// </summary>
        public DataTable GetTotalOnlineDutchAuctionDetailsAdmin(ArrayList AR)
        {
            DataTable dt = new DataTable();
            // The first column is named Rfqid, so rows in this table carry the request id rather
            // than an auction id.
            DataColumn dtAuctionId = new DataColumn("Rfqid");
            DataColumn dtDescription = new DataColumn("rfqdescription");
            DataColumn dtbidincrement = new DataColumn("bidincrement");
            DataColumn dtopeningprice = new DataColumn("openingprice");
            DataColumn dtcurrentprice = new DataColumn("currentprice");
            DataColumn dtstarttime = new DataColumn("starttime");
            DataColumn dtendtime = new DataColumn("endtime");
            dt.Columns.Add(dtAuctionId);
            dt.Columns.Add(dtDescription);
            dt.Columns.Add(dtbidincrement);
            dt.Columns.Add(dtopeningprice);
            dt.Columns.Add(dtcurrentprice);
            dt.Columns.Add(dtstarttime);
            dt.Columns.Add(dtendtime);
            for (int i = 0; i < AR.Count; i++)
            {
                DataTable dtOnlineAucts = new DataTable();
                MemberId = int.Parse(AR[i].ToString());
                dtOnlineAucts = GetOnlineDutchAuctionDetailsAdmin();
                for (int j = 0; j < dtOnlineAucts.Rows.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["Rfqid"] = dtOnlineAucts.Rows[j]["Rfqid"];
                    dr["rfqdescription"] = dtOnlineAucts.Rows[j]["rfqdescription"];
                    dr["bidincrement"] = dtOnlineAucts.Rows[j]["bidincrement"];
                    dr["openingprice"] = dtOnlineAucts.Rows[j]["openingprice"];
                    dr["currentprice"] = dtOnlineAucts.Rows[j]["currentprice"];
                    dr["starttime"] = dtOnlineAucts.Rows[j]["starttime"];
                    dr["endtime"] = dtOnlineAucts.Rows[j]["endtime"];
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        #region get Online Auction Details for Admin
        /// <summary>
        ///  Get Online Auction Details for Admin
        /// </summary>
        /// <returns></returns>
        public DataTable GetOnlineAuctionDetailsAdminNew()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();

            // MemberId and PurchasinggroupId go in as @accountcd and @pgid, the names this
            // procedure expects.
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@pgid", PurchasinggroupId);
            return da.GetDatatableExecuteStoreProcedure("getadminpgwise", htTransParams);
        }
        /// <summary>
        /// Get PG Name for admin view page
        /// </summary>
        /// <returns></returns>
        public DataTable GetPGName()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();

            // GetPGName and GetPGNameadmin differ only in the procedure they run; both send
            // MemberId as @MemberId.
            htTransParams.Add("@MemberId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("TotalPGDetailsofBuyer", htTransParams);
        }

        public DataTable GetPGNameadmin()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@MemberId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("TotalPGDetailsadmin", htTransParams);
        }

        #endregion
        #endregion

        #region get Online Auction Details
        public DataTable GetOnlineAuction()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetOnlineAuction", htTransParams);
        }
        /// <summary>
        /// Sends the same three values under the same names as GetOnlineAuction and differs only in
        /// the procedure it runs.
        /// </summary>
        public DataTable GetyankeeOnlineAuction()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetyankeeOnlineAuction", htTransParams);
        }

        /// <summary>
        /// This method used to the avilable Auctions For Multiline Bid
        /// </summary>
        public DataTable GetOnlineAuctionMultiline()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            // Trim removes surrounding whitespace before the value is sent. A null
            // PurchasinggroupId throws NullReferenceException here, before the procedure runs.
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId.Trim().ToString());
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetOnlineAuctionMultiline", htTransParams);
        }
        #endregion
        #region Get Online Auction details Dutch Lot
        /// <summary>
        /// Used to GetOnline Auction Details Dutch Lot
        /// </summary>
        /// <returns></returns>
        public DataTable GetOnlineAuctionDutchLot()
        {
            Dataaccess da = new Dataaccess();

            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetOnlineAuctionDutchLot", htTransParams);
        }
        #endregion
        #region to get Total online auction details for the buyer
        /// <summary>
        /// Buyer-side version of the merge: each id in AR becomes MemberId for
        /// GetOnlineAuctionDetails, and its rows are appended. The memberid column is copied too,
        /// so each merged row keeps the member it came from.
        /// </summary>
        public DataTable GetTotalOnlineAuctionDetails(ArrayList AR)
        {
            DataTable dt = new DataTable();
            DataColumn dtAuctionId = new DataColumn("AuctionId");
            DataColumn dtItemName = new DataColumn("ItemName");
            DataColumn dtICName = new DataColumn("ICName");
            DataColumn dtMemberId = new DataColumn("memberid");
            DataColumn dtStartTime = new DataColumn("StartTime");
            DataColumn dtEndTime = new DataColumn("EndTime");
            dt.Columns.Add(dtAuctionId);
            dt.Columns.Add(dtItemName);
            dt.Columns.Add(dtICName);
            dt.Columns.Add(dtMemberId);
            dt.Columns.Add(dtStartTime);
            dt.Columns.Add(dtEndTime);
            for (int i = 0; i < AR.Count; i++)
            {
                DataTable dtOnlineAucts = new DataTable();
                // Each id replaces MemberId before the read, so rows appear in the same order as
                // the ids in AR.
                MemberId = int.Parse(AR[i].ToString());
                dtOnlineAucts = GetOnlineAuctionDetails();
                for (int j = 0; j < dtOnlineAucts.Rows.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["AuctionId"] = dtOnlineAucts.Rows[j]["AuctionId"];
                    dr["ItemName"] = dtOnlineAucts.Rows[j]["ItemName"];
                    dr["ICName"] = dtOnlineAucts.Rows[j]["ICName"];
                    dr["memberid"] = dtOnlineAucts.Rows[j]["memberid"];
                    dr["StartTime"] = dtOnlineAucts.Rows[j]["StartTime"];
                    dr["EndTime"] = dtOnlineAucts.Rows[j]["EndTime"];
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        /// <summary>
        /// Works like the buyer merge, but each id is paired with the current AuctionId through
        /// GetOnlineAuctionDetailsFromAuction. AuctionId must therefore be set before the call, and
        /// it stays fixed for every member.
        /// </summary>
        public DataTable GetTotalOnlineAuctionFromDetails(ArrayList AR)
        {
            DataTable dt = new DataTable();
            DataColumn dtAuctionId = new DataColumn("AuctionId");
            DataColumn dtItemName = new DataColumn("ItemName");
            DataColumn dtICName = new DataColumn("ICName");
            DataColumn dtStartTime = new DataColumn("StartTime");
            DataColumn dtEndTime = new DataColumn("EndTime");
            dt.Columns.Add(dtAuctionId);
            dt.Columns.Add(dtItemName);
            dt.Columns.Add(dtICName);
            dt.Columns.Add(dtStartTime);
            dt.Columns.Add(dtEndTime);
            for (int i = 0; i < AR.Count; i++)
            {
                DataTable dtOnlineAucts = new DataTable();
                MemberId = int.Parse(AR[i].ToString());
                // The reader uses both MemberId and AuctionId, and only MemberId changes between
                // iterations.
                dtOnlineAucts = GetOnlineAuctionDetailsFromAuction();
                for (int j = 0; j < dtOnlineAucts.Rows.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["AuctionId"] = dtOnlineAucts.Rows[j]["AuctionId"];
                    dr["ItemName"] = dtOnlineAucts.Rows[j]["ItemName"];
                    dr["ICName"] = dtOnlineAucts.Rows[j]["ICName"];
                    dr["StartTime"] = dtOnlineAucts.Rows[j]["StartTime"];
                    dr["EndTime"] = dtOnlineAucts.Rows[j]["EndTime"];
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Only AuctionId is sent; MemberId plays no part.
        /// </summary>
        public DataTable GetOnlineAuctionDetailsExtend()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@auctionId", AuctionId);
            return da.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsExtend", htTransParams);
        }

        public DataTable GetOnlineAuctionDetailsAdmin()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            return da.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsAdminRA", htTransParams);
        }
        /// <summary>
        /// Per-member reader behind GetTotalOnlineDutchAuctionDetailsAdmin.
        /// </summary>
        public DataTable GetOnlineDutchAuctionDetailsAdmin()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            return da.GetDatatableExecuteStoreProcedure("GetOnlineAuctionDutchLotforadmin", htTransParams);
        }
        public DataTable GetOnlineAuctionDetailsAdminpg()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);
            return da.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsAdminpgRA", htTransParams);
        }
        public DataTable GetOnlineAuctionDetailsAdminpgDutch()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@purchasinggroupid", PurchasinggroupId);
            htTransParams.Add("@Rfqid", Rfqid);
            return da.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsAdminpgRADutch", htTransParams);
        }
        public DataTable GetOnlineAuctionDetailsFromAuction()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@accountcd", MemberId);
            htTransParams.Add("@AuctionidFrom", AuctionId);
            return da.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsFromAuction", htTransParams);
        }

        public DataTable GetOnlineAuctionDetails()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@MemberId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineAuctionsDetails", htTransParams);
        }
        #endregion

        /// <summary>
        /// Merges GetOnlineMultiBidAuctions over every id in AR the same way as the other GetTotal
        /// methods. It carries location, quantity, unit, reserve and opening prices, bid increment
        /// and end time, and leaves MemberId at the last id.
        /// </summary>
        public DataTable GetTotalOnlineMultiBidAuctions(ArrayList AR)
        {
            DataTable dt = new DataTable();
            DataColumn dtAuctionId = new DataColumn("AuctionId");
            DataColumn dtItemName = new DataColumn("ItemName");
            DataColumn dtICName = new DataColumn("ICName");
            DataColumn dtMemberId = new DataColumn("memberid");
            DataColumn dtLocation = new DataColumn("Location");
            DataColumn dtQuantity = new DataColumn("Quantity");
            DataColumn dtUnitOfMeasure = new DataColumn("UnitOfMeasurement");
            DataColumn dtReservePrice = new DataColumn("ReservePrice");
            DataColumn dtOpeningPrice = new DataColumn("OpeningPrice");
            DataColumn dtBidIncrement = new DataColumn("BidIncrement");
            DataColumn dtEndTime = new DataColumn("EndTime");
            dt.Columns.Add(dtAuctionId);
            dt.Columns.Add(dtItemName);
            dt.Columns.Add(dtICName);
            dt.Columns.Add(dtMemberId);
            dt.Columns.Add(dtLocation);
            dt.Columns.Add(dtQuantity);
            dt.Columns.Add(dtUnitOfMeasure);
            dt.Columns.Add(dtReservePrice);
            dt.Columns.Add(dtOpeningPrice);
            dt.Columns.Add(dtBidIncrement);
            dt.Columns.Add(dtEndTime);
            for (int i = 0; i < AR.Count; i++)
            {
                DataTable dtOnlineAucts = new DataTable();
                MemberId = int.Parse(AR[i].ToString());
                dtOnlineAucts = GetOnlineMultiBidAuctions();
                for (int j = 0; j < dtOnlineAucts.Rows.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["AuctionId"] = dtOnlineAucts.Rows[j]["AuctionId"];
                    dr["ItemName"] = dtOnlineAucts.Rows[j]["ItemName"];
                    dr["ICName"] = dtOnlineAucts.Rows[j]["ICName"];
                    dr["memberid"] = dtOnlineAucts.Rows[j]["memberid"];
                    dr["Location"] = dtOnlineAucts.Rows[j]["Location"];
                    dr["Quantity"] = dtOnlineAucts.Rows[j]["Quantity"];
                    dr["UnitOfMeasurement"] = dtOnlineAucts.Rows[j]["UnitOfMeasurement"];
                    dr["ReservePrice"] = dtOnlineAucts.Rows[j]["ReservePrice"];
                    dr["OpeningPrice"] = dtOnlineAucts.Rows[j]["OpeningPrice"];
                    dr["BidIncrement"] = dtOnlineAucts.Rows[j]["BidIncrement"];
                    dr["EndTime"] = dtOnlineAucts.Rows[j]["EndTime"];
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        public DataTable GetOnlineMultiBidAuctions()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@MemberId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineForMultibid", htTransParams);
        }
        #region Get seller Name 
        public DataTable GetSellerName()
        {
            Dataaccess da = new Dataaccess();
            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@MemberId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("getsellername", htTransParams);
        }
        #endregion
    }
}
