/*
 * Runs a long list of auction report, bid history and timestamp queries, each a thin call to one
 * stored procedure. Callers fill the input properties first: auction ids, rfq ids, BuyerAuctionid,
 * bidderid, Memberid, dates, and column or page names. They then call a method, which copies the
 * values it needs into a new Hashtable keyed by parameter name and runs the procedure through a
 * fresh Dataaccess. One property often feeds differently named parameters, so the mapping inside
 * each method decides what a procedure receives. BindbidderlogtrailMultipleTables returns a
 * DataSet, four methods return their table typed as object, and every method returns null when
 * anything throws.
 */
using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionBidTimeStamps
    {
        /// <summary>
        /// This object is created with each instance, so constructing the class also runs the
        /// Dataaccess constructor. The query methods each build their own Dataaccess instead.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();


        private string strFromAuctionId;
        private string strAuctionId;
        /// <summary>
        /// This field backs rfqidId, while strrfqId1 backs rfqid, so they hold two separate values.
        /// Only bindbidderwisebidmulti reads rfqidId.
        /// </summary>
        private string strrfqId;
        private string strrfqId1;
        private string strToAuctionId;
        private string strcolname;
        private string strflag;
        private string strpagename;
        /// <summary>
        /// These public fields also back FromDate, ToDate, Memberid, BuyerAuctionid and bidderid,
        /// so writing either the field or its property changes the same stored value.
        /// </summary>
        public string strFromDate;
        public string strToDate;
        public int intMemberid;
        public int intbuyerauctionid;
        public int intbidderid;

        /// <summary>
        /// Only Getcurrentstatusflag reads this property. Updatepageflag takes its own Pagename
        /// argument instead.
        /// </summary>
        public string Pagename
        {
            get { return strpagename; }
            set { strpagename = value; }
        }

        public string Columnname
        {
            get { return strcolname; }
            set { strcolname = value; }
        }

        public string Flag
        {
            get { return strflag; }
            set { strflag = value; }
        }


        public int Memberid
        {
            get { return intMemberid; }
            set { intMemberid = value; }
        }

        /// <summary>
        /// The date is kept as a string, so BindAuctionBidTimeStamp and
        /// BindbidderlogtrailMultipleTables pass the text exactly as given, without parsing it as a
        /// date.
        /// </summary>
        public string FromDate
        {
            get { return strFromDate; }
            set { strFromDate = value; }
        }

        public string ToDate
        {
            get { return strToDate; }
            set { strToDate = value; }
        }

        public string FromAuctionId
        {
            get { return strFromAuctionId; }
            set { strFromAuctionId = value; }
        }

        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }

        public string rfqidId
        {
            get { return strrfqId; }
            set { strrfqId = value; }
        }
        public string rfqid
        {
            get { return strrfqId1; }
            set { strrfqId1 = value; }
        }
        public int BuyerAuctionid
        {
            get { return intbuyerauctionid; }
            set { intbuyerauctionid = value; }
        }

        /// <summary>
        /// This reads rfqid, not rfqidId. If rfqid was never set, its null goes into the Hashtable
        /// as the value.
        /// </summary>
        public DataTable GetPrebidDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                // A new Dataaccess is built on every call, so no Dataaccess instance is shared
                // between calls on this class; only the input properties carry state from one call
                // to the next.
                Dataaccess dat = new Dataaccess();
                // Keys carry the leading @ of the procedure parameter. Hashtable.Add throws on a
                // duplicate key, and the catch below would turn that into null.
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("getremarkvalue", htin);
            }
            catch (Exception)
            {
                // Any exception, whether from the data layer or from building the parameters, ends
                // here. Callers must test for null before reading Rows, and the exception detail
                // is lost.
                return null;
            }
        }

        public DataTable Getroundwisebidhistoryfromeventid()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@eventid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("roundwisebidhistory", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable bindL1summaryreportselvaro()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("consolidatedlinewise", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable bindLotsummaryselvaro()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("consolidatedlotwiseyankee", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable bindLotsummaryL1selvaro()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("l1yankeelinewise", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public DataTable BindAuctionSelvaro()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId",FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("l1yankeelotwise", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The GetDatatableExecuteStoreProcedure result is returned typed as object, so callers
        /// must cast it to DataTable or pass it somewhere that accepts any data source.
        /// BindBestbid, BindgridparticipantResult and BindGridBidderStatus have the same shape.
        /// </summary>
        public object BindgridparticipantResultra()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                // FromAuctionId is sent under @FromAuction rather than @AuctionId, because the key
                // has to match this procedure's parameter name.
                htin.Add("@FromAuction", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("bindrajapanese", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object BindBestbid()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("BindgridparticipantResultBestBid",htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This takes the same FromAuctionId input as bindL1summaryreportselvaro but runs a
        /// different procedure.
        /// </summary>
        public DataTable bindL1summaryreport()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("LineWiseL1Report", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindAuctionPrebidsummary()
         {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionPreBidDetailswithrfqid", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object BindgridparticipantResult()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("BindgridparticipantResult", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object BindGridBidderStatus()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("BindGridBidderStatus", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public int bidderid
        {
            get { return intbidderid; }
            set { intbidderid = value; }
        }
        public string ToAuctionId
        {
            get { return strToAuctionId; }
            set { strToAuctionId = value; }
        }
        public DataTable BindAuctionBidTimeStamps()
         {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                htin.Add("@ToAuction", ToAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionBidTimeStamps", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This sends the same two keys as BindAuctionBidTimeStamps; BindAuctionParticipant and
        /// BindAuctionPreBidPostTimeStamps send them too.
        /// </summary>
        public DataTable BindAuctionPreBidTimeStamps()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();                
                htin.Add("@FromAuction", FromAuctionId);
                htin.Add("@ToAuction", ToAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionpreBidTimeStamps", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindAuctionPreBidComparisonformulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("GetMultilinePrebidcomparisonReport", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable BindAuctionPreBidComparisonfortranspotation()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("GetTranspotationPrebidcomparisonReport", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// This sends the FromAuctionId and ToAuctionId pair; BindAuctionParticipantMulti is the
        /// single-key form.
        /// </summary>
        public DataTable BindAuctionParticipant()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                htin.Add("@ToAuction", ToAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionParticipant", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike BindAuctionParticipant, this sends only FromAuctionId, so ToAuctionId has no
        /// effect on this call.
        /// </summary>
        public DataTable BindAuctionParticipantMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionParticipantMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This message query is keyed by rfqid. BindAuctionmessage below fetches messages keyed by
        /// FromAuctionId instead.
        /// </summary>
        public DataTable GetAuctionMessagesforreportwithrfqid()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", rfqid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionMessagesforreportwithrfqid", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindAuctionmessage()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionMessagesforreport", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable BindAuctionmessageMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionMessagesforreportMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable Bindbidsequence()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidsequence", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindbidsequenceMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidsequenceMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public DataTable BindBidder()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidder", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public DataTable BindBidderMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidderMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This is also keyed by FromAuctionId, unlike bindauctionwisebidmulti, which reads
        /// AuctionId.
        /// </summary>
        public DataTable BindAuctionMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This is keyed only by BuyerAuctionid, so any auction id properties the caller set are
        /// ignored here.
        /// </summary>
        public DataTable bindbidderwisebid()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@BuyerAuctionid", BuyerAuctionid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidderwisebid", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable bindbidderwisebidmulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@BuyerAuctionid", Memberid);
                htin.Add("@rfqid", rfqidId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionbidderwisebidmulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet BindbidderlogtrailMultipleTables()
        {
            try
            {
                DataSet dt = new DataSet();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@auditdate", FromDate);
                htin.Add("@memberid", BuyerAuctionid);
                return dat.GetDatasetExecuteStoreProcedure("proceduresupplierauditrail", htin);
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// This reads AuctionId, not FromAuctionId, so the caller must set AuctionId for this
        /// query.
        /// </summary>
        public DataTable bindauctionwisebidmulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionwisebidmulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }       

        /// <summary>
        /// Reads AuctionId, whereas BindAuctionSelvaro calls the same procedure with FromAuctionId.
        /// </summary>
        public DataTable l1yankeelotwise()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                return dat.GetDatatableExecuteStoreProcedure("l1yankeelotwise", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable bindLotsummary()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("sp_GetLotsummary", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable bindLotsummaryMulti()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("sp_GetLotsummaryMulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable bindLotsummaryL1Multi()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", FromAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionwiseL1bidmulti", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This sends both FromAuctionId and ToAuctionId, like BindAuctionPreBidTimeStamps, but to
        /// a different procedure.
        /// </summary>
        public DataTable BindAuctionPreBidPostTimeStamps()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromAuction", FromAuctionId);
                htin.Add("@ToAuction", ToAuctionId);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionpreBidpostbidTimeStamps", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This is keyed only by BuyerAuctionid, the same input bindbidderwisebid uses.
        /// </summary>
        public DataTable AuctionBidderDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@BuyerAuctionid", BuyerAuctionid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionpBiiderdetails", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindbidderAuctionPreBidDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", AuctionId);
                htin.Add("@BuyerAuctionid", BuyerAuctionid);
                htin.Add("@bidderid",bidderid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionpBiiderprebiddetails", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This takes the same three inputs under the same keys as BindbidderAuctionPreBidDetails;
        /// only the procedure differs.
        /// </summary>
        public DataTable BindbidderAuctionPostBidDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@rfqid", AuctionId);
                htin.Add("@BuyerAuctionid", BuyerAuctionid);
                htin.Add("@bidderid", bidderid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionpBiiderPostbiddetails", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable Updatepageflag(string Columnname, int Flag, string Pagename)
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@columnname", Columnname);
                htin.Add("@visible", Flag);
                htin.Add("@pagename",Pagename);
                return dat.GetDatatableExecuteStoreProcedure("pagwisecolumninsert", htin);
            }
            catch (Exception)
            {
                // A failed write also returns null, so a caller that discards the result will not
                // learn that the flag was not stored.
                return null;
            }
        }

        /// <summary>
        /// Unlike Updatepageflag, this reads the Columnname and Pagename properties, so both must
        /// be set before calling.
        /// </summary>
        public DataTable Getcurrentstatusflag()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@columnname", Columnname);
                htin.Add("@pagename", Pagename);
                return dat.GetDatatableExecuteStoreProcedure("getcolumnvalue", htin);
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// This sends FromDate, ToDate and Memberid. The dates go as the strings stored in the
        /// properties, and an unset Memberid goes as 0.
        /// </summary>
        public DataTable BindAuctionBidTimeStamp()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@FromDate", FromDate);
                htin.Add("@ToDate", ToDate);
                htin.Add("@memberid", Memberid);
                return dat.GetDatatableExecuteStoreProcedure("GetAuctionBidTimeStampnew", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }




    }
}
