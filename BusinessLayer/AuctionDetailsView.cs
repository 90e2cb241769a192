/*
 * Sends auction requests to stored procedures. The caller sets properties first. Each method then
 * copies the ones it needs into a Hashtable of named parameters and passes it, with a procedure
 * name, to the Dataaccess field created with the instance. UpdateReservePrice and
 * CheckSelectedSeller report outcomes as strings and turn any exception into "false". The list and
 * email lookups return the DataTable or DataSet from the data layer and let exceptions through.
 */
using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionDetails.
	/// </summary>
	public class AuctionDetailsView
	{
		#region Object declaration
		/// <summary>
		/// Created with each instance and shared by every method in the class, so all calls on one
		/// object go through this same data-layer object.
		/// </summary>
		Dataaccess dataaccess=new Dataaccess();
		#endregion

		#region private variables

		private char intAuctionID;
		private string strAuctionID;
		private int intMemberId ;
		private string strTablename ;
		private float fltReservePrice;
		private string StrPurchasingGroupId;

		#endregion
		#region public properties
		public string PurchasingGroupId
		{
            get{return StrPurchasingGroupId;}
            set{StrPurchasingGroupId=value;}
		}
		public char  AuctionID
		{
			get{return intAuctionID ;}
			set{intAuctionID = value;}
		}
		public float ReservePrice
		{
			get{return fltReservePrice ;}
			set{fltReservePrice = value;}
		}

		public string AuctionIDd
		{
			get{return strAuctionID ;}
			set{strAuctionID = value;}
		}
		public int MemberId
		{
			get{return intMemberId ;}
			set{intMemberId = value;}
		}
		public string Tablename
		{
			get{return strTablename ;}
			set{strTablename = value;}
		}
		public string  FromAuction 
		{
			get;
			set;
		}
		public string ToAuction
		{
			get;
			set;
		}
		public string SellerID
		{
			get;
			set;
		}
		#endregion

		#region methods

		/// <summary>
		/// UpdateReservePrice method updates the Reserve Price of the auction into DB.
		/// </summary>
		/// <returns>String | Text:True if succefull otherwise False </returns>
		public String  UpdateReservePrice ()
		{
			try
			{
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionID",this.AuctionIDd);
				htParam.Add("@ReservePrice",this.fltReservePrice);
				dataaccess.ExecuteStoreProcedure("UpdateReservePrice",htParam);
				// Success is reported as the lowercase string "true", not a bool, so callers
				// compare text.
				return "true";
			}
			catch(Exception ex)
			{
				// Any exception from building the parameters or running the procedure becomes
				// "false", and the exception detail is discarded.
				return "false";
			}
		}

		public String  CheckSelectedSeller ()
		{
			DataSet dataSet=new DataSet(); 
			try
			{
				Hashtable htParam = new Hashtable();
				htParam.Add("@FromAuctionID",this.FromAuction);
				htParam.Add("@ToAuctionID",this.ToAuction);
				htParam.Add("@SellerID",this.SellerID);
				 dataSet =dataaccess.GetDatasetExecuteStoreProcedure("CheckSelectedSeller",htParam);

				 // Takes the first cell of the first row of the first table. If the procedure
				 // returns no table or no rows, the indexer throws and the catch returns "false".
				 // Callers therefore see the same value for an empty result as for a procedure
				 // that answered false.
				 return dataSet.Tables[0].Rows[0][0].ToString(); 
			}
			catch(Exception ex)
			{
				return "false";
			}
		}

 


  
        /// <summary>
        /// GetRequestedAuctionList and GetRequestedAuctionList2 send the same two parameters,
        /// MemberId and PurchasingGroupId, and differ only in the procedure called. Neither catches
        /// exceptions.
        /// </summary>
        public DataTable  GetRequestedAuctionList ()
        {
            DataTable dataTable=new DataTable(); 
            Hashtable htParam = new Hashtable();
            htParam.Add("@memberid",this.MemberId);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
			dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionDetails",htParam);
            return dataTable;   
        }

        public DataTable GetRequestedAuctionList2()
        {
            DataTable dataTable=new DataTable(); 
            Hashtable htParam = new Hashtable();
            htParam.Add("@memberid",this.MemberId);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
			dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionDetails2",htParam);
            return dataTable;   
        }

        /// <summary>
        /// Returns the whole DataSet, so every result set the procedure produces reaches the
        /// caller. GetRequestedAuctionList12 does the same against a second procedure.
        /// </summary>
        public DataSet GetRequestedAuctionList1()
        {
            DataSet dataSet=new DataSet(); 
            Hashtable htParam = new Hashtable();
            htParam.Add("@memberid",this.MemberId);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
			dataSet=dataaccess.GetDatasetExecuteStoreProcedure("GetRequestedAuctionPreviewList",htParam);
            return dataSet;   
        }
          public DataSet GetRequestedAuctionList12()
        {
            DataSet dataSet=new DataSet(); 
            Hashtable htParam = new Hashtable();
            htParam.Add("@memberid",this.MemberId);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
			dataSet=dataaccess.GetDatasetExecuteStoreProcedure("GetRequestedAuctionPreviewList1",htParam);
            return dataSet;   
        }

      
        public DataSet GetMemeberemailaddress()
        {
            DataSet dataSet=new DataSet(); 
            Hashtable htParam = new Hashtable();
            htParam.Add("@auctionid",this.AuctionIDd);
            htParam.Add("@tablename",this.Tablename);
           
			 dataSet=dataaccess.GetDatasetExecuteStoreProcedure("GetEmailAddressForMailToAdmin",htParam);
            return dataSet;   
        }
	#endregion
        

        #region Constructor
		public AuctionDetailsView()
		{

          
			
		}
		#endregion

        
	}
}
