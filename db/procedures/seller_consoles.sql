-- Procedures of the seller's live auction consoles: his RFQs routed by auction type, the Dutch
-- countdown, his auctions in progress, one lot's preview, the lot console, his online lots, and the Dutch,
-- RA-Japanese, multiline and Yankee monitors. An auction is online while StartTime <= NOW() < EndTime; bids are
-- reverse-auction bids, the lowest best (L1). Procedures the consoles share with the admin consoles (admin_consoles.sql),
-- the closed-auction reports (closed_auction_reports.sql), the bidding screens (bidding.sql) and the after-auction
-- pages (after_auction.sql) are kept in those files; the one at the end serves the after-auction pages too.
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
-- CheckExcelUploadPrebid and checkbuyerscreen discard it).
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
  CALL GetAuctionMessages(AuctionId);
END //

-- A message on a lot from the seller's console, with the sender and addressee the page gives
-- (AuctionViewOnlinePreview.InsertOnlineAuctionMessagefrombuyer: Supplier/Auctionmultibidscreen2).
CREATE PROCEDURE InsertOnlineAuctionMsgfrombuyer(IN AuctionId VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50))
BEGIN
  CALL InsertOnlineAuctionMsg(AuctionId, Message, MsgTo, MsgFrom);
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
  FROM (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, b.BidTime,
               ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
        WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
END //

-- Each bidder's best bid on the lots of an RA-Japanese RFQ, ranked L1, L2 ... (AuctionViewOnlinePreview
-- .GetHighestBidauctionDetailsforadminraforBuyer: Supplier/RajapaneseSellerView).
CREATE PROCEDURE rajapanesebuyerrankdetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT m.ICName, CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, x.AuctionId, x.BidAmount, x.BidTime
  FROM (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, b.BidTime,
               ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
        WHERE a.RfqId = rfqid AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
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
  CALL InsertOnlineDutchAuctionMsg(Rfqid, Message, MsgTo, MsgFrom);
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
  JOIN (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, b.BidTime,
               ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b WHERE b.Status = 'Valid') x ON x.AuctionId = a.AuctionId AND x.n = 1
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
-- auctionViewOnlinePreview, Supplier/Auctionmultibidscreen2; TimeZone is left empty for the page to fill); buyerauctionid
-- is the key of the seller console's bid-history popup.
CREATE PROCEDURE GetHighestBidauctionDetailsRA(IN AuctionId VARCHAR(20))
BEGIN
  SELECT CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, m.ICName, x.BidAmount,
         NULL AS TimeZone, x.BidTime, ab.BuyerAuctionId AS buyerauctionid
  FROM (SELECT b.BuyerRegId, b.BidAmount, b.BidTime, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b WHERE b.AuctionId = AuctionId AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = AuctionId AND ab.BuyerRegId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
END //

-- ===== The seller's lots in progress with their best bids (also called after the auction, after_auction.sql's pages) =====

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
             FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                          ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n FROM Bid d
                   WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s
    ON s.AuctionId = a.AuctionId AND s.BidRank <= 3
  LEFT JOIN Member m ON m.MemberId = s.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.Deleted = 'N' AND a.StartTime <= NOW() AND (a.EndTime > NOW() OR a.Opinion IS NULL)
    AND (PurchasingGroupId IS NULL OR a.PurchasingGroupId = PurchasingGroupId) AND (rfqid IS NULL OR a.RfqId = TRIM(rfqid))
  GROUP BY a.AuctionId
  ORDER BY a.EndTime, a.AuctionId;
END //

DELIMITER ;
