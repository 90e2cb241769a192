/*
 * Holds the editable fields of an auction item as properties and turns them into named
 * stored-procedure parameters, building a new Hashtable on each call. A caller fills the
 * properties the chosen method needs, chiefly AuctionId, and then calls that method. The method
 * reads those properties at call time and returns the DataTable the data layer produces.
 * GetAuctionRegistered makes two calls: the first asks whether the auction is present, and the
 * answer picks which table name the second call reads from. UpdateAuctionItem sends most of the
 * item in one call, while GetPrsentCondition and GetPaymentType read no properties at all.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for BLAuctionItemUpdate
	/// </summary>
	public class BLAuctionItemUpdate
	{
		DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        /// <summary>
        /// GetAuctionRegistered, UpdateAuctionItem, GetPercentVal and gethideqtystatus run through
        /// this instance. Each of the other methods builds its own local Dataaccess on every call,
        /// and that local has the same name as the field above, so it hides the field inside those
        /// methods.
        /// </summary>
        DataLayer.Dataaccess objdataaccess = new DataLayer.Dataaccess(); 
		private DataSet dsAuctionItemDetails;
        private string charauctid;	
		private string strAuctionId;
		private string strItemName;
		private string strDescription;
		private string strItemUse;
		private char charAdditionalInfo;
		private string strManufacturer;
		private string strModelNumber;
		private string strManufactureYear;
		private char charphotos;
		private string strWarranty;
		private string strLocation;
		private string strSize;
		private string strWeight;
		private string strQuantity;
		private string strUnitOfMeasurement;		
		private int intConditionId;
		private char charSample;
		private char charOnsiteInspection;
		private char charClearTitle;
		private string strUnclearTitleDetails;
		private char charValued;
		private DateTime strValuationDate;
		private string strValuationAgency;
		private char charValuationPartner;
		private decimal decReservePrice;
		private decimal decOpeningPrice;
		private decimal decBidIncrement;
		private int intPaymentId;
		private string strTermsConditions;
		private string strSearchKeywords;
		private decimal decTransactionFee;
		private string strHSCode;
		private string strUNSPSC;
		private string strTransportShipping;
		private string strInsurance;
		private string strSpecialRequirements;
		private string strStandardPacking;
		private string strExportPacking;
		private decimal decTotalSDPayable;
		private char charContractStatus;
		private DateTime dtSDPaymentLastDate;
		private DateTime dtSDPaymentDate;
		private string strSDPaymentType;
		private string strSDPaymentDetails;
		private string strAnyOther;
		private decimal decAnyOtherAmount;
        private string strOnSiteInspectionDetails;
        private decimal dectaxamount;
        private int intTaxId;
        private string strtype;
        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }
        public string ItemName
        {
            get { return strItemName; }
            set { strItemName = value; }
        }
        public string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }
        public string ItemUse
        {
            get { return strItemUse; }
            set { strItemUse = value; }
        }
        public char AdditionalInfo
        {
            get { return charAdditionalInfo; }
            set { charAdditionalInfo = value; }
        }
        public string Manufacturer
        {
            get { return strManufacturer; }
            set { strManufacturer = value; }
        }
        public string ModelNumber
        {
            get { return strModelNumber; }
            set { strModelNumber = value; }
        }
        public string ManufactureYear
        {
            get { return strManufactureYear; }
            set { strManufactureYear = value; }
        }
        public char photos
        {
            get { return charphotos; }
            set { charphotos = value; }
        }
        public string Warranty
        {
            get { return strWarranty; }
            set { strWarranty = value; }
        }
        public string Location
        {
            get { return strLocation; }
            set { strLocation = value; }
        }
        public string Size
        {
            get { return strSize; }
            set { strSize = value; }
        }
        public string Weight
        {
            get { return strWeight; }
            set { strWeight = value; }
        }
        public string Quantity
        {
            get { return strQuantity; }
            set { strQuantity = value; }
        }
        public string UnitOfMeasurement
        {
            get { return strUnitOfMeasurement; }
            set { strUnitOfMeasurement = value; }
        }
        public int ConditionId
        {
            get { return intConditionId; }
            set { intConditionId = value; }
        }
        public char Sample
        {
            get { return charSample; }
            set { charSample = value; }
        }
        public char OnsiteInspection
        {
            get { return charOnsiteInspection; }
            set { charOnsiteInspection = value; }
        }
        public char ClearTitle
        {
            get { return charClearTitle; }
            set { charClearTitle = value; }
        }
        public string UnclearTitleDetails
        {
            get { return strUnclearTitleDetails; }
            set { strUnclearTitleDetails = value; }
        }
        public char Valued
        {
            get { return charValued; }
            set { charValued = value; }
        }
        public DateTime ValuationDate
        {
            get { return strValuationDate; }
            set { strValuationDate = value; }
        }
        public string ValuationAgency
        {
            get { return strValuationAgency; }
            set { strValuationAgency = value; }
        }
        public char ValuationPartner
        {
            get { return charValuationPartner; }
            set { charValuationPartner = value; }
        }
        public decimal ReservePrice
        {
            get { return decReservePrice; }
            set { decReservePrice = value; }
        }
        public decimal OpeningPrice
        {
            get { return decOpeningPrice; }
            set { decOpeningPrice = value; }
        }
        public decimal BidIncrement
        {
            get { return decBidIncrement; }
            set { decBidIncrement = value; }
        }
        public int PaymentId
        {
            get { return intPaymentId; }
            set { intPaymentId = value; }
        }
        public string TermsConditions
        {
            get { return strTermsConditions; }
            set { strTermsConditions = value; }
        }
        public string SearchKeywords
        {
            get { return strSearchKeywords; }
            set { strSearchKeywords = value; }
        }
        public decimal TransactionFee
        {
            get { return decTransactionFee; }
            set { decTransactionFee = value; }
        }
        public string HSCode
        {
            get { return strHSCode; }
            set { strHSCode = value; }
        }
        public string UNSPSC
        {
            get { return strUNSPSC; }
            set { strUNSPSC = value; }
        }
        public string TransportShipping
        {
            get { return strTransportShipping; }
            set { strTransportShipping = value; }
        }
        public string Insurance
        {
            get { return strInsurance; }
            set { strInsurance = value; }
        }
        public string SpecialRequirements
        {
            get { return strSpecialRequirements; }
            set { strSpecialRequirements = value; }
        }
        public string StandardPacking
        {
            get { return strStandardPacking; }
            set { strStandardPacking = value; }
        }
        public string ExportPacking
        {
            get { return strExportPacking; }
            set { strExportPacking = value; }
        }
        public string AnyOther
        {
            get { return strAnyOther; }
            set { strAnyOther = value; }
        }
        public decimal TotalSDPayable
        {
            get { return decTotalSDPayable; }
            set { decTotalSDPayable = value; }
        }
        public char ContractStatus
        {
            get { return charContractStatus; }
            set { charContractStatus = value; }
        }
        public DateTime SDPaymentType
        {
            get { return dtSDPaymentDate; }
            set { dtSDPaymentDate = value; }
        }
        public decimal AnyOtherAmount
        {
            get { return decAnyOtherAmount; }
            set { decAnyOtherAmount = value; }
        }
        public string OnSiteInspectionDetails
        {
            get { return strOnSiteInspectionDetails; }
            set { strOnSiteInspectionDetails = value; }
        }
        public string AuctId
        {
            get { return charauctid; }
            set { charauctid = value; }
        }
        public decimal TaxAmount
        {
            get { return dectaxamount; }
            set { dectaxamount = value; }
        }
        public int TaxId
        {
            get { return intTaxId; }
            set { intTaxId = value; }
        }
        public string Type
        {
            get { return strtype; }
            set { strtype = value; }
        }       
		/// <summary>
		/// Function for updating openinf price and bid decrement
		/// input RFQ ID,bid decrement
		/// </summary>
		/// <returns></returns>
		public DataTable UpdateOpeningAndIncrement()
		{			
			Hashtable parameters=new Hashtable();
			// This local hides the class field of the same name, so each call to this method works
			// through a fresh Dataaccess.
			DataLayer.Dataaccess	dataaccess = new DataLayer.Dataaccess();
			// AuctionId is sent here under the name @rfqid, and the increment goes out as
			// @biddecrement. The parameter names therefore differ from the property names and from
			// those used by UpdateAuctionItem.
			parameters.Add("@rfqid",this.AuctionId);
			parameters.Add("@biddecrement",this.BidIncrement);
			parameters.Add("@openingprice",this.OpeningPrice);
			return dataaccess.GetDatatableExecuteStoreProcedure("updatedutraopeningprice",parameters);
		}

		/// <summary>
		/// To Retrieve  Auction Details
		/// </summary>
		/// <returns></returns>
		public DataTable GetAuctionRegistered()
		{
			DataTable RFQDetails=new DataTable();
			Hashtable parameters=new Hashtable();

            // The same Hashtable is reused for the second call below, so @AuctionId reaches both
            // procedures and only @tablename is added afterwards.
            parameters.Add("@AuctionId", this.AuctionId);
            // Takes the first cell of the first result row as text and converts it to an int. An
            // empty result makes Rows[0] throw, and non-numeric text makes Convert.ToInt32 throw,
            // so neither case falls through to a branch.
            int count = Convert.ToInt32(objdataaccess.GetDatatableExecuteStoreProcedure("CheckAuctionPresent", parameters).Rows[0][0].ToString());

            // Zero or a negative count selects "tbfaauctempauction", and any positive count
            // selects "tbfaaucauction". For example, a count of 0 reads from the first table and a
            // count of 2 reads from the second.
            if (count <= 0)
            {
                // @tablename is added exactly once per branch. This matters because Hashtable.Add
                // throws on a key that is already present.
                parameters.Add("@tablename", "tbfaauctempauction");
                return objdataaccess.GetDatatableExecuteStoreProcedure("GetRegisteredAuction", parameters);
            }
            else
            {
                parameters.Add("@tablename", "tbfaaucauction");
                return objdataaccess.GetDatatableExecuteStoreProcedure("GetRegisteredAuction", parameters);
            }
		}

		/// <summary>
		/// Update Auction Item
		/// </summary>
		/// <returns></returns>
		public DataTable UpdateAuctionItem()		
		{
			// Each property maps to one parameter. A few names differ from their property:
			// ConditionId is sent as @Condition, PaymentId as @Payment, AuctionId as @aucId and
			// OnSiteInspectionDetails as @OnSiteDetails.
			Hashtable parameters=new Hashtable();
			parameters.Add("@aucId",this.AuctionId);
			parameters.Add("@ItemName",this.ItemName);
			parameters.Add("@Description",this.Description);
			parameters.Add("@ItemUse",this.ItemUse);
			// The char flags (AdditionalInfo, Sample, OnsiteInspection, ClearTitle, Valued,
			// ValuationPartner, photos) pass the exact char the caller set, and the procedure
			// receives them as they are.
			parameters.Add("@AdditionalInfo",this.AdditionalInfo);			
			parameters.Add("@Manufacturer",this.Manufacturer);
			parameters.Add("@ModelNumber",this.ModelNumber);
			parameters.Add("@ManufactureYear",this.ManufactureYear);
			parameters.Add("@Photos",this.photos);
			parameters.Add("@Warranty",this.Warranty);
			parameters.Add("@Location",this.Location);
			parameters.Add("@Size",this.Size);
			parameters.Add("@Weight",this.Weight);
			parameters.Add("@Quantity",this.Quantity);
			parameters.Add("@UnitOfMeasurement",this.UnitOfMeasurement);
			parameters.Add("@Condition",this.ConditionId);
			parameters.Add("@Sample",this.Sample);
			parameters.Add("@OnsiteInspection",this.OnsiteInspection);
			parameters.Add("@ClearTitle",this.ClearTitle);
			parameters.Add("@UnclearTitleDetails",this.UnclearTitleDetails);			
			parameters.Add("@Valued",this.Valued);			
			parameters.Add("@ValuationAgency",this.ValuationAgency);
			parameters.Add("@ValuationPartner",this.ValuationPartner);
			parameters.Add("@ReservePrice",this.ReservePrice);
			parameters.Add("@OpeningPrice",this.OpeningPrice);
			parameters.Add("@BidIncrement",this.BidIncrement);
			parameters.Add("@Payment",this.PaymentId);
			parameters.Add("@TermsConditions",this.TermsConditions);
			parameters.Add("@SearchKeywords",this.SearchKeywords);			
			parameters.Add("@HSCode",this.HSCode);
			parameters.Add("@UNSPSC",this.UNSPSC);
			parameters.Add("@TransportShipping",this.TransportShipping);
			parameters.Add("@Insurance",this.Insurance);			
			parameters.Add("@SpecialRequirements",this.SpecialRequirements);
			parameters.Add("@StandardPacking",this.StandardPacking);
			parameters.Add("@ExportPacking",this.ExportPacking);			
			parameters.Add("@AnyOther",this.AnyOther);
			parameters.Add("@AnyOtherAmount",this.AnyOtherAmount);
            parameters.Add("@OnSiteDetails", this.OnSiteInspectionDetails);
            

            // ValuationDate, TransactionFee, TotalSDPayable, ContractStatus and SDPaymentType are
            // not placed in the Hashtable. Setting those properties therefore has no effect on
            // this update.
            return objdataaccess.GetDatatableExecuteStoreProcedure("UpdateRegisteredAuction",parameters);
		}
		
		/// <summary>	
		/// To retrieve Condition
		/// </summary>
		/// <returns></returns>
		public DataTable GetPrsentCondition()
		{
			DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
			
			DataSet dsitem=new DataSet();
			// Uses the parameterless overload and keeps only the first result set. If the
			// procedure returns no result set, Tables[0] throws IndexOutOfRangeException.
			dsitem=dataaccess.GetDatasetExecuteStoreProcedure("GetPresentCondition");
			DataTable dtcondition = dsitem.Tables[0];
			
			return dtcondition;
		}

		public DataTable GetPaymentType()
		{
			DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
			
			DataSet dsitem=new DataSet();
			// The square brackets are T-SQL identifier quoting, so this calls the procedure named
			// GetPaymentType. As above, only the first returned table is handed back.
			dsitem=dataaccess.GetDatasetExecuteStoreProcedure("[GetPaymentType]");
			DataTable dtpayment = dsitem.Tables[0];
			
			return dtpayment;
		}

		public DataTable GetAuctionDocument()
		{
			DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
			Hashtable parameters=new Hashtable();
			// Only AuctionId is sent, under @aucId, the same key name UpdateAuctionItem uses.
			parameters.Add("@aucId",this.AuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionDocument",parameters);
		}

        public DataTable UpdateAuctionDocument()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            Hashtable parameters = new Hashtable();
            parameters.Add("@aucId", this.AuctionId);
            // The auction key and the Type property together identify what UpdateaucDocument acts
            // on. Both should be set before the call.
            parameters.Add("@type", this.Type);
            return dataaccess.GetDatatableExecuteStoreProcedure("UpdateaucDocument", parameters);
        }

		public DataTable InsertTax()
		{
			DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
			Hashtable parameters=new Hashtable();
			parameters.Add("@taxid",this.TaxId);
			// Reads AuctId rather than AuctionId, so callers must set AuctId, TaxId and TaxAmount
			// for this insert.
			parameters.Add("@auctid",this.AuctId);
			parameters.Add("@taxamount",this.TaxAmount);
			return dataaccess.GetDatatableExecuteStoreProcedure("InsertTax",parameters);
		}
         
        public DataTable GetPercentVal()
        {
            try
            {
                DataTable dtItems = new DataTable();
                Hashtable parameters = new Hashtable();

                // Reads the backing field directly, which holds the same value the AuctionId
                // property returns.
                parameters.Add("@AuctionId",strAuctionId);
     
                dtItems = objdataaccess.GetDatatableExecuteStoreProcedure("spGetPercentVal", parameters);                     
              
                return dtItems;

            }
            catch (Exception)
            {

                // A bare throw rethrows the original exception with its stack trace. This
                // try/catch therefore leaves the method's behaviour the same as having none.
                throw;
            }
        }

        public DataTable gethideqtystatus()
        {
            try
            {
                DataTable dtItems = new DataTable();
                Hashtable parameters = new Hashtable();

                // Same pattern as GetPercentVal: the auction key goes in as @AuctionId and the
                // table comes back unchanged, with errors rethrown as they are.
                parameters.Add("@AuctionId", strAuctionId);

                dtItems = objdataaccess.GetDatatableExecuteStoreProcedure("gethideqtystatus", parameters);

                return dtItems;

            }
            catch (Exception)
            {

                throw;
            }
        } 
	}
}
