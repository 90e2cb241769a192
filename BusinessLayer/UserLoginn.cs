/*
 * Runs the login, password, OTP, IP-tracking, admin-audit and buyer/RFQ/auction-invoice
 * operations, each as a single stored-procedure call through a Dataaccess object. A caller first
 * sets the public properties, then calls a method. Most methods copy the properties they need into
 * a fresh Hashtable of @-prefixed parameter names, create a new Dataaccess, run one named
 * procedure and return its DataTable, DataSet or a status string. One instance therefore carries
 * input from its setters into the calls. A few methods also write back into the instance (Email,
 * Companyname, dsLogin) or into the ASP.NET session (the three login checks). Error handling
 * differs by method: some return null, some return the exception text, some rethrow, some drop the
 * exception, and the rest let it propagate.
 */
using System;
using DataLayer;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
namespace BusinessLayer
{
    public class UserLoginn
    {
        /// <summary>
        /// Shared result holder: every method that calls GetDatasetExecuteStoreProcedure assigns
        /// its DataSet here, so after any call it holds the most recent result and nothing earlier.
        /// </summary>
        DataSet dsLogin;
        int compareString;
        bool ValidPassword;
        string strUserName, strPassword, strNewPassword, strbroserver, stros,strIeloginname,strPurchasingGroupId;
        int intMemberid = 0;
        string strautopass;
        string strEmail;
        string stripaddress;
        string strMacAddress;
        string strPageflag;
        string strFlag;
        string strPagefrom;
        string strAuctionidFrom;
        string strAuctionidTo;
        string strAdminId;
        string strAdminIpaddress;
        string strbrowsertype;
        string strrfqid = string.Empty;
        int intMonthid;
        public string logoutstatus;
        //Member OTP Details
        string strauthenticationkey;
        string strmobieno;
        string strotopval;

        DateTime strotpdate;
        string stronoffflag;
        int intsrno = 0;
        string strgst;
        string strlocation;
        string strprnnu;
        string strpricestatus;
        string strpreranegprice;
        string strradecision;
        string strsynisechr;
        string strpoapproval;
        string strstatus;
        int intBuyeridint;
        string strdept;
        string strcostcenter;
        string strqty;
        int intNuNewBidder;
        string strcentrallocal;
        string decpostra;
        string strpercentage;
        int intcatid;
        int intYearid;
        string strllp;
        int intbuyerid;
        string strtenure;
        string strAction;
        string streventid;
        string strSupplierid;
        /// <summary>
        /// The five decimal cost fields default to 0, so inserttotalcb sends 0 for any amount the
        /// caller did not set.
        /// </summary>
        decimal strbasic;
        decimal strfreight;
        decimal stranyothercast;
        decimal strtotallanded;
        decimal strlandednet;
        string strSiteFlag;
        string decsbp;
        string decremark;
        string strround;
        string strinvoice;
        string strcname;
        /// <summary>
        /// Filled by ChangeBuyerSellerPasswordNEW from the Icname column after a successful change;
        /// empty when that column is NULL.
        /// </summary>
        public string Companyname
        {
            get
            {
                return this.strcname;
            }
            set
            {
                this.strcname = value;
            }
        }
        public string Invoice
        {
            get
            {
                return this.strinvoice;
            }
            set
            {
                this.strinvoice = value;
            }
        }
        public string SiteFlag
        {
            get
            {
                return this.strSiteFlag;
            }
            set
            {
                this.strSiteFlag = value;
            }
        }
        public string REMARK
        {
            get
            {
                return this.decremark;
            }
            set
            {
                this.decremark = value;
            }
        }
        public string SBP
        {
            get
            {
                return this.decsbp;
            }
            set
            {
                this.decsbp = value;
            }
        }
        /// <summary>
        /// basic, freight, anyothercast, totallanded and landednet are the amounts inserttotalcb
        /// writes for one auction and supplier.
        /// </summary>
        public decimal basic
        {
            get
            {
                return this.strbasic;
            }
            set
            {
                this.strbasic = value;
            }
        }
        public decimal freight
        {
            get
            {
                return this.strfreight;
            }
            set
            {
                this.strfreight = value;
            }
        }
        public decimal anyothercast
        {
            get
            {
                return this.stranyothercast;
            }
            set
            {
                this.stranyothercast = value;
            }
        }
        public decimal totallanded
        {
            get
            {
                return this.strtotallanded;
            }
            set
            {
                this.strtotallanded = value;
            }
        }
        public decimal landednet
        {
            get
            {
                return this.strlandednet;
            }
            set
            {
                this.strlandednet = value;
            }
        }
        /// <summary>
        /// Paired with AuctionidFrom in inserttotalcb and getstatus to pick out one supplier's cost
        /// row.
        /// </summary>
        public string Supplierid
        {
            get
            {
                return this.strSupplierid;
            }
            set
            {
                this.strSupplierid = value;
            }
        }
        public string round
        {
            get
            {
                return this.strround;
            }
            set
            {
                this.strround = value;
            }
        }
        /// <summary>
        /// Takes the RFQ id as an argument rather than from the rfqid property. Any exception
        /// becomes a null return, so callers must test for null before reading rows.
        /// </summary>
        public DataTable GetRFQCountininvoice(string rfqid)
        {
            try
            {
                Dataaccess obj = new Dataaccess();
                Hashtable ht = new Hashtable();
                ht.Add("@rfqid", rfqid);
                return obj.GetDatatableExecuteStoreProcedure("getrfqinvoicecount", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Changes a buyer or seller password through ChangeUserPassword, sending Password as the
        /// old value, NewPassword, UserName and SiteFlag. It returns the text "true" when the first
        /// result table has a row. It returns "No such user exists." when there is no table or no
        /// row, and the exception message when anything throws. On success it also sets Email and
        /// Companyname on this instance, so a caller can read them right after a "true" result, for
        /// example to send a notice.
        /// </summary>
        public string ChangeBuyerSellerPasswordNEW()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                dsLogin = new DataSet();
                Hashtable ht = new Hashtable();
                ht.Add("@OldPassword", Password);

                ht.Add("@NewPassword", NewPassword);

                ht.Add("@Username", UserName);
                ht.Add("@SiteFlag", SiteFlag);
                dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("ChangeUserPassword", ht);
                // The table-count test comes first so that Tables[0] is never indexed on an empty
                // DataSet. Without it, that case would throw and reach the caller as an exception
                // message instead of the no-user text.
                if (dsLogin.Tables.Count > 0)
                {
                    if (dsLogin.Tables[0].Rows.Count > 0)
                    {
                        // A NULL EmailAddress or Icname becomes an empty string, so the properties
                        // are never left holding DBNull text.
                        Email = dsLogin.Tables[0].Rows[0]["EmailAddress"] != DBNull.Value ? dsLogin.Tables[0].Rows[0]["EmailAddress"].ToString() : string.Empty;
                        Companyname = dsLogin.Tables[0].Rows[0]["Icname"] != DBNull.Value ? dsLogin.Tables[0].Rows[0]["Icname"].ToString() : string.Empty;
                        return "true";
                    }
                    else
                        return "No such user exists.";
                }
                else
                    return "No such user exists.";
            }
            catch (Exception ex) { return ex.Message; }
        }
        /// <summary>
        /// Writes one cost breakup for auction AuctionidFrom and supplier Supplierid through
        /// detailcostbreaup. It uses ExecuteStoreProcedure, so no result comes back. It has no try
        /// block, so any failure propagates to the caller.
        /// </summary>
        public void inserttotalcb()
        {
            Dataaccess objDataaccess = new Dataaccess();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", AuctionidFrom);
            ht.Add("@supplierid", Supplierid);
            ht.Add("@basic", basic);
            ht.Add("@freight", freight);
            ht.Add("@anyothercost", anyothercast);
            // Here gst must hold a number as text. Convert.ToDecimal turns "18.50" into 18.50 and
            // null into 0, but throws FormatException on non-numeric text such as a GST
            // registration number stored in the same property.
            ht.Add("@gstamount", Convert.ToDecimal(gst));
            ht.Add("@totallanded", totallanded);
            ht.Add("@landednet", landednet);
            objDataaccess.ExecuteStoreProcedure("detailcostbreaup", ht);
        }
        /// <summary>
        /// Reads the opening price for the auction held in AuctionidFrom.
        /// </summary>
        public DataTable getop()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", AuctionidFrom);
           
            return objDataaccess.GetDatatableExecuteStoreProcedure("GetAuctionOpeningPrice", ht);
        }
        public DataTable getdescpauc()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@AuctionId", AuctionidFrom);
            return objDataaccess.GetDatatableExecuteStoreProcedure("GetAuctdesp", ht);
        }
        /// <summary>
        /// Needs both AuctionidFrom and Supplierid set; returns the cost-breakup rows Getcbwithauc
        /// finds for that pair.
        /// </summary>
        public DataTable getstatus()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@auctionid", AuctionidFrom);
            ht.Add("@supplierid", Supplierid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("Getcbwithauc", ht);
        }
        /// <summary>
        /// Read by GetRfqidsbyeventid, InsertroundSet and geteventroundalldata.
        /// </summary>
        public string eventid
        {
            get
            {
                return this.streventid;
            }
            set
            {
                this.streventid = value;
            }
        }
        public string Action
        {
            get
            {
                return this.strAction;
            }
            set
            {
                this.strAction = value;
            }
        }
        public int Buyerid
        {
            get
            {
                return this.intbuyerid;
            }
            set
            {
                this.intbuyerid = value;
            }
        }
        /// <summary>
        /// A string here; UpdateBuyerRfqsdata parses it to decimal (unparsable text becomes 0),
        /// while insertbuyerauctiondata sends it as typed.
        /// </summary>
        public string Tenure
        {
            get
            {
                return this.strtenure;
            }
            set
            {
                this.strtenure = value;
            }
        }
        public int Monthid
        {
            get
            {
                return this.intMonthid;
            }
            set
            {
                this.intMonthid = value;
            }
        }
        public string LLP
        {
            get
            {
                return this.strllp;
            }
            set
            {
                this.strllp = value;
            }
        }
        public int Yearid
        {
            get
            {
                return this.intYearid;
            }
            set
            {
                this.intYearid = value;
            }
        }
        public int Catgoryid
        {
            get
            {
                return this.intcatid;
            }
            set
            {
                this.intcatid = value;
            }
        }
        public string Costcenter
        {
            get
            {
                return this.strcostcenter;
            }
            set
            {
                this.strcostcenter = value;
            }
        }
        /// <summary>
        /// Percentage kept as text. The update parses it, so "7.5" is sent as 7.5 and "" as 0,
        /// while the insert passes the string through.
        /// </summary>
        public string PERCENTAGE
        {
            get
            {
                return this.strpercentage;
            }
            set
            {
                this.strpercentage = value;
            }
        }
        public string CentralLocal
        {
            get
            {
                return this.strcentrallocal;
            }
            set
            {
                this.strcentrallocal = value;
            }
        }
        /// <summary>
        /// Kept as text and handled like PERCENTAGE: parsed on update, sent raw on insert.
        /// </summary>
        public string POSTRA
        {
            get
            {
                return this.decpostra;
            }
            set
            {
                this.decpostra = value;
            }
        }
        public int NuNewBidder
        {
            get
            {
                return this.intNuNewBidder;
            }
            set
            {
                this.intNuNewBidder = value;
            }
        }
        public string Quantity
        {
            get
            {
                return this.strqty;
            }
            set
            {
                this.strqty = value;
            }
        }
        public int Buyeridint
        {
            get
            {
                return this.intBuyeridint;
            }
            set
            {
                this.intBuyeridint = value;
            }
        }
        public string Dept
        {
            get
            {
                return this.strdept;
            }
            set
            {
                this.strdept = value;
            }
        }
        public string status
        {
            get
            {
                return this.strstatus;
            }
            set
            {
                this.strstatus = value;
            }
        }
        public string poapproval
        {
            get
            {
                return this.strpoapproval;
            }
            set
            {
                this.strpoapproval = value;
            }
        }
        public string synisechr
        {
            get
            {
                return this.strsynisechr;
            }
            set
            {
                this.strsynisechr = value;
            }
        }
        public string radecision
        {
            get
            {
                return this.strradecision;
            }
            set
            {
                this.strradecision = value;
            }
        }
        public string preranegprice
        {
            get
            {
                return this.strpreranegprice;
            }
            set
            {
                this.strpreranegprice = value;
            }
        }
        public string pricestatus
        {
            get
            {
                return this.strpricestatus;
            }
            set
            {
                this.strpricestatus = value;
            }
        }
        public string prnnu
        {
            get
            {
                return this.strprnnu;
            }
            set
            {
                this.strprnnu = value;
            }
        }
        public string location
        {
            get
            {
                return this.strlocation;
            }
            set
            {
                this.strlocation = value;
            }
        }
        public string rfqid
        {
            get
            {
                return this.strrfqid;
            }
            set
            {
                this.strrfqid = value;
            }
        }
        public string gst
        {
            get
            {
                return this.strgst;
            }
            set
            {
                this.strgst = value;
            }
        }
        public int SRNO
        {
            get
            {
                return this.intsrno;
            }
            set
            {
                this.intsrno = value;
            }
        }
        public DateTime Date
        {
            get
            {
                return this.strotpdate;
            }
            set
            {
                this.strotpdate = value;
            }
        }
        public string onoffflag
        {
            get
            {
                return this.stronoffflag;
            }
            set
            {
                this.stronoffflag = value;
            }
        }
        /// <summary>
        /// Sent together with Memberid to insertoptvalues and to the three expiry and send-count
        /// procedures.
        /// </summary>
        public string authenticationkey
        {
            get
            {
                return this.strauthenticationkey;
            }
            set
            {
                this.strauthenticationkey = value;
            }
        }
        /// <summary>
        /// Looks up auction rows for the RFQ in the rfqid property through getlotfromrfqid.
        /// </summary>
        public DataTable GetAuctiondidbyrfqid()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@rfqid", rfqid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getlotfromrfqid", ht);
        }
        /// <summary>
        /// Lists the RFQ ids under the event in the eventid property.
        /// </summary>
        public DataTable GetRfqidsbyeventid()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@eventid", eventid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getrfqidbyeventid", ht);
        }
        /// <summary>
        /// Records one round for an event: it sends eventid, rfqid, the auction range AuctionidFrom
        /// to AuctionidTo and round. All five should be set first, since unset strings go out as
        /// null, or as "" for rfqid.
        /// </summary>
        public DataTable InsertroundSet()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@eventid", eventid);
            ht.Add("@rfqid", rfqid);
            ht.Add("@auctionidfrom", AuctionidFrom);
            ht.Add("@auctionidto", AuctionidTo);
            ht.Add("@rounval", round);
            return objDataaccess.GetDatatableExecuteStoreProcedure("insertroundwise", ht);
        }
        /// <summary>
        /// Any exception becomes a null return rather than propagating.
        /// </summary>
        public DataTable geteventroundalldata()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();

                Hashtable ht = new Hashtable();
                ht.Add("@eventid", eventid);
                return objDataaccess.GetDatatableExecuteStoreProcedure("getroundetailsbyeventid", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes no parameters and returns the first table; if the procedure yields no result set,
        /// Tables[0] throws.
        /// </summary>
        public DataTable GetEventData()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataSet objds = new DataSet();
            Hashtable ht = new Hashtable();
            objds = objDataaccess.GetDatasetExecuteStoreProcedure("getallevents", ht);
            return objds.Tables[0];
        }
        /// <summary>
        /// Stores the Action response for the pair Memberid and rfqid, and returns whatever table
        /// submitrfqresponse produces.
        /// </summary>
        public DataTable Emailbidderresponse()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@rfqid", rfqid);
            ht.Add("@response", Action);
            return objDataaccess.GetDatatableExecuteStoreProcedure("submitrfqresponse", ht);
        }
        public DataTable CostBreakUpReport()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@rfqid", AuctionidFrom);
            return objDataaccess.GetDatatableExecuteStoreProcedure("costbreakupreport", ht);
        }
        /// <summary>
        /// Returns null on any exception, the same as GetLocationsByRFQ below.
        /// </summary>
        public DataTable GetCategoriesByRFQ()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();

                Hashtable ht = new Hashtable();
                ht.Add("@rfqid", rfqid);
                return objDataaccess.GetDatatableExecuteStoreProcedure("getcateogriesbyrfqid", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetLocationsByRFQ()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();

                Hashtable ht = new Hashtable();
                ht.Add("@rfqid", rfqid);
                return objDataaccess.GetDatatableExecuteStoreProcedure("getlocationsbyrfqid", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads the supplier responses stored for rfqid, the ones Emailbidderresponse writes.
        /// </summary>
        public DataTable GetEmailbidderresponse()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@rfqid", rfqid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getsupplieresponserfqid", ht);
        }
        /// <summary>
        /// Returns the first table of getinvoicedetials with no filter; it throws when there is no
        /// result set.
        /// </summary>
        public DataTable getgriddataall()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataSet objds = new DataSet();
            Hashtable ht = new Hashtable();
            objds = objDataaccess.GetDatasetExecuteStoreProcedure("getinvoicedetials", ht);
            return objds.Tables[0];
        }
        /// <summary>
        /// The rfqid argument hides the property of the same name, so the property's value is
        /// ignored here.
        /// </summary>
        public DataTable GetRFQCount(string rfqid)
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                Hashtable ht = new Hashtable();
                ht.Add("@rfqid", rfqid);
                return objDataaccess.GetDatatableExecuteStoreProcedure("checkrrfqcnt", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Like GetRFQCount, it uses the argument and not the property, and returns null on any
        /// exception.
        /// </summary>
        public DataTable GetRFQIDDETAILS(string rfqid)
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                Hashtable ht = new Hashtable();
                ht.Add("@rfqid", rfqid);
                return objDataaccess.GetDatatableExecuteStoreProcedure("getrfqiddetails", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Inserts one RFQ invoice record with 24 parameters taken from the properties. The
        /// numeric-looking fields (preranegprice, synisechr, POSTRA, PERCENTAGE, LLP, Tenure, SBP)
        /// are sent as the raw strings the caller set. The returned table is discarded, and the
        /// bare throw passes any exception up with its original stack trace.
        /// </summary>
        public void insertbuyerauctiondata()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable dt = new DataTable();
                Hashtable ht = new Hashtable();
                decimal prerange;
                decimal synchrg;
                decimal postra;
                decimal percent;
                decimal llp;
                decimal.TryParse(this.preranegprice, out prerange);
                decimal.TryParse(this.synisechr, out synchrg);
                decimal.TryParse(this.POSTRA, out postra);
                decimal.TryParse(this.PERCENTAGE, out percent);
                decimal.TryParse(this.LLP, out llp);
                // Hashtable.Add throws on a repeated key, so each parameter name may appear only
                // once in this list.
                ht.Add("@rfqid", rfqid);
                ht.Add("@buyerid", Buyerid);
                ht.Add("@gstno", gst);
                ht.Add("@location", location);
                ht.Add("@prno", prnnu);
                ht.Add("@pricestatus", pricestatus);
                ht.Add("@preranegoprice", preranegprice);
                ht.Add("@radecision", radecision);
                ht.Add("@synisecharges", synisechr);
                ht.Add("@poapproval", poapproval);
                ht.Add("@status", status);
                ht.Add("@qty", Quantity);
                ht.Add("@vendorcnt", NuNewBidder);
                ht.Add("@centrallocal", CentralLocal);
                ht.Add("@postra", POSTRA);
                ht.Add("@percentage", PERCENTAGE);
                ht.Add("@monthid", Monthid);
                ht.Add("@yearid", Yearid);
                ht.Add("@categoryid", Catgoryid);
                ht.Add("@lpp", LLP);
                ht.Add("@tenure", Tenure);
                ht.Add("@sbp", SBP);
                ht.Add("@remarks", REMARK);
                ht.Add("@invoicenno", Invoice);
                dt = objDataaccess.GetDatatableExecuteStoreProcedure("insertrfqidinvoice", ht);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Updates the invoice row named by SRNO. Unlike the insert, it converts most numeric text
        /// fields to decimal before sending them, so text like "abc", null or "" becomes 0 instead
        /// of reaching the procedure as text.
        /// </summary>
        public void UpdateBuyerRfqsdata()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable dt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@srno", SRNO);
                ht.Add("@buyerid", Buyerid);
                ht.Add("@vendorcnt", NuNewBidder);
                ht.Add("@monthid", Monthid);
                ht.Add("@yearid", Yearid);
                ht.Add("@categoryid", Catgoryid);
                ht.Add("@rfqid", rfqid);
                ht.Add("@gstno", gst);
                ht.Add("@location", location);
                ht.Add("@prno", prnnu);
                ht.Add("@pricestatus", pricestatus);
                ht.Add("@radecision", radecision);
                ht.Add("@poapproval", poapproval);
                ht.Add("@status", status);
                ht.Add("@qty", Quantity);
                ht.Add("@centrallocal", CentralLocal);
                ht.Add("@remarks", REMARK);
                ht.Add("invoicenno", Invoice);
                // decimal.TryParse uses the current culture and sets the value to 0 on failure.
                // With en-US, "1,250.5" gives 1250.5 and "n/a" gives 0.
                decimal prerate;
                decimal.TryParse(this.preranegprice, out prerate);
                ht.Add("@preranegoprice", prerate);
                decimal syncharge;
                decimal.TryParse(this.synisechr, out syncharge);
                ht.Add("@synisecharges", syncharge);

                decimal postra;
                decimal.TryParse(this.POSTRA, out postra);
                ht.Add("@postra", postra);

                decimal percentage;
                decimal.TryParse(this.PERCENTAGE, out percentage);
                ht.Add("@pecentage", percentage);

                decimal llp;
                decimal.TryParse(this.LLP, out llp);
                ht.Add("@lpp", llp);
                decimal tenure;
                decimal.TryParse(this.Tenure, out tenure);
                ht.Add("@tenure", tenure);
                
                decimal sbp;
                decimal.TryParse(this.SBP, out sbp);
                ht.Add("@sbp", SBP);
                dt = objDataaccess.GetDatatableExecuteStoreProcedure("updaterfqidinvoice", ht);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public DataTable getauctionrfqs()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataSet objds = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@eventid", rfqid);
            objds = objDataaccess.GetDatasetExecuteStoreProcedure("getrfqbyeventid", ht);
            return objds.Tables[0];
        }
        /// <summary>
        /// Inserts a buyer contact row from UserName, mobileno, Email, Dept and Costcenter; the
        /// result table is discarded and exceptions are rethrown.
        /// </summary>
        public void insertbuyerdatainfo()
        {
            try
            {
                Dataaccess dl = new Dataaccess();
                DataTable dt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@buyername", UserName);
                ht.Add("@mobileno", mobileno);
                ht.Add("@mailid", Email);
                ht.Add("@department", Dept);
                ht.Add("@costcenter", Costcenter);
                dt = dl.GetDatatableExecuteStoreProcedure("tbinserttslbuyer", ht);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public void updatebuyerdatainfo()
        {
            try
            {
                Dataaccess dl = new Dataaccess();
                DataTable dt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@srno", SRNO);
                ht.Add("@buyername", UserName);
                ht.Add("@mobileno", mobileno);
                ht.Add("@mailid", Email);
                ht.Add("@recdelete", Flag);
                ht.Add("@department", Dept);
                ht.Add("@costcenter", Costcenter);
                dt = dl.GetDatatableExecuteStoreProcedure("updatetbtslbuyer", ht);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns every buyer row from gettbtslbuyer, the first table of the DataSet.
        /// </summary>
        public DataTable getbuyerdatainfo()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataSet objds = new DataSet();
            Hashtable ht = new Hashtable();
            objds = objDataaccess.GetDatasetExecuteStoreProcedure("gettbtslbuyer", ht);
            return objds.Tables[0];
        }
        /// <summary>
        /// Returns what iplimitcheck reports for the address in ipaddress; the reset of dsLogin
        /// does not affect this result.
        /// </summary>
        public DataTable getiplimitcount()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@ipaddress", ipaddress);
            return objDataaccess.GetDatatableExecuteStoreProcedure("iplimitcheck", ht);
        }
        /// <summary>
        /// Writes the address in ipaddress through insertintoiplimit and returns that procedure's
        /// table.
        /// </summary>
        public DataTable insertintoiplimit()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@ipaddress", ipaddress);
            return objDataaccess.GetDatatableExecuteStoreProcedure("insertintoiplimit", ht);
        }
        public string Ieloginname
        {
            get
            {
                return this.strIeloginname;
            }
            set
            {
                this.strIeloginname = value;
            }
        }
        public string PurchasingGroupId
        {
            get
            {
                return this.strPurchasingGroupId;
            }
            set
            {
                this.strPurchasingGroupId = value;
            }
        }
        public string os
        {
            get
            {
                return this.stros;
            }
            set
            {
                this.stros = value;
            }
        }
        /// <summary>
        /// Read by the IP-limit, duplicate-IP, OTP-insert, admin-track, IP-tracking and logout
        /// methods.
        /// </summary>
        public string ipaddress
        {
            get
            {
                return this.stripaddress;
            }
            set
            {
                this.stripaddress = value;
            }
        }
        public string MacAddress
        {
            get
            {
                return this.strMacAddress;
            }
            set
            {
                this.strMacAddress = value;
            }
        }
        public string Pageflag
        {
            get
            {
                return this.strPageflag;
            }
            set
            {
                this.strPageflag = value;
            }
        }
        public string Flag
        {
            get
            {
                return this.strFlag;
            }
            set
            {
                this.strFlag = value;
            }
        }
        public string Pagefrom
        {
            get
            {
                return this.strPagefrom;
            }
            set
            {
                this.strPagefrom = value;
            }
        }
        /// <summary>
        /// Serves several roles: the auction key for the cost and price methods, the RFQ id for
        /// CostBreakUpReport, and the start of a range with AuctionidTo in InsertroundSet and the
        /// tracking writers.
        /// </summary>
        public string AuctionidFrom
        {
            get
            {
                return this.strAuctionidFrom;
            }
            set
            {
                this.strAuctionidFrom = value;
            }
        }
        public string AuctionidTo
        {
            get
            {
                return this.strAuctionidTo;
            }
            set
            {
                this.strAuctionidTo = value;
            }
        }
        public string AdminId
        {
            get
            {
                return this.strAdminId;
            }
            set
            {
                this.strAdminId = value;
            }
        }
        public string AdminIpaddress
        {
            get
            {
                return this.strAdminIpaddress;
            }
            set
            {
                this.strAdminIpaddress = value;
            }
        }
        public string browsertype
        {
            get
            {
                return this.strbrowsertype;
            }
            set
            {
                this.strbrowsertype = value;
            }
        }
        public string broserver
        {

            get
            {
                return this.strbroserver;
            }

            set
            {
                this.strbroserver = value;
            }
        }
        //from the user
        public string UserName
        {

            get
            {
                return this.strUserName;
            }

            set
            {
                this.strUserName = value;
            }
        }
        public string Password
        {

            get
            {
                return this.strPassword;
            }

            set
            {
                this.strPassword = value;
            }
        }
        /// <summary>
        /// The replacement password for the three password-change methods.
        /// </summary>
        public string NewPassword
        {

            get
            {
                return this.strNewPassword;
            }

            set
            {
                this.strNewPassword = value;
            }
        }
        public string Autopass
        {

            get
            {
                return this.strautopass;
            }

            set
            {
                this.strautopass = value;
            }
        }
        public string mobileno
        {

            get
            {
                return this.strmobieno;
            }

            set
            {
                this.strmobieno = value;
            }
        }
        public string Email
        {

            get
            {
                return this.strEmail;
            }

            set
            {
                this.strEmail = value;
            }
        }
        public int Memberid
        {

            get
            {
                return this.intMemberid;
            }

            set
            {
                this.intMemberid = value;
            }
        }

        public string otpval
        {

            get
            {
                return this.strotopval;
            }

            set
            {
                this.strotopval = value;
            }
        }
        public string Prologout { get; set; }
        /// <summary>
        /// Sends rfqid with the new Quantity text to calculateprepostvalue and returns its table.
        /// </summary>
        public DataTable Calculatepreandpostrawithnewqty()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@rfqid", rfqid);
            ht.Add("@qty", Quantity);
            return objDataaccess.GetDatatableExecuteStoreProcedure("calculateprepostvalue", ht);
        }
        /// <summary>
        /// Takes no parameters and reads the current OTP setting from getoptvalue; updateOTPonoff
        /// below writes it.
        /// </summary>
        public DataTable OTPonoff()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();

            return objDataaccess.GetDatatableExecuteStoreProcedure("getoptvalue", ht);
        }
        /// <summary>
        /// Stores onoffflag through setotponoff and returns that procedure's table.
        /// </summary>
        public DataTable updateOTPonoff()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@flag", onoffflag);
            return objDataaccess.GetDatatableExecuteStoreProcedure("setotponoff", ht);
        }
        /// <summary>
        /// Reads OTP rows for the day in Date; an unset Date sends DateTime.MinValue.
        /// </summary>
        public DataTable BidderOTPDetails()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@otpdate", Date);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getoptvaluesbyday", ht);
        }
        /// <summary>
        /// Checks ipaddress against Memberid and returns null on any exception, so a null result
        /// means the check failed rather than that no row was found.
        /// </summary>
        public DataTable CheckduplicateIP()
        {

            DataTable objdt = new DataTable();
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                Hashtable ht = new Hashtable();

                ht.Add("@ipaddress", ipaddress);
                ht.Add("@memberid", Memberid);

                return objDataaccess.GetDatatableExecuteStoreProcedure("checkduplicateip", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends mobileno with Memberid; verifyemailid below has the same shape for Email.
        /// </summary>
        public DataTable verifymobileno()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();

            ht.Add("@mobileno", mobileno);
            ht.Add("@memberid", Memberid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("verifymobileno", ht);

        }
        public DataTable verifyemailid()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();

            ht.Add("@emailaddress", Email);
            ht.Add("@memberid", Memberid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("verifyemailid", ht);
        }
        /// <summary>
        /// getotpattempt, updateotpvalue and insertoptvalues all key on Memberid and otpval;
        /// insertoptvalues also stores ipaddress and authenticationkey.
        /// </summary>
        public DataTable getotpattempt()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@otpvalue", otpval);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getotpattempt", ht);

        }
        public DataTable updateotpvalue()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@otpvalue", otpval);
            return objDataaccess.GetDatatableExecuteStoreProcedure("updateotpvalue", ht);

        }
        public DataTable insertoptvalues()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@otpvalue", otpval);
            ht.Add("@ipaddress", ipaddress);
            ht.Add("@authenticationkey", authenticationkey);
            return objDataaccess.GetDatatableExecuteStoreProcedure("insertoptvalues", ht);
        }
        /// <summary>
        /// Uses the Dataaccess overload that takes only a procedure name, so no parameters are
        /// built. Any exception becomes a null return.
        /// </summary>
        public DataTable getotpvalue()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                return objDataaccess.GetDatatableExecuteStoreProcedure("getotpvalue");
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// getxpriraydate, checkoptexiredate and optsendcountbymemberid all send the same pair,
        /// Memberid and authenticationkey, so both must be set before any of them is called.
        /// </summary>
        public DataTable getxpriraydate()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@authenticationkey", authenticationkey);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getxpriraydate", ht);
        }
        public DataTable checkoptexiredate()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@authenticationkey", authenticationkey);
            return objDataaccess.GetDatatableExecuteStoreProcedure("checkoptexiredate", ht);
        }
        public DataTable optsendcountbymemberid()
        {
            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            ht.Add("@authenticationkey", authenticationkey);
            return objDataaccess.GetDatatableExecuteStoreProcedure("optsendcountbymemberid", ht);
        }
        /// <summary>
        /// Looks up the admin login name for the id in Memberid.
        /// </summary>
        public DataTable GetAdminname()
        {

            Dataaccess objDataaccess = new Dataaccess();
            DataTable objdt = new DataTable();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            return objDataaccess.GetDatatableExecuteStoreProcedure("getadminloginnameforadmin", ht);

        }
        /// <summary>
        /// Sends UserName, Password, ipaddress and MacAddress to AdminipTrackWithMacID and returns
        /// its table, or null when anything throws.
        /// </summary>
        public DataTable insertadmintrack()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Username", UserName);
                ht.Add("@Password", Password);
                ht.Add("@ipaddress", ipaddress);
                ht.Add("@MacAddress", MacAddress);

                return objDataaccess.GetDatatableExecuteStoreProcedure("AdminipTrackWithMacID", ht);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Writes an audit row with eight parameters taken from Pageflag, Flag, Pagefrom, the
        /// auction range, AdminId, AdminIpaddress and MacAddress. Any exception is caught and
        /// dropped, so the caller cannot tell whether the row was written.
        /// </summary>
        public void insertadmintrackcommon()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Pageflag", Pageflag);
                ht.Add("@Flag", Flag);
                ht.Add("@Pagefrom", Pagefrom);
                ht.Add("@AuctionidFrom", AuctionidFrom);
                ht.Add("@AuctionidTo", AuctionidTo);
                ht.Add("@AdminId", AdminId);
                ht.Add("@AdminIpaddress", AdminIpaddress);
                ht.Add("@MacAddress", MacAddress);
                objDataaccess.GetDatatableExecuteStoreProcedure("insertadmintrackcommon", ht);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Same eight parameters and same silent catch as insertadmintrackcommon; only the
        /// procedure name differs.
        /// </summary>
        public void insertadmintrackDutch()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Pageflag", Pageflag);
                ht.Add("@Flag", Flag);
                ht.Add("@Pagefrom", Pagefrom);
                ht.Add("@AuctionidFrom", AuctionidFrom);
                ht.Add("@AuctionidTo", AuctionidTo);
                ht.Add("@AdminId", AdminId);
                ht.Add("@AdminIpaddress", AdminIpaddress);
                ht.Add("@MacAddress", MacAddress);
                objDataaccess.GetDatatableExecuteStoreProcedure("insertadmintrackDutch", ht);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same parameter set and exception handling as the other tracking writers, sent to
        /// insertadmintracksellerextention.
        /// </summary>
        public void insertadmintracksellerextention()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Pageflag", Pageflag);
                ht.Add("@Flag", Flag);
                ht.Add("@Pagefrom", Pagefrom);
                ht.Add("@AuctionidFrom", AuctionidFrom);
                ht.Add("@AuctionidTo", AuctionidTo);
                ht.Add("@AdminId", AdminId);
                ht.Add("@AdminIpaddress", AdminIpaddress);
                ht.Add("@MacAddress", MacAddress);
                objDataaccess.GetDatatableExecuteStoreProcedure("insertadmintracksellerextention", ht);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same parameter set and exception handling, sent to insertadmintrackbestbidtimeext.
        /// </summary>
        public void insertadmintrackbestbidtimeext()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Pageflag", Pageflag);
                ht.Add("@Flag", Flag);
                ht.Add("@Pagefrom", Pagefrom);
                ht.Add("@AuctionidFrom", AuctionidFrom);
                ht.Add("@AuctionidTo", AuctionidTo);
                ht.Add("@AdminId", AdminId);
                ht.Add("@AdminIpaddress", AdminIpaddress);
                ht.Add("@MacAddress", MacAddress);
                objDataaccess.GetDatatableExecuteStoreProcedure("insertadmintrackbestbidtimeext", ht);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same parameter set and exception handling, sent to insertadmintrackfixedext.
        /// </summary>
        public void insertadmintrackfixedext()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                DataTable objdt = new DataTable();
                Hashtable ht = new Hashtable();
                ht.Add("@Pageflag", Pageflag);
                ht.Add("@Flag", Flag);
                ht.Add("@Pagefrom", Pagefrom);
                ht.Add("@AuctionidFrom", AuctionidFrom);
                ht.Add("@AuctionidTo", AuctionidTo);
                ht.Add("@AdminId", AdminId);
                ht.Add("@AdminIpaddress", AdminIpaddress);
                ht.Add("@MacAddress", MacAddress);
                objDataaccess.GetDatatableExecuteStoreProcedure("insertadmintrackfixedext", ht);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Returns the ieloginname of the first row for Memberid. When no row comes back it returns
        /// the text "Invalid UserName or Password.", so callers compare against that literal to
        /// spot a miss.
        /// </summary>
        public string GetIeloginname()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@memberid", Memberid);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetIeloginname", ht);

            // A zero-row result gives the message; a result with no table at all makes Tables[0]
            // throw, and that exception propagates.
            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                return dsLogin.Tables[0].Rows[0]["ieloginname"].ToString();


            }
            return "Invalid UserName or Password.";
        }
        /// <summary>
        /// Checks UserName and Password through GetValidLogin. On a match it fills the session and
        /// returns the MemberId as text. Otherwise it returns the invalid-login message, which
        /// callers must tell apart from a member id by comparing strings.
        /// </summary>
        public string GetValidlogin()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@userName", UserName);
            ht.Add("@password", Password);


            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetValidLogin", ht);

            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                // Session writes need a current HTTP request with session state; outside a request
                // HttpContext.Current is null and this line throws. The same MemberId is stored
                // under both MemberId and uid.
                HttpContext.Current.Session["MemberId"] = dsLogin.Tables[0].Rows[0]["MemberId"].ToString();
                HttpContext.Current.Session["uid"] = dsLogin.Tables[0].Rows[0]["MemberId"].ToString();
                HttpContext.Current.Session["UserName"] = dsLogin.Tables[0].Rows[0]["IcName"].ToString();
                // Firstlogin is copied to the session as text, so pages read it as a string, not a
                // bool.
                HttpContext.Current.Session["Firstlogin"] = dsLogin.Tables[0].Rows[0]["Firstlogin"].ToString();

                return dsLogin.Tables[0].Rows[0]["MemberId"].ToString();
                

            }
            return "Invalid UserName or Password.";
        }
        /// <summary>
        /// Admin variant of the login check through GetValidAdminLogin. It stores AdminId, UserType
        /// and Fullname in the session, and returns the AdminId text or the invalid-login message.
        /// </summary>
        public string GetValidloginForAdmin()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@userName", UserName);
            ht.Add("@password", Password);


            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetValidAdminLogin", ht);

            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                HttpContext.Current.Session["adminid"] = dsLogin.Tables[0].Rows[0]["AdminId"].ToString();
                // Both branches store "faadmin", so UserType ends up the same whatever TypeId the
                // row carries.
                if (dsLogin.Tables[0].Rows[0]["TypeId"].ToString() == "1")
                { HttpContext.Current.Session["UserType"] = "faadmin"; }
                else
                { HttpContext.Current.Session["UserType"] = "faadmin"; }
                HttpContext.Current.Session["UserName"] = dsLogin.Tables[0].Rows[0]["Fullname"].ToString();
                return dsLogin.Tables[0].Rows[0]["AdminId"].ToString();


            }
            return "Invalid UserName or Password.";
        }
        /// <summary>
        /// Purchasing-group login through GetValidPGLogin1. PurchasingGroupId must be set along
        /// with the credentials; on a match the session gets PurchasinggroupId and Pgname.
        /// </summary>
        public string GetValidloginForPG()
        {
            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@userName", UserName);
            ht.Add("@password", Password);
            ht.Add("@PurchasingGroupId", PurchasingGroupId);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("GetValidPGLogin1", ht);
 
            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                HttpContext.Current.Session["PurchasinggroupId"] = dsLogin.Tables[0].Rows[0]["PurchasinggroupId"].ToString();
                HttpContext.Current.Session["UserName"] = dsLogin.Tables[0].Rows[0]["Pgname"].ToString();
                return dsLogin.Tables[0].Rows[0]["PurchasinggroupId"].ToString();
            }
            return "Invalid UserName or Password.";
        }

        /// <summary>
        /// Changes an admin password through ChangeAdminPassword. It returns the same three kinds
        /// of string as ChangeBuyerSellerPasswordNEW ("true", the no-user text, or an exception
        /// message) but sets no instance fields.
        /// </summary>
        public string ChangePassword()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                dsLogin = new DataSet();
                Hashtable ht = new Hashtable();


                ht.Add("@OldPassword", Password);
                ht.Add("@NewPassword", NewPassword);
                ht.Add("@Username", UserName);
                dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("ChangeAdminPassword", ht);

                if (dsLogin.Tables.Count > 0)
                {
                    if (dsLogin.Tables[0].Rows.Count > 0)
                    {
                        return "true";
                    }
                    else
                        return "No such user exists.";
                }
                else
                    return "No such user exists.";
            }
            catch (Exception ex) { return ex.Message; }
        }
        public string ChangeBuyerSellerPassword()
        {
            try
            {
                Dataaccess objDataaccess = new Dataaccess();
                dsLogin = new DataSet();
                Hashtable ht = new Hashtable();


                ht.Add("@OldPassword", Password);
                ht.Add("@NewPassword", NewPassword);
                ht.Add("@Username", UserName);
                dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("ChangeUserPassword", ht);

                if (dsLogin.Tables.Count > 0)
                {
                    if (dsLogin.Tables[0].Rows.Count > 0)
                    {
                        return "true";
                    }
                    else
                        return "No such user exists.";
                }
                else
                    return "No such user exists.";
            }
            catch (Exception ex) { return ex.Message; }
        }

        /// <summary>
        /// Returns the whole DataSet, which is also left in dsLogin, so callers may read every
        /// result table the procedure produces.
        /// </summary>
        public DataSet CheckValidBuyerSupplier()
        {

            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@Memberid", Memberid);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("CheckValidBuyerSupplier", ht);
            return dsLogin;
        }
        /// <summary>
        /// Like CheckValidBuyerSupplier, it hands back the full DataSet for Memberid.
        /// </summary>
        public DataSet CheckBidderAgreement()
        {

            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();

            ht.Add("@Memberid", Memberid);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("CheckBidderAgreement", ht);

            return dsLogin;
        }
        /// <summary>
        /// Returns the first column of the first row as an int, so a cell holding 7 yields 7. It
        /// returns 0 when there are no rows, and throws if that cell is NULL or not numeric.
        /// </summary>
        public int CheckAutopassword()
        {

            Dataaccess objDataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();

            ht.Add("@Autopassword", Autopass);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("CheckValidAutopassword", ht);

            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                return Convert.ToInt32(dsLogin.Tables[0].Rows[0][0]);
            }
            return 0;
        }
        /// <summary>
        /// Looks up Email through CheckValidEmail and returns the results through out parameters.
        /// All three are set to empty or 0 first, so every path, including a "0" first cell, leaves
        /// them assigned.
        /// </summary>
        public void CheckValidEmailid(out string email, out string autopass, out int memberid)
        {

            Dataaccess objDataaccess = new Dataaccess();
            email = string.Empty;
            autopass = string.Empty;
            memberid = 0;
            dsLogin = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("@Email", Email);
            dsLogin = objDataaccess.GetDatasetExecuteStoreProcedure("CheckValidEmail", ht);

            if (dsLogin.Tables[0].Rows.Count > 0)
            {
                // A first cell of "0" leaves the empty outputs, so callers treat memberid 0 as not
                // found.
                if (dsLogin.Tables[0].Rows[0][0].ToString() != "0")
                {
                    email = dsLogin.Tables[0].Rows[0]["EmailAddress"].ToString();
                    // Converts the Memberid column via its text; a NULL or non-numeric value
                    // throws FormatException here.
                    memberid = Convert.ToInt32(dsLogin.Tables[0].Rows[0]["Memberid"].ToString());
                    autopass = dsLogin.Tables[0].Rows[0]["IEPassword"].ToString();
                }
            }
            else
            {
                // Sets the same defaults as above, so a zero-row result and a "0" row look the
                // same to the caller.
                autopass = string.Empty;
                email = string.Empty;
                memberid = 0;
            }
        }
        //IP Tracking
        public void Insertbuyerip()
        {

            Dataaccess objDataaccess = new Dataaccess();
            Hashtable ht = new Hashtable();

            ht.Add("@UserName", UserName);
            ht.Add("@ipaddress", ipaddress);
            ht.Add("@browseerver", broserver);
            ht.Add("@browsertype", browsertype);
            ht.Add("@os", os);
            ht.Add("@memberid", Memberid);
            objDataaccess.ExecuteStoreProcedure("Insertbuyerip", ht);
        }
        /// <summary>
        /// Records a logout for Memberid from ipaddress with the logoutstatus field and the
        /// Prologout property; both should be set first or they are sent as null.
        /// </summary>
        public void InsertProperlogout()
        {

            Dataaccess objDataaccess = new Dataaccess();
            Hashtable ht = new Hashtable();

       
            ht.Add("@memberid", Memberid);
            ht.Add("@ipaddress", ipaddress);
            ht.Add("@logoutstatus", logoutstatus);
            ht.Add("@Properlogout", Prologout);
            objDataaccess.ExecuteStoreProcedure("properlogouttrack", ht);
        }
    }
}
