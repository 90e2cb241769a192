using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionForumDetails
	/// </summary>
	public class AuctionForumDetails
	{
		#region Object declaration
		/// <summary>
		/// This field is never used by the methods, which each create their own Dataaccess.
		/// </summary>
		Dataaccess dataaccess=new Dataaccess();
		#endregion

		#region private variables
		/// <summary>
		/// Contains the Forum ID
		/// </summary>
		private int strForumID ;
		/// <summary>
		/// Contains the Auction ID
		/// </summary>
		private string strAuctionID;
		/// <summary>
		/// Contains the Question
		/// </summary>
		private string strQuestion;
		/// <summary>
		/// Contains the Sell Buy ID
		/// </summary>
		private int strSellBuyID;
		/// <summary>
		/// Contains the Subject
		/// </summary>
		private string strSubject;
		/// <summary>
		/// Contains the Enabled true or false
		/// </summary>
		private string strEnabled;
		/// <summary>
		/// Contains the Par 
		/// </summary>
		private int strPar;
		/// <summary>
		/// Contains the AddTo 
		/// </summary>
		private string strAddTo;

		#endregion

		#region public properties

		/// <summary>
		/// Property to Handle Forum ID
		/// </summary>
		public int ForumID
		{
			// Zero is the default until set, and is passed to the procedures as a real id.
			get{return strForumID ;}
			set{strForumID = value;}
		}
		/// <summary>
        /// Property to Handle Auction ID
        /// </summary>
		public string  AuctionID
		{
			get{return strAuctionID ;}
			set{strAuctionID = value;}
		}
		/// <summary>
		/// Handle Question
		/// </summary>
		public string Question
		{
			get{return strQuestion ;}
			set{strQuestion = value;}
		}
		/// <summary>
		/// Handle Sell Buy Id
		/// </summary>
		public int SellBuyID
		{
			get{return strSellBuyID ;}
			set{strSellBuyID = value;}
		}
		/// <summary>
		/// Handle Subject
		/// </summary>
		public string Subject
		{
			get{return strSubject ;}
			set{strSubject = value;}
		}
		/// <summary>
		/// Handle Enabled True / False
		/// </summary>
		public string Enabled
		{
			get{return strEnabled ;}
			set{strEnabled = value;}
		}
		/// <summary>
		/// Handle Par
		/// </summary>
		public int Par
		{
			get{return strPar ;}
			set{strPar = value;}
		}
		/// <summary>
		/// Handle AddTo
		/// </summary>
		public string AddTo
		{
			get{return strAddTo ;}
			set{strAddTo = value;}
		}
		#endregion

		#region methods
		/// <summary>
		/// method to Fill Auction Forum Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionForumDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@ForumId",ForumID);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetOneForumDetails",htParam);
							return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}
		}

	
        /// <summary>
        /// Method to Update Auction Forum
        /// </summary>
	    public bool UpdateAuctionForum()
		{
			try
			{
			Dataaccess dataaccess=new Dataaccess();
			Hashtable htParam = new Hashtable();
			htParam.Add("@ForumId",ForumID);
		
			// Any failure is swallowed and reported as false.
			dataaccess.ExecuteStoreProcedure("UpdateAuctionForum",htParam);
				return true;
			}
			catch(Exception ex)
			{
				return false;
			}
		}

        /// <summary>
        /// Method to Delete Auction Forum
        /// </summary>
		public bool DeleteAuctionForum()
		{
			try
			{
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@ForumId",ForumID);
				dataaccess.ExecuteStoreProcedure("DeleteAuctionForum",htParam);
				return true;
			}
			catch(Exception ex)
			{
				return false;
			}

		}

        /// <summary>
        /// Method to Get One Forum Detail
        /// </summary>
		public DataTable GetOneForumDetail()
		{
			try
			{
		
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@ForumId",ForumID);
				return dataaccess.GetDatatableExecuteStoreProcedure("GetOneForumDetails",htParam);
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// method which takes Question from buyers while the auction is "In Progress"
		/// </summary>
		/// <returns>Boolean</returns>
	 public bool InsertAuctionForum()
		{
			try
			{

				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionID",AuctionID);
				htParam.Add("@Question",this.Question);
				htParam.Add("@SellBuyID",this.SellBuyID);
				htParam.Add("@Subject",this.Subject);
				htParam.Add("@Enabled",this.Enabled);
                htParam.Add("@Par", this.Par);
				htParam.Add("@AddTo", this.AddTo);
								
				// Returns false on any exception, with no detail kept.
				dataaccess.ExecuteStoreProcedure("InsertForumDetails",htParam);
				return true;

			}
			catch(Exception ex)
			{
				return false;
			}
		

		}

 
		#endregion
	}
}
