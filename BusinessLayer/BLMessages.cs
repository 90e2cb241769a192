/*
 * Runs the stored procedures for auction messages: reading messages for one auction ID or for a
 * from–to range of IDs, updating one message, and deleting one by ID. Each call packs its
 * arguments into a Hashtable keyed by parameter name. That table goes to the one Dataaccess built
 * in the constructor.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataLayer;
namespace BusinessLayer
{
	public class BLMessages
	{
		/// <summary>
		/// Created once per object and shared by every method, so all calls from one instance go
		/// through the same data-access object.
		/// </summary>
		Dataaccess dataaccess;
		public BLMessages()
		{
			dataaccess   = new Dataaccess();

		}

		public int MessageID
		{
			get
			{
				return intMessageID;
			}
			set
			{
				intMessageID = value;
			}
		}

		public string AuctionID
		{
			get
			{
				return strAuctionID;
			}
			set
			{
				strAuctionID = value;
			}
		}

		public string AuctionIDFrom
		{
			get
			{
				return strAuctionIDFrom;
			}
			set
			{
				strAuctionIDFrom = value;
			}
		}

		public string AuctionIDTo
		{
			get
			{
				return strAuctionIDTo;
			}
			set
			{
				strAuctionIDTo = value;
			}

		}

		public string Description
		{
			get
			{
				return strDescription;
			}
			set
			{
				strDescription = value;
			}
		}

		public DataTable getMessageDetails (string AuctionID)
		{
			Hashtable HT_MessageDetails = new Hashtable();
			HT_MessageDetails.Add("@AuctionID",AuctionID);
			return (dataaccess.GetDatatableExecuteStoreProcedure("GetMessageDetails",HT_MessageDetails));
		}

		public DataTable getMessageDetailsForRange (string AuctionIDFrom,string AuctionIDTo)
		{
			Hashtable HT_MessageDetails = new Hashtable();
			HT_MessageDetails.Add("@AuctionIDFrom",AuctionIDFrom);
			HT_MessageDetails.Add("@AuctionIDTo",AuctionIDTo);
			return (dataaccess.GetDatatableExecuteStoreProcedure("GetMessageDetailsForRange",HT_MessageDetails));
		}

		/// <summary>
		/// Reads MessageID, AuctionID and Description as they stand at call time, so they must be
		/// set first; unset strings go as null and an unset MessageID as 0. The table is stored in
		/// a field and replaced on each call.
		/// </summary>
		public void updateMessageDetails()
		{
			 HT_MessageDetails = new Hashtable();
			HT_MessageDetails.Add("@MessageID",this.MessageID);	
			HT_MessageDetails.Add("@AuctionID",this.AuctionID);	
			HT_MessageDetails.Add("@Description",this.Description);	
			dataaccess.ExecuteStoreProcedure("UpdateMessage", HT_MessageDetails);						
		}

		/// <summary>
		/// Returns the string "true" when the procedure call returns without throwing; otherwise
		/// the exception is caught and its message text is returned, so callers compare the result
		/// rather than catch.
		/// </summary>
		public string DelMessage(int MessageID)
		{
			string strRetVal=string.Empty;
			try{
				Hashtable HTDU=new Hashtable();
				HTDU.Add("MessageID",MessageID);			
				dataaccess.ExecuteStoreProcedure("DeleteMessage",HTDU);
				strRetVal="true";
			}
			catch(Exception ex)
			{
				strRetVal=ex.Message;
			}
			return strRetVal;
		}
		
		
		private int intMessageID;
		private string strAuctionID;
		private string strAuctionIDFrom;
		private string strAuctionIDTo;
		private string strDescription;
		private DateTime dtMessageTime;
		private string strMessageTo;
		private Hashtable HT_MessageDetails;


	}
}
