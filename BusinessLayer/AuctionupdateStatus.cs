/*
 * Turns per-auction and per-RFQ admin switches on and off through stored procedures, and reads
 * their current state. A caller sets the public fields or their properties, then calls one method.
 * The key is AuctionId or rfqid; some methods also need the admin id, IP and MAC address, or
 * Status, Deleted, Flag or noofext. Each method builds a fresh Hashtable of parameters and passes
 * it to the instance's Dataaccess. Several switches come as Update/Remove pairs with a chkflag
 * reader beside them. Write methods report "true" or the exception message, while readers return
 * the procedure's table and let exceptions propagate.
 */
using System;

using System.Collections;

using System.Data;

using System.Data.SqlClient;


using System.Web;

using System.Web.Security;

using System.Web.UI;

using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;


using DataLayer;



namespace BusinessLayer
{
    public class AuctionupdateStatus
    {

        /// <summary>
        /// One Dataaccess object per instance, shared by every method below.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();

        /// <summary>
        /// This keys the lock, rank-bidding, manual-lock and rank-visible switches, as well as
        /// UpdateAuctionstatus, UpdateFixedextention and BlockAuction. The column, remark,
        /// multi-rank and bidder-visibility methods read rfqid instead, so the caller must set
        /// whichever key the chosen method reads.
        /// </summary>
        public string strAuctionId;
        //Used strAuctionId1 As Auction id For the Comparing with AuctionDetails
        public string strAuctionId1 = string.Empty;

        public string strrfqid;

        public string strAdminId;

        public string strAdminIPAddress;

        public string strMacAddress;

        public string strStatus;

        public string strDeleted;

        public string strnoofext;

        public string strflag;

        /// <summary>
        /// Each property below reads and writes one of the public fields above, so setting the
        /// field or the property has the same effect.
        /// </summary>
        public string Flag

        {

            get { return strflag; }

            set { strflag = value; }

        }

        public string AuctionId

        {

            get { return strAuctionId; }

            set { strAuctionId = value; }

        }

        public string rfqid

        {

            get { return strrfqid; }

            set { strrfqid = value; }

        }


        public string AdminId

        {

            get { return strAdminId; }

            set { strAdminId = value; }

        }

        public string AdminIPAddress

        {

            get { return strAdminIPAddress; }

            set { strAdminIPAddress = value; }

        }

        public string MacAddress

        {

            get { return strMacAddress; }

            set { strMacAddress = value; }

        }

        public string noofext

        {

            get { return strnoofext; }

            set { strnoofext = value; }

        }



        public string AuctionId1

        {

            get { return strAuctionId1; }

            set { strAuctionId1 = value; }

        }

        public string Status

        {

            get { return strStatus; }

            set { strStatus = value; }

        }

        public string Deleted

        {

            get { return strDeleted; }

            set { strDeleted = value; }

        }



        /// <summary>
        /// Runs checklowestbidonoff keyed only by rfqid and returns its table. There is no try
        /// block, so exceptions reach the caller.
        /// </summary>
        public DataTable getlowestcolhidedisplaystatus()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("checklowestbidonoff", htparam);
        }

        /// <summary>
        /// Runs insertmycurrentbid for rfqid. hideflagmycurrentcolumn sends the same single
        /// parameter to deletemycurrentbid, and getstatusofcolumn reads through
        /// getmycurrentwithrfqwise.
        /// </summary>
        public DataTable displayflagmycurrentcolumn()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("insertmycurrentbid", htparam);
        }

        public DataTable Insertremarkflagsetting()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@AdminId", AdminId);
            htparam.Add("@rfqid",rfqid);
            htparam.Add("@onoff", Flag);
            return dataaccess.GetDatatableExecuteStoreProcedure("remarkonoff", htparam);
        }

        public DataTable hideflagmycurrentcolumn()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("deletemycurrentbid", htparam);
        }

        /// <summary>
        /// Runs checkremarkonoff for rfqid. It needs neither AdminId nor Flag.
        /// </summary>
        public DataTable getremarkstatusofcolumn()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("checkremarkonoff", htparam);
        }

        /// <summary>
        /// Keyed by rfqid rather than AuctionId, and sent to updatetankmulti with the admin id, IP
        /// and MAC. The value from ExecuteStoreProcedureWithReturn is discarded, so "true" means
        /// only that nothing threw. On failure the exception's message is returned, so callers must
        /// compare against "true" rather than look for a fixed error word.
        /// </summary>
        public string UpdateRankvisiibleAuctionstatusmulti()
        {
            try
            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@rfqid", rfqid);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("updatetankmulti", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        public DataTable getstatusofcolumn()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getmycurrentwithrfqwise", htparam);


        }

        /// <summary>
        /// Same three parameters as Insertremarkflagsetting, sent to lowestbidonoff.
        /// </summary>
        public DataTable Updatelowestcolhidedisplaystatus()
        {
            Hashtable htparam = new Hashtable();
            htparam.Add("@AdminId", AdminId);
            htparam.Add("@rfqid", rfqid);
            htparam.Add("@onoff", Flag);
            return dataaccess.GetDatatableExecuteStoreProcedure("lowestbidonoff", htparam);
        }




        public string RemoveRankvisibleAuctionstatusmulti()
        {
            // Sends the same four values as UpdateRankvisiibleAuctionstatusmulti to
            // RemoveRankmulti, with the same "true"-or-message result.
            try
            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@rfqid", rfqid);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemoveRankmulti", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        public string UpdateAuctionstatus()

        {

            // Sends AuctionId, AuctionId1, Status and Deleted to UpdateAuctionStatus, and no admin
            // details. For example, AuctionId "7", AuctionId1 left unset, Status "1" and Deleted
            // "0" go out as @AuctionId "7", @auctionid1 "", @status "1" and @deleted "0".
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);
                htparam.Add("@auctionid1", AuctionId1);

                htparam.Add("@status", Status);

                htparam.Add("@deleted", Deleted);



                dataaccess.ExecuteStoreProcedureWithReturn("UpdateAuctionStatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        // prebidlock
        public string UpdateprebidlockAuctionstatus()

        {

            // Sends AuctionId plus the admin id, IP and MAC to UpdateprebidlockAuctionstatus.
            // RemoveprebidlockAuctionstatus sends the same four values to its own procedure, and
            // chkflagforprbidlock reads by AuctionId alone.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("UpdateprebidlockAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }


        // Rank bidding
        public string UpdaterankbiddingAuctionstatus()

        {

            // Same four parameters as the pre-bid lock method, sent to
            // UpdaterankbiddingAuctionstatus. RemoverankbiddingAuctionstatus and
            // chkflagforrankbidding use the same AuctionId.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("UpdaterankbiddingAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        // manualbidlock
        public string UpdatemanualbidlockAuctionstatus()

        {

            // Same four parameters again, sent to UpdatemanualbidlockAuctionstatus. The matching
            // remove method and chkflagformanualbidlock use the same AuctionId.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("UpdatemanualbidlockAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }


        }

        public string UpdateRankvisiibleAuctionstatus()

        {

            // AuctionId-keyed form of the rank-visible switch, sent to
            // UpdateRankvisiibleAuctionstatus. The multi methods above do the same by rfqid.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("UpdateRankvisiibleAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }


        }
        public string UpdatebiddervisibletobuyerAuctionstatus()
        {
            // Keyed by rfqid and sent to UpdatebiddervisiibletobuyerAuctionstatus. Errors come
            // back as the exception message, not as an exception.
            try
            {
                DataSet myds = new DataSet();
                Hashtable htparam = new Hashtable();
                htparam.Add("@rfqid", rfqid);
                htparam.Add("@AdminId", AdminId);
                htparam.Add("@AdminIpaddress", AdminIPAddress);
                htparam.Add("@MacAddress", MacAddress);
                dataaccess.ExecuteStoreProcedureWithReturn("UpdatebiddervisiibletobuyerAuctionstatus", htparam);
                return ("true");
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }
        }


        public string UpdateFixedextention()
        {

            // Sends AuctionId and noofext to UpdateFixedextention. It returns "true" if the call
            // does not throw, and otherwise the exception message.
            try
            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@noofext", noofext);



                dataaccess.ExecuteStoreProcedureWithReturn("UpdateFixedextention", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }



        }

        public DataTable chkflagforprbidlock()

        {

            // Each AuctionId-keyed chkflag reader returns the procedure's table directly, with no
            // try block, so failures reach the caller as exceptions.
            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionId", AuctionId);





            return dataaccess.GetDatatableExecuteStoreProcedure("chkflagforprbidlock", htparam);



        }
        public DataTable chkflagforrankbidding()

        {

            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionId", AuctionId);





            return dataaccess.GetDatatableExecuteStoreProcedure("chkflagforrankbidding", htparam);



        }
        public DataTable chkflagformanualbidlock()

        {

            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionId", AuctionId);





            return dataaccess.GetDatatableExecuteStoreProcedure("chkflagformanualbidlock", htparam);



        }
        public DataTable chkflagforRankvisibleflag()

        {

            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionId", AuctionId);





            return dataaccess.GetDatatableExecuteStoreProcedure("chkflagforRankvisibleflag", htparam);



        }
        public DataTable chkflagforbiddernametobuyerflag()
        {
            // Unlike the other chkflag readers, this one is keyed by rfqid, the same key the
            // bidder-visibility Update and Remove methods use.
            Hashtable htparam = new Hashtable();
            htparam.Add("@rfqid", rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("chkflagforbiddervisibletobuyerflag", htparam);
        }

        public string RemoveprebidlockAuctionstatus()

        {

            // Sends the same four values as UpdateprebidlockAuctionstatus to
            // RemoveprebidlockAuctionstatus, with the same "true"-or-message result.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemoveprebidlockAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        public string RemoverankbiddingAuctionstatus()

        {

            // Undoes the rank-bidding switch through RemoverankbiddingAuctionstatus, using
            // AuctionId and the admin id, IP and MAC.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemoverankbiddingAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }


        }
        public string RemoveManualbidbidlockAuctionstatus()

        {

            // Sends the manual-lock removal to RemoveManualbidlockAuctionstatus, with the same
            // four parameters as its Update method.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemoveManualbidlockAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }

        }

        public string RemoveRankvisibleAuctionstatus()

        {

            // Sends the rank-visible removal to RemoveRankvisibleAuctionstatus, keyed by
            // AuctionId.
            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionId", AuctionId);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemoveRankvisibleAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)

            {

                return (ex.Message);

            }


        }
        public string RemovebiddervisibletobuyerAuctionstatus()
        {
            // Sends the bidder-visibility removal to RemovebiddervisibletobuyerAuctionstatus,
            // keyed by rfqid like its Update method.
            try
            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@rfqid", rfqid);

                htparam.Add("@AdminId", AdminId);

                htparam.Add("@AdminIpaddress", AdminIPAddress);

                htparam.Add("@MacAddress", MacAddress);

                dataaccess.ExecuteStoreProcedureWithReturn("RemovebiddervisibletobuyerAuctionstatus", htparam);



                return ("true");



            }

            catch (Exception ex)
            {

                return (ex.Message);

            }

        }
        public System.Data.DataSet BlockAuction()
        {
            //Block/Unblock Auction
            DataSet myds = new DataSet();
            // Uses the same four values as UpdateAuctionstatus, but sends Status as @login to
            // UpdatetoBlockAuction. It returns the whole DataSet with every result table. There is
            // no try block, so failures surface as exceptions rather than a message string.
            Hashtable htparam = new Hashtable();
            htparam.Add("@AuctionId", AuctionId);
            htparam.Add("@auctionid1", AuctionId1);
            htparam.Add("@login", Status);
            htparam.Add("@deleted", Deleted);
            return dataaccess.GetDatasetExecuteStoreProcedure("UpdatetoBlockAuction", htparam);
        }
    }

}
