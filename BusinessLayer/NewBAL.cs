/*
 * Carries auction item and tax values in properties and passes them to stored procedures. These
 * procedures read tax details for a From–To range, update tax or full auction details for one
 * auction id, export auctions for a range, and check an auction id against a range. Every method
 * catches and rethrows, so errors reach the caller unchanged with their stack trace. The numeric
 * properties are doubles that are 0 until set, and unset ones are sent as 0.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using DataLayer;
using System.Web.SessionState;
using System.IO.Compression;

namespace BusinessLayer
{
    public class  NewBAL
    {
        public string Item
        {
            set { strItem = value; }
            get { return strItem; }
        }
        public string Description
        {
            set { strDesc = value; }
            get { return strDesc; }
        }
        public string Location
        {
            set { strLocation = value; }
            get { return strLocation; }
        }
        public double BidIncrement
        {
            set { strBidIncrement = value; }
            get { return strBidIncrement; }
        }
        public double Sales
        {
            set { strsales = value; }
            get { return strsales; }
        }
        public double TCS
        {
            set { strTCS = value; }
            get { return strTCS; }
        }
        public double Excise
        {
            set { strExcise = value; }
            get { return strExcise; }
        }
        public double VAT
        {
            set { strVAT = value; }
            get { return strVAT; }
        }
        public string UOM
        {
            set { strUOM = value; }
            get { return strUOM; }
        }
        public double OpeningPrice
        {
            set { strOpeningPrice = value; }
            get { return strOpeningPrice; }
        }
        public double Qty
        {
            set { strQty = value; }
            get { return strQty; }
        }
        public string From
        {
            set { strFrom = value; }
            get { return strFrom; }
        }
        public string To
        {
            set { strTo = value; }
            get { return strTo; }
        }
        public string accundCd
        {
            set { strAccouncd = value; }
            get { return strAccouncd; }
        }
        public string MemberId
        {
            set { strMemberId = value; }
            get { return strMemberId; }
        }

        public string SellerId
        {
            set { strSellerId = value; }
            get { return strSellerId; }
        }
        public string Auctionid
        {
            set { strAuctionId = value; }
            get { return strAuctionId; }
        }

        /// <summary>
        /// Created with the object and reused by every method, so each NewBAL instance keeps one
        /// data-access object for its whole lifetime.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();
        string strMemberId = string.Empty;
        string  strAccouncd=string.Empty;
        string strAuctionId = string.Empty;
        string strSellerId = string.Empty;
        string strItem = string.Empty;
        string strDesc = string.Empty;
        string strLocation = string.Empty;
        double strOpeningPrice;
        double strBidIncrement;
        double strQty;
        /// <summary>
        /// strUOM has no initializer, so UOM is null until it is set, unlike the string fields
        /// above it, which start as string.Empty.
        /// </summary>
        string strUOM;
        double strVAT;
        double strExcise;
        double strTCS;
        double strsales;
        string strFrom = string.Empty;
        string strTo = string.Empty;



        /// <summary>
        /// From and To are strings, so the range bounds reach the procedure exactly as the caller
        /// typed them. The bare throw keeps the original stack trace.
        /// </summary>
        public DataTable GetTAXDetails()
        {
            try
            {
                Hashtable htparam=new Hashtable();
                htparam.Add("@From", From);
                htparam.Add("@To", To);
                return dataaccess.GetDatatableExecuteStoreProcedure("spGetTAXDetails", htparam);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Sends only part of the item record, keyed by Auctionid: Qty, UOM, VAT, Excise, Sales,
        /// Item and Description. OpeningPrice, BidIncrement, Location and TCS are not sent here.
        /// </summary>
        public DataTable UpdateTAX()
        {
            try
            {
                Hashtable htparam = new Hashtable();
                htparam.Add("@Auc", Auctionid);
                htparam.Add("@Qty", Qty);
                htparam.Add("@UOM", UOM);
                htparam.Add("@VAT", VAT);
                htparam.Add("@Excise", Excise);
                htparam.Add("@Sales", Sales);
                htparam.Add("@Item", Item);
                htparam.Add("@Desc", Description);
                return dataaccess.GetDatatableExecuteStoreProcedure("spUpdateTAX", htparam);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same From and To range as GetTAXDetails; the returned table holds whatever
        /// columns the export procedure selects.
        /// </summary>
        public DataTable GetAucExporttoExcel()
        {
            try
            {
                Hashtable param = new Hashtable();
                param.Add("@From",From);
                param.Add("@To",To);
                return dataaccess.GetDatatableExecuteStoreProcedure("getAucdetailsforexporttoexcel", param);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the full editable item record for Auctionid, including OpeningPrice, BidIncrement,
        /// Location and TCS but not Sales. Callers set every property first, or the defaults (0,
        /// empty string, or null for UOM) are sent instead.
        /// </summary>
        public DataTable UpdateAuctionDetails()
        {
            try
            {
                Hashtable param = new Hashtable();
                param.Add("@Auc", Auctionid);                
                param.Add("@Item", Item);
                param.Add("@Desc", Description);
                param.Add("@openingprice", OpeningPrice);
                param.Add("@BidIncrement", BidIncrement);
                param.Add("@Qty", Qty);
                param.Add("@UOM", UOM);
                param.Add("@loaction", Location);
                param.Add("@Excise", Excise);
                param.Add("@TCS", TCS);
                param.Add("@VAT", VAT);
                return dataaccess.GetDatatableExecuteStoreProcedure("spUpdateAuctionDetails",param);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The range comes from the two arguments while the id to check comes from the Auctionid
        /// property, so Auctionid must be set before calling.
        /// </summary>
        public DataTable CheckExcelAucId(string aucidfrom, string aucidto)
        {
            try
            {
                Hashtable param = new Hashtable();
                param.Add("@Fromaucid",aucidfrom);
                param.Add("@Toaucid", aucidto);               
                param.Add("@ExcelAucId ", Auctionid);
                return dataaccess.GetDatatableExecuteStoreProcedure("checkexcelauctionId",param);

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
