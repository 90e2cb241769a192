/*
 * Gathers post-auction figures for one auction: member details, buyer counts, and all bids with a
 * computed ranking. Each method takes the auction ID as a char argument rather than reading the
 * AuctionID property. It sends that ID under the key "AuctionID" through the shared Dataaccess
 * field. Exceptions from the data layer are swallowed, so methods fall back to an empty table or
 * zero.
 */
using System;
using System.Collections;
using System.Data;

using DataLayer;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionPostStatusView.
	/// </summary>
	public class AuctionPostStatusView
	{
		private DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
	
		#region private variables

		private char charAuctionID;

		#endregion

		#region public properties

		public char AuctionID
		{
			get{return charAuctionID ;}
			set{charAuctionID = value;}
		}
		#endregion

		#region methods
		public DataTable GetAuctionDetails(char AuctionID)
		{
			DataTable dtAuctionDetails=new DataTable();
			try
			{	
				Hashtable htParam = new Hashtable();
				htParam.Add("AuctionID",AuctionID);
				dtAuctionDetails=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionMemberDetails",htParam);
			}
			catch(Exception ex)
			{
			}
			return dtAuctionDetails;
		}

		public int GetBuyerCount(char AuctionID)
		{
			
			DataTable dtAuctionDetails=new DataTable();
			int intCount=0;
			try
			{
				Hashtable htParam = new Hashtable();
				htParam.Add("AuctionID",AuctionID);
				dtAuctionDetails=dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerCount",htParam);
			}
			catch(Exception ex)
			{
			}

			// If the fetch failed, the table is still the empty one created above, so Rows.Count
			// is 0 and the method returns 0. Convert.ToInt32 runs outside the try, so a null or
			// non-numeric BuyerCount reaches the caller as an exception.
			if(dtAuctionDetails.Rows.Count>0)
			{
				intCount=Convert.ToInt32(dtAuctionDetails.Rows[0]["BuyerCount"]);
			}
			else
			{
				intCount=0;
			}
			return intCount;
		}

		public int GetBuyerParticipatedCount(char AuctionID)
		{
			
			DataTable dtAuctionDetails=new DataTable();
			int intCount=0;
			try
			{
				Hashtable htParam = new Hashtable();
				htParam.Add("AuctionID",AuctionID);
				dtAuctionDetails=dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerParticipatedCount",htParam);
	
			}
			catch(Exception ex)
			{
			}
			// Same fallback as GetBuyerCount: no rows gives 0.
			if(dtAuctionDetails.Rows.Count>0)
			{
				intCount=Convert.ToInt32(dtAuctionDetails.Rows[0]["BuyerParticipatedCount"]);
			}
			else
			{
				intCount=0;
			}
			return intCount;
		}

		//Get All Bids Made for an Auction

		public DataTable GetBiddersAndAmount(char AuctionID)
		{
			DataTable dtAuctionDetails=new DataTable();
			try
			{
				Hashtable htParam = new Hashtable();
				htParam.Add("AuctionID",AuctionID);
				dtAuctionDetails=dataaccess.GetDatatableExecuteStoreProcedure("GetAllBids",htParam);
				// Ranking is numbered from 1 in the row order the procedure returns. For example,
				// three bids get 1, 2 and 3. The procedure's ordering is taken as is.
				dtAuctionDetails.Columns.Add("Ranking",typeof(int));
				for(int  i=1;i<=dtAuctionDetails.Rows.Count;i++)
				{
					dtAuctionDetails.Rows[i-1]["Ranking"] = i;
				}
			}
			catch
			{
			}
			return dtAuctionDetails;
		}

		
		#endregion
	}
}
