/*
 * Manages admin messages, common messages tied to an auction, and seller time extensions through
 * one Dataaccess created with the object. Write methods take their values as arguments and return
 * "true" when the call completes, or the exception's message when it throws. Read methods return
 * the first table of the returned DataSet. Seller, LastMin and Extension are the only properties
 * any method reads, and they must be set before InsertSellerTimeExtension.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for ManageMsg.
	/// </summary>
	public class ManageMsg
	{
		Dataaccess dataaccess = new Dataaccess();
		/// <summary>
		/// Backing fields for properties that no method here reads; the methods take the same
		/// values as arguments instead.
		/// </summary>
		string strMainCatDesc;
		int intMainCatID;
		string iName;
		int iID;
		string iMessage;
		public string MainCatDesc
		{
			set {strMainCatDesc = value;}
			get {return strMainCatDesc;}
		}
	
		public int MainCatID
		{
			set {intMainCatID = value;}
			get {return intMainCatID;}
		}

		public string Name
		{
			set {iName = value;}
			get {return iName;}
		}
	
		public int ID
		{
			set {iID = value;}
			get {return iID;}
		}

		public string Message
		{
			set {iMessage = value;}
			get {return iMessage;}
		}

        public int Seller
        { get; set; }

        public int LastMin
        { get; set; }

        public int Extension
        { get; set; }


		/// <summary>
		/// Sends ID and Name under the MainCatID and MainCatDesc keys, with no @ prefix.
		/// </summary>
		public string UpdateMessages(int ID,string Name, string Message)
		{
			string s = string.Empty;
			try
			{
				Hashtable hash=new Hashtable();
				hash.Add("MainCatID",ID);
				hash.Add("MainCatDesc",Name);
				hash.Add("Message",Message);
				dataaccess.ExecuteStoreProcedure("UpdateMessages",hash);
				s = "true";
			}
			catch(Exception ex)
			{
				s=ex.Message;
			}
			return s;
		}

        /// <summary>
        /// Unlike UpdateMessages, the keys carry the @ prefix, and the message is tied to a sender
        /// and an auction id.
        /// </summary>
        public string UpdateCommonMessages(int ID, string Message,string sender,string auctionid)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("@MainCatID", ID);
                hash.Add("@Message", Message);
                hash.Add("@MessageSender", sender);
				hash.Add("@auctionid",auctionid);
                dataaccess.ExecuteStoreProcedure("UpdateCommonMessages", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

		/// <summary>
		/// Removes by ID only. A "true" result means the call completed without throwing, and
		/// nothing more.
		/// </summary>
		public string DelMessages(int ID)
		{
			string s = string.Empty;
			try
			{
				Hashtable hash=new Hashtable();
				hash.Add("MainCatID",ID);
				dataaccess.ExecuteStoreProcedure("DelMessages",hash);
				s = "true";
			}
			catch(Exception ex)
			{
				s=ex.Message;
			}
			return s;
		}

        /// <summary>
        /// Returns the first table typed as object, so callers must cast it to DataTable.
        /// </summary>
        public object SelectTimeExtensionList()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("spSelectTimeExtensionList");
            return ds.Tables[0];
        }

        public string DelCommonMessages(int ID)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("MainCatID", ID);
                dataaccess.ExecuteStoreProcedure("DelCommonMessages", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

        /// <summary>
        /// This method and the parameterless Get methods below each return only the first table of
        /// their procedure's DataSet.
        /// </summary>
        public DataTable GetMessages()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetAdminMessages");
            return ds.Tables[0];
        }

        public DataTable GetCommonMessages()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetCommonMessages");
            return ds.Tables[0];
        }
		public DataTable GetCommonMessagesAdmin()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetCommonMessagesAdmin");
            return ds.Tables[0];
        }
        public DataTable GetHighestMessageID()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetHighestMessageID");
            return ds.Tables[0];
        }

        public object InsertSellerTimeExtension()
        {
            DataSet ds = new DataSet();
            Hashtable hash = new Hashtable();
            hash.Add("@Sell", Seller);
            hash.Add("@TimeExtn", LastMin);
            hash.Add("@Extn", Extension);
            ds = dataaccess.GetDatasetExecuteStoreProcedure("spInsertSellerTimeExtension", hash);
            return ds.Tables[0];
        }

        public DataTable GetHighestCommonMessageID()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetHighestCommonMessageID");
            return ds.Tables[0];
        }

		/// <summary>
		/// Uses the same key mapping as UpdateMessages, with ID sent as MainCatID and Name as
		/// MainCatDesc.
		/// </summary>
		public string InsertMessages(int ID,string Name, string Message)
		{
			string s = string.Empty;
			try
			{
				Hashtable hash=new Hashtable();
				hash.Add("MainCatID",ID);
				hash.Add("MainCatDesc",Name);
				hash.Add("Message",Message);
				dataaccess.ExecuteStoreProcedure("InsertMessages",hash);
				s = "true";
			}
			catch(Exception ex)
			{
				s=ex.Message;
			}
			return s;
		}

        /// <summary>
        /// Takes no ID argument, and its keys have no @ prefix, unlike UpdateCommonMessages.
        /// </summary>
        public string InsertCommonMessages(string Message,string sender,string auctionid)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("MessageSender", sender);
                hash.Add("Message", Message);
				hash.Add("auctionid",auctionid);
                dataaccess.ExecuteStoreProcedure("InsertCommonMessages", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

		/// <summary>
		/// Uses the same procedure and failure path as ManageCat.SearchMainCat: a swallowed
		/// exception leaves ds without tables, so Tables[0] throws.
		/// </summary>
		public DataTable SearchMainCat(string MainCatDesc)
		{
			DataSet ds = new DataSet();

			try
			{
				Hashtable hash=new Hashtable();
				hash.Add("MainCatDesc",MainCatDesc);
				ds = dataaccess.GetDatasetExecuteStoreProcedure("SearchMainCat",hash);
			}
			catch(Exception ex)
			{
			}
			
			return ds.Tables[0];
		}

        /// <summary>
        /// Both seller lists take no parameters and return the first table only.
        /// </summary>
        public DataTable GetSellerAdmin()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("spGetSellers");
            return ds.Tables[0];
        }

		public DataTable GetSellerAdmincommon()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("spGetSellerscommon");
            return ds.Tables[0];
        }
	}
}
