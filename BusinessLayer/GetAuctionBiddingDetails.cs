/*
 * Gathers the bidder-facing auction calls: reads of auction, bid, autobid and timing data, writes
 * of bids, prebids and login state, and checks made before a bid. An instance works as a parameter
 * holder. Callers set AuctionId, BuyerRegId, Bidamount, IPAddress, qty, Remark, buyeridlogoff or
 * the two graph ids, then call a method. That method builds a new Hashtable from those values and
 * passes it, with a procedure name, to a newly created Dataaccess. Methods that return a string
 * give back the first cell of the first result row as text.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessLayer
{
    public class GetAuctionBiddingDetails
    {
        /// <summary>
        /// Replaced by a new instance at the start of every method, so no call depends on the
        /// instance used by an earlier one.
        /// </summary>
        private DataLayer.Dataaccess dataaccess;
        /// <summary>
        /// Both default to the empty string, so a method called before they are set sends empty
        /// text, not null.
        /// </summary>
        string strAuctionId = string.Empty,
               strBuyerRegId = string.Empty;
        string strIPAddress = string.Empty;

        string strremark = string.Empty;

        private double strBidamount;
        /// <summary>
        /// Public fields behind buyeridlogoff and qty; writing either the field or the property
        /// changes the same value, and both default to 0.
        /// </summary>
        public int intbuyeridlogoff;
        public int intqty;
        public string Remark
        {
            get { return this.strremark; }
            set { this.strremark = value; }
        }
        public int buyeridlogoff
        {
            get { return this.intbuyeridlogoff; }
            set { this.intbuyeridlogoff = value; }
        }

        public int qty
        {
            get { return this.intqty; }
            set { this.intqty = value; }
        }
        public string IPAddress
        {
            get { return this.strIPAddress; }
            set { this.strIPAddress = value; }
        }
        public string AuctionId
        {
            get { return this.strAuctionId; }
            set { this.strAuctionId = value; }
        }
        public string BuyerRegId
        {
            get { return this.strBuyerRegId; }
            set { this.strBuyerRegId = value; }
        }
        public double Bidamount
        {
            get { return this.strBidamount; }
            set { this.strBidamount = value; }
        }
        /// <summary>
        /// Read only by getSinglelinesuppliergraph, which uses these two instead of AuctionId and
        /// BuyerRegId, so they must be set separately before that call.
        /// </summary>
        public string AuctionforsinglegraphId
        {
            get;
            set;
        }
        public string BuyerRegforsinglegraphId
        {
            get;
            set;
        }
        public DataTable getSinglelinesuppliergraph()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htChkAuction = new Hashtable();
            htChkAuction.Add("@auctionId", this.AuctionforsinglegraphId);
            htChkAuction.Add("@BuyerRegId", this.BuyerRegforsinglegraphId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getSinglelinesuppliergraph", htChkAuction);
        }
        public string insertBuyerPreBidValuesformultiwithremark()
        {
            dataaccess = new DataLayer.Dataaccess();
            DataTable htChkAuction = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", this.AuctionId);
            ht.Add("@prebid", this.Bidamount);
            ht.Add("@memberid", this.BuyerRegId);
            ht.Add("@IPAddress", this.IPAddress);
            ht.Add("@remark", this.Remark);
            htChkAuction = dataaccess.GetDatatableExecuteStoreProcedure("prebidwithremark", ht);

            return htChkAuction.Rows[0][0].ToString();
        }
        /// <summary>
        /// Returns the first result cell as text, or "0" when no rows come back. A returned "0"
        /// cell and an empty result therefore look the same to the caller, and a null cell becomes
        /// an empty string through DBNull.ToString().
        /// </summary>
        public string insertrejectBuyerBidValuesForRa()
        {
            DataTable htChkAuction = new DataTable();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", this.AuctionId);
            ht.Add("@amount", this.Bidamount);
            ht.Add("@memberid", this.BuyerRegId);
            htChkAuction = dataaccess.GetDatatableExecuteStoreProcedure("Insertintodutchrejected", ht);
            if (htChkAuction.Rows.Count > 0)
                return htChkAuction.Rows[0][0].ToString();
            else
                return "0";
        }
        /// <summary>
        /// Checks this member and amount against the auction. The first result cell is returned as
        /// text, and there is no row-count guard, so an empty result throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string Checksamebid()
        {
            dataaccess = new DataLayer.Dataaccess();
            DataTable dtCheck = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", this.AuctionId);
            ht.Add("@bidamount", this.Bidamount);
            ht.Add("@memberid", this.BuyerRegId);

            return dataaccess.GetDatatableExecuteStoreProcedure("checksamebid", ht).Rows[0][0].ToString();

        }
        /// <summary>
        /// Follows the same flow as the Dutch insert methods below, with the same four keys and the
        /// same "0" on an empty result, but calls the Insertbidamoutrajapanese procedure.
        /// </summary>
        public string insertBuyerBidValuesForrajapanase()
        {
            DataTable htChkAuction = new DataTable();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            htChkAuction = dataaccess.GetDatatableExecuteStoreProcedure("Insertbidamoutrajapanese", htBuyer);
            if (htChkAuction.Rows.Count > 0)
                return htChkAuction.Rows[0][0].ToString();
            else
                return "0";
        }
        
        /// <summary>
        /// Like the other single-key readers in this class, sends only AuctionId and returns the
        /// procedure's table unchanged; reading the rows is left to the caller.
        /// </summary>
        public DataTable getAuctionDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htChkAuction = new Hashtable();
            htChkAuction.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddingAuctionDetails", htChkAuction);
        }

        public DataTable getAuctionImages()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAucImage = new Hashtable();
            htAucImage.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddingAuctionPhotos", htAucImage);
        }

        /// <summary>
        /// setLoggedIn and setLoggedOut send the same AuctionId and BuyerRegId pair and differ only
        /// in the procedure they call.
        /// </summary>
        public void setLoggedIn()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAuctionLogin = new Hashtable();
            htAuctionLogin.Add("@auctionId", this.AuctionId);
            htAuctionLogin.Add("@buyerregid", this.BuyerRegId);

            dataaccess.ExecuteStoreProcedure("SetloggedIn", htAuctionLogin);
        }
        /// <summary>
        /// Unlike setLoggedOut, sends no auction id and takes the integer buyeridlogoff instead of
        /// BuyerRegId, so buyeridlogoff must be set first or 0 is sent.
        /// </summary>
        public void setLoggedOutMultibid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAuctionLogin = new Hashtable();
            htAuctionLogin.Add("@buyerregid", this.buyeridlogoff);

            dataaccess.ExecuteStoreProcedure("Setloggedoutmultbid", htAuctionLogin);
        }
        public void setLoggedOut()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAuctionLogin = new Hashtable();
            htAuctionLogin.Add("@auctionId", this.AuctionId);
            htAuctionLogin.Add("@buyerregid", this.BuyerRegId);

            dataaccess.ExecuteStoreProcedure("SetloggedOut", htAuctionLogin);
        }

        public DataTable getOpeningDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAucOpening = new Hashtable();
            htAucOpening.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidOpeningDetails", htAucOpening);
        }

        public DataTable getAuctionRankValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAucRank = new Hashtable();
            htAucRank.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineAuctionDetails", htAucRank);
        }

        public DataTable getAuctionOpeningPrice()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htOpenPrice = new Hashtable();
            htOpenPrice.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionOpeningPrice", htOpenPrice);
        }

        public DataTable getAuctionAutoBidValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAutoBid = new Hashtable();
            htAutoBid.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionAutoBidDetails", htAutoBid);
        }

        /// <summary>
        /// Sends BuyerRegId as well as AuctionId, unlike getOnlineAuctionBidAmount below, which
        /// sends AuctionId only.
        /// </summary>
        public DataTable getOnlineAuctionBidValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htOnlineBid = new Hashtable();
            htOnlineBid.Add("@auctionId", this.AuctionId);
            htOnlineBid.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBiddingDetails", htOnlineBid);
        }
        /// <summary>
        /// checksellerautobid and checksellermanualbid each send only AuctionId and return the
        /// table as it comes; the caller interprets any flag in the rows.
        /// </summary>
        public DataTable checksellerautobid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htbuyerBid = new Hashtable();
            htbuyerBid.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("checksellerautobid", htbuyerBid);
        }
        public DataTable checksellermanualbid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBidAllow = new Hashtable();
            htBidAllow.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkManualbidallowbid", htBidAllow);
        }
        /// <summary>
        /// This method and the two after it send the same AuctionId and BuyerRegId pair and differ
        /// only in the procedure name. CheckAutoBidcnt passes its name in square brackets, unlike
        /// every other call here.
        /// </summary>
        public DataTable checkautobidflag()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBidFlag = new Hashtable();
            htBidFlag.Add("@auctionId", this.AuctionId);
            htBidFlag.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkautobidflag", htBidFlag);
            
        }
        public DataTable GetAutobidAmt()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBidFlag = new Hashtable();
            htBidFlag.Add("@auctionId", this.AuctionId);
            htBidFlag.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAutobidAmt", htBidFlag);
        }
        public DataTable CheckAutoBidcnt()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBidFlag = new Hashtable();
            htBidFlag.Add("@auctionId", this.AuctionId);
            htBidFlag.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("[CheckAutoBidcnt]", htBidFlag);
        }
        public DataTable getOnlineAuctionBidAmount()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htOnlineBid = new Hashtable();
            htOnlineBid.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineAuctionBidAmt", htOnlineBid);
        }

        public DataTable getAuctionSubmitDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAucSubmitBid = new Hashtable();
            htAucSubmitBid.Add("@AuctionId", this.AuctionId);
            htAucSubmitBid.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineAuctionSubmitDetails", htAucSubmitBid);
        }
        /// <summary>
        /// Returns true whenever ExecuteStoreProcedure returns, so a failure shows up only as an
        /// exception, never as false.
        /// </summary>
        public bool updateBuyerAuctionDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyerAucUpdate = new Hashtable();
            htBuyerAucUpdate.Add("@BuyerRegId", this.BuyerRegId);
            htBuyerAucUpdate.Add("@AuctionId", this.AuctionId);
            dataaccess.ExecuteStoreProcedure("UpdateBuyerBiddingDetails", htBuyerAucUpdate);
            return true;
        }
        /// <summary>
        /// Returns the table untouched; whether the bidder is enabled has to be read from its rows
        /// by the caller.
        /// </summary>
        public DataTable CheckBidderEnable()
        {
            dataaccess = new DataLayer.Dataaccess();
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            ht.Add("@AuctionId", this.AuctionId);
            ht.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("CheckBidderEnable", ht);
        }
        public void insertBuyerAutoBidValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            dataaccess.ExecuteStoreProcedure("InsertBuyerAutoBid", htBuyer);
        }
        public void insertBuyerBidValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            htBuyer.Add("@quantity",this.qty);
            dataaccess.ExecuteStoreProcedure("InsertBuyerBidRa", htBuyer);
        }
        /// <summary>
        /// Has the same five parameters as insertBuyerBidValues; only the procedure name differs.
        /// </summary>
        public void InsertBuyerBidRayankee()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            htBuyer.Add("@quantity", this.qty);
            dataaccess.ExecuteStoreProcedure("InsertBuyerBidRayankee", htBuyer);
        }
        public string insertBuyerPreBidValuesformulti()
        {
            dataaccess = new DataLayer.Dataaccess();
            DataTable htChkAuction = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", this.AuctionId);
            ht.Add("@prebid", this.Bidamount);
            ht.Add("@memberid", this.BuyerRegId);
            ht.Add("@IPAddress", this.IPAddress);
            return dataaccess.GetDatatableExecuteStoreProcedure("insertsingleprebid", ht).Rows[0][0].ToString();
        }
        public void insertBuyerPreBidValues()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            dataaccess.ExecuteStoreProcedure("InsertBuyerBidRa", htBuyer);
        }

        public DataTable chekBidValuesexist()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@AuctionId", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
           
            return dataaccess.GetDatatableExecuteStoreProcedure("checkbidexistallready", htBuyer);
        }
        public DataTable chekBidValuesexistqty()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@AuctionId", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@qty", this.qty);
            htBuyer.Add("@memberid", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkbidexistallreadyqty", htBuyer);
        }
        /// <summary>
        /// Sends the same four keys as chekBidValuesexistqty, to a different procedure.
        /// </summary>
        public DataTable chekBidValuewithbidqty()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@AuctionId", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@qty", this.qty);
            htBuyer.Add("@memberid", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("chekBidValuewithbidqty", htBuyer);
        }
        /// <summary>
        /// Sends the same two keys as chekBidValuesexist, to the prebid procedure.
        /// </summary>
        public DataTable chekpreBidValuesexist()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@AuctionId", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);

            return dataaccess.GetDatatableExecuteStoreProcedure("checkprebidexistallready", htBuyer);
        }
        public DataTable checkAutoBidDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAutoBid = new Hashtable();
            htAutoBid.Add("@AuctionId", this.AuctionId);
            htAutoBid.Add("@BuyerRegId", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("CheckAutoBidDetails", htAutoBid);
        }

        /// <summary>
        /// getHighestAutoBid and GetHighestBid both send only AuctionId, each to its own procedure.
        /// </summary>
        public DataTable getHighestAutoBid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAutoBid = new Hashtable();
            htAutoBid.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetHighestAutoBid", htAutoBid);
        }
        public DataTable GetHighestBid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAutoBid = new Hashtable();
            htAutoBid.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetHighestBid", htAutoBid);
        }
        public DataTable SelectAutoBid()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htAutoBid = new Hashtable();
            htAutoBid.Add("@Auc", this.AuctionId);
            htAutoBid.Add("@lname", this.BuyerRegId);
            return dataaccess.GetDatatableExecuteStoreProcedure("spSelectAutoBid", htAutoBid);
        }
        public DataTable getAuctionEndTime()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htEndTime = new Hashtable();
            htEndTime.Add("@auctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetEndTime", htEndTime);

        }
        public int CheckAutobidAmount()
        {
            dataaccess = new DataLayer.Dataaccess();
            DataTable dtCheck = new DataTable();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            dtCheck = dataaccess.GetDatatableExecuteStoreProcedure("CheckAutobidAmount", htBuyer);
            // A first cell of "0" returns 0, and any other number returns the row count, so one
            // row holding 250 returns 1. An empty table throws IndexOutOfRangeException, and a
            // null or non-numeric cell throws FormatException.
            if (Convert.ToInt32(dtCheck.Rows[0][0].ToString()) == 0)
                return 0;
            else
                return dtCheck.Rows.Count;

        }
        /// <summary>
        /// Places the bid with the four standard keys and returns the first result cell as text, or
        /// "0" when the table has no rows.
        /// </summary>
        public string insertBuyerBidValuesForDutch()
        {
            DataTable htChkAuction = new DataTable();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            htChkAuction = dataaccess.GetDatatableExecuteStoreProcedure("InsertBuyerBidForDutch", htBuyer);
            if (htChkAuction.Rows.Count > 0)
                return htChkAuction.Rows[0][0].ToString();
            else
                return "0";
        }
        /// <summary>
        /// Uses the same keys and result handling as insertBuyerBidValuesForDutch; only the
        /// procedure name differs.
        /// </summary>
        public string insertBuyerBidValuesForDutchBestBid()
        {
            DataTable htChkAuction = new DataTable();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htBuyer = new Hashtable();
            htBuyer.Add("@aucid", this.AuctionId);
            htBuyer.Add("@bidamt", this.Bidamount);
            htBuyer.Add("@buyerid", this.BuyerRegId);
            htBuyer.Add("@IPAddress", this.IPAddress);
            htChkAuction = dataaccess.GetDatatableExecuteStoreProcedure("InsertBuyerBidForDutchBestBid", htBuyer);
            if (htChkAuction.Rows.Count > 0)
                return htChkAuction.Rows[0][0].ToString();
            else
                return "0";
        }
    }       
}
