/*
 * Wraps dozens of stored procedures for viewing, registering for and bidding in auctions behind
 * one object that keeps its state between calls. Callers set the identifying properties first,
 * then call a method. Each method copies the properties it needs into a new Hashtable of "@name"
 * parameters and passes it, with a procedure name, to a Dataaccess instance. Most methods return
 * the resulting DataTable as is, and the string-returning ones read only the first cell of the
 * first row. No method validates or clears the properties, so a value set for one call is still
 * there for the next, and any property left unset is sent with its default.
 */
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Net.Mail;
using System.Net;
using DataLayer;
namespace BusinessLayer
{
    /// <summary>
    /// Holds all request parameters as mutable instance state, so one instance should serve one
    /// logical request; sharing it between callers lets one caller's ids reach another's procedure
    /// call.
    /// </summary>
    public class ViewRegisterAuctions
    {
        /// <summary>
        /// Shared data-access object used by almost every method. GetMinMaxQty replaces it with a
        /// fresh instance, and getemaild declares a local one of its own instead.
        /// </summary>
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private string strMemberId = string.Empty;              
        /// <summary>
        /// Backs MemberIdto, the integer id sent only by getRegisterAuctionsDetails,
        /// getRegisterAuctionsDetailsqty, getRegisterAuctionsDetailrfq and selvarosDetailrfq. It
        /// defaults to 0 and is separate from MemberId, so setting one leaves the other unchanged.
        /// </summary>
        private int intMemberIdto;                  
        private string strBidderId = string.Empty;       
        private string strSqlstring = string.Empty;      
        private string strValues = string.Empty;       
        /// <summary>
        /// Backs grandtotal, which is kept as a string and sent unparsed by checkprebidinsert.
        /// </summary>
        private string strgrandtotal = string.Empty;       
        /// <summary>
        /// Backs Buyerauctionid, the id that ties prebid rows to one bidder's registration. It is
        /// sent by the check, delete, insert and fetch prebid methods.
        /// </summary>
        private string strBuyerauctionid = string.Empty;
        private string strAccouncd = string.Empty;    
        private decimal prebidamount;
        private string strAuctionId = string.Empty;
        private string strrfqid = string.Empty;
        /// <summary>
        /// Backs Eventid, read only by EventDetails and EventAuctionnDetails.
        /// </summary>
        private string strEventid = string.Empty;
        private string strSellerId = string.Empty;
        /// <summary>
        /// Public field that also backs Opinion, so writing either one changes what
        /// InsertBidderOpinion sends. Unlike the private string fields above, it starts as null.
        /// </summary>
        public string strOpinion;
        /// <summary>
        /// Public field that also backs ipaddress. It is separate from the IPAddress auto-property,
        /// and only getsuppliersinglscreenbiddingdetails reads it.
        /// </summary>
        public string stripaddress;
        private string strPurchasingGroupId = string.Empty;
        public string Opinion
        {
            get { return strOpinion; }
            set { strOpinion = value; }
        }
        public string ipaddress
        {
            get { return stripaddress; }
            set { stripaddress = value; }
        }
        public string accundCd
        {
            get { return strAccouncd; }
            set { strAccouncd = value; }
        }
        public decimal Prebidamount
        {
            get { return prebidamount; }
            set { prebidamount = value; }
        }
        public DataTable GetBestBid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@buyerid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getbestbiddutch", htable);
        }
        /// <summary>
        /// Passes only rfqid to chkmultirankvisible and returns the table unchanged; interpreting
        /// the flag is left to the caller.
        /// </summary>
        public DataTable getrfqflagstatus()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("chkmultirankvisible", htable);
        }

        /// <summary>
        /// Looks up the auction type by rfqid alone, unlike getauctiontype and
        /// getauctiontypeidseller, which key on Auctionid.
        /// </summary>
        public DataTable GetAuctiontypebyrfq()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctiontyperfqid", htable);
        }
        /// <summary>
        /// Sends only MemberId, so any earlier rfqid or Auctionid setting has no effect on this
        /// result.
        /// </summary>
        public DataTable GetCurrentlyOnlineSellerWithScreen()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineSellerWithScreen", htable);
        }

        /// <summary>
        /// Along with getcurrenttime, one of the two calls that take no parameters; it uses the
        /// Dataaccess overload that takes just a procedure name.
        /// </summary>
        public DataTable GetSellerName_admin()
        {
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerName_admin");
        }

        /// <summary>
        /// Sends MemberId, SellerId and rfqid together. All three must be set, or empty strings are
        /// sent for the missing ones.
        /// </summary>
        public DataTable GetSellerDetailsRajapanaesebid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsrajapanese", htable);
        }

        /// <summary>
        /// Returns the first cell of the first row as a string. If getemailid returns no rows,
        /// Rows[0] throws IndexOutOfRangeException instead of returning a value.
        /// </summary>
        public string getemaild()
        {
            // This local variable hides the class field, so the call goes through a new Dataaccess
            // rather than the shared one.
            Dataaccess dataaccess = new Dataaccess();
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("getemailid", htable);
            return dt.Rows[0][0].ToString();
        }

        public DataTable GetRegiteredAuctionPreviewDetailssinglebid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@aucid1", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionPreviewDetailssinglebid", htable);
        }
        public string MemberId
        {
            get { return strMemberId; }
            set { strMemberId = value; }
        }
        public int MemberIdto
        {
            get { return intMemberIdto; }
            set { intMemberIdto = value; }
        }
        public string bidderid
        {
            get { return strBidderId; }
            set { strBidderId = value; }
        }       
        public string Buyerauctionid
        {
            get { return strBuyerauctionid; }
            set { strBuyerauctionid = value; }
        }
        public string grandtotal
        {
            get { return strgrandtotal; }
            set { strgrandtotal = value; }
        }        
        public string Sqlstring
        {
            get { return strSqlstring; }
            set { strSqlstring = value; }
        }       
        public string Values
        {
            get { return strValues; }
            set { strValues = value; }
        }
        public string SellerId
        {
            get { return strSellerId; }
            set { strSellerId = value; }
        }
        public string Auctionid
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }
        public DataTable Getcountofallfield()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilineprebiddatacount", htable);
        }
        public string rfqid
        {
            get { return strrfqid; }
            set { strrfqid = value; }
        }

        public void InsertBidderOpinion()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@response", Opinion);
            htable.Add("@bidderid", MemberId);
            dataaccess.ExecuteStoreProcedure("insertbidderresponse", htable);
        }

        /// <summary>
        /// Keys on SellerId and rfqid. The multi variant below takes the same two parameters and
        /// differs only in the procedure it runs.
        /// </summary>
        public DataTable getminmaxstarttimeSeller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxTimeAuctionSeller", htable);
        }
        public DataTable getminmaxstarttimeSellermulti()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxTimeAuctionSellermulti", htable);
        }
        public string Eventid
        {
            get { return strEventid; }
            set { strEventid = value; }
        }
        /// <summary>
        /// Runs the same procedure with the same parameter as getextensiondetails, so the two
        /// methods return the same table.
        /// </summary>
        public DataTable getExtentionCountSeller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetextensiondetails", htable);
        }
        public string PurchasingGroupId
        {
            get { return strPurchasingGroupId; }
            set { strPurchasingGroupId = value; }
        }
        /// <summary>
        /// Auto-property kept apart from ipaddress and stripaddress. checkprebidinsert,
        /// InsertSinglePrebid and InsertAuctionnDetailsForSeller read this one, so a value set
        /// through ipaddress does not reach them.
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// Sent as a string only by InsertAuctionnDetailsForSeller; no parsing or format check
        /// happens here.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Needs MemberId, SellerId and rfqid. The older getminmaxstarttime sends no rfqid at all.
        /// </summary>
        public DataTable getminmaxstarttimeForDutch()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getminmaxstarttimeForDutch", htable);
        }

        /// <summary>
        /// Returns the bid rows for MemberId within rfqid, exactly as the procedure produces them.
        /// </summary>
        public DataTable getbiddetailsbyrfqid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getbiddetailsbyrfqid", htable);
        }

        /// <summary>
        /// Sends only MemberId. The seller variant below also sends rfqid and runs a different
        /// procedure.
        /// </summary>
        public DataTable getClosedAuctionsDetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionSellerName", htable);
        }
        public DataTable getClosedAuctionsDetailsSeller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionPreviewDetailsmultbidSellerra", htable);
        }
        /// <summary>
        /// Same parameter pair as getClosedAuctionsDetailsSeller, but a separate procedure.
        /// </summary>
        public DataTable supplierdutchclosedauction()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("supplierdutchclosedauction", htable);
        }
        /// <summary>
        /// The only method that sends accundCd. It sends it instead of rfqid, next to MemberId.
        /// </summary>
        public DataTable getClosedAuctionsDetailsSellerDutch()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@accouncd", accundCd);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionPreviewDetailsmultbidSellerraDutch", htable);
        }
        /// <summary>
        /// Same three parameters as GetSellerDetailsDutchtbid, but it runs the BestBid procedure.
        /// </summary>
        public DataTable GetSellerDetailsDutchtbidBestBid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsmultbidForDutchBestBid", htable);
        }
        /// <summary>
        /// Unlike getemaild, returns null instead of throwing when GetDutchSellerName finds no row,
        /// so callers must check for null.
        /// </summary>
        public string GetSellerName()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@SellerId", SellerId);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetDutchSellerName", htable);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
                return null;
        }
        public DataTable getRegisterAuctionsDetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberIdto);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionPreviewDetailsmultbid", htable);
        }
        /// <summary>
        /// Same MemberIdto parameter as getRegisterAuctionsDetails, but it runs the qty procedure.
        /// </summary>
        public DataTable getRegisterAuctionsDetailsqty()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberIdto);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionPreviewDetailsmultbidqty", htable);
        }
        /// <summary>
        /// Pairs MemberIdto with rfqid. selvarosDetailrfq below sends the identical pair to a
        /// different procedure.
        /// </summary>
        public DataTable getRegisterAuctionsDetailrfq()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberIdto);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getRegisterAuctionsDetailrfq", htable);
        }
        public DataTable selvarosDetailrfq()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberIdto);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("selvarosDetailrfq", htable);
        }
        /// <summary>
        /// Needs MemberId, SellerId and rfqid. The BestBid variant above takes the same inputs.
        /// </summary>
        public DataTable GetSellerDetailsDutchtbid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsmultbidForDutch", htable);
        }

             /// <summary>
             /// Sends MemberId and SellerId only. getminmaxstarttimenew sends the same pair to a
             /// newer procedure.
             /// </summary>
             public DataTable getminmaxstarttime()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxTimeAuction", htable);
        }

        /// <summary>
        /// Sends MemberId, SellerId and rfqid to dtminChk and returns its table unchanged.
        /// </summary>
        public DataTable dtminChk()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("dtminChk", htable);

        }

        /// <summary>
        /// Sends only MemberId. The multiline variants below add rfqid.
        /// </summary>
        public DataTable GetSellerDetailsmultbid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsmultbidra", htable);
        }
        /// <summary>
        /// Reads ipaddress, which is backed by stripaddress, not the IPAddress auto-property, so
        /// the IP must be set through ipaddress or stripaddress for this call.
        /// </summary>
        public DataTable getsuppliersinglscreenbiddingdetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@ipaddress", ipaddress);
            return dataaccess.GetDatatableExecuteStoreProcedure("getsuppliersinglscreenbiddingdetails", htable);
        }
        public DataTable GetSellerDetailsmultbidmultiline()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsmultbidramultiline", htable);
        }
        /// <summary>
        /// Same inputs as GetSellerDetailsmultbidmultiline, but it runs the prebid procedure.
        /// </summary>
        public DataTable GetSellerDetailsmultbidmultilineprebid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSellerDetailsmultbidramultilineprebid", htable);
        }
        /// <summary>
        /// Sends MemberId and rfqid to getsellerdataexcel and returns its rows unchanged.
        /// </summary>
        public DataTable getsellerdataexcel()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getsellerdataexcel", htable);
        }

        public DataTable GetMultilinePrebiddata()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilineprebiddata", htable);
        }
        public DataTable GetMultilinePrebiddatarfq()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilineprebiddata", htable);
        }
        /// <summary>
        /// Runs sp_checkprebidinsert with the Buyerauctionid, Auctionid and bidderid triple. It is
        /// a different procedure from checkprebidinsert, which also sends grandtotal and IPAddress.
        /// </summary>
        public DataTable chkprebidinsert()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@Buyerauctionid", Buyerauctionid);
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@bidderid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_checkprebidinsert", htable);
        }
        /// <summary>
        /// Uses the same triple as chkprebidinsert. The table the procedure returns is not passed
        /// back to the caller.
        /// </summary>
        public void deletemultilineprebid()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@Buyerauctionid", Buyerauctionid);
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@bidderid", bidderid);
            dataaccess.GetDatatableExecuteStoreProcedure("sp_deletemultilineprebid", htable);
        }
        public DataTable GetMultilinePrebiddataEditable()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilineprebiddataedit", htable);
        }
        /// <summary>
        /// Both event methods send only Eventid. They differ only in the procedure they run.
        /// </summary>
        public DataTable EventDetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@Eventid", Eventid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_GetEventid", htable);
        }
        public DataTable EventAuctionnDetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@Eventid", Eventid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_GetEventauctiondetails", htable);
        }
        public DataTable GetMultilinePrebiddataFormula()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilineprebiddataFormula", htable);
        }
        public DataTable Gettotalfield()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_gettotalfield", htable);
        }
        public DataTable Getprebidofbidder()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            htable.Add("@Buyerauctionid", Buyerauctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_getprebidofbidder", htable);
        }
        public DataTable Getpostbidofbidder()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", Auctionid);
            htable.Add("@Buyerauctionid", Buyerauctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_getpostbidofbidder", htable);
        }
        public DataTable getEMDStatus()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@Seller", SellerId);
            return dataaccess.GetDatatableExecuteStoreProcedure("spSelectStatusForSeller", htable);
        }
        public DataTable getqtyStatus()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@Seller", SellerId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getqtyStatus", htable);
        }
        /// <summary>
        /// Keys on Auctionid alone, unlike getEMDStatus, which keys on SellerId.
        /// </summary>
        public DataTable getEMDStatusAuction()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getEMDStatusAuction", htable);
        }
        /// <summary>
        /// This method and the two multiline variants below all send only MemberId, so each result
        /// depends solely on the member.
        /// </summary>
        public DataTable GetCurrentlyOnlineSeller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineSeller", htable);
        }
        public DataTable GetCurrentlyOnlineSellermultiline()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineSellermultiline", htable);
        }
        public DataTable GetCurrentlyOnlineSellermultilinewithout()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineSellermultilinewithout", htable);
        }
        /// <summary>
        /// Sends only MemberId to selvaroauction.
        /// </summary>
        public DataTable selvaroauction()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("selvaroauction", htable);
        }
        public DataTable getAuctionDetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionDetails", htable);
        }
        public DataTable getAuctionColor()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionColor", htable);
        }
        public DataTable getRegisterAuctionsDetailsAuctionId()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@AuctionId", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionPreviewDetailAuctionIdra", htable);
        }
        /// <summary>
        /// Unlike GetCurrentlyOnlineSeller, this variant also sends rfqid.
        /// </summary>
        public DataTable GetCurrentlyOnlineSellerDutch()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineSellerDutch", htable);
        }

        /// <summary>
        /// Sends MemberId and Auctionid to GetSupplierCurrency. GetCurrencyByAucID sends bidderid
        /// instead of MemberId.
        /// </summary>
        public DataTable getsuppliercurrency()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@AuctionId", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSupplierCurrency", htable);
        }

        /// <summary>
        /// Sends Auctionid and MemberId to getauctionSingleRankvisbleflag and returns the flag
        /// table unchanged.
        /// </summary>
        public DataTable getauctionSingleRankvisbleflag()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctionSingleRankvisbleflag", htable);
        }

        public DataTable getbidincrement()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getbidincrement", htable);
        }
        /// <summary>
        /// Runs getcurrentlowest3 with Auctionid. The method name and the procedure name use
        /// different words.
        /// </summary>
        public DataTable getcurrentHighest3()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getcurrentlowest3", htable);
        }

        /// <summary>
        /// Sends only Auctionid to getcurrentlowestyankee3.
        /// </summary>
        public DataTable getcurrentlowestyankee3()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getcurrentlowestyankee3", htable);
        }
        /// <summary>
        /// Adds bidderid to Auctionid and runs getcurrentlowestown3, limiting the result to that
        /// bidder.
        /// </summary>
        public DataTable getcurrentHighestown3()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@bidderid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getcurrentlowestown3", htable);
        }

        /// <summary>
        /// Same Auctionid and bidderid pair as getcurrentHighestown3, sent to the yankee procedure.
        /// </summary>
        public DataTable getcurrentlowestownyankee3()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@bidderid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getcurrentlowestownyankee3", htable);
        }
        /// <summary>
        /// Returns the first cell of the first row as a string. It throws if validatestarttime
        /// returns no rows, and the text is returned as is, for the caller to interpret.
        /// </summary>
        public string Validatestarttime()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validatestarttime", htable);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Keys on rfqid rather than Auctionid and reads the first cell in the same way, so it has
        /// the same no-rows behaviour.
        /// </summary>
        public string ValidateDutchstarttime()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validateDutchstarttime", htable);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Follows the single-cell pattern with Auctionid, running validatestarttimeforprebid.
        /// </summary>
        public string Validatetimeforprebid()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validatestarttimeforprebid", htable);
            return dt.Rows[0][0].ToString();
        }
        public string validateendtime()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validateendtime", htable);
            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// Unlike the other validate methods, returns the whole table, so an empty result reaches
        /// the caller instead of throwing.
        /// </summary>
        public DataTable validatestartendtime()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("validatestartendtime", htable);
        }
        /// <summary>
        /// Single-cell read keyed on rfqid. It throws if validateDutchendtime returns no rows.
        /// </summary>
        public string validateDutchendtime()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validateDutchendtime", htable);
            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// Sends MemberId and SellerId only. The multi variant below adds rfqid.
        /// </summary>
        public DataTable getminmaxstarttimenew()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxTimeAuctionnew", htable);
        }

        public DataTable getminmaxstarttimenewmulti()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@sellerid", SellerId);
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxTimeAuctionnewmulti", htable);
        }


        /// <summary>
        /// Same procedure and parameter as getExtentionCountSeller.
        /// </summary>
        public DataTable getextensiondetails()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetextensiondetails", htable);
        }
        /// <summary>
        /// Returns the first cell for Auctionid and bidderid, and throws if GetbuyerAuctionid
        /// returns no rows. The string it returns can then be assigned to Buyerauctionid for the
        /// prebid calls.
        /// </summary>
        public string GetbuyerAuctionid()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@bidderid", bidderid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetbuyerAuctionid", htable);
            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// The rfq-level counterpart of GetbuyerAuctionid. It returns the whole table, so an empty
        /// result does not throw here.
        /// </summary>
        public DataTable GetbuyerAuctionidbyrfqid()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            htable.Add("@bidderid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetbuyerAuctionidbyrfqid", htable);
        }
        /// <summary>
        /// Sends Sqlstring together with the Buyerauctionid, Auctionid and bidderid triple. The
        /// table the procedure returns is not passed back.
        /// </summary>
        public void insertbiddermultilineprebid()
        {
            DataTable dt= new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@Sqlstring", Sqlstring);
            htable.Add("@Buyerauctionid", Buyerauctionid);
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@bidderid", bidderid);
            dataaccess.GetDatatableExecuteStoreProcedure("insertbiddermultilineprebid", htable);
        }
        /// <summary>
        /// Sends only Values, so all content for this insert has to be packed into that one string.
        /// </summary>
        public void insertMultiPrebidData()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@Values", Values);
            dataaccess.GetDatatableExecuteStoreProcedure("insertMultiPrebidData", htable);
        }
        /// <summary>
        /// Adds grandtotal and IPAddress to the prebid triple and returns what
        /// checkinsertMultiPrebidData produces.
        /// </summary>
        public DataTable checkprebidinsert()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@grandtotal", grandtotal);
            htable.Add("@Buyerauctionid", Buyerauctionid);
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@bidderid", bidderid);
            htable.Add("@IPAddress", IPAddress);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkinsertMultiPrebidData", htable);
        }
        public DataTable GetMultilinePrebiddata1()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@Buyerauctionid", Buyerauctionid);
            htable.Add("@rfqid", Auctionid);
            htable.Add("@bidderid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("sp_multilinepostbiddata", htable);
        }

        public DataTable getauctiondetailsforprebid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctiondetailsforprebid", htable);
        }
        /// <summary>
        /// Keys on Auctionid. CheckPrebidTimemultiline below keys on rfqid.
        /// </summary>
        public DataTable CheckPrebidTime()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("CheckPrebidTime", htable);
        }
        public DataTable CheckPrebidTimemultiline()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("CheckPrebidTimemultiline", htable);
        }
        /// <summary>
        /// Sends rfqid to Checktimeforauctionover and returns the table for the caller to read.
        /// </summary>
        public DataTable Checktimeforauctionover()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("Checktimeforauctionover", htable);
        }

        /// <summary>
        /// Runs Checktimefordutchauctionstart with rfqid.
        /// </summary>
        public DataTable Checktimeforauctionstart()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("Checktimefordutchauctionstart", htable);
        }
        public DataTable checkprebidenter()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@memberid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("CheckPrebidenter", htable);
        }
        public DataTable checkprebidenterforallline()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            htable.Add("@memberid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkprebidenterforallline", htable);
        }
        /// <summary>
        /// Returns "-" when GetCurrencyByAucID finds no row, so callers never receive null or an
        /// exception for a missing currency.
        /// </summary>
        public string GetCurrencyByAucID()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@memberid", bidderid);
            dt=dataaccess.GetDatatableExecuteStoreProcedure("GetCurrencyByAucID", htable);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "-";
        }
        /// <summary>
        /// Reads prebidamount and IPAddress along with Auctionid and MemberId, then returns the
        /// first cell of the result. It throws if insertsingleprebid returns no rows.
        /// </summary>
        public string InsertSinglePrebid()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@prebid", prebidamount);
            htable.Add("@memberid", MemberId);
            htable.Add("@IPAddress", IPAddress);
            return dataaccess.GetDatatableExecuteStoreProcedure("insertsingleprebid", htable).Rows[0][0].ToString();
        }
        /// <summary>
        /// Sends Auctionid to getauctiontypeidSeller. getauctiontype below runs a different
        /// procedure with the same input.
        /// </summary>
        public DataTable getauctiontypeidseller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctiontypeidSeller", htable);
        }
        public DataTable getrankbiddingflag()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getrankbiddingflag", htable);
        }
        /// <summary>
        /// Runs getauctiontypeforbidhistory with Auctionid.
        /// </summary>
        public DataTable getauctiontype()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctiontypeforbidhistory", htable);
        }
        /// <summary>
        /// Sends Auctionid and MemberId. The lockflag variant below takes the same pair.
        /// </summary>
        public DataTable getauctionSinglePrebid()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctionSinglePrebid", htable);
        }
        public DataTable getauctionSinglePrebidlockflag()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@auctionid", Auctionid);
            htable.Add("@memberid", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getauctionSinglePrebidlockflag", htable);
        }
        /// <summary>
        /// Sends MemberId, Auctionid, SellerId, IPAddress and Date. Each must be set beforehand, or
        /// its default (empty string or null) is sent.
        /// </summary>
        public DataTable InsertAuctionnDetailsForSeller()
        {
            Hashtable htable = new Hashtable();
            htable.Add("@memberid", MemberId);
            htable.Add("@AuctionId", Auctionid);
            htable.Add("@SellerId", SellerId);
            htable.Add("@IPAddress", IPAddress);
            htable.Add("@Date", Date);
            return dataaccess.GetDatatableExecuteStoreProcedure("InsertAuctionnDetailsForSeller", htable);
        }

        /// <summary>
        /// Reads the first cell of a parameterless call and throws if getcurrenttime returns no
        /// rows.
        /// </summary>
        public string getcurrenttime()
        {
            DataTable dt = new DataTable();
            dt = dataaccess.GetDatatableExecuteStoreProcedure("getcurrenttime");
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// The only method that reassigns the shared field. Every method that uses it afterwards
        /// goes through this new instance.
        /// </summary>
        public DataTable GetMinMaxQty()
        {
            dataaccess = new Dataaccess();

            Hashtable htable = new Hashtable();
            // Uses the short parameter names @Auc and @Bid for Auctionid and bidderid, because the
            // names are passed exactly as written.
            htable.Add("@Auc", Auctionid);
            htable.Add("@Bid", bidderid);
            return dataaccess.GetDatatableExecuteStoreProcedure("spGetMinMaxQty", htable);
        }

        /// <summary>
        /// The New variants key on rfqid instead of Auctionid, but keep the single-cell read and
        /// its no-rows exception.
        /// </summary>
        public string ValidatestarttimeNew()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validatestarttimeNew", htable);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Follows the single-cell pattern with rfqid, running validateendtimeNew.
        /// </summary>
        public string validateendtimeNew()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validateendtimeNew", htable);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Follows the single-cell pattern with rfqid, running validatestarttimeforprebidNew.
        /// </summary>
        public string ValidatetimeforprebidNew()
        {
            DataTable dt = new DataTable();
            Hashtable htable = new Hashtable();
            htable.Add("@rfqid", rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("validatestarttimeforprebidNew", htable);
            return dt.Rows[0][0].ToString();
        }
    }
}
