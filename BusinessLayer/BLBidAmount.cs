/*
 * Carries bid, bidder-quantity, editable-column and tracking values as properties and forwards
 * them to stored procedures through one Dataaccess created in the constructor. Write methods fill
 * the shared HT_BidDetails field with named parameters and then execute without reading results.
 * Read methods build a local Hashtable and return the DataTable they get back.
 * getProcessBidderForQuantity joins the pieces: it checks whether a bidder already has a quantity
 * row and then calls either the insert or the update method. Most methods return "true" or let
 * exceptions propagate, but DelBidAmount returns the exception message instead.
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
    public class BLBidAmount
    {
        /// <summary>
        /// Created once in the constructor and reused by every method, so all calls on one instance
        /// share it.
        /// </summary>
        private DataLayer.Dataaccess dataaccess;
        private int intbidId;
        private int intEditable;
        private string strAuctionID;
        private string strColumnname;
        private string strICName;
        private int strMemberid;
        private DateTime dtdateTime;
        private string strIEName;
        private int strCategory;
        private string stroldCat;
        private decimal intbidAmount;
        /// <summary>
        /// Each write method replaces this with a new Hashtable before adding parameters. Values
        /// from an earlier call are therefore never sent again.
        /// </summary>
        Hashtable HT_BidDetails;
        private string strnew;
        private decimal strold;
        private string strip;
        private int intmaxqty;
        private int intminqty;
        private int intincre;


        public BLBidAmount()
        {
            // Default Constructor
            dataaccess = new DataLayer.Dataaccess();
        }

        public string New
        {
            set { strnew = value; }
            get { return strnew; }
        }
        public decimal Old
        {
            set { strold = value; }
            get { return strold; }

        }

        public int Increment
        {
            set { intincre = value; }
            get { return intincre; }

        }

        public string Oldcat
        {
            set { stroldCat = value; }
            get { return stroldCat; }

        }

        public int minQty
        {
            set { intminqty = value; }
            get { return intminqty; }

        }

        public int maxQty
        {
            set { intmaxqty = value; }
            get { return intmaxqty; }

        }

        public int Memberid
        {
            set { strMemberid = value; }
            get { return strMemberid; }

        }

        public string IP
        {
            set { strip = value; }
            get { return strip; }
        }

        public int bidId
        {
            set { intbidId = value; }
            get { return intbidId; }
        }

        public string AuctionID
        {
            set { strAuctionID = value; }
            get { return strAuctionID; }
        }
        public string Columnname
        {
            set { strColumnname = value; }
            get { return strColumnname; }
        }
        public int Editable
        {
            set { intEditable = value; }
            get { return intEditable; }
        }
        public string ICName
        {
            set { strICName = value; }
            get { return strICName; }
        }
        public string ieloginname
        {
            set { strIEName = value; }
            get { return strIEName; }
        }

        public int Category
        {
            set { strCategory = value; }
            get { return strCategory; }

        }

        public decimal bidAmount
        {
            set { intbidAmount = value; }
            get { return intbidAmount; }

        }
        /// <summary>
        /// To verify whether the bidder for the rfqquantity is in the grid or not
        /// </summary>
        /// <returns></returns>
        public string getProcessBidderForQuantity()
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@Auc", this.AuctionID);
                // The ICName property is what identifies the bidder here, not Memberid.
                htIn.Add("@BidderId", this.ICName);
                DataTable dt = new DataTable();

                dt = dataaccess.GetDatatableExecuteStoreProcedure("spSelectBidderOptionForQuantity", htIn);

                // The first cell is compared as text. A result of "0" means no row exists yet and
                // leads to an insert; any other text, such as "1", leads to an update. Both paths
                // set "true", and a failure in either one propagates out of this method.
                if (dt.Rows[0][0].ToString() == "0")
                {
                    // The insert path sends only the max and min quantities. Any Increment value
                    // is ignored until a later update.
                    this.InsertBidderQuantityDetails();
                    strRetValue = "true";
                }
                else
                {
                    this.UpdateBidderQuantityDetails();
                    strRetValue = "true";
                }
            }
            catch (Exception)
            {

                throw;
            }

            return strRetValue;
        }

        public DataTable getSelectBidderForQuantity()
        {
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@Auc", this.AuctionID);
                DataTable dt = dataaccess.GetDatatableExecuteStoreProcedure("spSelectBidderForQuantity", htIn);
                int dtcout = dt.Rows.Count;
                return dataaccess.GetDatatableExecuteStoreProcedure("spSelectBidderForQuantity", htIn);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates one bidder's limits for the auction and, unlike the insert, also sends
        /// Increment.
        /// </summary>
        public string UpdateBidderQuantityDetails()
        {
            string strRetValue = string.Empty;
            try
            {
                HT_BidDetails = new Hashtable();
                HT_BidDetails.Add("@Auc", this.AuctionID);
                HT_BidDetails.Add("@Bidder", this.ICName);
                HT_BidDetails.Add("@maxQty", this.maxQty);
                HT_BidDetails.Add("@minQty", this.minQty);
                HT_BidDetails.Add("@incr", this.Increment);
                // ExecuteStoreProcedure returns nothing here, so the "true" below means only that
                // no exception was raised.
                dataaccess.ExecuteStoreProcedure("SpUpdateBidderQuantity", HT_BidDetails);
                strRetValue = "true";
            }
            catch (Exception)
            {
                throw;
            }

            return strRetValue;

        }

        public string InsertBidderQuantityDetails()
        {
            string strRetValue = string.Empty;
            try
            {
                HT_BidDetails = new Hashtable();
                HT_BidDetails.Add("@Auc", this.AuctionID);
                HT_BidDetails.Add("@Bidder", this.ICName);
                HT_BidDetails.Add("@maxQty", this.maxQty);
                HT_BidDetails.Add("@minQty", this.minQty);
                dataaccess.ExecuteStoreProcedure("SpInsertBidderQuantity", HT_BidDetails);
                strRetValue = "true";
            }
            catch (Exception)
            {
                throw;
            }

            return strRetValue;

        }

        /// <summary>
        /// To get all bid details of an auction
        /// </summary>
        /// <param name="AuctionID"></param>
        /// <returns></returns>
        public DataTable getBidDetails(string AuctionID)
        {

            Hashtable htIn = new Hashtable();

            // Uses the method argument, not the AuctionID property, so the property may stay unset
            // for this call.
            htIn.Add("@AuctionID", AuctionID);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidDetails", htIn);

        }

        public DataTable getBidderDetails(string Memberid)
        {
            Hashtable htIn = new Hashtable();

            // Memberid is a string argument here, even though the Memberid property is an int.
            htIn.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddercategoryDetails", htIn);
        }

        public DataTable gettableFieldDetails(string AuctionID)
        {
            Hashtable htIn = new Hashtable();

            htIn.Add("@aucid", AuctionID);
            // Like getBidDetails, this takes the auction key as an argument and sends it as
            // @aucid.
            return dataaccess.GetDatatableExecuteStoreProcedure("SP_columnfromfieldtable", htIn);
        }
        public string UpdateallBidderQuantityDetails()
        {
            string strRetValue = string.Empty;
            try
            {
                // Sends no bidder name, only the auction key and the two limits. This is the
                // difference from UpdateBidderQuantityDetails.
                HT_BidDetails = new Hashtable();
                HT_BidDetails.Add("@Auc", this.AuctionID);
                HT_BidDetails.Add("@maxQty", this.maxQty);
                HT_BidDetails.Add("@minQty", this.minQty);
                dataaccess.ExecuteStoreProcedure("SpUpdateallBidderQuantity", HT_BidDetails);
                strRetValue = "true";
            }
            catch (Exception)
            {
                throw;
            }

            return strRetValue;

        }
        public void InsertEditablefield()
        {
            // Sends AuctionID, the Editable int and Columnname together. All three should be set
            // before the call.
            HT_BidDetails = new Hashtable();
            HT_BidDetails.Add("@aucid", this.AuctionID);
            HT_BidDetails.Add("@Editable", this.Editable);
            HT_BidDetails.Add("@ColumnName", this.Columnname);
            dataaccess.ExecuteStoreProcedure("Sp_InsertEditablefields", HT_BidDetails);

        }
        public DataTable getBidderDetailsbyname(string Memberid)
        {
            Hashtable htIn = new Hashtable();

            // Uses the same parameter name as getBidderDetails but calls a different procedure.
            htIn.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddercategoryDetailsbyicname", htIn);
        }
        public DataTable Categorydetails()
        {
            Hashtable htIn = new Hashtable();
            // An empty Hashtable is passed because this procedure takes no parameters.
            return dataaccess.GetDatatableExecuteStoreProcedure("GetMatCat", htIn);
        }
        public void updateMessageDetails()
        {
            // Sends the bid row key together with the auction, both names and the amount. bidId,
            // AuctionID, ICName, ieloginname and bidAmount should all be set first.
            HT_BidDetails = new Hashtable();
            HT_BidDetails.Add("@BidId", this.bidId);
            HT_BidDetails.Add("@AuctionID", this.AuctionID);
            HT_BidDetails.Add("@ICName", this.ICName);
            HT_BidDetails.Add("@Ieloginname", this.ieloginname);
            HT_BidDetails.Add("@BidAmount", this.bidAmount);
            dataaccess.ExecuteStoreProcedure("UpdateBidAmount", HT_BidDetails);
        }
        public void updateBiddetcatDetails()
        {
            HT_BidDetails = new Hashtable();
            HT_BidDetails.Add("@Memberid", this.Memberid);
            HT_BidDetails.Add("@Category", this.Category);
            dataaccess.ExecuteStoreProcedure("updateBiddetcatDetails", HT_BidDetails);

        }

        public string DelBidAmount(int BidId)
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                // The key is added as "BidId", exactly as written, and the value comes from the
                // argument rather than the bidId property.
                htIn.Add("BidId", BidId);

                dataaccess.ExecuteStoreProcedure("DeleteBidAmount", htIn);

                strRetValue = "true";
            }
            catch (Exception ex)
            {
                // Errors are not thrown: the exception message is returned instead. Callers must
                // test for the exact string "true" to know the delete ran.
                strRetValue = ex.Message;
            }

            return strRetValue;
        }

        public void AuctionTrack()
        {
            // Records the change as old amount, new amount, client IP, auction, bid row and status
            // text, with the values taken from Old, bidAmount, IP, AuctionID, bidId and New.
            HT_BidDetails = new Hashtable();
            HT_BidDetails.Add("@OLD", this.Old);
            HT_BidDetails.Add("@NEW", this.bidAmount);
            HT_BidDetails.Add("@IP", this.IP);
            HT_BidDetails.Add("@AID", this.AuctionID);
            HT_BidDetails.Add("@BID", this.bidId);
            HT_BidDetails.Add("@STATUS", this.New);
            dataaccess.ExecuteStoreProcedure("spInsertTrackDetail", HT_BidDetails);

        }

        public string DelMessage(int p)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
