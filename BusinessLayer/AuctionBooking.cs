/*
 * Stores and reads market-maker auction bookings through stored procedures. One Dataaccess
 * instance is created with each AuctionBooking object and shared by all its methods. Properties
 * are set first and read when a method builds its parameter table. Insert and delete report their
 * outcome as the strings "true" or "false" instead of throwing, while the two query methods let
 * exceptions reach the caller.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using DataLayer;
using System.Web.SessionState;
using System.IO.Compression;

namespace BusinessLayer
{
  public  class AuctionBooking
    {
        Hashtable htparam = new Hashtable();
        public int strMMid;
        public DateTime strauctionDate;
        public string strcompanyname;
        public int intnooflots;
        public string strpreferedTime;
        Dataaccess dataaccess = new DataLayer.Dataaccess();
        public int MMid
        {
            get { return this.strMMid; }
            set { this.strMMid = value; }
        }
        public string companyname
        {
            get { return this.strcompanyname; }
            set { this.strcompanyname = value; }
        }
        public DateTime AuctionDate
        {
            get { return this.strauctionDate; }
            set { this.strauctionDate = value; }
        }
        public string preferedtime
        {
            get { return this.strpreferedTime; }
            set { this.strpreferedTime = value; }
        }
        public int nooflots
        {
            get { return this.intnooflots; }
            set { this.intnooflots = value; }
        }
        /// <summary>
        /// Returns "true" as soon as the procedure call completes without an exception; the
        /// returned DataSet is not examined, so "true" means only that nothing was thrown.
        /// </summary>
        public string insertAuctionBookingdetails()
        {
            try
            {
                DataSet ds= new DataSet() ;
                Hashtable param = new Hashtable();
                param.Add("@Auctiondate", AuctionDate);
                param.Add("@Companyname", companyname);
                param.Add("@Nooflots", nooflots);
                param.Add("@time",preferedtime);
                param.Add("@Marketmakerid",MMid);
                ds = dataaccess.GetDatasetExecuteStoreProcedure("insertAuctionBokingdate",param);
                return "true";
            }
            catch (Exception)
            {
                return "false";
            }
        }
        public DataTable GetMMAucBookingDetails()
        {
            DataTable dt = new System.Data.DataTable();
            Hashtable param = new Hashtable();
            param.Add("@Marketmakerid", MMid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetMMAucBookingDetails", param);
            return dt;

        }
        /// <summary>
        /// Counts bookings for AuctionDate alone; MMid is not sent to this procedure.
        /// </summary>
        public DataTable GetMMAucBookingcount()
        {
            DataTable dt = new System.Data.DataTable();
            Hashtable param = new Hashtable();
            param.Add("@AuctionDate",AuctionDate );
            dt = dataaccess.GetDatatableExecuteStoreProcedure("GetMMAucBookingCount", param);
            return dt;

        }
        public string DeleteMMAuctionBooking()
        {
            string status = string.Empty;
            try
            {
                Hashtable param = new Hashtable();
                param.Add("@Bookingno", MMid);
                int i = dataaccess.ExecuteStoreProcedureWithReturn("GetMMAucBookingDelete", param);
                status = "true";
            }
            catch (Exception)
            {
                status = "false";
            }
            return status;

        }
        
    }
}
