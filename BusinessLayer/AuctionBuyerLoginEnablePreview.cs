/*
 * Looks up and records a member's link to a private auction through stored procedures. Callers set
 * AuctionId, LoginName or MemberId as needed, then call a method. Each method copies the
 * properties it needs into a new Hashtable, runs a procedure through a new Dataaccess and returns
 * its table, or null if anything throws. GetAuctionBuyerData makes the same call as the method of
 * that name in AuctionBuyerLoginEnable.
 */
using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class AuctionBuyerLoginEnablePreview
    {
        private string auctionId;
        private string loginName;
        /// <summary>
        /// The member id is kept as a string, so a numeric id must be converted to text before it
        /// is assigned.
        /// </summary>
        private string memberId;
        public string AuctionId
        {
            get { return auctionId; }
            set { auctionId = value; }
        }

        public string LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }
        public string MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }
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

        public DataTable GetLoginIdFromLoginName()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                // The key must match getMemberIDFromName's parameter name character for character,
                // so its spelling has to stay in step with that procedure.
                htin.Add("@Loginame", LoginName);
                return dat.GetDatatableExecuteStoreProcedure("getMemberIDFromName", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetPvtAucCount()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                // Both AuctionId and MemberId are sent. If either property is unset, its null goes
                // into the Hashtable as the value.
                htin.Add("@MemberId",MemberId);
                return dat.GetDatatableExecuteStoreProcedure("getCountOfPrivateAuction", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable InsertPvtAuction()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                htin.Add("@MemberId", MemberId);
                return dat.GetDatatableExecuteStoreProcedure("InsertPrivateAuctionData", htin);
            }
            catch (Exception)
            {
                // An insert failure also ends here as null, so a caller that ignores the result
                // will not learn that the insert failed.
                return null;
            }
        }

        public DataTable GetAucAndMemberData()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dat = new Dataaccess();
                Hashtable htin = new Hashtable();
                htin.Add("@AuctionId", AuctionId);
                htin.Add("@MemberId", MemberId);
                return dat.GetDatatableExecuteStoreProcedure("GetAucAndMemberData", htin);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
