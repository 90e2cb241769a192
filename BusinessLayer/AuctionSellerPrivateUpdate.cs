/*
 * Fetches report data from a stored procedure that takes no parameters, returning null if anything
 * fails.
 */
using System;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionSellerPrivateUpdate.
	/// </summary>
	public class AuctionSellerPrivateUpdate
	{
		#region Object declaration
		Dataaccess dataaccess=new Dataaccess();
		#endregion

		#region methods

		/// <summary>
		/// Method to Admin End AuctionSellerPrivateUpdate
		/// </summary>
		/// <returns></returns> 
		public DataTable AuctionSellerPrivateReportData()
		{
			try
			{
				DataTable DT=new DataTable();
				// This local Dataaccess shadows the field of the same name, so the call uses a
				// fresh instance.
				Dataaccess dataaccess=new Dataaccess();
				
				DT=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionSellerPrivateUpdateData");
				return DT;

			}
			catch(Exception ex)
			{
				// Callers must check for null.
				return null;
			}

		}

		#endregion
	}
}
