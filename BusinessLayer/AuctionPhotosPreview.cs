using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionPhotosPreview.
	/// </summary>
	public class AuctionPhotosPreview
	{
		#region private variables

		/// <summary>
		/// Contains the Auction ID
		/// </summary>
		private string strAuctionId;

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

		#endregion
		#region Object declaration
		/// <summary>
		/// Never used; each method builds its own Dataaccess.
		/// </summary>
		Dataaccess dataaccess=new Dataaccess();
		#endregion
		#region methods

		/// <summary>
		/// method to get Auction Photo Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionPhotoDetails()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionPhotoDetails",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		 /// <summary>
		 /// Method to delete photos
		 /// </summary>
		public DataTable DeletePhotos()
		{
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				htParam.Add("@AuctionId",AuctionId);
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("deleteAuctionPhotos",htParam);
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
