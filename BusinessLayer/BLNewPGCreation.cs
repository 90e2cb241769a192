/*
 * Sends purchasing-group details to stored procedures that list a member's groups, fetch one
 * group, or write one. Both reads need memberid set beforehand. The write method passes Flag to
 * the procedure and adds the group ID only when Flag is 0.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataLayer;
namespace BusinessLayer
{
	public class BLNewPGCreation
	{
		public int strPGid;
		public string strPGLoginid;
		public string strPGpassword;
		public string strPGName;
		public int PGid
		{
			get{return strPGid;}
			set { strPGid=value;}
		}
		public string PGLoginid
		{
			set{strPGLoginid=value;}			
			get{return strPGLoginid;}
		}
		public string PGpassword
		{
			set{strPGpassword=value;}
			get{return strPGpassword;}
		}

		public string PGName
		{
			set{strPGName=value;}
			get{return strPGName;}
		}

		public DataSet GetPGDetails()
		{
			DataSet ds=new DataSet();
			Hashtable HT_Ass=new Hashtable();
			HT_Ass.Add("@memberid",memberid);
			HT_Ass.Add("@Pgid",PGid);
			return dataaccess.GetDatasetExecuteStoreProcedure("GetPGDetails1",HT_Ass);
		}

		public DataSet GetPGList()
		{
			DataSet ds=new DataSet();
			Hashtable HT_Ass=new Hashtable();
			HT_Ass.Add("@memberid",memberid);
			HT_Ass.Add("@Pgid","");
			return dataaccess.GetDatasetExecuteStoreProcedure("GetPGDetails1",HT_Ass);
		}
		public int memberid
		{
			get;set;
		}

		public int Flag
		{
			get;set;
		}

		public string PGLogPGLoginid
		{
			get;set;
		}

		public string InsertUpdatePGDetails()
		{
			int flag=0;
			try
			{
				DataSet ds=new DataSet();
				Hashtable HT_Ass=new Hashtable();
				HT_Ass.Add("@Flag",Flag);
				HT_Ass.Add("@memberid",memberid);
				HT_Ass.Add("@PGname",PGName);
				HT_Ass.Add("@PGpass",PGpassword);
				HT_Ass.Add("@PGLogin",PGLogPGLoginid);
				if(Flag==0)
					HT_Ass.Add("@PDId",PGid);
				flag=Convert.ToInt32(dataaccess.GetDatasetExecuteStoreProcedure("InsertPGDetails",HT_Ass).Tables[0].Rows[0][0]);
				return flag.ToString();
			}
			catch(Exception ex)
			{

			}
			return flag.ToString();
		}

		Dataaccess dataaccess =new Dataaccess();
		public BLNewPGCreation()
		{
		}
	}
}
