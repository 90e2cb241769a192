-- Procedures of the seller's live auction consoles (area 4, seller half): his RFQs routed by auction type, the Dutch
-- countdown, his auctions in progress, one lot's preview, the lot console, his online lots, and the Dutch,
-- RA-Japanese, multiline and Yankee monitors. An auction is online while StartTime <= NOW() < EndTime; bids are
-- reverse-auction bids, the lowest best (L1). Procedures that main already holds (area4_admin.sql of the admin
-- consoles, area5, area7, area9) are copied verbatim at the end; the two that differ say why.
-- Messages (AuctionMessage): MsgFrom A admin, S seller, B a bidder; MsgTo B bidders, S seller, A/C admin and seller.
DELIMITER //

-- ===== The seller's RFQs (AuctionType) =====

-- The seller's RFQs in his purchasing group with their auction type, lot count and times, newest first
-- (GetAuctionDetails.getAuctionRFQDetailsSeller: Supplier/AuctionType).
CREATE PROCEDURE getAuctionRFQDetailsSeller(IN Memberid INT, IN PurchasinggroupId INT)
BEGIN
  SELECT a.RfqId, r.rfqdescription, MAX(t.Name) AS AuctionType, COUNT(*) AS Lots,
         MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  WHERE a.AccountCd = Memberid AND a.PurchasingGroupId = PurchasinggroupId AND a.Deleted = 'N' AND a.IsTemp = 'N'
  GROUP BY a.RfqId, r.rfqdescription
  ORDER BY MIN(a.StartTime) DESC, a.RfqId;
END //

-- Seconds since the RFQ's first lot started; 0 or less before it starts (ViewRegisterAuctions.Checktimeforauctionstart:
-- Supplier/AuctionType, its only reader, alerts "Auction Not Yet Start" or shows the Dutch countdown at 0 or less;
-- CheckExcelUploadPrebid and checkbuyerscreen discard it). Main's area7_bidding.sql (from h1's area8_prebid.sql) has
-- the seconds until the start, the other way round, which would send every started RFQ to "Not Yet Start".
CREATE PROCEDURE Checktimefordutchauctionstart(IN rfqid VARCHAR(20))
BEGIN
  SELECT IFNULL(TIMESTAMPDIFF(SECOND, MIN(a.StartTime), NOW()), 0) AS SecondsSinceStart
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- ===== The seller's auctions in progress (AuctionInProgressPreview, AuctionInProgressMultiBidPreview) =====

-- The seller's auctions online now with their best (lowest) bid (AuctionInProgressPreview.GetRegisteredAuctionDetails).
CREATE PROCEDURE GetRegisteredAuctionsDetails(IN accountcd INT)
BEGIN
  SELECT a.AuctionId, a.ItemName, a.OpeningPrice,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS BestBid,
         a.StartTime, a.EndTime
  FROM Auction a
  WHERE a.AccountCd = accountcd AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- The messages on a lot between the seller and admin (to the seller, to both, to admin), newest first
-- (AuctionBidPreview.GetSellerAuctionMessages: Supplier/AuctionBidPreview).
CREATE PROCEDURE GetSellerAuctionMessages(IN AuctionId VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.AuctionId = AuctionId AND am.MsgTo IN ('S', 'A', 'C')
  ORDER BY am.MsgTime DESC, am.MessageId DESC;
END //

-- Every bid on a lot with its bidder, lowest first (AuctionBidPreview.GetBiddersBids: Supplier/AuctionBidPreview).
CREATE PROCEDURE GetAucBiddersBids(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, b.BidAmount, b.BidTime
  FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = AuctionId AND b.Status = 'Valid'
  ORDER BY b.BidAmount, b.BidTime;
END //

-- ===== The seller's lot console (Auctionmultibidscreen2) and his online lots (MultibidSupplier) =====

-- The messages on a lot, newest first (AuctionViewOnlinePreview.GetAuctionMessagestobuyer: Supplier/Auctionmultibidscreen2).
CREATE PROCEDURE GetAuctionMessagestobuyer(IN AuctionId VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.AuctionId = AuctionId
  ORDER BY am.MsgTime DESC, am.MessageId DESC;
END //

-- A message on a lot from the seller's console, with the sender and addressee the page gives
-- (AuctionViewOnlinePreview.InsertOnlineAuctionMessagefrombuyer: Supplier/Auctionmultibidscreen2).
CREATE PROCEDURE InsertOnlineAuctionMsgfrombuyer(IN AuctionId VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50))
BEGIN
  INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message)
  SELECT a.AuctionId, a.RfqId, MsgFrom, MsgTo, Message FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- The seller's lots of his purchasing group online now: opening price, best bid, his name, end time
-- (AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminpg: Supplier/MultibidSupplier).
CREATE PROCEDURE GetRegisteredAuctionsDetailsAdminpgRA(IN accountcd INT, IN purchasinggroupid INT)
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName AS Description, a.OpeningPrice AS openingprice,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS CurrentHighest,
         m.ICName AS icname, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- ===== The Dutch and RA-Japanese monitors (DutchAuctionMultibidscreen, RajapaneseSellerView) and the RFQ messages =====

-- The live lot of the seller's Dutch RFQ: its prices, best bid (CurrentPrice) and currency
-- (AuctionAllOnlinePreview.GetOnlineAuctionDutchLot: Supplier/DutchAuctionMultibidscreen).
CREATE PROCEDURE GetOnlineAuctionDutchLot(IN accountcd INT, IN purchasinggroupid INT, IN Rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.LotNo, a.ItemName, a.Quantity, a.UnitOfMeasurement, a.Location, a.StartTime, a.EndTime,
         a.OpeningPrice, a.BidIncrement,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS CurrentPrice,
         a.CurrencyId AS CurrencyID
  FROM Auction a
  WHERE a.RfqId = Rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid AND a.DutchFlag = '1'
    AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.StartTime LIMIT 1;
END //

-- The live lot of the seller's RA-Japanese RFQ, as GetOnlineAuctionDutchLot, with its round (the lot's number in the
-- RFQ; the page takes the RFQ as live while it is not 0) (AuctionAllOnlinePreview.GetOnlineAuctionRAJapanasesLot:
-- Supplier/RajapaneseSellerView).
CREATE PROCEDURE GetOnlinerajapanseLot(IN accountcd INT, IN purchasinggroupid INT, IN Rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.LotNo, a.ItemName, a.Quantity, a.UnitOfMeasurement, a.Location, a.StartTime, a.EndTime,
         a.OpeningPrice, a.BidIncrement,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS CurrentPrice,
         a.CurrencyId AS CurrencyID, COALESCE(a.LotNo, 1) AS round
  FROM Auction a
  WHERE a.RfqId = Rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid
    AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.StartTime LIMIT 1;
END //

-- Each bidder's best bid on the lots of a Dutch RFQ, ranked L1, L2 ... (AuctionViewOnlinePreview
-- .GetHighestBidauctionDetailsforadminDutchforBuyer: Supplier/DutchAuctionMultibidscreen).
CREATE PROCEDURE GetAuctionBiddersRankDetailsDutchforBuyer(IN rfqid VARCHAR(20))
BEGIN
  SELECT m.ICName, CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, x.AuctionId, x.BidAmount, x.BidTime
  FROM (SELECT b.AuctionId, b.BuyerRegId, MIN(b.BidAmount) AS BidAmount, MIN(b.BidTime) AS BidTime
        FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
        WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND b.Status = 'Valid' GROUP BY b.AuctionId, b.BuyerRegId) x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  ORDER BY x.BidAmount, x.BidTime;
END //

-- Each bidder's best bid on the lots of an RA-Japanese RFQ, ranked L1, L2 ... (AuctionViewOnlinePreview
-- .GetHighestBidauctionDetailsforadminraforBuyer: Supplier/RajapaneseSellerView).
CREATE PROCEDURE rajapanesebuyerrankdetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT m.ICName, CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, x.AuctionId, x.BidAmount, x.BidTime
  FROM (SELECT b.AuctionId, b.BuyerRegId, MIN(b.BidAmount) AS BidAmount, MIN(b.BidTime) AS BidTime
        FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
        WHERE a.RfqId = rfqid AND b.Status = 'Valid' GROUP BY b.AuctionId, b.BuyerRegId) x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  ORDER BY x.BidAmount, x.BidTime;
END //

-- The seller's lots of one RFQ online now, for opening price and blocking (AuctionAllOnlinePreview
-- .GetOnlineAuctionDetailsAdminpgDutch: Supplier/DutchAuctionMultibidscreen, RajapaneseSellerView).
CREATE PROCEDURE GetRegisteredAuctionsDetailsAdminpgRADutch(IN accountcd INT, IN purchasinggroupid INT, IN Rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName AS Description, a.OpeningPrice AS openingprice,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS CurrentHighest,
         m.ICName AS icname, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.RfqId = Rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- The bidders registered on the lots of an RFQ (getsellerrfqid, direct call: the seller monitors' "send to" list).
CREATE PROCEDURE getsellerrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT ab.BuyerRegId AS buyerregid, m.ICName AS icname
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y' JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE a.RfqId = rfqid ORDER BY m.ICName;
END //

-- The messages of an RFQ, newest first (AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline: the seller monitors).
CREATE PROCEDURE GetAuctionMessagestobuyermultiline(IN Rfqid VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.AuctionId, am.Message, am.MsgFrom, am.MsgTo, am.MemberId, am.MsgTime
  FROM AuctionMessage am WHERE am.RfqId = Rfqid
  ORDER BY am.MsgTime DESC, am.MessageId DESC;
END //

-- The seller's message on an RFQ to one bidder (memmberid) or, with 0, to all (Insertmessagefrombuyer, direct call:
-- Supplier/DutchAuctionMultibidscreen, RajapaneseSellerView, MultilineSellerView, selvarobuyerview).
CREATE PROCEDURE Insertmessagefrombuyer(IN Rfqid VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50), IN memmberid INT)
BEGIN
  INSERT INTO AuctionMessage (RfqId, MsgFrom, MsgTo, MemberId, Message) VALUES (Rfqid, MsgFrom, MsgTo, NULLIF(memmberid, 0), Message);
END //

-- A message on an RFQ with the sender and addressee the page gives (AuctionAllOnlinePreview
-- .InsertOnlineAuctionMessagefrombuyermultiline: Supplier/MultilinesellerViewwithallbidder).
CREATE PROCEDURE InsertOnlineAuctionMsgfrombuyermultiline(IN Rfqid VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50))
BEGIN
  INSERT INTO AuctionMessage (RfqId, MsgFrom, MsgTo, Message) VALUES (Rfqid, MsgFrom, MsgTo, Message);
END //

-- ===== The multiline and Yankee monitors (MultilineSellerView, MultilinesellerViewwithallbidder, selvarobuyerview) =====

-- The seller's lots of one RFQ online now (AuctionAllOnlinePreview.GetOnlineAuction: the multiline and Yankee monitors).
CREATE PROCEDURE GetOnlineAuction(IN accountcd INT, IN purchasinggroupid INT, IN Rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.StartTime, a.EndTime
  FROM Auction a
  WHERE a.RfqId = Rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- Every bidder's best bid on each line of the seller's multiline RFQ, ranked L1, L2 ... within the line
-- (AuctionAllOnlinePreview.GetOnlineAuctionMultiline: Supplier/MultilinesellerViewwithallbidder).
CREATE PROCEDURE GetOnlineAuctionMultiline(IN accountcd INT, IN purchasinggroupid INT, IN Rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName, x.BidAmount,
         CONCAT('L', ROW_NUMBER() OVER (PARTITION BY a.AuctionId ORDER BY x.BidAmount, x.BidTime)) AS BidRank
  FROM Auction a
  JOIN (SELECT b.AuctionId, b.BuyerRegId, MIN(b.BidAmount) AS BidAmount, MIN(b.BidTime) AS BidTime
        FROM Bid b WHERE b.Status = 'Valid' GROUP BY b.AuctionId, b.BuyerRegId) x ON x.AuctionId = a.AuctionId
  JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE a.RfqId = Rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = purchasinggroupid AND a.Deleted = 'N'
  ORDER BY a.AuctionId, x.BidAmount, x.BidTime;
END //

-- The lines of the seller's Yankee RFQ with the ten best bids (L1 ... L10: each bidder's best amount and its
-- quantity) (AuctionInProgressPreview.selvarobuyerview: Supplier/selvarobuyerview).
CREATE PROCEDURE selvarobuyerview(IN accountcd INT, IN PurchasingGroupId INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS auctionid, a.LotNo AS SrNo, a.ItemName AS Description, a.Quantity, a.UnitOfMeasurement AS UOM,
         a.Location, a.OpeningPrice AS StartPrice, a.BidIncrement AS BidDecrement,
         MAX(IF(s.BidRank = 1, s.Amount, NULL)) AS Amount1, MAX(IF(s.BidRank = 1, s.Qty, NULL)) AS qty1,
         MAX(IF(s.BidRank = 2, s.Amount, NULL)) AS Amount2, MAX(IF(s.BidRank = 2, s.Qty, NULL)) AS qty2,
         MAX(IF(s.BidRank = 3, s.Amount, NULL)) AS Amount3, MAX(IF(s.BidRank = 3, s.Qty, NULL)) AS qty3,
         MAX(IF(s.BidRank = 4, s.Amount, NULL)) AS Amount4, MAX(IF(s.BidRank = 4, s.Qty, NULL)) AS qty4,
         MAX(IF(s.BidRank = 5, s.Amount, NULL)) AS Amount5, MAX(IF(s.BidRank = 5, s.Qty, NULL)) AS qty5,
         MAX(IF(s.BidRank = 6, s.Amount, NULL)) AS Amount6, MAX(IF(s.BidRank = 6, s.Qty, NULL)) AS qty6,
         MAX(IF(s.BidRank = 7, s.Amount, NULL)) AS Amount7, MAX(IF(s.BidRank = 7, s.Qty, NULL)) AS qty7,
         MAX(IF(s.BidRank = 8, s.Amount, NULL)) AS Amount8, MAX(IF(s.BidRank = 8, s.Qty, NULL)) AS qty8,
         MAX(IF(s.BidRank = 9, s.Amount, NULL)) AS Amount9, MAX(IF(s.BidRank = 9, s.Qty, NULL)) AS qty9,
         MAX(IF(s.BidRank = 10, s.Amount, NULL)) AS Amount10, MAX(IF(s.BidRank = 10, s.Qty, NULL)) AS qty10
  FROM Auction a
  LEFT JOIN (SELECT x.AuctionId, x.Amount, x.Qty, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Amount, x.BidTime) AS BidRank
             FROM (SELECT b.AuctionId, b.BidAmount AS Amount, b.Quantity AS Qty, b.BidTime,
                          ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS Own
                   FROM Bid b WHERE b.Status = 'Valid') x WHERE x.Own = 1) s
    ON s.AuctionId = a.AuctionId AND s.BidRank <= 10
  WHERE a.RfqId = rfqid AND a.AccountCd = accountcd AND a.PurchasingGroupId = PurchasingGroupId AND a.Deleted = 'N'
  GROUP BY a.AuctionId
  ORDER BY a.LotNo, a.AuctionId;
END //

-- The first start, the last end and the time left (hh:mm:ss) of the seller's RFQ
-- (ViewRegisterAuctions.getminmaxstarttimeSellermulti: the multiline and Yankee monitors).
CREATE PROCEDURE spGetMinMaxTimeAuctionSellermulti(IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime,
         IF(MAX(a.EndTime) > NOW(), TIME_FORMAT(TIMEDIFF(MAX(a.EndTime), NOW()), '%H:%i:%s'), '00:00:00') AS Remaining
  FROM Auction a WHERE a.RfqId = rfqid AND a.AccountCd = sellerid AND a.Deleted = 'N'
  HAVING COUNT(*) > 0;
END //

-- Each bidder's best bid on a lot, ranked L1, L2 ... (AuctionViewOnlinePreview.GetHighestBidauctionDetails:
-- auctionViewOnlinePreview; TimeZone is left empty for the page to fill). As main's area4_admin.sql (h8) with one column
-- added at the end: buyerauctionid, the key of the bid-history popup of Supplier/Auctionmultibidscreen2's rank grid.
CREATE PROCEDURE GetHighestBidauctionDetailsRA(IN AuctionId VARCHAR(20))
BEGIN
  SELECT CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, m.ICName, x.BidAmount,
         NULL AS TimeZone, x.BidTime, ab.BuyerAuctionId AS buyerauctionid
  FROM (SELECT b.BuyerRegId, MIN(b.BidAmount) AS BidAmount, MIN(b.BidTime) AS BidTime
        FROM Bid b WHERE b.AuctionId = AuctionId AND b.Status = 'Valid' GROUP BY b.BuyerRegId) x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = AuctionId AND ab.BuyerRegId = x.BuyerRegId
  ORDER BY x.BidAmount, x.BidTime;
END //

-- ===== Copied verbatim from the lead's main (db/procedures/<file>), the seller consoles being their callers too =====

-- Copied verbatim from main's db/procedures/area7_bidding.sql.
-- Copied verbatim from /work/wt/h1 (db/procedures/area8_prebid.sql).
-- Whether the bidder has accepted a bidding currency for the RFQ (first cell, 0 = not yet) and the RFQ's auction type,
-- which picks its screen (GetAuctionDetails.GetBidderCurrency: CheckExcelUploadPrebid, checkbuyerscreen).
CREATE PROCEDURE GetBidderCurrency(IN BidderID INT, IN RfqId VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM RfqBidder rb WHERE rb.RfqId = TRIM(RfqId) AND rb.MemberId = BidderID
          AND rb.CurrencyId IS NOT NULL) AS CurrencyAccepted,
         IFNULL((SELECT MAX(a.AuctionTypeId) FROM Auction a WHERE a.RfqId = TRIM(RfqId) AND a.Deleted = 'N'), 0) AS AuctionTypeId;
END //

-- Copied verbatim from /work/wt/h1 (db/procedures/area8_prebid.sql).
-- Seconds until the RFQ's last lot ends; 0 or less when it is over (ViewRegisterAuctions.Checktimeforauctionover:
-- CheckExcelUploadPrebid, MultilineAuctionprebid, checkbuyerscreen).
CREATE PROCEDURE Checktimeforauctionover(IN rfqid VARCHAR(20))
BEGIN
  SELECT IFNULL(TIMESTAMPDIFF(SECOND, NOW(), MAX(a.EndTime)), 0) AS SecondsLeft
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- The server's time now (endTime) and the RFQ's first start (Starttime) (AuctionAllOnlinePreview.starttimeforDutch).
CREATE PROCEDURE starttimeforDutch(IN Rfqid VARCHAR(20))
BEGIN
  SELECT NOW() AS endTime, MIN(a.StartTime) AS Starttime FROM Auction a WHERE a.RfqId = Rfqid AND a.Deleted = 'N';
END //

-- The messages to the bidders of any lot, newest first (AuctionViewOnlinePreview.GetMultiBidAuctionMessages).
CREATE PROCEDURE GetMultiBidAuctionMessages()
BEGIN
  SELECT m.MessageId, m.AuctionId, m.Message, m.MsgTime FROM AuctionMessage m
  WHERE m.MemberId IS NULL AND m.MsgTo IN ('B', 'A', 'C', 'D')
  ORDER BY m.MsgTime DESC, m.MessageId DESC;
END //

-- Copied verbatim from /work/wt/h4 (db/procedures/area5_reports.sql).
-- h6 (area7_bidding.sql) writes this procedure with BidTime as '%H:%i:%s'; here BidTime carries the date before the
-- time, because Consolidatedreportrevised and Supplier/AllBidderbidgraph take the part after the first space.
-- The bidder's bids on a lot in time order: AuctionId, BuyerRegId, BidAmount, BidTime
-- (GetAuctionBiddingDetails/AuctionInProgressPreview.getSinglelinesuppliergraph: Buyer/Graph.aspx, the bid-trend charts).
CREATE PROCEDURE getSinglelinesuppliergraph(IN auctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS BidTime
  FROM Bid b WHERE b.AuctionId = auctionId AND b.BuyerRegId = BuyerRegId AND b.Status = 'Valid'
  ORDER BY b.BidTime, b.BidId;
END //

-- Copied verbatim from h8 (/work/wt/h8, db/procedures/area4_admin.sql).
-- '1' when the lot has not started yet, else '0' (ViewRegisterAuctions.Validatestarttime: AuctionMultibidscreen2).
CREATE PROCEDURE validatestarttime(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(a.StartTime > NOW(), '1', '0') AS NotStarted FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- Copied verbatim from the lead's main (db/procedures/area7_lines.sql).
-- From h8 (db/procedures/area4_admin.sql), but with the alias `Over` quoted: Over is a reserved word in MariaDB 10.11.
-- '1' when the lot is over, else '0' (ViewRegisterAuctions.validateendtime, AuctionMultiBidPreview.Validateendtime).
CREATE PROCEDURE validateendtime(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(a.EndTime <= NOW(), '1', '0') AS `Over` FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- Copied verbatim from main's db/procedures/area7_lines.sql.
-- The server's time for the screens' clock (ViewRegisterAuctions.getcurrenttime: the bidding screens).
CREATE PROCEDURE getcurrenttime()
BEGIN
  SELECT DATE_FORMAT(NOW(), '%d/%m/%Y %h:%i:%s %p') AS CurrentTime;
END //

-- Copied verbatim from h1 (db/procedures/area8_prebid.sql).
-- The RFQ's lots with their time extensions (ViewRegisterAuctions.getextensiondetails: ExcelUploadWithPrebid,
-- MultilineAuctionprebid; the result is not read).
CREATE PROCEDURE spGetextensiondetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.FixedExtention, a.NoOfExtention, a.EndTime FROM Auction a WHERE a.RfqId = TRIM(rfqid);
END //

-- Copied verbatim from main's db/procedures/area5_reports.sql.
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

-- Copied verbatim from main's db/procedures/area4_admin.sql.
-- The ids of the sellers with auctions online now (AuctionAllOnlinePreview.GetOnlineAuctionData: DutchAdmin,
-- MultibidAdmin).
CREATE PROCEDURE GetCurrentSellers()
BEGIN
  SELECT DISTINCT a.AccountCd AS MemberId
  FROM Auction a WHERE a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AccountCd;
END //

-- A seller's id and name (AuctionAllOnlinePreview.GetSellerName: DutchAdmin, MultibidAdmin seller list).
CREATE PROCEDURE getsellername(IN MemberId INT)
BEGIN
  SELECT m.ICName, m.MemberId FROM Member m WHERE m.MemberId = MemberId;
END //

-- Each bidder's best (lowest) valid bid on an auction, best first (AuctionMultiBidPreview.GetHighBiddersBids:
-- AuctionAllOnlinePreview).
CREATE PROCEDURE GetHighAucMultipleBiddersBids(IN AuctionId VARCHAR(20))
BEGIN
  SELECT MIN(b.BidAmount) AS bidamount, m.ICName AS icname
  FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = AuctionId AND b.Status = 'Valid'
  GROUP BY b.BuyerRegId, m.ICName ORDER BY bidamount, MIN(b.BidTime);
END //

-- A seller's auctions online now from the given auction id on (AuctionAllOnlinePreview.GetTotalOnlineAuctionFromDetails:
-- AuctionMultibidscreen2 "extend all lots").
CREATE PROCEDURE GetRegisteredAuctionsDetailsFromAuction(IN accountcd INT, IN AuctionidFrom VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName, a.StartTime, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AccountCd = accountcd AND a.AuctionId >= AuctionidFrom AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- A lot's header and prices (AuctionViewOnlinePreview.GetAuctionPreviewDetails, AuctionMultiBidPreview.GetAuctionDetails:
-- auctionViewOnlinePreview, AuctionMultibidscreen2).
CREATE PROCEDURE getOnlineAuctionPreviewDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.RfqId AS RfqID, r.rfqdescription, a.OpeningPrice AS openingprice,
         a.BidIncrement AS bidincrement, a.ReservePrice AS reserveprice, a.ValueType, a.StartTime, a.EndTime
  FROM Auction a LEFT JOIN RFQ r ON r.RfqId = a.RfqId
  WHERE a.AuctionId = AuctionId;
END //

-- A lot's start and end time (AuctionViewOnlinePreview/AuctionMultiBidPreview.GetOnlineBidDateTimeDetails).
-- Same definition as area7_bidding.sql (area 7).
CREATE PROCEDURE GetOnlineBidDateTimeDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.StartTime, a.EndTime FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- The bidder counts of a lot and whether its reserve price is met by the best bid
-- (AuctionViewOnlinePreview.GetAuctionBiddersRankDetails).
CREATE PROCEDURE GetAuctionBiddersRankDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y') AS RegBidders,
         (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y' AND ab.LoggedIn = 'Y') AS OnlineBidders,
         CASE WHEN best.Amount IS NULL THEN 'No bids yet'
              WHEN a.ReservePrice IS NULL OR best.Amount <= a.ReservePrice THEN 'Reserve price met'
              ELSE 'Reserve price not met' END AS MetMessage
  FROM Auction a
  LEFT JOIN (SELECT MIN(b.BidAmount) AS Amount FROM Bid b WHERE b.AuctionId = AuctionId AND b.Status = 'Valid') best ON 1 = 1
  WHERE a.AuctionId = AuctionId;
END //

-- The bidders registered (enabled) on a lot (AuctionViewOnlinePreview.GetNOOFARBuyers).
CREATE PROCEDURE GetNOBRegistered(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = AuctionId AND ab.Enabled = 'Y' ORDER BY m.ICName;
END //

-- The registered bidders signed in to a lot now (AuctionViewOnlinePreview.GetNOOFAONLINEBuyers).
CREATE PROCEDURE GetNOBONLINE(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = AuctionId AND ab.Enabled = 'Y' AND ab.LoggedIn = 'Y' ORDER BY m.ICName;
END //

-- One bidder's bids on a lot, newest first (AuctionViewOnlinePreview.GetBidhistory: the consoles' bid-history popup).
CREATE PROCEDURE Getbidhistory(IN buyerauctionid INT)
BEGIN
  SELECT m.ICName, b.BidAmount, b.BidTime
  FROM AuctionBidder ab JOIN Bid b ON b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId
  JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.BuyerAuctionId = buyerauctionid
  ORDER BY b.BidTime DESC;
END //

-- Changes a lot's opening price ('O'), bid increment/decrement ('B') or reserve price ('R') and tells its bidders
-- with Description; a Dutch RFQ id changes every lot of the RFQ (AuctionViewOnlinePreview.UpdateOpeningBalance,
-- UpdateReservePrice: the consoles, DutchAdmin, MultibidAdmin).
CREATE PROCEDURE UpdateAuctionOpeningPrice(IN AuctionId VARCHAR(20), IN Description VARCHAR(1000), IN OpeningPrice DECIMAL(18,2),
  IN Bidincrement DECIMAL(18,2), IN ReservePrice DECIMAL(18,2), IN UpdateType VARCHAR(1), IN userid VARCHAR(20))
BEGIN
  UPDATE Auction a SET
    a.OpeningPrice = IF(UpdateType = 'O', OpeningPrice, a.OpeningPrice),
    a.BidIncrement = IF(UpdateType = 'B', Bidincrement, a.BidIncrement),
    a.ReservePrice = IF(UpdateType = 'R', ReservePrice, a.ReservePrice)
  WHERE a.AuctionId = AuctionId OR a.RfqId = AuctionId;
  INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message)
  SELECT a.AuctionId, a.RfqId, 'A', 'B', Description FROM Auction a WHERE a.AuctionId = AuctionId OR a.RfqId = AuctionId;
END //

-- The admin's canned messages (GetAdminMessages: ManageMsg.GetMessages, the consoles' and AuctionMessage's message list).
CREATE PROCEDURE GetAdminMessages()
BEGIN
  SELECT am.MessageId, am.Name, am.Message FROM AdminMessage am ORDER BY am.MessageId;
END //

-- The number of blocked lots under an auction id or a Dutch RFQ id (AuctionAllOnlinePreview.checkBlockauctionid).
CREATE PROCEDURE checkBlockauctionid(IN auctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS Blocked FROM Auction a WHERE (a.AuctionId = auctionId OR a.RfqId = auctionId) AND a.Blocked = 'Y';
END //

-- Blocks the lot (or the Dutch RFQ's lots) for bidding (AuctionAllOnlinePreview.BlockAuctionId).
CREATE PROCEDURE BlockAuctionId(IN auctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.Blocked = 'Y' WHERE a.AuctionId = auctionId OR a.RfqId = auctionId;
  SELECT ROW_COUNT() AS Updated;
END //

-- Unblocks the lot (or the Dutch RFQ's lots) (AuctionAllOnlinePreview.UnBlockAuctionId).
CREATE PROCEDURE UnBlockAuctionId(IN auctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.Blocked = 'N' WHERE a.AuctionId = auctionId OR a.RfqId = auctionId;
  SELECT ROW_COUNT() AS Updated;
END //

-- Copied verbatim from main's db/procedures/area9_after.sql.
-- The seller's lots that have started and are still online or await his decision (of his purchasing group, and of
-- one RFQ when given), each with its three best bids and their bidders
-- (AuctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid: Supplier/MultibidAuction).
CREATE PROCEDURE GetRegisteredAuctionsDetailsSupplierMulibidra(IN accountcd INT, IN PurchasingGroupId INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.ItemName, a.AuctionId AS auctionid, a.EMD, a.Quantity, a.Location, a.EndTime, a.OpeningPrice,
         MAX(IF(s.BidRank = 1, m.ICName, NULL)) AS Bidder1, MAX(IF(s.BidRank = 1, s.Best, NULL)) AS Amount1,
         MAX(IF(s.BidRank = 2, m.ICName, NULL)) AS Bidder2, MAX(IF(s.BidRank = 2, s.Best, NULL)) AS Amount2,
         MAX(IF(s.BidRank = 3, m.ICName, NULL)) AS Bidder3, MAX(IF(s.BidRank = 3, s.Best, NULL)) AS Amount3,
         IF(a.EndTime <= NOW(), 'Over', 'Online') AS LotStatus
  FROM Auction a
  LEFT JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
             FROM (SELECT d.AuctionId, d.BuyerRegId, MIN(d.BidAmount) AS Best, MIN(d.BidTime) AS FirstAt FROM Bid d
                   WHERE d.Status = 'Valid' AND d.BestBid IS NULL GROUP BY d.AuctionId, d.BuyerRegId) x) s
    ON s.AuctionId = a.AuctionId AND s.BidRank <= 3
  LEFT JOIN Member m ON m.MemberId = s.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.Deleted = 'N' AND a.StartTime <= NOW() AND (a.EndTime > NOW() OR a.Opinion IS NULL)
    AND (PurchasingGroupId IS NULL OR a.PurchasingGroupId = PurchasingGroupId) AND (rfqid IS NULL OR a.RfqId = TRIM(rfqid))
  GROUP BY a.AuctionId
  ORDER BY a.EndTime, a.AuctionId;
END //

DELIMITER ;
