using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionTimeStamp.
	/// </summary>
	public class AuctionTimeStamp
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
		public DataTable GetAuctionTimeStampDetails()
		{
			DataTable dt=new  DataTable();
			Dataaccess dataaccess=new Dataaccess();
			Hashtable htParam = new Hashtable();
			htParam.Add("@AuctionId",this.AuctionId);
			// Exceptions propagate; an unset AuctionId is sent as null.
			dt=dataaccess.GetDatatableExecuteStoreProcedure("GetTimeStampDatara",htParam);
			return dt;

		}
		#endregion
	}
}
