-- Procedures of the bidder's screens for Dutch, RA Japanese, Yankee and multiline bidding (DutchbidAuctionList,
-- RaJapaneseBidScreen, selvaroauction, WithprebidMultiline, withoutprebidmultiline, withprebidmultilineorig).
-- A Dutch or RA Japanese RFQ is a row of lots (Auction.DutchFlag '1', AuctionTypeId 5 Dutch, 7 RA Japanese), each at
-- its own price (OpeningPriceForDutch, stepped by BidDicrementForDutch as AuctionItemUpload makes them) and running
-- one after the other (StartTime/EndTime, dutchrfqfirstlot); the running lot is the one whose time holds NOW().
-- A Dutch RFQ ends when a bidder accepts a lot's price (or its last lot ends); the others may then give a best bid
-- for RFQ.TimeDist minutes (DutchAuctionBestTime). Bids go to Bid: Status 'Valid' (an accepted price or a bid),
-- 'Rejected' (a Japanese rejection), BestBid 'Y' for a post-auction best bid.
DELIMITER //

-- The server's time for the screens' clock (ViewRegisterAuctions.getcurrenttime: the bidding screens).
CREATE PROCEDURE getcurrenttime()
BEGIN
  SELECT DATE_FORMAT(NOW(), '%d/%m/%Y %h:%i:%s %p') AS CurrentTime;
END //

-- The sellers whose Dutch/Japanese lots of the RFQ the bidder is enabled for, for the seller drop-down
-- (ViewRegisterAuctions.GetCurrentlyOnlineSellerDutch: DutchbidAuctionList, RaJapaneseBidScreen).
CREATE PROCEDURE GetCurrentlyOnlineSellerDutch(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT a.AccountCd AS SellerId, m.ICName AS SellerName
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.RfqId = TRIM(rfqid) AND a.DutchFlag = '1' AND a.Deleted = 'N'
  ORDER BY m.ICName;
END //

-- The seller's company name (ViewRegisterAuctions.GetSellerName: DutchbidAuctionList, RaJapaneseBidScreen).
CREATE PROCEDURE GetDutchSellerName(IN SellerId INT)
BEGIN
  SELECT m.ICName FROM Member m WHERE m.MemberId = SellerId;
END //

-- The bidding currency the bidder accepted for the lot's RFQ, '-' when he has accepted none yet
-- (ViewRegisterAuctions.GetCurrencyByAucID: the screens then send him to CurrencyAcceptance.aspx).
CREATE PROCEDURE GetCurrencyByAucID(IN auctionid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT IFNULL((SELECT c.Currency FROM Auction a JOIN RfqBidder r ON r.RfqId = a.RfqId AND r.MemberId = memberid
                 JOIN Currency c ON c.CurrencyId = r.CurrencyId WHERE a.AuctionId = TRIM(auctionid)), '-') AS Currency;
END //

-- Notes that the bidder has the lot on his screen: logged in, when, from where
-- (ViewRegisterAuctions.InsertAuctionnDetailsForSeller: the bidding screens' rows).
CREATE PROCEDURE InsertAuctionnDetailsForSeller(IN memberid INT, IN AuctionId VARCHAR(20), IN SellerId VARCHAR(20),
  IN IPAddress VARCHAR(50), IN `Date` VARCHAR(50))
BEGIN
  UPDATE AuctionBidder b SET b.LoggedIn = 'Y', b.LastLogin = NOW(), b.IPAddress = IPAddress
  WHERE b.AuctionId = TRIM(AuctionId) AND b.BuyerRegId = memberid;
END //

-- First start and last end of the seller's Dutch/Japanese lots of the RFQ (ViewRegisterAuctions.
-- getminmaxstarttimeForDutch: DutchbidAuctionList, RaJapaneseBidScreen).
CREATE PROCEDURE getminmaxstarttimeForDutch(IN memberid INT, IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.AccountCd = sellerid AND a.DutchFlag = '1' AND a.Deleted = 'N'
  HAVING COUNT(*) > 0;
END //

-- 'Not Yet Start' before the RFQ's first Dutch/Japanese lot starts, 'Over' after its last lot ends (or a Dutch price
-- was accepted), else 'Running' (ViewRegisterAuctions.dtminChk: DutchbidAuctionList, RaJapaneseBidScreen).
CREATE PROCEDURE dtminChk(IN memberid INT, IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT CASE WHEN NOW() < MIN(a.StartTime) THEN 'Not Yet Start'
              WHEN NOW() >= MAX(a.EndTime) OR EXISTS (SELECT 1 FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
                   WHERE x.RfqId = TRIM(rfqid) AND x.AuctionTypeId = 5 AND d.Status = 'Valid' AND d.BestBid IS NULL) THEN 'Over'
              ELSE 'Running' END AS AuctionStatus
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.DutchFlag = '1' AND a.Deleted = 'N' HAVING COUNT(*) > 0;
END //

-- The running lot of a Dutch RFQ, for the bidder enabled on it, while no bidder has accepted a price
-- (ViewRegisterAuctions.GetSellerDetailsDutchtbid: DutchbidAuctionList; columns as the grid binds them).
CREATE PROCEDURE GetSellerDetailsmultbidForDutch(IN memberid INT, IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS auctionid, a.LotNo AS lotno, a.ItemName AS itemname, a.Quantity AS quantity,
         a.UnitOfMeasurement AS uom, a.EndTime AS endtime, a.BidDicrementForDutch AS bidincrement,
         (SELECT IFNULL(f.OpeningPriceForDutch, f.OpeningPrice) FROM Auction f WHERE f.RfqId = a.RfqId AND f.DutchFlag = '1'
          ORDER BY f.LotNo, f.AuctionId LIMIT 1) AS startprice,
         IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS currentprice, a.Location AS location1
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  WHERE a.RfqId = TRIM(rfqid) AND a.AccountCd = sellerid AND a.DutchFlag = '1' AND a.AuctionTypeId = 5 AND a.Deleted = 'N'
    AND NOW() >= a.StartTime AND NOW() < a.EndTime
    AND NOT EXISTS (SELECT 1 FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
                    WHERE x.RfqId = a.RfqId AND d.Status = 'Valid' AND d.BestBid IS NULL)
  ORDER BY a.LotNo, a.AuctionId;
END //

-- The running lot of an RA Japanese RFQ for the bidder, with his answer on it: Status 'Accepted', 'Rejected' or '-',
-- mybid the price he accepted, timediff how long after the lot's start he answered
-- (ViewRegisterAuctions.GetSellerDetailsRajapanaesebid: RaJapaneseBidScreen).
CREATE PROCEDURE GetSellerDetailsrajapanese(IN memberid INT, IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS auctionid, a.LotNo AS lotno, a.ItemName AS itemname, a.Quantity AS quantity,
         a.UnitOfMeasurement AS uom, a.EndTime AS endtime, a.BidDicrementForDutch AS bidincrement,
         (SELECT IFNULL(f.OpeningPriceForDutch, f.OpeningPrice) FROM Auction f WHERE f.RfqId = a.RfqId AND f.DutchFlag = '1'
          ORDER BY f.LotNo, f.AuctionId LIMIT 1) AS startprice,
         IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS currentprice,
         IF(d.Status = 'Valid', d.BidAmount, NULL) AS mybid,
         IFNULL(TIMEDIFF(d.BidTime, a.StartTime), '') AS timediff,
         CASE d.Status WHEN 'Valid' THEN 'Accepted' WHEN 'Rejected' THEN 'Rejected' ELSE '-' END AS Status,
         a.Location AS location1
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  LEFT JOIN Bid d ON d.BidId = (SELECT MAX(e.BidId) FROM Bid e WHERE e.AuctionId = a.AuctionId AND e.BuyerRegId = memberid
                                AND e.BestBid IS NULL)
  WHERE a.RfqId = TRIM(rfqid) AND a.AccountCd = sellerid AND a.DutchFlag = '1' AND a.AuctionTypeId = 7 AND a.Deleted = 'N'
    AND NOW() >= a.StartTime AND NOW() < a.EndTime
  ORDER BY a.LotNo, a.AuctionId;
END //

-- After a Dutch/Japanese RFQ is over, the lot it ended on (the accepted one, else the last), with DisplayLot 'Y' while
-- the bidder, not its winner, may still give his best bid (RFQ.TimeDist minutes after the end), else 'N';
-- openingprice the highest best bid so far (0 if none), fixopening the lot's price, bidamount1 the bidder's own last
-- best bid (0 if none). No row while the RFQ runs (ViewRegisterAuctions.GetSellerDetailsDutchtbidBestBid:
-- DutchbidAuctionList, RaJapaneseBidScreen).
CREATE PROCEDURE GetSellerDetailsmultbidForDutchBestBid(IN memberid INT, IN sellerid INT, IN rfqid VARCHAR(20))
BEGIN
  DECLARE won BIGINT;
  DECLARE lot VARCHAR(20);
  DECLARE overat DATETIME;
  SELECT d.BidId, d.AuctionId, d.BidTime INTO won, lot, overat FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
  WHERE x.RfqId = TRIM(rfqid) AND x.AuctionTypeId = 5 AND d.Status = 'Valid' AND d.BestBid IS NULL ORDER BY d.BidId LIMIT 1;
  IF won IS NULL THEN
    SELECT a.AuctionId, a.EndTime INTO lot, overat FROM Auction a
    WHERE a.RfqId = TRIM(rfqid) AND a.DutchFlag = '1' AND a.Deleted = 'N' ORDER BY a.EndTime DESC, a.LotNo DESC LIMIT 1;
    IF overat > NOW() THEN SET lot = NULL; END IF;
  END IF;
  SELECT a.AuctionId AS auctionid, a.LotNo AS lotno, a.ItemName AS itemname, a.Quantity AS quantity,
         a.UnitOfMeasurement AS uom, a.EndTime AS endtime, a.BidDicrementForDutch AS bidincrement,
         IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS startprice, IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS currentprice,
         NULL AS mybid, '' AS timediff, '-' AS Status, a.Location AS location1,
         IF(NOW() < overat + INTERVAL IFNULL(r.TimeDist, 0) MINUTE
            AND NOT EXISTS (SELECT 1 FROM Bid w WHERE w.BidId = won AND w.BuyerRegId = memberid), 'Y', 'N') AS DisplayLot,
         IFNULL((SELECT MAX(e.BidAmount) FROM Bid e WHERE e.AuctionId = a.AuctionId AND e.BestBid = 'Y'), 0) AS openingprice,
         IFNULL(a.OpeningPriceForDutch, a.OpeningPrice) AS fixopening,
         IFNULL((SELECT e.BidAmount FROM Bid e WHERE e.AuctionId = a.AuctionId AND e.BestBid = 'Y' AND e.BuyerRegId = memberid
                 ORDER BY e.BidId DESC LIMIT 1), 0) AS bidamount1
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId
  JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  WHERE a.AuctionId = lot AND a.AccountCd = sellerid;
END //

-- The bidder's best bids on the RFQ's lots (ViewRegisterAuctions.GetBestBid: DutchbidAuctionList).
CREATE PROCEDURE getbestbiddutch(IN buyerid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, d.BidAmount AS `Best Bid`, d.BidTime AS `Bid Time`
  FROM Bid d JOIN Auction a ON a.AuctionId = d.AuctionId
  WHERE a.RfqId = TRIM(rfqid) AND d.BuyerRegId = buyerid AND d.BestBid = 'Y' ORDER BY d.BidId DESC;
END //

-- The bidder accepts the running Dutch lot's price: '1' when his is the first acceptance on the RFQ (the RFQ is then
-- over), else '0' (GetAuctionBiddingDetails.insertBuyerBidValuesForDutch: DutchbidAuctionList).
CREATE PROCEDURE InsertBuyerBidForDutch(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2), IN buyerid INT, IN IPAddress VARCHAR(50))
BEGIN
  DECLARE rfq VARCHAR(20);
  SELECT a.RfqId INTO rfq FROM Auction a WHERE a.AuctionId = TRIM(aucid) AND NOW() >= a.StartTime AND NOW() < a.EndTime FOR UPDATE;
  IF rfq IS NOT NULL AND NOT EXISTS (SELECT 1 FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
                                     WHERE x.RfqId = rfq AND d.Status = 'Valid' AND d.BestBid IS NULL) THEN
    INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, IPAddress)
    SELECT TRIM(aucid), buyerid, b.BuyerAuctionId, bidamt, IPAddress FROM AuctionBidder b
    WHERE b.AuctionId = TRIM(aucid) AND b.BuyerRegId = buyerid AND b.Enabled = 'Y';
    SELECT IF(ROW_COUNT() > 0, '1', '0') AS Result;
  ELSE
    SELECT '0' AS Result;
  END IF;
END //

-- The bidder's best bid on the lot a Dutch/Japanese RFQ ended on, while the best-bid time lasts: '1', else '0'
-- (GetAuctionBiddingDetails.insertBuyerBidValuesForDutchBestBid: DutchbidAuctionList).
CREATE PROCEDURE InsertBuyerBidForDutchBestBid(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2), IN buyerid INT, IN IPAddress VARCHAR(50))
BEGIN
  DECLARE rfq VARCHAR(20);
  DECLARE overat DATETIME;
  SELECT a.RfqId INTO rfq FROM Auction a WHERE a.AuctionId = TRIM(aucid);
  SELECT MIN(d.BidTime) INTO overat FROM Bid d JOIN Auction x ON x.AuctionId = d.AuctionId
  WHERE x.RfqId = rfq AND x.AuctionTypeId = 5 AND d.Status = 'Valid' AND d.BestBid IS NULL;
  IF overat IS NULL THEN
    SELECT MAX(a.EndTime) INTO overat FROM Auction a WHERE a.RfqId = rfq AND a.DutchFlag = '1' AND a.Deleted = 'N';
  END IF;
  INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, BestBid, IPAddress)
  SELECT TRIM(aucid), buyerid, b.BuyerAuctionId, bidamt, 'Y', IPAddress FROM AuctionBidder b JOIN RFQ r ON r.RfqId = rfq
  WHERE b.AuctionId = TRIM(aucid) AND b.BuyerRegId = buyerid AND b.Enabled = 'Y'
    AND overat <= NOW() AND NOW() < overat + INTERVAL IFNULL(r.TimeDist, 0) MINUTE;
  SELECT IF(ROW_COUNT() > 0, '1', '0') AS Result;
END //

-- The bidder's answers on the RFQ's lots, newest first (ViewRegisterAuctions.getbiddetailsbyrfqid: RaJapaneseBidScreen).
CREATE PROCEDURE getbiddetailsbyrfqid(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction ID`, d.BidAmount AS `Price`,
         IF(d.Status = 'Valid', 'Accepted', d.Status) AS `Status`, d.BidTime AS `Time`
  FROM Bid d JOIN Auction a ON a.AuctionId = d.AuctionId
  WHERE a.RfqId = TRIM(rfqid) AND d.BuyerRegId = memberid AND d.BestBid IS NULL ORDER BY d.BidId DESC;
END //

-- The bidder accepts the running RA Japanese lot at its asking price: '1', or '0' when he has answered on the lot
-- already or it is not running (GetAuctionBiddingDetails.insertBuyerBidValuesForrajapanase: RaJapaneseBidScreen).
CREATE PROCEDURE Insertbidamoutrajapanese(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2), IN buyerid INT, IN IPAddress VARCHAR(50))
BEGIN
  INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, IPAddress)
  SELECT a.AuctionId, buyerid, b.BuyerAuctionId, bidamt, IPAddress
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = buyerid AND b.Enabled = 'Y'
  WHERE a.AuctionId = TRIM(aucid) AND NOW() >= a.StartTime AND NOW() < a.EndTime
    AND NOT EXISTS (SELECT 1 FROM Bid e WHERE e.AuctionId = a.AuctionId AND e.BuyerRegId = buyerid AND e.BestBid IS NULL);
  SELECT IF(ROW_COUNT() > 0, '1', '0') AS Result;
END //

-- The bidder rejects the running RA Japanese lot at the price given: '0' when recorded (the caller's success),
-- '1' when he has answered on the lot already (GetAuctionBiddingDetails.insertrejectBuyerBidValuesForRa: RaJapaneseBidScreen).
CREATE PROCEDURE Insertintodutchrejected(IN auctionid VARCHAR(20), IN amount DECIMAL(18,2), IN memberid INT)
BEGIN
  INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, Status)
  SELECT a.AuctionId, memberid, b.BuyerAuctionId, amount, 'Rejected'
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  WHERE a.AuctionId = TRIM(auctionid) AND NOW() >= a.StartTime AND NOW() < a.EndTime
    AND NOT EXISTS (SELECT 1 FROM Bid e WHERE e.AuctionId = a.AuctionId AND e.BuyerRegId = memberid AND e.BestBid IS NULL);
  SELECT IF(ROW_COUNT() > 0, '0', '1') AS Result;
END //

-- ===== Messages and sign-out =====

-- A bidder's message to the auctioneer on an RFQ (AuctionAllOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline:
-- the multiline, Dutch, Japanese and Yankee screens).
CREATE PROCEDURE InsertOnlineAuctionMsgfromsuppliermultiline(IN Rfqid VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50),
  IN MsgFrom VARCHAR(50), IN memberid INT)
BEGIN
  INSERT INTO AuctionMessage (RfqId, MsgFrom, MsgTo, MemberId, Message) VALUES (TRIM(Rfqid), MsgFrom, MsgTo, memberid, Message);
END //

-- The messages of an RFQ the bidder sees, newest first: his own and those to all its bidders (no MemberId)
-- (AuctionAllOnlinePreview.GetAuctionMessagesforbiddermultiline: the multiline, Dutch, Japanese and Yankee screens).
CREATE PROCEDURE GetAuctionMessagesForBidderMultiline(IN Rfqid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT m.Message, DATE_FORMAT(m.MsgTime, '%d/%m/%Y %h:%i:%s %p') AS MsgTime, m.MsgFrom
  FROM AuctionMessage m WHERE m.RfqId = TRIM(Rfqid) AND (m.MemberId = memberid OR m.MemberId IS NULL)
  ORDER BY m.MessageId DESC;
END //

-- ===== Multiline (reverse, with prebid) and Yankee bidding =====
-- A multiline RFQ's lines are its lots (Auction rows of the RFQ); a bidder bids per line below the current lowest
-- (L1) by the line's BidIncrement. His prebid on a line is his PreBid row (prebidwithremark); the prebid screens
-- send him on to WithprebidMultiline once he has one on every line.

-- Whether the lot has started and ended: first column '1' while it has not started, second '1' once it is over
-- (ViewRegisterAuctions.validatestartendtime: the multiline and Yankee screens).
CREATE PROCEDURE validatestartendtime(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(NOW() < a.StartTime, '1', '0') AS NotStarted, IF(NOW() >= a.EndTime, '1', '0') AS IsOver
  FROM Auction a WHERE a.AuctionId = TRIM(AuctionId);
END //

-- The lot as the bidder registered for it (ViewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid: the
-- per-lot prebid screens).
CREATE PROCEDURE GetRegiteredAuctionPreviewDetailssinglebid(IN memberid INT, IN aucid1 VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.OpeningPrice, a.BidIncrement, a.StartTime, a.EndTime, b.Enabled
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid
  WHERE a.AuctionId = TRIM(aucid1);
END //

-- The lowest valid bid on a reverse lot; no row before the first bid (GetAuctionBiddingDetails.GetHighestBid: the
-- multiline and Yankee screens).
CREATE PROCEDURE spGetHighestBid(IN auctionId VARCHAR(20))
BEGIN
  SELECT MIN(d.BidAmount) AS BidAmount FROM Bid d
  WHERE d.AuctionId = TRIM(auctionId) AND d.Status = 'Valid' AND d.BestBid IS NULL HAVING COUNT(*) > 0;
END //

-- How many valid bids and prebids on the lot have this amount (GetAuctionBiddingDetails.chekBidValuesexist: the multiline
-- bidding screens refuse an existing bid amount, the per-lot prebid screens an existing prebid amount).
CREATE PROCEDURE checkbidexistallready(IN AuctionId VARCHAR(20), IN bidamt DECIMAL(18,2))
BEGIN
  SELECT (SELECT COUNT(*) FROM Bid d WHERE d.AuctionId = TRIM(AuctionId) AND d.BidAmount = bidamt AND d.Status = 'Valid' AND d.BestBid IS NULL)
       + (SELECT COUNT(*) FROM PreBid p WHERE p.AuctionId = TRIM(AuctionId) AND p.PrebidAmount = bidamt) AS Cnt;
END //

-- The sellers with multiline lines running now that the bidder is enabled on, for the seller drop-down
-- (ViewRegisterAuctions.GetCurrentlyOnlineSellermultiline: WithprebidMultiline).
CREATE PROCEDURE GetCurrentlyOnlineSellermultiline(IN memberid INT)
BEGIN
  SELECT DISTINCT a.AccountCd AS SellerId, m.ICName AS SellerName
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionTypeId IN (4, 6) AND a.Deleted = 'N' AND NOW() >= a.StartTime AND NOW() < a.EndTime
  ORDER BY m.ICName;
END //

-- The RFQ's running lines for the bidder: opening price, his price (last bid, else prebid, else opening: bidamount1),
-- his last bid (mybid, 0 before any), the line's lowest bid (lowestbid, 0 before any), his rank ('L1'.., '0' before
-- his first bid; myl1 '1' when L1), the line's taxes; Excise and VAT as text in columns 22 and 23, which
-- withprebidmultilineorig rewrites as "As Applicable" (-1) / "Not Applicable" (-2)
-- (ViewRegisterAuctions.GetSellerDetailsmultbidmultiline: WithprebidMultiline, withprebidmultilineorig).
CREATE PROCEDURE GetSellerDetailsmultbidramultiline(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT r.auctionid, r.lotno, r.itemname, r.description, r.quantity, r.uom, r.openingprice, r.bidincrement, r.starttime,
         r.endtime, r.bidtime, r.mybid, r.lowestbid, r.prebid, r.bidamount1, r.lastbid, r.rank, IF(r.rank = 'L1', '1', '0') AS myl1,
         r.baseon, NULL AS validitydate, r.GST, r.mylow, r.Excise, r.VAT, r.CGST, r.SGST, r.IGST
  FROM (SELECT l.*, IFNULL(COALESCE(NULLIF(l.mybid, 0), l.prebid, l.openingprice), 0) AS bidamount1, l.mybid AS lastbid,
               IF(l.mybid = 0, '0', CONCAT('L', 1 + (SELECT COUNT(DISTINCT d.BuyerRegId) FROM Bid d WHERE d.AuctionId = l.auctionid
                    AND d.Status = 'Valid' AND d.BestBid IS NULL AND d.BidAmount < l.mylow))) AS rank
        FROM (SELECT a.AuctionId AS auctionid, a.LotNo AS lotno, a.ItemName AS itemname, a.Description AS description,
                     a.Quantity AS quantity, a.UnitOfMeasurement AS uom, a.OpeningPrice AS openingprice,
                     a.BidIncrement AS bidincrement, a.StartTime AS starttime, a.EndTime AS endtime, a.BaseOn AS baseon,
                     g.GST, g.CGST, g.SGST, g.IGST, CAST(a.Excise AS CHAR) AS Excise, CAST(a.VAT AS CHAR) AS VAT,
                     (SELECT MAX(d.BidTime) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.BestBid IS NULL) AS bidtime,
                     IFNULL((SELECT d.BidAmount FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid'
                             AND d.BestBid IS NULL ORDER BY d.BidId DESC LIMIT 1), 0) AS mybid,
                     (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid'
                      AND d.BestBid IS NULL) AS mylow,
                     IFNULL((SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL), 0) AS lowestbid,
                     (SELECT p.PrebidAmount FROM PreBid p WHERE p.AuctionId = a.AuctionId AND p.BuyerRegId = memberid ORDER BY p.PreBidId DESC LIMIT 1) AS prebid
              FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
              LEFT JOIN AuctionGst g ON g.AuctionId = a.AuctionId
              WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND NOW() >= a.StartTime AND NOW() < a.EndTime) l) r
  ORDER BY r.lotno, r.auctionid;
END //

-- The RFQ's first start and last end, of the seller's lines when a seller is given, with the seller's name (Icname)
-- (ViewRegisterAuctions.getminmaxstarttimenewmulti: ExcelUploadWithPrebid, MultilineAuctionprebid, the multiline and
-- Yankee screens, which show Icname).
CREATE PROCEDURE spGetMinMaxTimeAuctionnewmulti(IN memberid VARCHAR(20), IN sellerid VARCHAR(20), IN rfqid VARCHAR(20))
BEGIN
  SELECT MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime, MIN(m.ICName) AS Icname
  FROM Auction a LEFT JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND (IFNULL(sellerid, '') = '' OR a.AccountCd = sellerid)
  HAVING COUNT(*) > 0;
END //

-- The RFQ's lots with their time extensions (ViewRegisterAuctions.getextensiondetails: ExcelUploadWithPrebid,
-- MultilineAuctionprebid; the result is not read).
CREATE PROCEDURE spGetextensiondetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.FixedExtention, a.NoOfExtention, a.EndTime FROM Auction a WHERE a.RfqId = TRIM(rfqid);
END //

-- The bidder's active auto-bid ceiling on the lot; no row when he has none (GetAuctionBiddingDetails.SelectAutoBid:
-- withprebidmultilineorig shows it; lname is the bidder's name as the session keeps it, SupplierUserName = ICName).
CREATE PROCEDURE spSelectAutoBid(IN Auc VARCHAR(20), IN lname VARCHAR(200))
BEGIN
  SELECT x.Ceiling FROM AutoBid x JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE x.AuctionId = TRIM(Auc) AND m.ICName = lname AND x.Active = 'Y'
  ORDER BY x.AutoBidId DESC LIMIT 1;
END //

-- ===== Yankee (quantity) and multiline bidding without prebid =====

-- The sellers with multiline or Yankee lines running now that the bidder is enabled on
-- (ViewRegisterAuctions.GetCurrentlyOnlineSellermultilinewithout: withoutprebidmultiline).
CREATE PROCEDURE GetCurrentlyOnlineSellermultilinewithout(IN memberid INT)
BEGIN
  SELECT DISTINCT a.AccountCd AS SellerId, m.ICName AS SellerName
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionTypeId IN (4, 6, 8) AND a.Deleted = 'N' AND NOW() >= a.StartTime AND NOW() < a.EndTime
  ORDER BY m.ICName;
END //

-- The sellers with Yankee lines running now that the bidder is enabled on (ViewRegisterAuctions.selvaroauction: selvaroauction).
CREATE PROCEDURE selvaroauction(IN memberid INT)
BEGIN
  SELECT DISTINCT a.AccountCd AS SellerId, m.ICName AS SellerName
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionTypeId = 8 AND a.Deleted = 'N' AND NOW() >= a.StartTime AND NOW() < a.EndTime
  ORDER BY m.ICName;
END //

-- 1 when the RFQ shows bidders their rank (RFQ.RankVisible, RankVisibleflagmultiline), else 0
-- (ViewRegisterAuctions.getrfqflagstatus: withoutprebidmultiline).
CREATE PROCEDURE chkmultirankvisible(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(r.RankVisible = 'Y', 1, 0) AS RankVisible FROM RFQ r WHERE r.RfqId = TRIM(rfqid);
END //

-- The bidder's quantity range on a line: minimum, maximum and step (AuctionBidder.MinQty, MaxQty, Incr; the step
-- at least 1); no row when no range is set (ViewRegisterAuctions.GetMinMaxQty: withoutprebidmultiline, selvaroauction).
CREATE PROCEDURE spGetMinMaxQty(IN Auc VARCHAR(20), IN Bid INT)
BEGIN
  SELECT CAST(b.MinQty AS SIGNED) AS MinQty, CAST(b.MaxQty AS SIGNED) AS MaxQty, GREATEST(CAST(IFNULL(b.Incr, 1) AS SIGNED), 1) AS Incr
  FROM AuctionBidder b WHERE b.AuctionId = TRIM(Auc) AND b.BuyerRegId = Bid AND b.MinQty IS NOT NULL AND b.MaxQty IS NOT NULL;
END //

-- Three bids a step apart below the bidder's own last bid on the line, else its opening price
-- (ViewRegisterAuctions.getcurrentlowestownyankee3: withoutprebidmultiline, selvaroauction).
CREATE PROCEDURE getcurrentlowestownyankee3(IN auctionid VARCHAR(20), IN bidderid INT)
BEGIN
  SELECT x.base - k.n * a.BidIncrement AS bidvalue
  FROM Auction a
  JOIN (SELECT COALESCE((SELECT d.BidAmount FROM Bid d WHERE d.AuctionId = TRIM(auctionid) AND d.BuyerRegId = bidderid
                         AND d.Status = 'Valid' AND d.BestBid IS NULL ORDER BY d.BidId DESC LIMIT 1),
                        (SELECT o.OpeningPrice FROM Auction o WHERE o.AuctionId = TRIM(auctionid))) AS base) x
  JOIN (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3) k
  WHERE a.AuctionId = TRIM(auctionid) AND x.base - k.n * a.BidIncrement > 0 ORDER BY k.n;
END //

-- Three bids a step apart below the line's lowest bid, else its opening price (ViewRegisterAuctions.
-- getcurrentlowestyankee3: withoutprebidmultiline, selvaroauction).
CREATE PROCEDURE getcurrentlowestyankee3(IN auctionid VARCHAR(20))
BEGIN
  CALL getcurrentlowest3(auctionid);
END //

-- The RFQ's running lines for the bidder as getRegisterAuctionsDetailrfq gives them (no prebid): his price (last bid,
-- else opening: bidamount1), last bid (mybid), lowest bid, rank, quantity range (ViewRegisterAuctions.
-- getRegisterAuctionsDetailrfq: withoutprebidmultiline; selvarosDetailrfq: selvaroauction).
CREATE PROCEDURE getRegisterAuctionsDetailrfq(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT l.*, COALESCE(NULLIF(l.mybid, 0), l.openingprice) AS bidamount1, l.mybid AS lastbid,
         IF(l.mybid = 0, '0', CONCAT('L', 1 + (SELECT COUNT(DISTINCT d.BuyerRegId) FROM Bid d WHERE d.AuctionId = l.auctionid
              AND d.Status = 'Valid' AND d.BestBid IS NULL AND d.BidAmount < l.mylow))) AS rank
  FROM (SELECT a.AuctionId AS auctionid, a.LotNo AS lotno, a.ItemName AS itemname, a.Description AS description,
               a.Quantity AS quantity, a.UnitOfMeasurement AS uom, a.OpeningPrice AS openingprice,
               a.BidIncrement AS bidincrement, a.StartTime AS starttime, a.EndTime AS endtime, b.MinQty AS minqty, b.MaxQty AS maxqty,
               (SELECT MAX(d.BidTime) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.BestBid IS NULL) AS bidtime,
               IFNULL((SELECT d.BidAmount FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid'
                       AND d.BestBid IS NULL ORDER BY d.BidId DESC LIMIT 1), 0) AS mybid,
               IFNULL((SELECT d.Quantity FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid'
                       AND d.BestBid IS NULL ORDER BY d.BidId DESC LIMIT 1), 0) AS myqty,
               (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid'
                AND d.BestBid IS NULL) AS mylow,
               IFNULL((SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL), 0) AS lowestbid
        FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
        WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND NOW() >= a.StartTime AND NOW() < a.EndTime) l
  ORDER BY l.lotno, l.auctionid;
END //

-- The RFQ's running Yankee lines for the bidder, as getRegisterAuctionsDetailrfq gives them, with his last quantity
-- (ViewRegisterAuctions.selvarosDetailrfq: selvaroauction).
CREATE PROCEDURE selvarosDetailrfq(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  CALL getRegisterAuctionsDetailrfq(memberid, rfqid);
END //

-- How many of the bidder's valid bids on the line have this amount and quantity (GetAuctionBiddingDetails.
-- chekBidValuesexistqty: selvaroauction).
CREATE PROCEDURE checkbidexistallreadyqty(IN AuctionId VARCHAR(20), IN bidamt DECIMAL(18,2), IN qty DECIMAL(18,3), IN memberid INT)
BEGIN
  SELECT COUNT(*) AS Cnt FROM Bid d WHERE d.AuctionId = TRIM(AuctionId) AND d.BuyerRegId = memberid AND d.BidAmount = bidamt
    AND d.Quantity = qty AND d.Status = 'Valid' AND d.BestBid IS NULL;
END //
