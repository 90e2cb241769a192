using System;
using System.Collections;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionLinksForum
	/// </summary>
	public class AuctionLinksForum
	{
		#region methods
		
        /// <summary>
        /// method to get Upcoming Auction Details
        /// </summary>
        /// <returns></returns>
		public DataTable GetUpcomingAuctionDetails()
		{
			// Takes no parameters, so the procedure gets an empty parameter table.
			try
			{
				DataTable dataTable=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				Hashtable htParam = new Hashtable();
				dataTable=dataaccess.GetDatatableExecuteStoreProcedure("GetUpcomingAuctionDetails",htParam);
				return dataTable;
			}
			catch(Exception ex)
			{
				// Null on failure; an empty table means no upcoming auctions.
				return null;
			}
		}

		#endregion
	}
}
