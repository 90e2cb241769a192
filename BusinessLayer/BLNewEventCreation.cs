/*
 * Holds a purchasing-group event's ID, description, status and group ID and passes them to stored
 * procedures that read, insert or update the event. The insert and update methods read one number
 * from the first cell of the first returned table and hand it back as a string.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataLayer;
namespace BusinessLayer
{
	public class BLNewEventCreation
	{
		public string strPurchasinggroupid;
		public string strEventId;
		public string strEventDesc;
		public string strPGEventStatus;
		public string PurchasinggroupId
		{
			get{return strPurchasinggroupid;}
			set { strPurchasinggroupid=value;}
		}
		public string EventDesc{
			get{return strEventDesc;}
			set { strEventDesc= value;}
		}
		
		public string EventId
		{
			get{return strEventId;}
			
			set{strEventId = value;}
		}
		//eventstatus

		public string EventStatus
		{
			get{return strPGEventStatus;}
			
			set{strPGEventStatus = value;}
		}
		Dataaccess dataaccess =new Dataaccess();
		public BLNewEventCreation()
		{
		}

		public DataSet GetEventDetails()
		{
			DataSet ds=new DataSet();
			Hashtable HT_Ass=new Hashtable();
			HT_Ass.Add("@EventId",EventId);
			return dataaccess.GetDatasetExecuteStoreProcedure("GetEventDetails1",HT_Ass);
		}
		
		/// <summary>
		/// PurchasinggroupId and EventDesc must be set first. If the call throws, returns no table
		/// or no rows, or the cell will not convert to an integer, the exception is swallowed and
		/// "0" is returned, so "0" covers both a returned zero and a failure.
		/// </summary>
		public string InsertEventDetails()
		{
			int flag=0;
			try
			{
				DataSet ds=new DataSet();
				Hashtable HT_Ass=new Hashtable();
				HT_Ass.Add("@PurchasinggroupId",PurchasinggroupId);
				HT_Ass.Add("@EventDesc",EventDesc);
				flag=Convert.ToInt32(dataaccess.GetDatasetExecuteStoreProcedure("InsertEventDetails",HT_Ass).Tables[0].Rows[0][0]);
				return flag.ToString();
			}
			catch(Exception ex)
			{

			}
			return flag.ToString();
		}

		/// <summary>
		/// Same pattern keyed by EventId and also sending EventStatus; any failure likewise yields
		/// "0".
		/// </summary>
		public string UpdateEventDetails()
		{
			int flag=0;
			try
			{
				DataSet ds=new DataSet();
				Hashtable HT_Ass=new Hashtable();
				HT_Ass.Add("@EventId",EventId);
				HT_Ass.Add("@EventDesc",EventDesc);
				HT_Ass.Add("@EventStatus",EventStatus);
				flag=Convert.ToInt32(dataaccess.GetDatasetExecuteStoreProcedure("UpdateEventDetails",HT_Ass).Tables[0].Rows[0][0]);
				return flag.ToString();
			}
			catch(Exception ex)
			{

			}
			return flag.ToString();
		}

	}
}
