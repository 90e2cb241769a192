using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionMultiBidPreview.
	/// </summary>
	public class AuctionMultiBidPreview
	{

		#region private variables

		/// <summary>
		/// Contains the Auction ID
		/// </summary>
		private string StrAuctionId;

		#endregion

		#region public properties

        /// <summary>
        /// Property to Handle Auction ID
        /// </summary>
		public string AuctionId
		{
			get{return StrAuctionId ;}
			set{StrAuctionId = value;}
		}


		#endregion

		#region methods
		/// <summary>
		/// method to get Auction Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionDetails()
		{
			// Has no catch, unlike the other methods here, so database errors reach the caller.
			DataTable dt=new  DataTable();
			Dataaccess dataaccess=new Dataaccess();
			Hashtable htParam = new Hashtable();
			htParam.Add("@AuctionId",this.AuctionId);
			dt=dataaccess.GetDatatableExecuteStoreProcedure("getOnlineAuctionPreviewDetails",htParam);
			return dt;

		}

		/// <summary>
		/// method to get Seller Auction Messages
		/// </summary>
		/// <returns></returns>
		public DataTable GetSellerAuctionMessages()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetSellerAuctionMessages",htParam);
								return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// method to get High Bidders  Bids
		/// </summary>
		/// <returns></returns>
		public DataTable GetHighBiddersBids()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetHighAucMultipleBiddersBids",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// method to chek whether the auciton is still in progress
		/// </summary>
		/// <returns></returns>
		public string Validateendtime()
		{
			 
			DataTable Dt=new DataTable();
			Dataaccess dataaccess=new Dataaccess();
			Hashtable htParam = new Hashtable();
			htParam.Add("@AuctionId",this.AuctionId);
			Dt=dataaccess.GetDatatableExecuteStoreProcedure("validateendtime",htParam);
			// Throws IndexOutOfRangeException if the procedure returns no rows.
			return Dt.Rows[0][0].ToString();

		}

		
        /// <summary>
        /// method to get Online Bid Date Time Details
        /// </summary>
        /// <returns></returns>
		public DataTable GetOnlineBidDateTimeDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineBidDateTimeDetails",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}
		}
		#endregion
	}
}
