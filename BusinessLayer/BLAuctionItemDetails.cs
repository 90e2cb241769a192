/*
 * Holds the fields of one auction item as settable properties and turns them into named
 * stored-procedure parameters for the data layer. A caller fills the properties, then calls
 * AuctionItemUpload to insert a new auction or UpdateAuctionItem to change a registered one.
 * InsertTax, InsertPercentval, InsertDocument and InsertFldHeaderAndFarmula add further rows keyed
 * on AuctId. Each of these methods builds a fresh Hashtable of '@'-prefixed names to values and
 * hands it to DataLayer.Dataaccess with a procedure name, so the only state kept between calls is
 * in the properties themselves. The Get methods take no input and return the rows of a
 * parameterless lookup procedure, and the upload and update methods read MemberId from the current
 * ASP.NET session.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient; 
using System.Collections;

namespace BusinessLayer
{
    public class BLAuctionItemDetails
    {
        /// <summary>
        /// One data-access instance, created with the object, serves the upload, update and insert
        /// methods; the lookup methods create their own instance per call instead, so the two
        /// groups share nothing.
        /// </summary>
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private DataSet dsAuctionItemDetails;
        /// <summary>
        /// charauctid holds a string despite its prefix and backs AuctId, while strAuctionId backs
        /// AuctionId; they are two separate values, and setting one leaves the other untouched.
        /// </summary>
        private string startdatestrstring, strEventId, strPurchasingGroupId, charauctid, strAuctionId;
        private int intAccountCd, intAuctionTypeId;
        /// <summary>
        /// Despite the str prefix these are DateTime fields; if never set they hold
        /// DateTime.MinValue.
        /// </summary>
        private DateTime strStartTime, strEndTime;
        private string strItemName, strrfqdescription, strDescription, strItemUse;
        /// <summary>
        /// Char flags left unset hold '\0', and that character is what gets sent to the procedures.
        /// </summary>
        private char charAdditionalInfo;
        private string strManufacturer, strModelNumber, strManufactureYear;
        private char charphotos;
        private string strWarranty, strLocation, strSize, strWeight, strQuantity, strUnitOfMeasurement;
        private int intConditionId;
        private char charSample, charOnsiteInspection, charClearTitle;
        private string strUnclearTitleDetails;
        private char charValued;
        private DateTime strValuationDate;
        private string strValuationAgency;
        private char charValuationPartner;
        private decimal decReservePrice, decOpeningPrice, decBidIncrement;
        private int intPaymentId;
        private string strTermsConditions, strSearchKeywords;
        private decimal decEMD, decTransactionFee;
        private string strHSCode;
        private int intCatCd, inttimedist;
        private DateTime dtBuyerRegCutOffDate, dtForumCutOffDate, dtPreBidCutOffTime;
        private string strUNSPSC;
        private string strTransportShipping, strInsurance, strSpecialRequirements, strStandardPacking, strExportPacking;
        private decimal decTotalSDPayable, decSDReceived;
        private char charContractStatus;
        private DateTime dtSDPaymentLastDate, dtSDPaymentDate;
        private string strSDPaymentType, strSDPaymentDetails;
        private DateTime dtContractSignedDate;
        private string strIERepresentative;
        private char charHotDeals;
        private string strAnyOther;
        private decimal decAnyOtherAmount;
        private char charDeleted;
        private string strOnSiteInspectionDetails;
        private char charOverRideBid;
        private DateTime dtSellerUploadDate, dtAuctionOnlineDate;
        private decimal dectaxamount;
        private int intTaxId, intauctioncnt;
        private string strThisMonth;
        private string strValueType;
        private string strTableName;
        private string strdocType;
        public DateTime validitydate;
        public string brand;
         
        /// <summary>
        /// Runs the parameterless GetCurrency procedure and returns its first result table, typed
        /// as object, so callers must cast it to DataTable to reach the rows. If the procedure
        /// yields no result set, Tables[0] throws IndexOutOfRangeException.
        /// </summary>
        public object GetCurrencyType()
        {
             DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
             DataSet dsgetcurr = new DataSet();

                 return daadapter.GetDatasetExecuteStoreProcedure("GetCurrency").Tables[0];
               
                     
        }

       
        public string Doctype
        {
            get { return strdocType; }
            set { strdocType = value; }
        }
        public string TableName
        {

            get { return strTableName; }
            set { strTableName = value; }
        }

        /// <summary>
        /// Sent only by AuctionItemUpload.
        /// </summary>
        public string PurchasingGroupId
        {
            get { return strPurchasingGroupId; }
            set { strPurchasingGroupId = value; }
        }
        public int timedist
        {
            get { return inttimedist; }
            set { inttimedist = value; }
        }
        public int auctioncnt
        {
            get { return intauctioncnt; }
            set { intauctioncnt = value; }
        }

        /// <summary>
        /// Sent only by AuctionItemUpload.
        /// </summary>
        public string EventId
        {
            get { return strEventId; }
            set { strEventId = value; }
        }
      

        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }
        public int AccountCd
        {
            get { return intAccountCd; }
            set { intAccountCd = value; }
        }

        public int AuctionTypeId
        {
            get { return intAuctionTypeId; }
            set { intAuctionTypeId = value; }
        }

        public DateTime StartTime
        {
            get { return strStartTime; }
            set { strStartTime = value; }
        }

        public DateTime EndTime
        {
            get { return strEndTime; }
            set { strEndTime = value; }
        }

        public string ItemName
        {
            get { return strItemName; }
            set { strItemName = value; }
        }
        public string startdatestr
        {
            get { return startdatestrstring; }
            set { startdatestrstring = value; }
        }
        public string rfqdescription
        {
            get{return strrfqdescription; }
            set{strrfqdescription = value;}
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

        /// <summary>
        /// Sent with UnclearTitleDetails by both methods; nothing here checks one against the
        /// other.
        /// </summary>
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

        /// <summary>
        /// Reserve, opening price and increment are decimals that default to 0 and are sent as-is;
        /// no ordering between them is enforced here.
        /// </summary>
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

        public decimal EMD
        {

            get { return decEMD; }
            set { decEMD = value; }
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

        public int CatCd
        {
            get { return intCatCd; }
            set { intCatCd = value; }
        }
       
        public DateTime BuyerRegCutOffDate
        {
            get { return dtBuyerRegCutOffDate; }
            set { dtBuyerRegCutOffDate = value; }
        }

        public DateTime ForumCutOffDate
        {
            get { return dtForumCutOffDate; }
            set { dtForumCutOffDate = value; }
        }

        /// <summary>
        /// Of the cut-off dates this is the only one both methods send.
        /// </summary>
        public DateTime PreBidCutOffTime
        {
            get { return dtPreBidCutOffTime; }
            set { dtPreBidCutOffTime = value; }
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

        /// <summary>
        /// Free text that travels with AnyOtherAmount; both are sent by the insert and the update.
        /// </summary>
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
        public decimal SDReceived
        {
            get { return decSDReceived; }
            set { decSDReceived = value; }
        }
        public char ContractStatus
        {
            get { return charContractStatus; }
            set { charContractStatus = value; }
        }
        public DateTime SDPaymentLastDate
        {
            get { return dtSDPaymentLastDate; }
            set { dtSDPaymentLastDate = value; }
        }
        public DateTime SDPaymentDate
        {
            get { return dtSDPaymentDate; }
            set { dtSDPaymentDate = value; }
        }
        public DateTime SDPaymentType
        {
            get { return dtSDPaymentDate; }
            set { dtSDPaymentDate = value; }
        }
        public DateTime ContractSignedDate
        {
            get { return dtContractSignedDate; }
            set { dtContractSignedDate = value; }
        }
        public string IERepresentative
        {
            get { return strIERepresentative; }
            set { strIERepresentative = value; }
        }
        public char HotDeals
        {
            get { return charHotDeals; }
            set { charHotDeals = value; }
        }
        public decimal AnyOtherAmount
        {
            get { return decAnyOtherAmount; }
            set { decAnyOtherAmount = value; }
        }
        public char Deleted
        {
            get { return charDeleted; }
            set { charDeleted = value; }
        }
        public string OnSiteInspectionDetails
        {
            get { return strOnSiteInspectionDetails; }
            set { strOnSiteInspectionDetails = value; }
        }
        public char OverRideBid
        {
            get { return charOverRideBid; }
            set { charOverRideBid = value; }
        }
        public DateTime SellerUploadDate
        {
            get { return dtSellerUploadDate; }
            set { dtSellerUploadDate = value; }
        }
        public DateTime AuctionOnlineDate
        {
            get { return dtAuctionOnlineDate; }
            set { dtAuctionOnlineDate = value; }
        }
        /// <summary>
        /// Key for InsertTax, InsertPercentval, InsertDocument and InsertFldHeaderAndFarmula. No
        /// method here assigns it, so the caller must set it before any of those calls.
        /// </summary>
        public string AuctId
        {
            get { return charauctid; }
            set { charauctid = value; }
        }
        public Decimal TaxAmount
        {
            get { return dectaxamount; }
            set { dectaxamount = value; }
        }
        /// <summary>
        /// Paired with TaxAmount; both are read at call time by InsertTax.
        /// </summary>
        public int TaxId
        {
            get { return intTaxId; }
            set { intTaxId = value; }
        }
        public string ThisMonth
        {
            get { return strThisMonth; }
            set { strThisMonth = value; }
        }
        /// <summary>
        /// Sent with AuctId to InsertPercentVal.
        /// </summary>
        public string ValueType
        {
            get { return strValueType; }
            set { strValueType = value; }
        }

    
        /// <summary>
        /// Builds the full insert parameter set from the properties, the brand field and the Dutch,
        /// currency, RFQ and duration auto-properties, then runs InsertAuctionDetails and returns
        /// whatever table it produces. Keys must be unique, because Hashtable.Add throws
        /// ArgumentException on a duplicate before the database is reached. Hashtable keeps no
        /// insertion order, so the grouping of the Add calls only aids reading.
        /// </summary>
        public DataTable AuctionItemUpload()
        {
            Hashtable htInputParameters = new Hashtable();
            Hashtable htOutputParameters = new Hashtable();


            htInputParameters.Add("@tablename", TableName);
            // If the session has no MemberId, ToString on null throws NullReferenceException; a
            // non-numeric value makes Convert.ToInt32 throw FormatException. Outside a request
            // HttpContext.Current itself is null, so the method needs a live request.
            htInputParameters.Add("@memberid", Convert.ToInt32(HttpContext.Current.Session["MemberId"].ToString()));
            htInputParameters.Add("@AuctionType", AuctionTypeId);
            htInputParameters.Add("@PurchasingGroupId", PurchasingGroupId);
            htInputParameters.Add("@EventId", EventId);
            // The insert sends the caller-formatted string, not the StartTime DateTime the update
            // uses.
            htInputParameters.Add("@StartTimestr", startdatestr);
            htInputParameters.Add("@ItemName", ItemName);

            htInputParameters.Add("@Description", Description);
            htInputParameters.Add("@ItemUse", ItemUse);

            htInputParameters.Add("@AdditionalInfo", AdditionalInfo);

            htInputParameters.Add("@Manufacturer", Manufacturer);
            htInputParameters.Add("@ModelNumber", ModelNumber);
            htInputParameters.Add("@ManufactureYear", ManufactureYear);

            htInputParameters.Add("@Photos", photos);

            htInputParameters.Add("@Warranty", Warranty);
            htInputParameters.Add("@Location", Location);
            htInputParameters.Add("@Size", Size);
            htInputParameters.Add("@Weight", Weight);
            htInputParameters.Add("@Quantity", Quantity);
            htInputParameters.Add("@UnitOfMeasurement", UnitOfMeasurement);
            htInputParameters.Add("@brand", brand);
            // The ConditionId property is sent under the shorter key @Condition.
            htInputParameters.Add("@Condition", ConditionId);

            htInputParameters.Add("@Sample", Sample);
            htInputParameters.Add("@OnsiteInspection", OnsiteInspection);
            htInputParameters.Add("@ClearTitle", ClearTitle);
            htInputParameters.Add("@UnclearTitleDetails", UnclearTitleDetails);

            htInputParameters.Add("@Valued", Valued);
            htInputParameters.Add("@ValuationAgency", ValuationAgency);
            htInputParameters.Add("@ValuationPartner", ValuationPartner);

            htInputParameters.Add("@ReservePrice", ReservePrice);
            htInputParameters.Add("@OpeningPrice", OpeningPrice);
            htInputParameters.Add("@BidIncrement", BidIncrement);
            // These Dutch parameters are sent on every insert whatever DutchFlag holds; unset, the
            // numbers go as 0 and the flag as '\0'.
            htInputParameters.Add("@TimeDistForDutch",TimeDistForDutch);
            htInputParameters.Add("@DutchFlag", DutchFlag);
            htInputParameters.Add("@ReservePriceForDutch", ReservePriceForDutch);
            htInputParameters.Add("@OpeningPriceForDutch", OpeningPriceForDutch);
            htInputParameters.Add("@BidDicrementForDutch", BidIncrementForDutch);
            htInputParameters.Add("@BestOn", BestOn);
            // CurrencyId, RFQId and Duration are strings and pass through without conversion.
            htInputParameters.Add("@CurrencyId", CurrencyId);
            htInputParameters.Add("@Payment", PaymentId);
            htInputParameters.Add("@TermsConditions", TermsConditions);
            htInputParameters.Add("@SearchKeywords", SearchKeywords);
            htInputParameters.Add("@EMD", EMD);
            htInputParameters.Add("@TransactionFee", TransactionFee);
            htInputParameters.Add("@HSCode", HSCode);
            // Unlike UpdateAuctionItem, this insert does not send ValuationDate, the registration and
            // forum cut-off dates or SDPaymentDate; of the cut-offs only the prebid one is stored.
            htInputParameters.Add("@PreBidCutOffTime", PreBidCutOffTime);
            htInputParameters.Add("@Category", CatCd);
          
            htInputParameters.Add("@UNSPSC", UNSPSC);
            htInputParameters.Add("@TransportShipping", TransportShipping);
            htInputParameters.Add("@Insurance", Insurance);
            htInputParameters.Add("@SpecialRequirements", SpecialRequirements);
            htInputParameters.Add("@StandardPacking", StandardPacking);
            htInputParameters.Add("@ExportPacking", ExportPacking);
            htInputParameters.Add("@AnyOther", AnyOther);
            htInputParameters.Add("@AnyOtherAmount", AnyOtherAmount);
            htInputParameters.Add("@OnSiteDetails", OnSiteInspectionDetails);
            htInputParameters.Add("@thisMonth", ThisMonth);
            htInputParameters.Add("@RFQIds",RFQId);
            htInputParameters.Add("@Duration", Duration);
            htInputParameters.Add("@rfqdescription",rfqdescription);
            // timedist and auctioncnt are plain ints, so if unset they are sent as 0.
            htInputParameters.Add("@TimeDist", timedist);
            htInputParameters.Add("@auctioncnt", auctioncnt);
            // Runs through the shared dataaccess instance; any exception from the data layer
            // reaches the caller, since nothing here catches it.
            return dataaccess.GetDatatableExecuteStoreProcedure("InsertAuctionDetails", htInputParameters);
               
        }

        /// <summary>
        /// Sends AuctId, TaxAmount and TaxId to InsertTax and returns nothing. The values are read
        /// at call time, so one object can be reused by changing TaxAmount and TaxId between calls.
        /// </summary>
        public void InsertTax()
        {
            Hashtable htInputParameters = new Hashtable();
            htInputParameters.Add("@auctid", AuctId);
            htInputParameters.Add("@taxamount", TaxAmount);
            htInputParameters.Add("@taxid", TaxId);
            dataaccess.ExecuteStoreProcedure("InsertTax", htInputParameters);
        }

        /// <summary>
        /// Sends AuctId and ValueType to InsertPercentVal; there is no result to check, and
        /// failures surface only as exceptions from the data layer.
        /// </summary>
        public void InsertPercentval()
        {
            Hashtable htInputParameters = new Hashtable();
            htInputParameters.Add("@auctionId", AuctId);
            htInputParameters.Add("@valuetype", ValueType);
            dataaccess.ExecuteStoreProcedure("InsertPercentVal", htInputParameters);
        }

        /// <summary>
        /// Returns the first result table of GetFeatureAuctionType; Tables[0] throws
        /// IndexOutOfRangeException if the procedure yields no result set.
        /// </summary>
        public DataTable GetFeatureAuctionType()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            DataSet dsfauctiontype = new DataSet();

            return daadapter.GetDatasetExecuteStoreProcedure("GetFeatureAuctionType").Tables[0];
        }

        /// <summary>
        /// Returns the first result table of GetAuctionType, with the same Tables[0] rule as the
        /// other dataset lookups.
        /// </summary>
        public DataTable GetAuctionType()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            DataSet dsauctiontype = new DataSet();
           
            return daadapter.GetDatasetExecuteStoreProcedure("GetAuctionType").Tables[0]; 

        }

        /// <summary>
        /// Unlike the other lookups this calls the DataTable variant directly; the empty table
        /// created first is simply replaced by the one the data layer returns.
        /// </summary>
        public DataTable GetTaxTypes()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();

            DataTable dtTaxTypes = new DataTable();
            dtTaxTypes = daadapter.GetDatatableExecuteStoreProcedure("GetTaxTypes");
            return dtTaxTypes;
        }

        /// <summary>
        /// Returns the first result table of GetPresentCondition; the method name spelling differs
        /// from the procedure name.
        /// </summary>
        public DataTable GetPrsentCondition()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            DataSet dspresentingcondition = new DataSet();

            return daadapter.GetDatasetExecuteStoreProcedure("GetPresentCondition").Tables[0]; 
        }

        /// <summary>
        /// The square brackets are SQL Server identifier quoting, so this names the same procedure
        /// as GetPaymentType without them.
        /// </summary>
        public DataTable GetPaymentType()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            DataSet dspaymentType = new DataSet();
       
                return daadapter.GetDatasetExecuteStoreProcedure("[GetPaymentType]").Tables[0];
            
           
            
        }

        /// <summary>
        /// Runs GetUseAuctionTable, whose name differs from the method's, and returns its table
        /// unchanged.
        /// </summary>
        public DataTable GetUpdateAuctionTable()
        {

            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            
            DataTable dtdetails = new DataTable();

                dtdetails = daadapter.GetDatatableExecuteStoreProcedure("GetUseAuctionTable");

            return dtdetails;
        }

        /// <summary>
        /// Sends AuctId and Doctype to InsertaucDocument; both must be set first, because nothing
        /// here checks them.
        /// </summary>
        public void InsertDocument()
        {
            Hashtable htInputParameters = new Hashtable();

            htInputParameters.Add("@aucId", AuctId);

            htInputParameters.Add("@type", Doctype);

            dataaccess.ExecuteStoreProcedure("InsertaucDocument", htInputParameters);

        }

        /// <summary>
        /// Runs UpdateRegisteredAuction with a narrower set than the insert. It adds the DateTime
        /// StartTime, ValuationDate, SDPaymentDate and all three cut-off dates. It leaves out
        /// TableName, PurchasingGroupId, EventId, brand, the Dutch, currency, RFQ and duration
        /// values, timedist and auctioncnt. It returns whatever table the procedure produces.
        /// </summary>
        public DataTable UpdateAuctionItem()
        {
            Hashtable htInputParameters = new Hashtable();

            // The auction id is read from AuctionId and the member id from the current session,
            // as in AuctionItemUpload.
            htInputParameters.Add("@aucId", AuctionId);

            htInputParameters.Add("@memberid", Convert.ToInt32(HttpContext.Current.Session["MemberId"].ToString()));

            htInputParameters.Add("@AuctionType", AuctionTypeId);

            // A DateTime here, whereas the insert sends the startdatestr string as @StartTimestr.
            htInputParameters.Add("@StartTime", StartTime);
            htInputParameters.Add("@ItemName", ItemName);

            htInputParameters.Add("@Description", Description);
            htInputParameters.Add("@ItemUse", ItemUse);

            htInputParameters.Add("@AdditionalInfo", AdditionalInfo);

            htInputParameters.Add("@Manufacturer", Manufacturer);
            htInputParameters.Add("@ModelNumber", ModelNumber);
            htInputParameters.Add("@ManufactureYear", ManufactureYear);

            htInputParameters.Add("@Photos", photos);

            htInputParameters.Add("@Warranty", Warranty);
            htInputParameters.Add("@Location", Location);
            htInputParameters.Add("@Size", Size);
            htInputParameters.Add("@Weight", Weight);
            htInputParameters.Add("@Quantity", Quantity);
            htInputParameters.Add("@UnitOfMeasurement", UnitOfMeasurement);
            htInputParameters.Add("@Condition", ConditionId);

            htInputParameters.Add("@Sample", Sample);
            htInputParameters.Add("@OnsiteInspection", OnsiteInspection);
            htInputParameters.Add("@ClearTitle", ClearTitle);
            htInputParameters.Add("@UnclearTitleDetails", UnclearTitleDetails);

            htInputParameters.Add("@Valued", Valued);
            htInputParameters.Add("@ValuationDate", ValuationDate);
            htInputParameters.Add("@ValuationAgency", ValuationAgency);
            htInputParameters.Add("@ValuationPartner", ValuationPartner);

            htInputParameters.Add("@ReservePrice", ReservePrice);
            htInputParameters.Add("@OpeningPrice", OpeningPrice);
            htInputParameters.Add("@BidIncrement", BidIncrement);

            htInputParameters.Add("@Payment", PaymentId);

            htInputParameters.Add("@TermsConditions", TermsConditions);
            htInputParameters.Add("@SearchKeywords", SearchKeywords);

            htInputParameters.Add("@EMD", EMD);
            htInputParameters.Add("@TransactionFee", TransactionFee);

            htInputParameters.Add("@HSCode", HSCode);
            htInputParameters.Add("@Category", CatCd);
          
            htInputParameters.Add("@SDPaymentDate", SDPaymentDate);

            // Both cut-off dates go as DateTime.MinValue when the caller has not set them.
            htInputParameters.Add("@BuyerRegCutOffDate", BuyerRegCutOffDate);
            htInputParameters.Add("@ForumCutOffDate", ForumCutOffDate);
            htInputParameters.Add("@PreBidCutOffTime", PreBidCutOffTime);

            htInputParameters.Add("@UNSPSC", UNSPSC);
            htInputParameters.Add("@TransportShipping", TransportShipping);
            htInputParameters.Add("@Insurance", Insurance);
            htInputParameters.Add("@SpecialRequirements", SpecialRequirements);
            htInputParameters.Add("@StandardPacking", StandardPacking);
            htInputParameters.Add("@ExportPacking", ExportPacking);
            htInputParameters.Add("@AnyOther", AnyOther);
            htInputParameters.Add("@AnyOtherAmount", AnyOtherAmount);
            htInputParameters.Add("@OnSiteDetails", OnSiteInspectionDetails);
            htInputParameters.Add("@thisMonth", ThisMonth);

            // Uses the same shared dataaccess instance as the insert.
            return dataaccess.GetDatatableExecuteStoreProcedure("UpdateRegisteredAuction", htInputParameters);


        }

        /// <summary>
        /// Fld, Header, Enabledx and Farmula exist only to feed InsertFldHeaderAndFarmula.
        /// </summary>
        public string Fld { get; set; }

        public string Header { get; set; }

        public string Enabledx { get; set; }

        public string Farmula { get; set; }
        /// <summary>
        /// The Dutch settings are auto-properties read only by AuctionItemUpload; DutchFlag
        /// defaults to '\0' and the decimals to 0.
        /// </summary>
        public char  DutchFlag { get; set; }
        public decimal ReservePriceForDutch { get; set; }
        public decimal OpeningPriceForDutch { get; set; }
        public decimal BidIncrementForDutch { get; set; }
        /// <summary>
        /// An int, so an unset value is sent as 0.
        /// </summary>
        public int TimeDistForDutch { get; set; }
        public string BestOn { get; set; }
        public string CurrencyId { get; set; }
        public string RFQId { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// Sends AuctId with the field, header, enabled and formula strings to
        /// InsertFldHeaderAndFarmula and returns its table; each call carries one set of these
        /// values.
        /// </summary>
        public DataTable InsertFldHeaderAndFarmula()
        {
            Hashtable htInputParameters = new Hashtable();
            Hashtable htOutputParameters = new Hashtable();


            htInputParameters.Add("@AuctId", AuctId);

            htInputParameters.Add("@Fld", Fld);

            htInputParameters.Add("@Header", Header);

            htInputParameters.Add("@Enabledx", Enabledx);

            // The Farmula property is sent under the key @Formula.
            htInputParameters.Add("@Formula", Farmula);

            return dataaccess.GetDatatableExecuteStoreProcedure("InsertFldHeaderAndFarmula", htInputParameters);


        }
        /// <summary>
        /// Runs the parameterless GteRfqId procedure and returns the first column of the first row
        /// as text. Zero rows make Rows[0] throw IndexOutOfRangeException, and a DBNull cell comes
        /// back as an empty string through DBNull.ToString.
        /// </summary>
        public string GteRfqId()
        {
            DataLayer.Dataaccess daadapter = new DataLayer.Dataaccess();
            var data = new DataTable();
            data = daadapter.GetDatatableExecuteStoreProcedure("GteRfqId");
            return data.Rows[0][0].ToString();
        }
        

    }
}
