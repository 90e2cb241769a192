-- Procedures of the admin's post-auction reports (closed-auction lists, bid and prebid time stamps, L1 and
-- consolidated reports, RA Japanese reports, a bidder's prebid/post-bid sheet) and of the post-auction analysis that
-- PostAuctionStatus (admin_reports.sql) shares, under the names and with the parameters their callers use.
-- A lot is closed once its EndTime has passed (posted lots only: Status not 'New', not temporary, not deleted); an RFQ
-- once its last lot has. Bids are reverse-auction bids (as on the bidding screens): a bidder's standing on a lot is
-- his lowest valid bid (the earliest of equal ones), L1 the lowest of all, then L2, L3 ...
-- Columns are always named with their table's alias: an unqualified name is the parameter of the same name.
DELIMITER //

-- ===== Closed-auction lists (BLPostOnlineLinks) =====

-- Closed single lots (English, reverse, sealed bid), newest first (GetStatusOfAuctionClosed: PostAuctionLinks).
CREATE PROCEDURE StatusOfAuctionClosed()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName AS Seller, a.StartTime, a.EndTime,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS Bids
  FROM Auction a LEFT JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionTypeId IN (1, 2, 3) AND a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N' AND a.EndTime < NOW()
  ORDER BY a.EndTime DESC, a.AuctionId;
END //

-- Closed multi-line RFQs (forward/reverse multiline lots), newest first (GetStatusOfAuctionClosedMulti:
-- PostAuctionLinkMulti, postauctionsinlerfq's paging).
CREATE PROCEDURE StatusOfMultiAuctionClosed()
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, e.EventDescription AS Event, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE a.AuctionTypeId IN (4, 6) AND a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  GROUP BY r.RfqId, r.rfqdescription, e.EventDescription HAVING MAX(a.EndTime) < NOW()
  ORDER BY MAX(a.EndTime) DESC, r.RfqId;
END //

-- Every closed RFQ, of any auction type, newest first (notiesrfqwise: postauctionsinlerfq's first load).
CREATE PROCEDURE notiesrfqwise()
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, e.EventDescription AS Event, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  GROUP BY r.RfqId, r.rfqdescription, e.EventDescription HAVING MAX(a.EndTime) < NOW()
  ORDER BY MAX(a.EndTime) DESC, r.RfqId;
END //

-- Closed Yankee RFQs, newest first (GetStatusOfAuctionClosedSelvaro: PostAuctionLinkSelvaro).
CREATE PROCEDURE StatusOfyankeeclosed()
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, e.EventDescription AS Event, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE a.AuctionTypeId = 8 AND a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  GROUP BY r.RfqId, r.rfqdescription, e.EventDescription HAVING MAX(a.EndTime) < NOW()
  ORDER BY MAX(a.EndTime) DESC, r.RfqId;
END //

-- Closed Dutch RFQs with the price accepted, newest first (GetStatusOfAuctionClosedDutch: PostAuctionLinksDutac).
CREATE PROCEDURE StatusOfAuctionClosedDutch()
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, e.EventDescription AS Event, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime,
         (SELECT MIN(d.BidAmount) FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
          WHERE x.RfqId = r.RfqId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS AcceptedPrice
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE a.AuctionTypeId = 5 AND a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  GROUP BY r.RfqId, r.rfqdescription, e.EventDescription HAVING MAX(a.EndTime) < NOW()
  ORDER BY MAX(a.EndTime) DESC, r.RfqId;
END //

-- Closed RA Japanese RFQs, newest first (GetStatusOfAuctionClosedrajapanases: PostAuctionLinksRA).
CREATE PROCEDURE StatusOfAuctionClosedrajapanese()
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, e.EventDescription AS Event, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE a.AuctionTypeId = 7 AND a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  GROUP BY r.RfqId, r.rfqdescription, e.EventDescription HAVING MAX(a.EndTime) < NOW()
  ORDER BY MAX(a.EndTime) DESC, r.RfqId;
END //

-- Every closed lot with its L1 and the seller's post-auction status (AuctionStatusClosedPreview, direct).
CREATE PROCEDURE GetAuctionStsPrv()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName AS Seller, a.EndTime,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS Bids,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS L1Bid,
         (SELECT w.ICName FROM Bid b JOIN Member w ON w.MemberId = b.BuyerRegId
          WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid' ORDER BY b.BidAmount, b.BidTime, b.BidId LIMIT 1) AS L1Bidder,
         IFNULL(a.SellerAccepted, 'N') AS SellerAccepted, IFNULL(a.PurchasOrderStatus, 'N') AS PurchaseOrder,
         IFNULL(a.TransactionFeeStatus, 'N') AS TransactionFee
  FROM Auction a LEFT JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Status <> 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N' AND a.EndTime < NOW()
  ORDER BY a.EndTime DESC, a.AuctionId;
END //

-- ===== Bid and prebid time stamps =====

-- The bids on the lots FromAuction..ToAuction (one lot when ToAuction is empty), in time order
-- (AuctionBidTimeStamps.BindAuctionBidTimeStamps: AuctionBidTimeStamp).
CREATE PROCEDURE GetAuctionBidTimeStamps(IN FromAuction VARCHAR(20), IN ToAuction VARCHAR(20))
BEGIN
  SELECT b.AuctionId, a.ItemName, m.ICName AS Bidder, b.BidAmount, IF(b.AutoBid = 'Y', 'Auto', 'Manual') AS BidType,
         b.Status, DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s.%f') AS BidTime, b.IPAddress
  FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId BETWEEN TRIM(FromAuction) AND IFNULL(NULLIF(TRIM(ToAuction), ''), TRIM(FromAuction))
  ORDER BY b.AuctionId, b.BidTime, b.BidId;
END //

-- The bids on the seller memberid's lots placed from FromDate to ToDate (dd/mm/yyyy, with or without a time; a date
-- alone takes its whole day), in time order (AuctionBidTimeStamps.BindAuctionBidTimeStamp: Supplier/AuctionBidTimeStampByDate).
CREATE PROCEDURE GetAuctionBidTimeStampnew(IN FromDate VARCHAR(30), IN ToDate VARCHAR(30), IN memberid INT)
BEGIN
  SELECT b.AuctionId, a.ItemName, m.ICName AS Bidder, b.BidAmount, IF(b.AutoBid = 'Y', 'Auto', 'Manual') AS BidType,
         b.Status, DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s.%f') AS BidTime, b.IPAddress
  FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE a.AccountCd = memberid
    AND b.BidTime >= STR_TO_DATE(TRIM(FromDate), '%d/%m/%Y %H:%i:%s')
    AND b.BidTime < IF(LENGTH(TRIM(ToDate)) > 10, STR_TO_DATE(TRIM(ToDate), '%d/%m/%Y %H:%i:%s'), STR_TO_DATE(TRIM(ToDate), '%d/%m/%Y') + INTERVAL 1 DAY)
  ORDER BY b.BidTime, b.BidId;
END //

-- The prebids on the lots FromAuction..ToAuction (one lot when ToAuction is empty), in time order
-- (AuctionBidTimeStamps.BindAuctionPreBidTimeStamps: PrebidReport, Consolidatedreportrevised).
CREATE PROCEDURE GetAuctionpreBidTimeStamps(IN FromAuction VARCHAR(20), IN ToAuction VARCHAR(20))
BEGIN
  SELECT p.AuctionId, a.ItemName, m.ICName AS Bidder, p.PrebidAmount, p.Remark,
         DATE_FORMAT(p.PrebidTime, '%d/%m/%Y %H:%i:%s.%f') AS PrebidTime, p.IPAddress
  FROM PreBid p JOIN Auction a ON a.AuctionId = p.AuctionId LEFT JOIN Member m ON m.MemberId = p.BuyerRegId
  WHERE p.AuctionId BETWEEN TRIM(FromAuction) AND IFNULL(NULLIF(TRIM(ToAuction), ''), TRIM(FromAuction))
  ORDER BY p.AuctionId, p.PrebidTime, p.PreBidId;
END //

-- The bids on one lot in time order (AuctionTimeStamp.GetAuctionTimeStampDetails: Timestamp).
CREATE PROCEDURE GetTimeStampDatara(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName AS Bidder, b.BidAmount, IF(b.AutoBid = 'Y', 'Auto', 'Manual') AS BidType,
         DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s.%f') AS BidTime, b.IPAddress
  FROM Bid b LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = TRIM(AuctionId) AND b.Status = 'Valid' ORDER BY b.BidTime, b.BidId;
END //

-- The bid time stamps of an auction, newest first (BLPostOnlineLinks.GetTimeStamp: PostAuctionStatus, Timestamp).
CREATE PROCEDURE GetTimeStamp(IN aucid VARCHAR(20))
BEGIN
  SELECT b.AuctionId, m.ICName, b.BidAmount, b.BidTime
  FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = aucid AND b.Status = 'Valid'
  ORDER BY b.BidTime DESC, b.BidId DESC;
END //

-- ===== L1 reports of an RFQ (L1Report, L1Report_Selvaro) =====

-- The lots of an RFQ (AuctionBidTimeStamps.BindAuctionMulti: the L1 reports' lot grid, keyed by AuctionId).
CREATE PROCEDURE GetAuctionMulti(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.LotNo, a.ItemName FROM Auction a
  WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N' ORDER BY a.LotNo, a.AuctionId;
END //

-- Lot-wise L1 of an RFQ (AuctionBidTimeStamps.bindLotsummaryL1Multi: L1Report). The page reads cell 8 (the L1 bid's
-- time; '-' with cell 10 when no bid) and cell 10 (how long after the start the L1 was bid).
CREATE PROCEDURE GetAuctionwiseL1bidmulti(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, a.Quantity,
         a.UnitOfMeasurement AS `Unit`, a.OpeningPrice AS `Start Price`, w.ICName AS `L1 Bidder`, l.BidAmount AS `L1 Bid`,
         DATE_FORMAT(l.BidTime, '%d/%m/%Y %H:%i:%s') AS `L1 Bid Time`,
         (SELECT COUNT(*) FROM Bid c WHERE c.AuctionId = a.AuctionId AND c.Status = 'Valid') AS `Bids`,
         IF(l.BidTime IS NULL, NULL, TIME_FORMAT(TIMEDIFF(l.BidTime, a.StartTime), '%H:%i:%s')) AS `Win Time`
  FROM Auction a
  LEFT JOIN Bid l ON l.BidId = (SELECT b.BidId FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'
                                ORDER BY b.BidAmount, b.BidTime, b.BidId LIMIT 1)
  LEFT JOIN Member w ON w.MemberId = l.BuyerRegId
  WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N' ORDER BY a.LotNo, a.AuctionId;
END //

-- L1, L2, L3 of one lot: each bidder's lowest bid, ranked (AuctionBidTimeStamps.bindauctionwisebidmulti: L1Report;
-- auctiondesc heads the grid).
CREATE PROCEDURE GetAuctionwisebidmulti(IN AuctionId VARCHAR(20))
BEGIN
  SELECT x.auctiondesc, CONCAT('L', x.rnk) AS `Rank`, x.ICName AS `Bidder`, x.BidAmount AS `Bid`,
         DATE_FORMAT(x.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`, x.Bids, x.IPAddress AS `IP Address`
  FROM (SELECT CONCAT(a.AuctionId, ' ', a.ItemName) AS auctiondesc, m.ICName, y.BidAmount, y.BidTime, y.IPAddress,
               (SELECT COUNT(*) FROM Bid c WHERE c.AuctionId = y.AuctionId AND c.BuyerRegId = y.BuyerRegId AND c.Status = 'Valid') AS Bids,
               ROW_NUMBER() OVER (ORDER BY y.BidAmount, y.BidTime, y.BidId) AS rnk
        FROM (SELECT b.*, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime, b.BidId) AS n
              FROM Bid b WHERE b.AuctionId = TRIM(AuctionId) AND b.Status = 'Valid') y
        JOIN Auction a ON a.AuctionId = y.AuctionId LEFT JOIN Member m ON m.MemberId = y.BuyerRegId
        WHERE y.n = 1) x
  WHERE x.rnk <= 3 ORDER BY x.rnk;
END //

-- Lot-wise L1 of a Yankee RFQ, with the quantity bid (AuctionBidTimeStamps.bindLotsummaryL1selvaro: L1Report_Selvaro;
-- cells 8 and 10 as GetAuctionwiseL1bidmulti's).
CREATE PROCEDURE l1yankeelinewise(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, a.Quantity,
         a.UnitOfMeasurement AS `Unit`, w.ICName AS `L1 Bidder`, l.BidAmount AS `L1 Bid`, l.Quantity AS `Quantity Bid`,
         DATE_FORMAT(l.BidTime, '%d/%m/%Y %H:%i:%s') AS `L1 Bid Time`,
         (SELECT COUNT(*) FROM Bid c WHERE c.AuctionId = a.AuctionId AND c.Status = 'Valid') AS `Bids`,
         IF(l.BidTime IS NULL, NULL, TIME_FORMAT(TIMEDIFF(l.BidTime, a.StartTime), '%H:%i:%s')) AS `Win Time`
  FROM Auction a
  LEFT JOIN Bid l ON l.BidId = (SELECT b.BidId FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'
                                ORDER BY b.BidAmount, b.BidTime, b.BidId LIMIT 1)
  LEFT JOIN Member w ON w.MemberId = l.BuyerRegId
  WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N' ORDER BY a.LotNo, a.AuctionId;
END //

-- L1, L2, L3 of one Yankee lot with the quantities bid (AuctionBidTimeStamps.l1yankeelotwise: L1Report_Selvaro;
-- auctiondesc heads the grid).
CREATE PROCEDURE l1yankeelotwise(IN AuctionId VARCHAR(20))
BEGIN
  SELECT x.auctiondesc, CONCAT('L', x.rnk) AS `Rank`, x.ICName AS `Bidder`, x.BidAmount AS `Bid`, x.Quantity AS `Quantity`,
         DATE_FORMAT(x.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`, x.IPAddress AS `IP Address`
  FROM (SELECT CONCAT(a.AuctionId, ' ', a.ItemName) AS auctiondesc, m.ICName, y.BidAmount, y.Quantity, y.BidTime, y.IPAddress,
               ROW_NUMBER() OVER (ORDER BY y.BidAmount, y.BidTime, y.BidId) AS rnk
        FROM (SELECT b.*, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime, b.BidId) AS n
              FROM Bid b WHERE b.AuctionId = TRIM(AuctionId) AND b.Status = 'Valid') y
        JOIN Auction a ON a.AuctionId = y.AuctionId LEFT JOIN Member m ON m.MemberId = y.BuyerRegId
        WHERE y.n = 1) x
  WHERE x.rnk <= 3 ORDER BY x.rnk;
END //

-- ===== Consolidated reports of an RFQ (ConsolidatedReportMulti, ConsolidatedReportSelvaro) =====

-- The RFQ's header: its lots' first start and last end, its event, how many bidders were registered on its lots and
-- how many bid (BLPostAuctionStatus.GetPostAuctionStatusMulti).
CREATE PROCEDURE GetPostAuctionStatusMulti(IN aucid VARCHAR(20))
BEGIN
  SELECT r.RfqId AS rfqid, r.rfqdescription, MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime,
         r.EventId AS eventid, e.EventDescription AS eventdesc,
         (SELECT COUNT(DISTINCT ab.BuyerRegId) FROM AuctionBidder ab JOIN Auction x ON x.AuctionId = ab.AuctionId
          WHERE x.RfqId = r.RfqId) AS `register supplier`,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId
          WHERE x.RfqId = r.RfqId AND b.Status = 'Valid') AS `participated supplier`
  FROM RFQ r JOIN Auction a ON a.RfqId = r.RfqId AND a.Deleted = 'N' LEFT JOIN Event e ON e.EventId = r.EventId
  WHERE r.RfqId = TRIM(aucid)
  GROUP BY r.RfqId, r.rfqdescription, r.EventId, e.EventDescription;
END //

-- The bidders registered on an RFQ's lots, with the lots they bid on and their bids
-- (AuctionBidTimeStamps.BindAuctionParticipantMulti).
CREATE PROCEDURE GetAuctionParticipantMulti(IN FromAuction VARCHAR(20))
BEGIN
  SELECT m.ICName AS `Bidder`, m.UserName AS `Contact`, m.EMailAddress AS `E-mail`, m.Mobile,
         COUNT(DISTINCT ab.AuctionId) AS `Lots Registered`,
         (SELECT COUNT(*) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId
          WHERE x.RfqId = TRIM(FromAuction) AND b.BuyerRegId = m.MemberId AND b.Status = 'Valid') AS `Bids`
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE a.RfqId = TRIM(FromAuction)
  GROUP BY m.MemberId, m.ICName, m.UserName, m.EMailAddress, m.Mobile ORDER BY m.ICName;
END //

-- The messages of an RFQ and of its lots, in time order (AuctionBidTimeStamps.GetAuctionMessagesforreportwithrfqid).
CREATE PROCEDURE GetAuctionMessagesforreportwithrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT IFNULL(m.ICName, g.MsgFrom) AS `From`, g.MsgTo AS `To`, g.Message, g.MsgTime AS `Time`
  FROM AuctionMessage g LEFT JOIN Member m ON m.MemberId = g.MemberId
  WHERE g.RfqId = TRIM(rfqid) OR g.AuctionId IN (SELECT a.AuctionId FROM Auction a WHERE a.RfqId = TRIM(rfqid))
  ORDER BY g.MsgTime, g.MessageId;
END //

-- Lot summary of an RFQ: each lot with its bidders, bids and L1 (AuctionBidTimeStamps.bindLotsummaryMulti).
CREATE PROCEDURE sp_GetLotsummaryMulti(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, a.Quantity,
         a.UnitOfMeasurement AS `Unit`, a.OpeningPrice AS `Start Price`,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `Bidders`,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `Bids`,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `L1 Bid`
  FROM Auction a WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N' ORDER BY a.LotNo, a.AuctionId;
END //

-- Line-wise L1 summary of an RFQ: each lot's L1 and L2 bidders (AuctionBidTimeStamps.bindL1summaryreport).
CREATE PROCEDURE LineWiseL1Report(IN AuctionId VARCHAR(20))
BEGIN
  SELECT x.LotNo AS `Lot No`, x.AuctionId AS `Auction ID`, x.ItemName AS `Description`,
         MAX(IF(x.rnk = 1, x.ICName, NULL)) AS `L1 Bidder`, MAX(IF(x.rnk = 1, x.BidAmount, NULL)) AS `L1 Bid`,
         MAX(IF(x.rnk = 2, x.ICName, NULL)) AS `L2 Bidder`, MAX(IF(x.rnk = 2, x.BidAmount, NULL)) AS `L2 Bid`
  FROM (SELECT a.LotNo, a.AuctionId, a.ItemName, m.ICName, y.BidAmount,
               ROW_NUMBER() OVER (PARTITION BY a.AuctionId ORDER BY y.BidAmount, y.BidTime, y.BidId) AS rnk
        FROM Auction a
        LEFT JOIN (SELECT b.*, ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime, b.BidId) AS n
                   FROM Bid b WHERE b.Status = 'Valid') y ON y.AuctionId = a.AuctionId AND y.n = 1
        LEFT JOIN Member m ON m.MemberId = y.BuyerRegId
        WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N') x
  GROUP BY x.LotNo, x.AuctionId, x.ItemName ORDER BY x.LotNo, x.AuctionId;
END //

-- The bidders' prebid remarks on an RFQ's lots (AuctionBidTimeStamps.GetPrebidDetails: ConsolidatedReportMulti hides
-- the table when there are none).
CREATE PROCEDURE getremarkvalue(IN rfqid VARCHAR(20))
BEGIN
  SELECT p.AuctionId AS `Auction ID`, m.ICName AS `Bidder`, p.PrebidAmount AS `Prebid`, p.Remark
  FROM PreBid p JOIN Auction a ON a.AuctionId = p.AuctionId LEFT JOIN Member m ON m.MemberId = p.BuyerRegId
  WHERE a.RfqId = TRIM(rfqid) AND IFNULL(p.Remark, '') <> '' ORDER BY p.AuctionId, p.PrebidTime;
END //

-- Lot-wise summary of a Yankee RFQ: each lot's bidders, bids, quantity bid and L1
-- (AuctionBidTimeStamps.bindLotsummaryselvaro: ConsolidatedReportSelvaro).
CREATE PROCEDURE consolidatedlotwiseyankee(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, a.Quantity,
         a.UnitOfMeasurement AS `Unit`,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `Bidders`,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `Bids`,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS `L1 Bid`
  FROM Auction a WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N' ORDER BY a.LotNo, a.AuctionId;
END //

-- Line-wise summary of a Yankee RFQ: every bidder's best bid and quantity on each lot, ranked
-- (AuctionBidTimeStamps.bindL1summaryreportselvaro: ConsolidatedReportSelvaro).
CREATE PROCEDURE consolidatedlinewise(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`,
         CONCAT('L', ROW_NUMBER() OVER (PARTITION BY a.AuctionId ORDER BY y.BidAmount, y.BidTime, y.BidId)) AS `Rank`,
         m.ICName AS `Bidder`, y.BidAmount AS `Bid`, y.Quantity AS `Quantity`
  FROM Auction a
  JOIN (SELECT b.*, ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime, b.BidId) AS n
        FROM Bid b WHERE b.Status = 'Valid') y ON y.AuctionId = a.AuctionId AND y.n = 1
  LEFT JOIN Member m ON m.MemberId = y.BuyerRegId
  WHERE a.RfqId = TRIM(AuctionId) AND a.Deleted = 'N'
  ORDER BY a.LotNo, a.AuctionId, y.BidAmount, y.BidTime;
END //

-- ===== Consolidated report of one lot (Consolidatedreportrevised) and the post-auction status (PostAuctionStatus) =====

-- One lot's header: seller, times, bidders registered (byrreg) and bidding (byrprt), its event, and the L1 bidder
-- (winner) with his contact details (BLPostAuctionStatus.GetPostAuctionStatus: PostAuctionStatus,
-- Consolidatedreportrevised).
-- PostAuctionStatus reads the first seven columns only; Consolidatedreportrevised reads the rest too.
CREATE PROCEDURE GetPostAuctionStatus(IN aucid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, s.ICName AS IcName, a.StartTime, a.EndTime,
         (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId) AS byrreg,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS byrprt,
         a.EventId AS eventid, e.EventDescription AS eventdesc, w.ICName AS winner,
         CONCAT_WS(', ', NULLIF(w.Address1, ''), NULLIF(w.Address2, ''), NULLIF(w.City, '')) AS address,
         w.Phone AS phone, w.Fax AS fax, w.Mobile AS mobile, w.UserName AS contactperson, w.EMailAddress AS email,
         a.ReservePrice
  FROM Auction a LEFT JOIN Member s ON s.MemberId = a.AccountCd LEFT JOIN Event e ON e.EventId = a.EventId
  LEFT JOIN Member w ON w.MemberId = (SELECT b.BuyerRegId FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'
                                      ORDER BY b.BidAmount, b.BidTime, b.BidId LIMIT 1)
  WHERE a.AuctionId = TRIM(aucid);
END //

-- The bidders registered on the lots FromAuction..ToAuction, with their bids and best bid
-- (AuctionBidTimeStamps.BindAuctionParticipant: Consolidatedreportrevised).
CREATE PROCEDURE GetAuctionParticipant(IN FromAuction VARCHAR(20), IN ToAuction VARCHAR(20))
BEGIN
  SELECT ab.AuctionId AS `Auction ID`, m.ICName AS `Bidder`, m.UserName AS `Contact`, m.EMailAddress AS `E-mail`,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid') AS `Bids`,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid') AS `Best Bid`
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId BETWEEN TRIM(FromAuction) AND IFNULL(NULLIF(TRIM(ToAuction), ''), TRIM(FromAuction))
  ORDER BY ab.AuctionId, m.ICName;
END //

-- The messages of one lot in time order (AuctionBidTimeStamps.BindAuctionmessage: Consolidatedreportrevised).
CREATE PROCEDURE GetAuctionMessagesforreport(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IFNULL(m.ICName, g.MsgFrom) AS `From`, g.MsgTo AS `To`, g.Message, g.MsgTime AS `Time`
  FROM AuctionMessage g LEFT JOIN Member m ON m.MemberId = g.MemberId
  WHERE g.AuctionId = TRIM(AuctionId) ORDER BY g.MsgTime, g.MessageId;
END //

-- Every bid on one lot in the order given, numbered (AuctionBidTimeStamps.Bindbidsequence: Consolidatedreportrevised).
CREATE PROCEDURE GetAuctionbidsequence(IN AuctionId VARCHAR(20))
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY b.BidTime, b.BidId) AS `Sr.No`, m.ICName AS `Bidder`, b.BidAmount AS `Bid`,
         DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`, b.IPAddress AS `IP Address`
  FROM Bid b LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = TRIM(AuctionId) AND b.Status = 'Valid' ORDER BY b.BidTime, b.BidId;
END //

-- The bidders who bid on one lot, keyed by BuyerAuctionId (AuctionBidTimeStamps.BindBidder: Consolidatedreportrevised).
CREATE PROCEDURE GetAuctionbidder(IN AuctionId VARCHAR(20))
BEGIN
  SELECT ab.BuyerAuctionId, m.ICName AS `Bidder` FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = TRIM(AuctionId)
    AND EXISTS (SELECT 1 FROM Bid b WHERE b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid')
  ORDER BY m.ICName;
END //

-- One bidder's bids on his lot in time order; icname heads the grid (AuctionBidTimeStamps.bindbidderwisebid).
CREATE PROCEDURE GetAuctionbidderwisebid(IN BuyerAuctionid INT)
BEGIN
  SELECT m.ICName AS icname, b.AuctionId AS `Auction ID`, b.BidAmount AS `Bid`, IF(b.AutoBid = 'Y', 'Auto', 'Manual') AS `Type`,
         DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`, b.IPAddress AS `IP Address`
  FROM AuctionBidder ab JOIN Bid b ON b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid'
  LEFT JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.BuyerAuctionId = BuyerAuctionid ORDER BY b.BidTime, b.BidId;
END //

-- Lot summary of one lot: its ranked bidders (Sr.No, lot, date, then rank, bidder, bid, time: the page merges the
-- first three cells of a lot's rows) (AuctionBidTimeStamps.bindLotsummary: Consolidatedreportrevised).
CREATE PROCEDURE sp_GetLotsummary(IN AuctionId VARCHAR(20))
BEGIN
  SELECT 1 AS `Sr.No`, CONCAT(a.AuctionId, ' ', a.ItemName) AS `Lot`, DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS `Date`,
         CONCAT('L', ROW_NUMBER() OVER (ORDER BY y.BidAmount, y.BidTime, y.BidId)) AS `Rank`, m.ICName AS `Bidder`,
         y.BidAmount AS `Bid`, DATE_FORMAT(y.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`
  FROM Auction a
  JOIN (SELECT b.*, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime, b.BidId) AS n
        FROM Bid b WHERE b.AuctionId = TRIM(AuctionId) AND b.Status = 'Valid') y ON y.AuctionId = a.AuctionId AND y.n = 1
  LEFT JOIN Member m ON m.MemberId = y.BuyerRegId
  ORDER BY y.BidAmount, y.BidTime, y.BidId;
END //

-- The bidders of a lot's bid-trend chart: AuctionId, BuyerRegId, how many bidders, name, the lowest and highest bid,
-- the first and last bid time (AuctionInProgressPreview.getbidderlist).
CREATE PROCEDURE getbidderlistforauctiongraph(IN auctionId VARCHAR(20))
BEGIN
  SELECT b.AuctionId, b.BuyerRegId,
         (SELECT COUNT(DISTINCT c.BuyerRegId) FROM Bid c WHERE c.AuctionId = TRIM(auctionId) AND c.Status = 'Valid') AS Bidders,
         MAX(m.ICName) AS ICName,
         (SELECT MIN(c.BidAmount) FROM Bid c WHERE c.AuctionId = TRIM(auctionId) AND c.Status = 'Valid') AS MinBid,
         (SELECT MAX(c.BidAmount) FROM Bid c WHERE c.AuctionId = TRIM(auctionId) AND c.Status = 'Valid') AS MaxBid,
         DATE_FORMAT(MIN(b.BidTime), '%d/%m/%Y %H:%i:%s') AS FirstBid, DATE_FORMAT(MAX(b.BidTime), '%d/%m/%Y %H:%i:%s') AS LastBid
  FROM Bid b LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = TRIM(auctionId) AND b.Status = 'Valid'
  GROUP BY b.AuctionId, b.BuyerRegId ORDER BY MIN(b.BidAmount), b.BuyerRegId;
END //

-- ===== Post-auction analysis (BLPostAucAnaReport: PostAuctionStatus, the consolidated reports) =====

-- The figures of an auction's analysis report: lot, prices, bids, bidders, highest bid
-- (BLPostAucAnaReport.GetPostaucanaReport: PostAuctionStatus and the consolidated reports).
CREATE PROCEDURE GetPostAucAnaReport(IN aucId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, COALESCE(NULLIF(a.Description, ''), a.ItemName) AS Description, a.ReservePrice, a.OpeningPrice,
         a.BidIncrement,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS NoOfBids,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS NoOfBidders,
         (SELECT MAX(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS MaxBidAmount
  FROM Auction a WHERE a.AuctionId = aucId;
END //

-- The bidders of an auction by their highest bid, highest first (BLPostAucAnaReport.GetPostaucanareport1).
CREATE PROCEDURE GetPostaucanareport1(IN aucid VARCHAR(20))
BEGIN
  SELECT m.ICName, x.BidAmount
  FROM (SELECT b.BuyerRegId, b.BidAmount, b.BidTime, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount DESC, b.BidTime) AS n
        FROM Bid b WHERE b.AuctionId = aucid AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount DESC, x.BidTime;
END //

-- Keeps (or renews) an auction's analysis report row; the callers send 0 for a missing bidder or bid
-- (BLPostAucAnaReport.AddPostAnaReport: PostAuctionStatus and the consolidated reports).
CREATE PROCEDURE AddPostAnaReport(IN aucid VARCHAR(20), IN description TEXT, IN reservePrice VARCHAR(50),
  IN openingPrice VARCHAR(50), IN bidIncrement VARCHAR(50), IN noOfBids VARCHAR(50), IN noOfBidders VARCHAR(50),
  IN maxBidAmount VARCHAR(50), IN highBidvsRP VARCHAR(50), IN bidderName1 VARCHAR(200), IN secondHighBid VARCHAR(50),
  IN bidderName2 VARCHAR(200))
BEGIN
  REPLACE INTO PostAuctionAnalysis (AucId, Description, OpeningPrice, ReservePrice, BidIncrement, MaxBidAmount,
    SecondHighBid, HighBidvsRP, NoOfBidders, NoOfBids, BidderName1, BidderName2)
  VALUES (aucid, description, NULLIF(openingPrice, ''), NULLIF(reservePrice, ''), NULLIF(bidIncrement, ''),
    NULLIF(maxBidAmount, ''), NULLIF(secondHighBid, ''), highBidvsRP, NULLIF(noOfBidders, ''), NULLIF(noOfBids, ''),
    bidderName1, bidderName2);
END //

-- ===== RA Japanese / Dutch report of an RFQ (RajapaneseRpt) =====

-- The RFQ's header: its id and description, the seller (the buying company), first start (date and time apart) and
-- last end, bidders registered and answering, its event and purchasing group (BLPostAuctionStatus.GetPostAuctionStatusDtch).
CREATE PROCEDURE GetPostAuctionStatusDutch(IN aucid VARCHAR(20))
BEGIN
  SELECT r.RfqId AS AuctionId, r.rfqdescription AS ItemName, MAX(s.ICName) AS IcName,
         DATE_FORMAT(MIN(a.StartTime), '%d/%m/%Y') AS StartTimeonly, DATE_FORMAT(MIN(a.StartTime), '%H:%i') AS StartTime2,
         MAX(a.EndTime) AS EndTime,
         (SELECT COUNT(DISTINCT ab.BuyerRegId) FROM AuctionBidder ab JOIN Auction x ON x.AuctionId = ab.AuctionId
          WHERE x.RfqId = r.RfqId) AS byrreg,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId
          WHERE x.RfqId = r.RfqId) AS byrprt,
         r.EventId AS eventid, e.EventDescription AS eventdesc, g.PGName AS PGNAme
  FROM RFQ r JOIN Auction a ON a.RfqId = r.RfqId AND a.Deleted = 'N' LEFT JOIN Member s ON s.MemberId = a.AccountCd
  LEFT JOIN Event e ON e.EventId = r.EventId LEFT JOIN PurchasingGroup g ON g.PurchasingGroupId = e.PurchasingGroupId
  WHERE r.RfqId = TRIM(aucid)
  GROUP BY r.RfqId, r.rfqdescription, r.EventId, e.EventDescription, g.PGName;
END //

-- The bidders of an RFQ with how many lot prices they accepted or rejected, their best bids and their last sign-in on
-- its lots (AuctionBidTimeStamps.BindGridBidderStatus).
CREATE PROCEDURE BindGridBidderStatus(IN FromAuction VARCHAR(20))
BEGIN
  SELECT m.ICName AS `Bidder`, COUNT(DISTINCT ab.AuctionId) AS `Lots`,
         (SELECT COUNT(*) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId WHERE x.RfqId = TRIM(FromAuction)
            AND b.BuyerRegId = m.MemberId AND b.Status = 'Valid' AND b.BestBid IS NULL) AS `Accepted`,
         (SELECT COUNT(*) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId WHERE x.RfqId = TRIM(FromAuction)
            AND b.BuyerRegId = m.MemberId AND b.Status = 'Rejected') AS `Rejected`,
         (SELECT COUNT(*) FROM Bid b JOIN Auction x ON x.AuctionId = b.AuctionId WHERE x.RfqId = TRIM(FromAuction)
            AND b.BuyerRegId = m.MemberId AND b.BestBid = 'Y') AS `Best Bids`,
         MAX(ab.LastLogin) AS `Last Login`
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE a.RfqId = TRIM(FromAuction) AND ab.Enabled = 'Y'
  GROUP BY m.MemberId, m.ICName ORDER BY m.ICName;
END //

-- Each lot of an RFQ with each bidder's answer: the price he accepted (cell 8), his rank among the lot's accepters
-- (9), the lot value at that price (10) and BidDateTime (11), or a rejection (AuctionBidTimeStamps.BindgridparticipantResultra).
CREATE PROCEDURE bindrajapanese(IN FromAuction VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, a.Quantity, a.UnitOfMeasurement AS `Unit`,
         IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS `Price Asked`, DATE_FORMAT(a.StartTime, '%H:%i') AS `Lot Start`,
         m.ICName AS `Bidder`, IF(b.Status = 'Valid', b.BidAmount, NULL) AS `First Bid`,
         IF(b.Status = 'Valid', CONCAT('L', RANK() OVER (PARTITION BY a.AuctionId, b.Status = 'Valid' ORDER BY b.BidAmount, b.BidTime)), NULL) AS `Rank`,
         IF(b.Status = 'Valid', ROUND(b.BidAmount * a.Quantity, 2), NULL) AS `Lot Value`,
         IF(b.Status = 'Valid', b.BidTime, NULL) AS BidDateTime,
         CASE b.Status WHEN 'Valid' THEN 'Accepted' WHEN 'Rejected' THEN 'Rejected' ELSE 'No answer' END AS `Answer`
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y'
  JOIN Member m ON m.MemberId = ab.BuyerRegId
  LEFT JOIN Bid b ON b.BidId = (SELECT d.BidId FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = ab.BuyerRegId
                                AND d.BestBid IS NULL ORDER BY d.BidTime, d.BidId LIMIT 1)
  WHERE a.RfqId = TRIM(FromAuction) AND a.Deleted = 'N'
  ORDER BY a.LotNo, a.AuctionId, IFNULL(b.Status, '') <> 'Valid', b.BidAmount, b.BidTime, m.ICName;
END //

-- The best bids given on an RFQ after its price was accepted, best (lowest) first (AuctionBidTimeStamps.BindBestbid).
CREATE PROCEDURE BindgridparticipantResultBestBid(IN FromAuction VARCHAR(20))
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY b.BidAmount, b.BidTime, b.BidId) AS `Rank`, m.ICName AS `Bidder`, a.LotNo AS `Lot No`,
         a.AuctionId AS `Auction ID`, b.BidAmount AS `Best Bid`, DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS `Bid Time`,
         b.IPAddress AS `IP Address`
  FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE a.RfqId = TRIM(FromAuction) AND b.BestBid = 'Y' AND b.Status = 'Valid'
  ORDER BY b.BidAmount, b.BidTime, b.BidId;
END //

-- ===== Complete report of a Japanese auction (RaJapaneseCompleteReport) =====

-- The sellers who have lots, for the seller drop-down (ViewRegisterAuctions.GetSellerName_admin).
CREATE PROCEDURE GetSellerName_admin()
BEGIN
  SELECT m.MemberId AS memberid, m.ICName AS icname FROM Member m
  WHERE EXISTS (SELECT 1 FROM Auction a WHERE a.AccountCd = m.MemberId AND a.Deleted = 'N') ORDER BY m.ICName;
END //

-- The search keywords (auction nos.) of a seller's lots starting on a day, auctiondate as MM/dd/yyyy
-- (AuctionInProgressPreview.GetSearchKeyWord).
CREATE PROCEDURE getauctiono(IN auctiondate VARCHAR(20), IN seller INT)
BEGIN
  SELECT DISTINCT a.SearchKeywords AS searchkeywords FROM Auction a
  WHERE a.AccountCd = seller AND DATE(a.StartTime) = STR_TO_DATE(auctiondate, '%m/%d/%Y')
    AND IFNULL(a.SearchKeywords, '') <> '' AND a.Deleted = 'N'
  ORDER BY a.SearchKeywords;
END //

-- The lots of a seller's auction no. on a day: how many (timdiff, shown as the lot count), the first lot's
-- description, quantity, unit, location and step, and the first start (AuctionInProgressPreview.GeTAuctionsDetails_ADMIN_Detailwithauctiono).
CREATE PROCEDURE GeTAuctionsDetails_ADMIN_Detailwithauctiono(IN accountcd INT, IN auctiondate VARCHAR(20), IN auctiono VARCHAR(500))
BEGIN
  SELECT (SELECT COUNT(*) FROM Auction x WHERE x.AccountCd = accountcd AND x.SearchKeywords = auctiono AND x.Deleted = 'N'
            AND DATE(x.StartTime) = STR_TO_DATE(auctiondate, '%m/%d/%Y')) AS timdiff,
         a.Description, a.Quantity AS quantity, a.UnitOfMeasurement AS unitofmeasurement, a.Location,
         IFNULL(a.BidDicrementForDutch, a.BidIncrement) AS bidincrement,
         DATE_FORMAT(a.StartTime, '%d/%m/%Y %H:%i') AS completestarttitime
  FROM Auction a
  WHERE a.AccountCd = accountcd AND a.SearchKeywords = auctiono AND a.Deleted = 'N'
    AND DATE(a.StartTime) = STR_TO_DATE(auctiondate, '%m/%d/%Y')
  ORDER BY a.StartTime, a.LotNo, a.AuctionId LIMIT 1;
END //

-- Every bidder's answer on those lots, lot by lot in time order (AuctionInProgressPreview.select_active_users_detailssearch).
CREATE PROCEDURE select_active_users_detailssearch(IN accountcd INT, IN auctiondate VARCHAR(20), IN searchkeyword VARCHAR(500))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, a.ItemName AS `Description`, m.ICName AS `Bidder`,
         b.BidAmount AS `Price`, IF(b.Status = 'Valid', IF(b.BestBid = 'Y', 'Best bid', 'Accepted'), b.Status) AS `Answer`,
         DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS `Time`
  FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.SearchKeywords = searchkeyword AND a.Deleted = 'N'
    AND DATE(a.StartTime) = STR_TO_DATE(auctiondate, '%m/%d/%Y')
  ORDER BY a.LotNo, a.AuctionId, b.BidTime, b.BidId;
END //

-- ===== One bidder's multiline prebid / post-bid sheet (Prebiddetails, Postbiddetails) =====

-- The registration BuyerAuctionid: the id of its sheet (Auctionid: the lot's RFQ when the sheet is the RFQ's, else the
-- lot), the bidder's name and id, the event and his best (lowest) bid on the lot (AuctionBidTimeStamps.AuctionBidderDetails).
CREATE PROCEDURE GetAuctionpBiiderdetails(IN BuyerAuctionid INT)
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM PrebidSheet s WHERE s.AucId = a.RfqId), a.RfqId, a.AuctionId) AS Auctionid,
         m.ICName AS icname, ab.BuyerRegId AS bidderid, e.EventDescription,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid') AS Bidamount
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = ab.BuyerRegId
  LEFT JOIN Event e ON e.EventId = a.EventId
  WHERE ab.BuyerAuctionId = BuyerAuctionid;
END //

-- The bidder's prebid lines of sheet rfqid, each column under its sheet header, in sheet order
-- (AuctionBidTimeStamps.BindbidderAuctionPreBidDetails: Prebiddetails).
CREATE PROCEDURE GetAuctionpBiiderprebiddetails(IN rfqid VARCHAR(20), IN BuyerAuctionid INT, IN bidderid INT)
BEGIN
  SELECT GROUP_CONCAT(CONCAT('p.', f.Fld, ' AS `', REPLACE(f.Header, '`', ''), '`')
                      ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
  SET @sql = CONCAT('SELECT ', IFNULL(@cols, 'p.RowId'),
                    ' FROM MultilinePrebid p WHERE p.AuctionId = ? AND p.bidderid = ? AND p.PostBid = ''N'' ORDER BY p.RowId');
  SET @aucid = TRIM(rfqid), @bidder = bidderid;
  PREPARE st FROM @sql; EXECUTE st USING @aucid, @bidder; DEALLOCATE PREPARE st;
END //

-- The bidder's post-bid lines of sheet rfqid, as GetAuctionpBiiderprebiddetails gives his prebid lines
-- (AuctionBidTimeStamps.BindbidderAuctionPostBidDetails: Postbiddetails).
CREATE PROCEDURE GetAuctionpBiiderPostbiddetails(IN rfqid VARCHAR(20), IN BuyerAuctionid INT, IN bidderid INT)
BEGIN
  SELECT GROUP_CONCAT(CONCAT('p.', f.Fld, ' AS `', REPLACE(f.Header, '`', ''), '`')
                      ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
  SET @sql = CONCAT('SELECT ', IFNULL(@cols, 'p.RowId'),
                    ' FROM MultilinePrebid p WHERE p.AuctionId = ? AND p.bidderid = ? AND p.PostBid = ''Y'' ORDER BY p.RowId');
  SET @aucid = TRIM(rfqid), @bidder = bidderid;
  PREPARE st FROM @sql; EXECUTE st USING @aucid, @bidder; DEALLOCATE PREPARE st;
END //

-- The grand total of the bidder's prebid sheet, kept on his registration (ViewRegisterAuctions.Getprebidofbidder).
CREATE PROCEDURE sp_getprebidofbidder(IN rfqid VARCHAR(20), IN Buyerauctionid INT)
BEGIN
  SELECT ab.GrandTotal FROM AuctionBidder ab WHERE ab.BuyerAuctionId = Buyerauctionid;
END //

-- The grand total of the bidder's post-bid sheet: his best (lowest) bid on the lot of his registration
-- (ViewRegisterAuctions.Getpostbidofbidder).
CREATE PROCEDURE sp_getpostbidofbidder(IN rfqid VARCHAR(20), IN Buyerauctionid INT)
BEGIN
  SELECT MIN(b.BidAmount) AS GrandTotal FROM AuctionBidder ab
  JOIN Bid b ON b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId AND b.Status = 'Valid'
  WHERE ab.BuyerAuctionId = Buyerauctionid;
END //

DELIMITER ;
