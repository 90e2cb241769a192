/*
 * Wraps admin stored procedures for copying auctions and changing their times. Each method builds
 * a Hashtable of named parameters from properties set beforehand, then returns the procedure's
 * result as a DataTable or DataSet. Callers fill the properties a method needs first: StartDate
 * and ExtendTime for ExtendEndTime, StartDate and EndDate for validatetime, sellerid and
 * auctiondate for getreauctionid, and AuctionId with both dates for duplicateaucid. Each call
 * creates its own Dataaccess, so no data-access state is kept between calls.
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
    public  class AdmincopyAuctionid
    {
        string strauctiondate;

        public string auctiondate
        {
            get { return this.strauctiondate; }
            set { this.strauctiondate = value; }
        }
       public string strFromDate;
     public string strToDate;


     public int intMemberid;
     public int intsellerid;
     /// <summary>
     /// StartDate and EndDate are DateTime fields, so if they are never assigned they hold
     /// DateTime.MinValue, and that value is what goes to the procedures.
     /// </summary>
     public DateTime strStartDate;
     public DateTime strEndDate;
     int strExtendTime;

     public int Memberid
        {
            set { this.intMemberid = value; }
            get { return this.intMemberid; }
        }

     public int ExtendTime
     {
         get { return this.strExtendTime; }
         set { this.strExtendTime = value; }
     }
     public int sellerid
     { 
     set { this.intsellerid = value; } 
     get { return  this.intsellerid;}
     }

     public DateTime StartDate
     {
         get { return this.strStartDate; }
         set { this.strStartDate = value; } 
     }

     public DateTime EndDate
     {
         get { return this.strEndDate; }
         set { this.strEndDate = value; } 
     }

     string strAuctionId;
     
     public string FromDate
     {
         get { return this.strFromDate; }
         set { this.strFromDate = value; } 
     }

     public string AuctionId
     {
         get { return this.strAuctionId; }
                set { this.strAuctionId = value; } 
     }
   
      public string ToDate
     {
         get { return this.strToDate; }
         set { this.strToDate = value; } 
     }

     
     public DataTable getsellername()
      {
          Dataaccess da = new Dataaccess();
          DataTable dt = new DataTable();
          dt = da.GetDatatableExecuteStoreProcedure("adminsellername");
          return dt;
      }

     /// <summary>
     /// Sends StartDate and ExtendTime to extenbyEndtime. Any exception is caught and the empty
     /// table created at the start is returned, so to the caller a failure looks the same as an
     /// empty result.
     /// </summary>
     public DataTable ExtendEndTime()
      {  
          DataTable dt = new DataTable();
          try
          {
              Dataaccess da = new Dataaccess();
              Hashtable param = new Hashtable();
              param.Add("@starttime", StartDate);
              param.Add("@ExtTime", ExtendTime);
              dt = da.GetDatatableExecuteStoreProcedure("extenbyEndtime", param);
          }
          catch (Exception)
          {
          }
          return dt;
      }

      public DataTable deletenewaucid()
      {
          Dataaccess da = new Dataaccess();
          DataTable dt = new DataTable();
          dt = da.GetDatatableExecuteStoreProcedure("deletenewaucidbackup");
          return dt;
      }
      

     public DataTable getendtimeextenby()
     {
         Dataaccess da = new Dataaccess();
         DataTable dt = new DataTable();
         dt = da.GetDatatableExecuteStoreProcedure("getextendbyendtime");
         return dt;
     }

     /// <summary>
     /// Passes only the two dates; the columns of the returned table are whatever validatetime
     /// selects.
     /// </summary>
     public DataTable validatetime()
     {
         Dataaccess da = new Dataaccess();
         Hashtable param = new Hashtable();
         DataTable dt = new DataTable();
         param.Add("@starttime", StartDate);
         param.Add("@endtime", EndDate);
         dt = da.GetDatatableExecuteStoreProcedure("validatetime", param);
         return dt;
     }
     

     public DataTable getreauctionid()
     {
         Dataaccess da = new Dataaccess();
         Hashtable param = new Hashtable();
         DataTable dt = new DataTable();
         param.Add("@sellerid", sellerid);
         // auctiondate is a string, so it reaches the procedure in whatever text format the caller
         // set, not as a DateTime.
         param.Add("@auctiondate", auctiondate);         
         dt = da.GetDatatableExecuteStoreProcedure("adminAuctionIdCopy", param);
         return dt;
     }
     
     /// <summary>
     /// Returns a DataSet, so callers read result tables by index. On any exception the new DataSet
     /// comes back with no tables, and reading Tables[0] from it would throw.
     /// </summary>
     public DataSet duplicateaucid()
     {
         DataSet ds = new DataSet();
         try
         {
             Dataaccess da = new Dataaccess();
             Hashtable param = new Hashtable();
             param.Add("@auctionid", AuctionId);
             param.Add("@starttime", StartDate);
             param.Add("@endtime", EndDate);
             ds = da.GetDatasetExecuteStoreProcedure("createduplicateauction", param);
         }
         catch (Exception)
         {
             
         }
         return ds;
     }
    
     }
}
