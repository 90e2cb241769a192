using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionItemDetailsPreview.
	/// </summary>
	public class AuctionItemDetailsPreview
	{
		#region Object declaration
		/// <summary>
		/// This field is hidden by the local Dataaccess that each method creates.
		/// </summary>
		Dataaccess dataaccess=new Dataaccess();
		#endregion

		#region private variables

		/// <summary>
		/// Contains the Auction ID
		/// </summary>
		private string strAuctionId;
		/// <summary>
		/// The buyer registration id defaults to 0 and is only sent by GetAuctionBidderDetails.
		/// </summary>
		private int intBuyerregid ;

		#endregion

		#region public properties

        /// <summary>
        /// Property to Handle Auction ID
        /// </summary>
		public string AuctionId
		{
			get{return strAuctionId ;}
			set{strAuctionId = value;}
		}
		public int Buyerregid
		{
			get{return intBuyerregid ;}
			set{intBuyerregid = value;}
		}

		#endregion

		#region methods
		/// <summary>
		/// method to get Auction Item Details
		/// </summary>
		/// <returns></returns>
		public DataTable BindAAuctionItemDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionPreViewDetails",htParam);
							return dataTable;
			}
			catch(Exception ex)
			{
				// Null means the call failed; callers must check for it before binding.
				return null;
			}

		}


        /// <summary>
		/// method to get Auction Item Details for the supplier
		/// </summary>
		/// <returns></returns>
		public DataTable BindAAuctionItemDetailsForSupplier()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionPreViewDetailsforsupplier",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// method to get Auction Tax Details
		/// </summary>
		/// <returns></returns>
		public DataTable BindAAuctionTaxDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionTaxdetails",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// method to get Auction Buyers Count
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionBuyersCount()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAucBuyerCount",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// method to get Auction Buyers IDS
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionBuyersIDS()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAucBuyerRegIds",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// method to get Auction Bidder Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionBidderDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				// Needs both AuctionId and Buyerregid; an unset Buyerregid is sent as 0.
				htParam.Add("@buyerregid",Buyerregid);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBidderDetailsra",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// method to get Auction Seller Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionSellerDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",this.AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAucSellerDetails",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}

		}

		/// <summary>
		/// Method to get all the registered Buyers of the auction
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllRegisteredBuyersOfAuction()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAllRegisteredBuyersOfAuction",htParam);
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
