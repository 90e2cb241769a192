/*
 * Carries an auction's field settings to and from stored procedures, every call keyed by AuciD.
 * The settings are the quantity, rate and total field names, the field count, and a field to
 * update with its formula. Each method builds a fresh Dataaccess and parameter table, so the calls
 * can run in any order once the properties they read are set.
 */
using System.Collections;
using System.Data;
using DataLayer;
namespace BusinessLayer
{	
	public class BLPrebidfield
	{
		private Dataaccess dataaccess;
		private string AuctionId;
	
		public string fieldname
		{
			get;set;
		}
		public int Totalnofields
		{
			get;set;
		}
		public string Quantityfield
		{
			get;set;
		}
		public string Ratefield
		{
			get;set;
		}
		public string Totalfield
		{
			get;set;
		}
		public string Auctionfield
		{
			get;set;
		}
		public string AuciD
		{
			get;set;
		}
		public string  fldtoupdate
		{
			get;set;
		}
		public string  formula
		{
			get;set;
		}

		/// <summary>
		/// Needs only AuciD; the returned table comes straight from the procedure.
		/// </summary>
		public DataTable Gettotalfield()
		{
			DataTable dt=new DataTable();
			Hashtable hasht=new Hashtable();
			Hashtable ht=new Hashtable();
			hasht.Add("@AucId" ,AuciD);
			Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("SPSP_CountFromTBRaFields",hasht);
		}
		
		public DataTable getcolumnvaluewithcolumnname()
		{
		
			DataTable dt=new DataTable();
			Hashtable hasht=new Hashtable();
			Hashtable ht=new Hashtable();
			hasht.Add("@AucId" ,AuciD);
			Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("getcolumnvaluewithcolumnname",hasht);
		}
		/// <summary>
		/// Needs AuciD, fldtoupdate and formula set; returns whatever table the procedure selects.
		/// </summary>
		public DataTable insertformula()
		{
			DataTable dt=new DataTable();
			Hashtable hasht=new Hashtable();
			Hashtable ht=new Hashtable();
			hasht.Add("@AucId" ,AuciD);
			hasht.Add("@fldtoupdate" ,fldtoupdate);
			hasht.Add("@formula " ,formula);
			Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("insertformula",hasht);
		}
		/// <summary>
		/// Looks up data for a single field, so fieldname must be set along with AuciD.
		/// </summary>
		public DataTable getfielddata()
		{
		
			DataTable dt=new DataTable();
			Hashtable hasht=new Hashtable();
			Hashtable ht=new Hashtable();
			hasht.Add("@AucId" ,AuciD);
            hasht.Add("@fieldname",fieldname);
            Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("spGetfielddata",hasht);
		}
		/// <summary>
		/// Sends six values. Totalnofields is an int, so an unset count goes as 0 while unset field
		/// names go as null.
		/// </summary>
		public DataTable Saveauctionfields()
		{
			Hashtable hasht=new Hashtable();
			Hashtable ht=new Hashtable();
			hasht.Add("@AucId" ,AuciD);
			hasht.Add("@Quantityfield" ,Quantityfield);
			hasht.Add("@Ratefield" ,Ratefield);
			hasht.Add("@Totalfield" ,Totalfield);
			hasht.Add("@Totalnofields" ,Totalnofields);
			hasht.Add("@Auctionfield" ,Auctionfield);
			Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("SPSaveprebidfields",hasht);
		}
		
	}
	
	
}
