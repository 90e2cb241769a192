using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    /// <summary>
    /// NewBAL for the lot upload of auctions with GST: the same range check and export, plus the
    /// GST, brand and basis values that UpdateAuctionDetails sends with the lot record.
    /// </summary>
    public class NewBalforauc : NewBAL
    {
        public double GST { get; set; }
        public double CGST { get; set; }
        public double SGST { get; set; }
        public double IGST { get; set; }
        public string brand { get; set; }
        public string baseon { get; set; }

        /// <summary>
        /// Sends the lot record for Auctionid with its GST values (-1 for a tax the sheet does not give).
        /// </summary>
        public new DataTable UpdateAuctionDetails()
        {
            Dataaccess dataaccess = new Dataaccess();
            Hashtable param = new Hashtable();
            param.Add("@Auc", Auctionid);
            param.Add("@Item", Item);
            param.Add("@Desc", Description);
            param.Add("@openingprice", OpeningPrice);
            param.Add("@BidIncrement", BidIncrement);
            param.Add("@Qty", Qty);
            param.Add("@UOM", UOM);
            param.Add("@loaction", Location);
            param.Add("@GST", GST);
            param.Add("@CGST", CGST);
            param.Add("@SGST", SGST);
            param.Add("@IGST", IGST);
            param.Add("@brand", brand);
            param.Add("@baseon", baseon);
            return dataaccess.GetDatatableExecuteStoreProcedure("spUpdateAuctionDetailsforauc", param);
        }
    }
}
