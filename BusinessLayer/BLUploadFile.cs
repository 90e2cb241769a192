/*
 * Records and lists uploaded files for sellers through stored procedures. Each method creates its
 * own Dataaccess and reads its parameters from properties set beforehand. The seller lookups
 * getdisplayseller, GetSellers and GetMemberId1 return null when the call throws.
 * InsertFileUploadDet and GetFileForSeller let exceptions propagate to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Web;
using DataLayer;
using System.Web.SessionState;
using System.IO.Compression;


namespace BusinessLayer
{
    public class BLUploadFile
    {
        Dataaccess dataaccess;
        int intMemberid = 0;
        public int MemberId
        {
            get { return this.intMemberid; }
            set { this.intMemberid = value; }
        }
        public string strMemName;

        public string MemberName
        {
            get { return this.strMemName; }
            set { this.strMemName = value; }
        }

        public string strFileName;

        public string FileName
        {
            get { return this.strFileName; }
            set { this.strFileName = value; }
        }


        public DateTime strDate;

        public DateTime SubmitDate
        {
            get { return this.strDate; }
            set { this.strDate = value; }
        }

        /// <summary>
        /// DateTime fields default to DateTime.MinValue, so an unset FromDate or ToDate is still
        /// sent as that value when an upload is recorded.
        /// </summary>
        public DateTime strFromDate;

        public DateTime FromDate
        {
            get { return this.strFromDate; }
            set { this.strFromDate = value; }
        }

        public DateTime strToDate;

        public DateTime ToDate
        {
            get { return this.strToDate; }
            set { this.strToDate = value; }
        }

        /// <summary>
        /// Passes an empty Hashtable, so the procedure runs with no parameters. Because failure
        /// returns null, callers must check for null before using the table.
        /// </summary>
        public DataTable getdisplayseller()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable ht = new Hashtable();
                dt = da.GetDatatableExecuteStoreProcedure("getdisplayseller", ht);
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
     public   DataTable GetSellers()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable ht = new Hashtable();
                dt = da.GetDatatableExecuteStoreProcedure("GetSupplierList", ht);
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// MemberName is the only input to this lookup.
        /// </summary>
        public DataTable GetMemberId1()
        {
            try
            {
                DataTable dt = new System.Data.DataTable();
                Dataaccess da = new Dataaccess();
                Hashtable ht = new Hashtable();
                ht.Add("@MemberName",MemberName);
                dt = da.GetDatatableExecuteStoreProcedure("AugetSellerId", ht);
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the fixed success text whenever ExecuteStoreProcedure returns. Any exception
        /// goes straight to the caller, so there is no failure string.
        /// </summary>
        public string InsertFileUploadDet()
        {
            Hashtable htparam = new Hashtable();
            Dataaccess da = new Dataaccess();
            htparam.Add("@MemberId", MemberId);
            htparam.Add("@SellerName", MemberName);
            htparam.Add("@FileName", FileName);
            htparam.Add("@FromDate", FromDate);
            htparam.Add("@ToDate", ToDate);            
            da.ExecuteStoreProcedure("InsertFileUploadDet", htparam);

            return "File Uploaded Successfully";
        }
        public DataTable GetFileForSeller()
        {
            Hashtable htparam = new Hashtable();
            Dataaccess da = new Dataaccess();
            htparam.Add("@SellerId", MemberId);
            return da.GetDatatableExecuteStoreProcedure("GetFileForBidder", htparam);
        }
    }
}
