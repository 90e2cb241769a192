-- Procedures of the MIS pages: the per-RFQ invoice/saving records (RfqInvoice, kept on BuyerAuctionkyc.aspx), the
-- MIS column switches (PageColumn) and the market maker's MIS reports and saving dashboards that add the records up.
-- The dashboards' buyerid is PurchaseBuyer.srno, the buyer BuyerAuctionkyc stores on each record. Filters that the
-- pages pass as comma lists (months, years, locations, categories) match any listed value; 'All', empty or no value
-- matches every record.
DELIMITER //

-- Buyers of the market maker's MIS landing and saving analysis (BidderDetails.GetTotalBuyerDetailsMM: MarketMaker,
-- Final_DashBoard): the active buyers of the buyer master.
CREATE PROCEDURE GetTotalBuyerDetailsMM()
BEGIN
  SELECT b.srno AS MemberId, b.buyername AS ICName
  FROM PurchaseBuyer b WHERE b.recdelete = 'N' AND b.flag = 'Y' ORDER BY b.srno;
END //

-- Locations of a buyer's MIS records (BidderDetails.GetTotalLocations: MarketMaker, Final_DashBoard, olddahboard).
CREATE PROCEDURE getlocations(IN buyerid INT)
BEGIN
  SELECT DISTINCT i.location FROM RfqInvoice i
  WHERE i.buyerid = buyerid AND i.location IS NOT NULL AND i.location <> '' ORDER BY i.location;
END //

-- Categories of a buyer's MIS records (BidderDetails.GetTotalCategories: MarketMaker, Final_DashBoard, olddahboard).
CREATE PROCEDURE getcateogries(IN buyerid INT)
BEGIN
  SELECT DISTINCT c.MainCatId, c.MainCatDesc FROM RfqInvoice i JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid ORDER BY c.MainCatDesc;
END //

-- A page's column switch, '1' shown or '0' hidden; no row when never set (AuctionBidTimeStamps.Getcurrentstatusflag:
-- MarketMaker, Miscolumnsetting).
CREATE PROCEDURE getcolumnvalue(IN columnname VARCHAR(100), IN pagename VARCHAR(100))
BEGIN
  SELECT p.visible FROM PageColumn p WHERE p.columnname = columnname AND p.pagename = pagename;
END //

-- Sets a page's column switch (AuctionBidTimeStamps.Updatepageflag: Miscolumnsetting).
CREATE PROCEDURE pagwisecolumninsert(IN columnname VARCHAR(100), IN visible INT, IN pagename VARCHAR(100))
BEGIN
  INSERT INTO PageColumn (pagename, columnname, visible) VALUES (pagename, columnname, visible)
  ON DUPLICATE KEY UPDATE visible = VALUES(visible);
END //

-- The MIS records of a buyer for the ticked months, years, locations and categories, one row a record with its
-- savings and annualised values (tenure months to a year) (MarketMaker.aspx's PO/RA grid and totals; the grid's
-- columns follow this order).
CREATE PROCEDURE poreportcriteria(IN buyerid INT, IN monthid VARCHAR(200), IN yearid VARCHAR(200),
                                  IN locationvar VARCHAR(2000), IN categoryvar VARCHAR(2000))
BEGIN
  SELECT i.srno, i.rfqid, b.buyername, c.MainCatDesc AS category, i.location, i.centrallocal, i.prno, i.qty, i.lpp,
         i.pricestatus, i.sbp, i.preranegoprice AS preranegotiated, i.postra, i.percentage AS savingper,
         i.preranegoprice - i.postra AS savings,
         i.preranegoprice * 12 / IF(i.tenure > 0, i.tenure, 12) AS preannualised,
         i.postra * 12 / IF(i.tenure > 0, i.tenure, 12) AS postannualised,
         i.vendorcnt, i.radecision, i.synisecharges, i.invoicenno, i.poapproval, i.status,
         (i.preranegoprice - i.postra) * 12 / IF(i.tenure > 0, i.tenure, 12) AS annualisedsavings,
         i.tenure, i.remarks, i.gstno, i.monthid, i.yearid
  FROM RfqInvoice i LEFT JOIN PurchaseBuyer b ON b.srno = i.buyerid LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid
    AND (IFNULL(monthid, '') = '' OR FIND_IN_SET('All', monthid) OR FIND_IN_SET(i.monthid, monthid))
    AND (IFNULL(yearid, '') = '' OR FIND_IN_SET('All', yearid) OR FIND_IN_SET(i.yearid, yearid))
    AND (IFNULL(locationvar, '') = '' OR FIND_IN_SET('All', locationvar) OR FIND_IN_SET(i.location, locationvar))
    AND (IFNULL(categoryvar, '') = '' OR FIND_IN_SET('All', categoryvar) OR FIND_IN_SET(c.MainCatDesc, categoryvar))
  ORDER BY i.yearid, i.monthid, i.srno;
END //

-- The MIS records of a buyer whose month lies between two dates (MM-dd-yyyy), one row a record; endtime is the end
-- of the RFQ's last auction, else the record's month; numberofauctions the RFQ's lots (summaryreport's PO report and
-- Dashboard_Report's grid and chart; the summary grid's columns follow this order).
CREATE PROCEDURE poreport(IN fromdate VARCHAR(20), IN todate VARCHAR(20), IN buyerid INT)
BEGIN
  SELECT i.srno, i.rfqid, b.buyername, c.MainCatDesc AS category, i.location, i.centrallocal, i.gstno, i.prno,
         i.pricestatus, i.qty, i.vendorcnt,
         GREATEST(1, (SELECT COUNT(*) FROM Auction a WHERE a.RfqId = i.rfqid)) AS numberofauctions,
         COALESCE((SELECT MAX(a.EndTime) FROM Auction a WHERE a.RfqId = i.rfqid),
                  MAKEDATE(i.yearid, 1) + INTERVAL (i.monthid - 1) MONTH) AS endtime,
         i.lpp, i.sbp, i.preranegoprice AS preranegotiated, i.radecision, i.percentage AS savingper, i.postra,
         i.poapproval, i.synisecharges, i.invoicenno, i.status, i.preranegoprice - i.postra AS savings,
         i.tenure, i.remarks, i.monthid, i.yearid
  FROM RfqInvoice i LEFT JOIN PurchaseBuyer b ON b.srno = i.buyerid LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid
    AND MAKEDATE(i.yearid, 1) + INTERVAL (i.monthid - 1) MONTH
        BETWEEN DATE_FORMAT(STR_TO_DATE(fromdate, '%m-%d-%Y'), '%Y-%m-01') AND STR_TO_DATE(todate, '%m-%d-%Y')
  ORDER BY endtime, i.srno;
END //

-- A buyer's savings by month, location and category for a month ('All' for every month) and year(s)
-- (DigitalDash, Digital_Dashboard, Final_DashBoard and olddahboard charts and grids).
CREATE PROCEDURE poreportmonthwise(IN monthid VARCHAR(200), IN yearid VARCHAR(200), IN buyerid INT,
                                   IN locationvar VARCHAR(2000), IN categoryvar VARCHAR(2000))
BEGIN
  SELECT i.monthid AS Monthid, i.location, c.MainCatDesc AS category,
         SUM(i.preranegoprice - i.postra) AS Total_Savings,
         ROUND(AVG(i.percentage), 2) AS total_savingper, SUM(i.vendorcnt) AS total_Vendorcnt,
         MIN(i.percentage) AS min_percentage, MAX(i.percentage) AS max_percentage
  FROM RfqInvoice i LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid
    AND (IFNULL(monthid, '') = '' OR FIND_IN_SET('All', monthid) OR FIND_IN_SET(i.monthid, monthid))
    AND (IFNULL(yearid, '') = '' OR FIND_IN_SET('All', yearid) OR FIND_IN_SET(i.yearid, yearid))
    AND (IFNULL(locationvar, '') = '' OR FIND_IN_SET('All', locationvar) OR FIND_IN_SET(i.location, locationvar))
    AND (IFNULL(categoryvar, '') = '' OR FIND_IN_SET('All', categoryvar) OR FIND_IN_SET(c.MainCatDesc, categoryvar))
  GROUP BY i.monthid, i.location, c.MainCatDesc
  ORDER BY i.monthid, i.location, c.MainCatDesc;
END //

-- Total savings of a buyer by year, month, location and category for the chosen filters (DetailSummary's grid and chart).
CREATE PROCEDURE poreportmonthwisecriteria15(IN buyerid INT, IN monthid VARCHAR(200), IN yearid VARCHAR(200),
                                             IN locationvar VARCHAR(2000), IN categoryvar VARCHAR(2000))
BEGIN
  SELECT i.yearid, i.monthid, i.location, c.MainCatDesc AS category, COUNT(*) AS total_auctions,
         SUM(i.preranegoprice) AS total_preranegotiated, SUM(i.postra) AS total_postra,
         SUM(i.preranegoprice - i.postra) AS total_savings
  FROM RfqInvoice i LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid
    AND (IFNULL(monthid, '') = '' OR FIND_IN_SET(i.monthid, monthid))
    AND (IFNULL(yearid, '') = '' OR FIND_IN_SET(i.yearid, yearid))
    AND (IFNULL(locationvar, '') = '' OR FIND_IN_SET(i.location, locationvar))
    AND (IFNULL(categoryvar, '') = '' OR FIND_IN_SET(c.MainCatDesc, categoryvar))
  GROUP BY i.yearid, i.monthid, i.location, c.MainCatDesc
  ORDER BY i.yearid, i.monthid, i.location, c.MainCatDesc;
END //

-- A buyer's savings by month, location and category with the annualised savings, for the ticked months, years,
-- locations and categories (Final_DashBoard and olddahboard's grid and charts; the older page reads the month's
-- average saving % as avg_loc_cat_month_percentage).
CREATE PROCEDURE summariseporeportcriteria(IN buyerid INT, IN monthid VARCHAR(200), IN yearid VARCHAR(200),
                                           IN locationvar VARCHAR(2000), IN categoryvar VARCHAR(2000))
BEGIN
  SELECT i.monthid AS Monthid, i.location, c.MainCatDesc AS category, SUM(i.vendorcnt) AS total_Vendorcnt,
         ROUND(AVG(i.percentage), 2) AS total_savingper, ROUND(AVG(i.percentage), 2) AS avgmonth,
         ROUND(AVG(i.percentage), 2) AS avg_loc_cat_month_percentage,
         SUM(i.preranegoprice - i.postra) AS Total_Savings,
         SUM((i.preranegoprice - i.postra) * 12 / IF(i.tenure > 0, i.tenure, 12)) AS total_annulaisedsavings
  FROM RfqInvoice i LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
  WHERE i.buyerid = buyerid
    AND (IFNULL(monthid, '') = '' OR FIND_IN_SET('All', monthid) OR FIND_IN_SET(i.monthid, monthid))
    AND (IFNULL(yearid, '') = '' OR FIND_IN_SET('All', yearid) OR FIND_IN_SET(i.yearid, yearid))
    AND (IFNULL(locationvar, '') = '' OR FIND_IN_SET('All', locationvar) OR FIND_IN_SET(i.location, locationvar))
    AND (IFNULL(categoryvar, '') = '' OR FIND_IN_SET('All', categoryvar) OR FIND_IN_SET(c.MainCatDesc, categoryvar))
  GROUP BY i.monthid, i.location, c.MainCatDesc
  ORDER BY i.monthid, i.location, c.MainCatDesc;
END //

-- Pre-/post-RA values, savings and counts of a buyer by month; columns 5, 6, 8, 9, 10 repeat the totals of all the
-- months, 11 and 12 are the month's annualised values (Final_DashBoard's RA charts read them by position).
CREATE PROCEDURE summarisepreportvalue(IN buyerid INT, IN monthid VARCHAR(200), IN yearid VARCHAR(200),
                                       IN locationvar VARCHAR(2000), IN categoryvar VARCHAR(2000))
BEGIN
  SELECT m.monthid, m.yearid, m.totalcnt, m.pretotalvalue, m.saving,
         SUM(m.pretotalvalue) OVER () AS allpretotal, SUM(m.posttotalvalue) OVER () AS allposttotal,
         SUM(m.saving) OVER () AS allsaving, SUM(m.totalcnt) OVER () AS allcnt,
         SUM(m.preannualised) OVER () AS allpreannualised, SUM(m.postannualised) OVER () AS allpostannualised,
         m.preannualised, m.postannualised, m.posttotalvalue
  FROM (SELECT i.monthid, MIN(i.yearid) AS yearid, COUNT(*) AS totalcnt, SUM(i.preranegoprice) AS pretotalvalue,
               SUM(i.postra) AS posttotalvalue, SUM(i.preranegoprice - i.postra) AS saving,
               SUM(i.preranegoprice * 12 / IF(i.tenure > 0, i.tenure, 12)) AS preannualised,
               SUM(i.postra * 12 / IF(i.tenure > 0, i.tenure, 12)) AS postannualised
        FROM RfqInvoice i LEFT JOIN MainCategory c ON c.MainCatId = i.categoryid
        WHERE i.buyerid = buyerid
          AND (IFNULL(monthid, '') = '' OR FIND_IN_SET('All', monthid) OR FIND_IN_SET(i.monthid, monthid))
          AND (IFNULL(yearid, '') = '' OR FIND_IN_SET('All', yearid) OR FIND_IN_SET(i.yearid, yearid))
          AND (IFNULL(locationvar, '') = '' OR FIND_IN_SET('All', locationvar) OR FIND_IN_SET(i.location, locationvar))
          AND (IFNULL(categoryvar, '') = '' OR FIND_IN_SET('All', categoryvar) OR FIND_IN_SET(c.MainCatDesc, categoryvar))
        GROUP BY i.monthid) m
  ORDER BY m.monthid;
END //

-- ===== BuyerAuctionkyc.aspx: the per-RFQ invoice/saving records =====

-- Events to pick from (UserLoginn.GetEventData).
CREATE PROCEDURE getallevents()
BEGIN
  SELECT e.EventId, e.EventDescription FROM Event e ORDER BY e.EventId DESC;
END //

-- The RFQs of an event (UserLoginn.getauctionrfqs).
CREATE PROCEDURE getrfqbyeventid(IN eventid INT)
BEGIN
  SELECT r.RfqId AS RFQId, r.rfqdescription AS Rfqdescription FROM RFQ r WHERE r.EventId = eventid ORDER BY r.RfqId;
END //

-- Saves a new record for an RFQ (UserLoginn.insertbuyerauctiondata: the form and the Excel upload).
CREATE PROCEDURE insertrfqidinvoice(IN rfqid VARCHAR(20), IN buyerid INT, IN gstno VARCHAR(50), IN location VARCHAR(200),
  IN prno VARCHAR(100), IN pricestatus VARCHAR(50), IN preranegoprice DECIMAL(18,2), IN radecision VARCHAR(50),
  IN synisecharges DECIMAL(18,2), IN poapproval VARCHAR(50), IN status VARCHAR(50), IN qty VARCHAR(50),
  IN vendorcnt INT, IN centrallocal VARCHAR(50), IN postra DECIMAL(18,2), IN percentage DECIMAL(9,2), IN monthid INT,
  IN yearid INT, IN categoryid INT, IN lpp DECIMAL(18,2), IN tenure VARCHAR(50), IN sbp DECIMAL(18,2),
  IN remarks VARCHAR(1000), IN invoicenno VARCHAR(100))
BEGIN
  INSERT INTO RfqInvoice (rfqid, buyerid, gstno, location, prno, pricestatus, preranegoprice, radecision, synisecharges,
    poapproval, status, qty, vendorcnt, centrallocal, postra, percentage, monthid, yearid, categoryid, lpp, tenure, sbp,
    remarks, invoicenno)
  VALUES (rfqid, buyerid, gstno, location, prno, pricestatus, preranegoprice, radecision, synisecharges, poapproval,
    status, NULLIF(qty, ''), vendorcnt, centrallocal, postra, percentage, monthid, yearid, categoryid, lpp, tenure, sbp,
    remarks, invoicenno);
END //

-- Changes a record: by its srno from the grid, by its RFQ id from the Excel upload (srno 0)
-- (UserLoginn.UpdateBuyerRfqsdata).
CREATE PROCEDURE updaterfqidinvoice(IN srno INT, IN buyerid INT, IN vendorcnt INT, IN monthid INT, IN yearid INT,
  IN categoryid INT, IN rfqid VARCHAR(20), IN gstno VARCHAR(50), IN location VARCHAR(200), IN prno VARCHAR(100),
  IN pricestatus VARCHAR(50), IN radecision VARCHAR(50), IN poapproval VARCHAR(50), IN status VARCHAR(50),
  IN qty VARCHAR(50), IN centrallocal VARCHAR(50), IN remarks VARCHAR(1000), IN invoicenno VARCHAR(100),
  IN preranegoprice DECIMAL(18,2), IN synisecharges DECIMAL(18,2), IN postra DECIMAL(18,2), IN pecentage DECIMAL(9,2),
  IN lpp DECIMAL(18,2), IN tenure DECIMAL(18,2), IN sbp DECIMAL(18,2))
BEGIN
  UPDATE RfqInvoice i SET i.buyerid = buyerid, i.vendorcnt = vendorcnt, i.monthid = monthid, i.yearid = yearid,
    i.categoryid = categoryid, i.rfqid = rfqid, i.gstno = gstno, i.location = location, i.prno = prno,
    i.pricestatus = pricestatus, i.radecision = radecision, i.poapproval = poapproval, i.status = status,
    i.qty = NULLIF(qty, ''), i.centrallocal = centrallocal, i.remarks = remarks, i.invoicenno = invoicenno,
    i.preranegoprice = preranegoprice, i.synisecharges = synisecharges, i.postra = postra, i.percentage = pecentage,
    i.lpp = lpp, i.tenure = tenure, i.sbp = sbp
  WHERE (srno > 0 AND i.srno = srno) OR (IFNULL(srno, 0) = 0 AND i.rfqid = rfqid);
END //

-- Every record for the grid and the exports (UserLoginn.getgriddataall).
CREATE PROCEDURE getinvoicedetials()
BEGIN
  SELECT i.srno, i.rfqid, i.buyerid, i.gstno, i.location, i.centrallocal, i.prno, i.pricestatus, i.preranegoprice,
         i.radecision, i.synisecharges, i.poapproval, i.status, i.qty, i.vendorcnt, i.postra, i.percentage,
         i.categoryid, i.monthid, i.yearid, i.lpp, i.tenure, i.sbp, i.remarks, i.invoicenno
  FROM RfqInvoice i ORDER BY i.srno DESC;
END //

-- The categories of an RFQ's lots (UserLoginn.GetCategoriesByRFQ).
CREATE PROCEDURE getcateogriesbyrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT c.MainCatId, c.MainCatDesc FROM Auction a JOIN MainCategory c ON c.MainCatId = a.MainCatId
  WHERE a.RfqId = rfqid ORDER BY c.MainCatDesc;
END //

-- The locations of an RFQ's lots (UserLoginn.GetLocationsByRFQ).
CREATE PROCEDURE getlocationsbyrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT a.Location AS location FROM Auction a
  WHERE a.RfqId = rfqid AND a.Location IS NOT NULL AND a.Location <> '' ORDER BY a.Location;
END //

-- How many records an RFQ has (UserLoginn.GetRFQCountininvoice: Get Details refuses an RFQ already kept).
CREATE PROCEDURE getrfqinvoicecount(IN rfqid VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM RfqInvoice i WHERE i.rfqid = rfqid;
END //

-- How many records an RFQ has (UserLoginn.GetRFQCount: the Excel upload updates when there is one).
CREATE PROCEDURE checkrrfqcnt(IN rfqid VARCHAR(20))
BEGIN
  CALL getrfqinvoicecount(rfqid);
END //

-- What an RFQ's auctions give for a new record (UserLoginn.GetRFQIDDETAILS): pre-RA value (opening price x quantity),
-- post-RA value (lowest valid bid x quantity), saving %, the transaction fees, location, category, whether it had bids,
-- quantity, and the month and year it ended.
CREATE PROCEDURE getrfqiddetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT CAST(t.preranegotiated AS DECIMAL(18,2)) AS preranegotiated, CAST(t.postra AS DECIMAL(18,2)) AS postra,
         IF(t.preranegotiated > 0, ROUND((t.preranegotiated - t.postra) * 100 / t.preranegotiated, 2), 0) AS persaving,
         t.synisecharges, t.location, t.category, IF(t.bids > 0, 'Success', 'Not Success') AS radecision, t.quantity,
         MONTH(t.endtime) AS monthid, YEAR(t.endtime) AS yearid
  FROM (SELECT SUM(a.OpeningPrice * IFNULL(a.Quantity, 1)) AS preranegotiated,
               SUM(IFNULL((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'),
                          a.OpeningPrice) * IFNULL(a.Quantity, 1)) AS postra,
               IFNULL(SUM(a.TransactionFee), 0) AS synisecharges, MIN(a.Location) AS location,
               (SELECT c.MainCatDesc FROM MainCategory c WHERE c.MainCatId = MIN(a.MainCatId)) AS category,
               (SELECT COUNT(*) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId WHERE x.RfqId = rfqid) AS bids,
               SUM(IFNULL(a.Quantity, 0)) AS quantity, MAX(a.EndTime) AS endtime
        FROM Auction a WHERE a.RfqId = rfqid HAVING COUNT(*) > 0) t;
END //

-- Pre- and post-RA values of an RFQ for a new quantity (UserLoginn.Calculatepreandpostrawithnewqty): its lots'
-- opening prices and lowest valid bids times the quantity.
CREATE PROCEDURE calculateprepostvalue(IN rfqid VARCHAR(20), IN qty VARCHAR(50))
BEGIN
  SELECT CAST(SUM(a.OpeningPrice) * CAST(qty AS DECIMAL(18,3)) AS DECIMAL(18,2)) AS prenegotiated,
         CAST(SUM(IFNULL((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'),
                         a.OpeningPrice)) * CAST(qty AS DECIMAL(18,3)) AS DECIMAL(18,2)) AS postra
  FROM Auction a WHERE a.RfqId = rfqid HAVING COUNT(*) > 0;
END //

DELIMITER ;
