-- Procedures of the bidder's bidding screens (Buyer/CheckBuyerScreen, TimeRemainingClock, timeremselvaro,
-- multibidAuctionList, AuctionMultibid2, AuctionMultibid2forrank, AuctionPreviewMultibid, RegisterAuctionPreview,
-- AuctionBiddingPreview, servertime, Graph, BidderBidHistory, ViewTechnicalReport), under the names and with the
-- parameters their callers use. Bids are reverse-auction bids unless a caller says "highest": a bidder's standing on
-- a lot is his lowest valid bid, L1 the lowest of all; an active AutoBid row bids for its bidder down to its Ceiling.
DELIMITER //

-- ===== The bidder's RFQs (GetAuctionDetails, ViewRegisterAuctions: Buyer/CheckBuyerScreen.aspx) =====

-- The RFQs with online lots the bidder is enabled for (GetAuctionDetails.getAuctionRFQDetailsonline:
-- CheckExcelUploadPrebid, checkbuyerscreen).
CREATE PROCEDURE getAuctionRFQDetails(IN Memberid INT)
BEGIN
  SELECT r.RfqId, r.rfqdescription, MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime, COUNT(*) AS lots
  FROM RFQ r JOIN Auction a ON a.RfqId = r.RfqId AND a.Status = 'Online' AND a.Deleted = 'N'
  JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = Memberid AND b.Enabled = 'Y'
  GROUP BY r.RfqId, r.rfqdescription ORDER BY r.RfqId;
END //

-- Whether the bidder has accepted a bidding currency for the RFQ (first cell, 0 = not yet) and the RFQ's auction type,
-- which picks its screen (GetAuctionDetails.GetBidderCurrency: CheckExcelUploadPrebid, checkbuyerscreen).
CREATE PROCEDURE GetBidderCurrency(IN BidderID INT, IN RfqId VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM RfqBidder rb WHERE rb.RfqId = TRIM(RfqId) AND rb.MemberId = BidderID
          AND rb.CurrencyId IS NOT NULL) AS CurrencyAccepted,
         IFNULL((SELECT MAX(a.AuctionTypeId) FROM Auction a WHERE a.RfqId = TRIM(RfqId) AND a.Deleted = 'N'), 0) AS AuctionTypeId;
END //

-- The RFQ's catalogue: Status '0' when the bidder has accepted it, '-' when the RFQ has none, else the file name
-- still to accept; cataloguename the file (GetAuctionDetails.DisplayCatalogue: Catalogue_View;
-- CheckCatalogueAcceptStatus: checkbuyerscreen).
CREATE PROCEDURE getcataloguename(IN rfqid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT CASE WHEN rb.CatalogueAcceptedOn IS NOT NULL THEN '0'
              WHEN IFNULL(r.cataloguename, '') = '' THEN '-' ELSE r.cataloguename END AS Status,
         r.cataloguename
  FROM RFQ r LEFT JOIN RfqBidder rb ON rb.RfqId = r.RfqId AND rb.MemberId = memberid
  WHERE r.RfqId = TRIM(rfqid);
END //

-- Notes that the bidder entered the RFQ's prebid screen: logged in, when, from where on each of his lots of it
-- (GetAuctionDetails.InsertAuctionnDetailsForrfqid: CheckExcelUploadPrebid, checkbuyerscreen).
CREATE PROCEDURE InsertAuctionnDetailsForrfqid(IN Rfqid VARCHAR(20), IN memberid INT, IN IPAddress VARCHAR(50))
BEGIN
  UPDATE AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
  SET b.LoggedIn = 'Y', b.LastLogin = NOW(), b.IPAddress = IPAddress
  WHERE a.RfqId = TRIM(Rfqid) AND b.BuyerRegId = memberid;
END //

-- Seconds until the RFQ's last lot ends; 0 or less when it is over (ViewRegisterAuctions.Checktimeforauctionover:
-- CheckExcelUploadPrebid, MultilineAuctionprebid, checkbuyerscreen).
CREATE PROCEDURE Checktimeforauctionover(IN rfqid VARCHAR(20))
BEGIN
  SELECT IFNULL(TIMESTAMPDIFF(SECOND, NOW(), MAX(a.EndTime)), 0) AS SecondsLeft
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- The number of the RFQ's lines the bidder is not registered on: no enabled AuctionBidder row, the row AddBidders makes
-- with his dummy prebid (PerBidAmount); 0 when he is on every line (ViewRegisterAuctions.checkprebidenterforallline:
-- checkbuyerscreen and CheckExcelUploadPrebid "You are not registered", WithprebidMultiline "You are not Register Prebid").
CREATE PROCEDURE checkprebidenterforallline(IN rfqid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT COUNT(*) AS Missing FROM Auction a
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N'
    AND NOT EXISTS (SELECT 1 FROM AuctionBidder b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y');
END //

-- ===== Countdown to an RFQ's start (Buyer/TimeRemainingClock.aspx, timeremselvaro.aspx) =====

-- The server's time now (endTime) and the RFQ's first start (Starttime) (AuctionAllOnlinePreview.starttimeforDutch).
CREATE PROCEDURE starttimeforDutch(IN Rfqid VARCHAR(20))
BEGIN
  SELECT NOW() AS endTime, MIN(a.StartTime) AS Starttime FROM Auction a WHERE a.RfqId = Rfqid AND a.Deleted = 'N';
END //

-- The auction type of an RFQ's lots (ViewRegisterAuctions.GetAuctiontypebyrfq).
CREATE PROCEDURE getauctiontyperfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionTypeId FROM Auction a WHERE a.RfqId = rfqid AND a.Deleted = 'N' ORDER BY a.AuctionId LIMIT 1;
END //

-- ===== The lots list of the bidding frameset (ViewRegisterAuctions, UserLoginn: Buyer/multibidAuctionList.aspx) =====

-- The auctioneers with online lots the bidder is registered on (ViewRegisterAuctions.GetCurrentlyOnlineSeller).
CREATE PROCEDURE GetCurrentlyOnlineSeller(IN memberid INT)
BEGIN
  SELECT DISTINCT m.MemberId AS SellerId, m.ICName AS SellerName
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = a.AccountCd
  WHERE ab.BuyerRegId = memberid AND a.Status = 'Online' AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY m.ICName;
END //

-- The bidder's online lots with his bid and rank (ViewRegisterAuctions.getsuppliersinglscreenbiddingdetails); opening
-- the list marks him on these lots' bidding screens from his address.
CREATE PROCEDURE getsuppliersinglscreenbiddingdetails(IN memberid INT, IN ipaddress VARCHAR(50))
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName, a.Quantity, a.OpeningPrice AS openingprice, a.OpeningPrice AS startprice,
         COALESCE(my.Best, 0.00) AS bidamount,
         IF(my.Best IS NULL, '-', CONCAT('L', 1 + (SELECT COUNT(DISTINCT o.BuyerRegId) FROM Bid o
              WHERE o.AuctionId = a.AuctionId AND o.Status = 'Valid' AND o.BidAmount < my.Best))) AS srno,
         a.EndTime AS endtime, m.ICName AS icname
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN (SELECT b.AuctionId, MIN(b.BidAmount) AS Best FROM Bid b WHERE b.BuyerRegId = memberid AND b.Status = 'Valid'
             GROUP BY b.AuctionId) my ON my.AuctionId = a.AuctionId
  WHERE ab.BuyerRegId = memberid AND ab.Enabled = 'Y' AND a.Status = 'Online' AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
  UPDATE AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId
  SET ab.LoggedIn = 'Y', ab.LastLogin = NOW(), ab.IPAddress = ipaddress
  WHERE ab.BuyerRegId = memberid AND a.Status = 'Online' AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW();
END //

-- First start and last end of an auctioneer's online lots the bidder is registered on (ViewRegisterAuctions.getminmaxstarttime).
CREATE PROCEDURE spGetMinMaxTimeAuction(IN memberid INT, IN sellerid INT)
BEGIN
  SELECT MIN(a.StartTime) AS starttime, MAX(a.EndTime) AS endtime
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId
  WHERE ab.BuyerRegId = memberid AND a.AccountCd = sellerid AND a.Status = 'Online' AND a.Deleted = 'N'
    AND a.EndTime > NOW()
  HAVING COUNT(*) > 0;
END //

-- A lot's auction type (ViewRegisterAuctions.getauctiontypeidseller).
CREATE PROCEDURE getauctiontypeidSeller(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.AuctionTypeId FROM Auction a WHERE a.AuctionId = auctionid;
END //

-- '1' when the bidder has no prebid on the line (its bid entry is then hidden), else '0'
-- (ViewRegisterAuctions.checkprebidenter: WithprebidMultiline, withoutprebidmultiline, selvaroauction).
-- Not the prebid count: WithprebidMultiline hides a line's bid entry on '1', which would hide every line that has
-- its prebid.
CREATE PROCEDURE CheckPrebidenter(IN auctionid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM PreBid p WHERE p.AuctionId = TRIM(auctionid) AND p.BuyerRegId = memberid), '0', '1') AS NoPrebid;
END //

-- Minutes until the lot's prebid cut-off, negative once it has passed (ViewRegisterAuctions.CheckPrebidTime:
-- SubmitSinglePrebid).
CREATE PROCEDURE CheckPrebidTime(IN auctionid VARCHAR(20))
BEGIN
  SELECT TIMESTAMPDIFF(MINUTE, NOW(), COALESCE(a.PreBidCutOffTime, a.StartTime)) AS MinutesLeft
  FROM Auction a WHERE a.AuctionId = TRIM(auctionid);
END //

-- The bidder's sign-out from a bidding screen, on his latest sign-in (UserLoginn.InsertProperlogout: the bidding
-- screens' log-off and home links); a sign-out row of its own when no sign-in was tracked.
CREATE PROCEDURE properlogouttrack(IN memberid INT, IN ipaddress VARCHAR(50), IN logoutstatus VARCHAR(50), IN Properlogout VARCHAR(10))
BEGIN
  UPDATE MemberLoginTrack t SET t.LogoutTime = NOW(), t.logoutstatus = logoutstatus, t.Properlogout = Properlogout
  WHERE t.LoginTrackId = (SELECT x.LoginTrackId FROM (SELECT MAX(y.LoginTrackId) AS LoginTrackId FROM MemberLoginTrack y
                                                      WHERE y.MemberId = memberid AND y.LogoutTime IS NULL) x);
  IF ROW_COUNT() = 0 THEN
    INSERT INTO MemberLoginTrack (MemberId, ipaddress, LogoutTime, Properlogout, logoutstatus)
    VALUES (memberid, ipaddress, NOW(), Properlogout, logoutstatus);
  END IF;
END //

-- ===== One lot's bidding screen (ViewRegisterAuctions, GetAuctionBiddingDetails: Buyer/AuctionMultibid2.aspx,
-- AuctionMultibid2forrank.aspx) =====

-- The lot's prebid flags for the bidder: locked ('1' when the admin locked prebids, else '0'); '1' once the lot has
-- started, else '2' or '3'; cut-off ('1' when the lot has a prebid cut-off time); due ('1' when it has one and the
-- bidder has given no prebid) (ViewRegisterAuctions.getauctionSinglePrebidlockflag: SubmitSinglePrebid,
-- AuctionMultibid2, AuctionMultibid2forrank).
-- The second cell is '2' (single-line lot) or '3' (multiline lot, type 3) before the start, not '0': AuctionMultibid2
-- reads all four cells and sends the bidder to his prebid when it is '2' or '3'; SubmitSinglePrebid only asks for '1'.
CREATE PROCEDURE getauctionSinglePrebidlockflag(IN auctionid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT IF(a.PrebidLock = 'Y', '1', '0') AS Locked, IF(a.StartTime <= NOW(), '1', IF(a.AuctionTypeId = 3, '3', '2')) AS Started,
         IF(a.PreBidCutOffTime IS NULL, '0', '1') AS HasCutOff,
         IF(a.PreBidCutOffTime IS NOT NULL
            AND NOT EXISTS (SELECT 1 FROM PreBid p WHERE p.AuctionId = a.AuctionId AND p.BuyerRegId = memberid), '1', '0') AS PrebidDue
  FROM Auction a WHERE a.AuctionId = TRIM(auctionid);
END //

-- 1 when the lot is bid by rank only, else 0 (ViewRegisterAuctions.getrankbiddingflag).
CREATE PROCEDURE getrankbiddingflag(IN auctionid VARCHAR(20))
BEGIN
  SELECT IF(COALESCE((SELECT a.RankBidding FROM Auction a WHERE a.AuctionId = auctionid), 'N') = 'Y', 1, 0) AS RankBidding;
END //

-- '1' when the lot has not started yet, else '0' (ViewRegisterAuctions.Validatestarttime: AuctionMultibidscreen2).
CREATE PROCEDURE validatestarttime(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(a.StartTime > NOW(), '1', '0') AS NotStarted FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- '1' when the lot is over, else '0' (ViewRegisterAuctions.validateendtime, AuctionMultiBidPreview.Validateendtime).
-- `Over` is quoted: it is a reserved word in MariaDB 10.11.
CREATE PROCEDURE validateendtime(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(a.EndTime <= NOW(), '1', '0') AS `Over` FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- One lot as the bidder sees it (ViewRegisterAuctions.getRegisterAuctionsDetailsAuctionId): its prices, the current
-- L1 (bidamounthighest), the bidder's own lowest bid (bidamount1) and rank (srno1: L1, L2 ...; 0 before his first bid);
-- no row when he is not registered on it.
CREATE PROCEDURE GetRegiteredAuctionPreviewDetailAuctionIdra(IN memberid INT, IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.AuctionTypeId AS auctiontypeid, a.OpeningPrice AS openingprice,
         a.BidIncrement AS bidincrement,
         CAST(COALESCE((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'), 0) AS DECIMAL(18,2)) AS bidamounthighest,
         CAST(COALESCE(my.Best, 0) AS DECIMAL(18,2)) AS bidamount1,
         IF(my.Best IS NULL, '0', CONCAT('L', 1 + (SELECT COUNT(DISTINCT o.BuyerRegId) FROM Bid o
              WHERE o.AuctionId = a.AuctionId AND o.Status = 'Valid' AND o.BidAmount < my.Best))) AS srno1,
         a.Quantity, a.UnitOfMeasurement AS unitofmeasurement, a.Location AS location, a.Description AS description,
         a.Brand AS brand, DATE_FORMAT(a.EndTime, '%d/%m/%Y') AS compdate, a.BestOn,
         COALESCE(c.Currency, a.CurrencyId) AS CurrencyId
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = memberid
  LEFT JOIN (SELECT MIN(b.BidAmount) AS Best FROM Bid b WHERE b.AuctionId = AuctionId AND b.BuyerRegId = memberid
             AND b.Status = 'Valid' HAVING COUNT(*) > 0) my ON 1 = 1
  LEFT JOIN RfqBidder rb ON rb.RfqId = a.RfqId AND rb.MemberId = memberid
  LEFT JOIN Currency c ON c.CurrencyId = rb.CurrencyId
  WHERE a.AuctionId = AuctionId;
END //

-- The bidder's currency on a lot's RFQ, by name ('' when he has none) (ViewRegisterAuctions.getsuppliercurrency).
CREATE PROCEDURE GetSupplierCurrency(IN memberid INT, IN AuctionId VARCHAR(20))
BEGIN
  SELECT COALESCE(c.Currency, '') AS CurrencyID FROM Auction a LEFT JOIN RfqBidder rb ON rb.RfqId = a.RfqId AND rb.MemberId = memberid
  LEFT JOIN Currency c ON c.CurrencyId = rb.CurrencyId WHERE a.AuctionId = AuctionId;
END //

-- A lot's earnest money deposit, 'Enable' when it asks one, else 'Disable' (ViewRegisterAuctions.getEMDStatusAuction).
CREATE PROCEDURE getEMDStatusAuction(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.EMD, IF(COALESCE(a.EMD, 0) > 0, 'Enable', 'Disable') AS emdstatus FROM Auction a WHERE a.AuctionId = auctionid;
END //

-- 1 when bidders see their rank on the lot, else 0 (ViewRegisterAuctions.getauctionSingleRankvisbleflag).
CREATE PROCEDURE getauctionSingleRankvisbleflag(IN AuctionId VARCHAR(20), IN memberid INT)
BEGIN
  SELECT IF(COALESCE((SELECT a.RankVisible FROM Auction a WHERE a.AuctionId = AuctionId), 'N') = 'Y', 1, 0) AS RankVisible;
END //

-- The next three bids the lot takes (ViewRegisterAuctions.getcurrentHighest3): one to three decrements below the
-- current L1, or the opening price and one and two decrements below it before the first bid.
CREATE PROCEDURE getcurrentlowest3(IN auctionid VARCHAR(20))
BEGIN
  DECLARE l1 DECIMAL(18,2);
  SELECT MIN(b.BidAmount) INTO l1 FROM Bid b WHERE b.AuctionId = auctionid AND b.Status = 'Valid';
  SELECT CAST(COALESCE(l1, a.OpeningPrice) - n.Step * a.BidIncrement AS DECIMAL(18,2)) AS bidvalue
  FROM Auction a JOIN (SELECT 0 AS Step UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3) n
  WHERE a.AuctionId = auctionid AND n.Step BETWEEN IF(l1 IS NULL, 0, 1) AND IF(l1 IS NULL, 2, 3)
    AND COALESCE(l1, a.OpeningPrice) - n.Step * a.BidIncrement > 0
  ORDER BY n.Step;
END //

-- Three bids a step apart below the bidder's own last bid on the line, else his prebid, else its opening price
-- (ViewRegisterAuctions.getcurrentHighestown3: WithprebidMultiline, withprebidmultilineorig).
-- Before the bidder's first bid the prebid (else the opening price) stands in: with no rows the multiline screens
-- would hide the line's bid entry.
CREATE PROCEDURE getcurrentlowestown3(IN auctionid VARCHAR(20), IN bidderid INT)
BEGIN
  SELECT x.base - k.n * a.BidIncrement AS bidvalue
  FROM Auction a
  JOIN (SELECT COALESCE((SELECT d.BidAmount FROM Bid d WHERE d.AuctionId = TRIM(auctionid) AND d.BuyerRegId = bidderid
                         AND d.Status = 'Valid' AND d.BestBid IS NULL ORDER BY d.BidId DESC LIMIT 1),
                        (SELECT p.PrebidAmount FROM PreBid p WHERE p.AuctionId = TRIM(auctionid) AND p.BuyerRegId = bidderid
                         ORDER BY p.PreBidId DESC LIMIT 1),
                        (SELECT o.OpeningPrice FROM Auction o WHERE o.AuctionId = TRIM(auctionid))) AS base) x
  JOIN (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3) k
  WHERE a.AuctionId = TRIM(auctionid) AND x.base - k.n * a.BidIncrement > 0 ORDER BY k.n;
END //

-- A lot's bid increment (decrement) (ViewRegisterAuctions.getbidincrement).
CREATE PROCEDURE getbidincrement(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.BidIncrement AS bidincrement FROM Auction a WHERE a.AuctionId = auctionid;
END //

-- ===== The bidder's registered lots (ViewRegisterAuctions: Buyer/RegisterAuctionPreview.aspx, AuctionPreviewMultibid.aspx) =====

-- The lots the bidder is registered on that are not over, with the current L1 (currentbid), his own lowest bid (mybid,
-- 0.0 before his first) and rank (0 before his first bid), and whether the forum, prebids and bidding are still open
-- (ViewRegisterAuctions.getRegisterAuctionsDetails).
CREATE PROCEDURE GetRegiteredAuctionPreviewDetailsmultbid(IN memberid INT)
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName, a.Quantity, a.UnitOfMeasurement, a.StartTime AS starttime, a.EndTime AS endtime,
         a.OpeningPrice AS openingprice, a.BidIncrement AS bidincrement,
         CAST(COALESCE((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'), 0) AS DECIMAL(18,2)) AS currentbid,
         CAST(COALESCE((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid'), 0) AS DECIMAL(18,1)) AS mybid,
         IF(EXISTS (SELECT 1 FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid'),
            1 + (SELECT COUNT(DISTINCT o.BuyerRegId) FROM Bid o WHERE o.AuctionId = a.AuctionId AND o.Status = 'Valid'
                 AND o.BidAmount < (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid')),
            0) AS `rank`,
         m.ICName AS icname,
         IF(a.ForumCutOffDate > NOW(), 1, 0) AS cntForumCutOffDate, IF(a.PreBidCutOffTime > NOW(), 1, 0) AS cntPreBidCutOffTime,
         IF(a.EndTime > NOW(), 1, 0) AS cntEndtime
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = a.AccountCd
  WHERE ab.BuyerRegId = memberid AND a.Status = 'Online' AND a.Deleted = 'N' AND a.EndTime > NOW()
  ORDER BY a.StartTime, a.AuctionId;
END //

-- The bidder's lots that are over, with their auctioneer, his lowest bid (mybid, 0.0 when he gave none) and final rank
-- (1 the winner, 0 without a bid) (ViewRegisterAuctions.getClosedAuctionsDetails).
CREATE PROCEDURE GetClosedAuctionSellerName(IN memberid INT)
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName, m.ICName AS icname, a.EndTime AS endtime,
         CAST(COALESCE((SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid'), 0) AS DECIMAL(18,1)) AS mybid,
         IF(EXISTS (SELECT 1 FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid'),
            1 + (SELECT COUNT(DISTINCT o.BuyerRegId) FROM Bid o WHERE o.AuctionId = a.AuctionId AND o.Status = 'Valid'
                 AND o.BidAmount < (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Status = 'Valid')),
            0) AS `rank`
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = a.AccountCd
  WHERE ab.BuyerRegId = memberid AND a.Status = 'Online' AND a.Deleted = 'N' AND a.EndTime <= NOW()
  ORDER BY a.EndTime DESC, a.AuctionId;
END //

-- ===== Messages on a lot (AuctionViewOnlinePreview, AuctionBidPreview) =====

-- The messages a bidder sees on a lot, newest first: those to its bidders (MsgTo B, A/C both, D extension notice; no
-- MemberId) and his own (AuctionViewOnlinePreview.GetAuctionMessagesforbidder).
CREATE PROCEDURE GetAuctionMessagesForBidder(IN AuctionId VARCHAR(20), IN memberid INT)
BEGIN
  SELECT m.MessageId, m.Message, m.MsgFrom, m.MsgTo, m.MsgTime
  FROM AuctionMessage m
  WHERE m.AuctionId = AuctionId AND ((m.MemberId IS NULL AND m.MsgTo IN ('B', 'A', 'C', 'D')) OR m.MemberId = memberid)
  ORDER BY m.MsgTime DESC, m.MessageId DESC;
END //

-- A bidder's message on a lot (AuctionViewOnlinePreview.InsertOnlineAuctionMessagefromsupplier: MsgFrom 'S', MsgTo 'A').
CREATE PROCEDURE InsertOnlineAuctionMsgfromsupplier(IN AuctionId VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50),
                                                    IN MsgFrom VARCHAR(50), IN memberid INT)
BEGIN
  INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, MemberId, Message)
  SELECT AuctionId, a.RfqId, MsgFrom, MsgTo, memberid, Message FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- The messages to the bidders of any lot, newest first (AuctionViewOnlinePreview.GetMultiBidAuctionMessages).
CREATE PROCEDURE GetMultiBidAuctionMessages()
BEGIN
  SELECT m.MessageId, m.AuctionId, m.Message, m.MsgTime FROM AuctionMessage m
  WHERE m.MemberId IS NULL AND m.MsgTo IN ('B', 'A', 'C', 'D')
  ORDER BY m.MsgTime DESC, m.MessageId DESC;
END //

-- The messages to the auctioneer (MsgTo S, A/C both; no MemberId) on his lots (accountcd), newest first
-- (AuctionBidPreview.GetSellerAuctionMessagesAll: servertime).
CREATE PROCEDURE GetSellerAuctionMessagesAll(IN accountcd INT)
BEGIN
  SELECT m.AuctionId, m.Message, m.MsgTime FROM AuctionMessage m JOIN Auction a ON a.AuctionId = m.AuctionId
  WHERE a.AccountCd = accountcd AND m.MemberId IS NULL AND m.MsgTo IN ('S', 'A', 'C')
  ORDER BY m.MsgTime DESC, m.MessageId DESC;
END //

-- The admin's common messages to an auctioneer's bidders, newest first (AuctionBidPreview.GetSellerCommonMessagesAll: servertime).
CREATE PROCEDURE spGetMsgForSeller(IN SellerID INT)
BEGIN
  SELECT c.MessageId, c.AuctionId, c.Message, c.MsgTime FROM CommonMessage c WHERE c.MessageSender = SellerID
  ORDER BY c.MsgTime DESC, c.MessageId DESC;
END //

-- ===== Placing bids and auto-bids (GetAuctionBiddingDetails) =====

-- 1 when the lot allows auto-bids, else 0 (GetAuctionBiddingDetails.checksellerautobid).
CREATE PROCEDURE checksellerautobid(IN auctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS AutoBidAllowed FROM Auction a WHERE a.AuctionId = auctionId AND a.AutoBidDisable <> 'Y';
END //

-- 1 when typed (manual) bids are locked on the lot, else 0 (GetAuctionBiddingDetails.checksellermanualbid).
CREATE PROCEDURE checkManualbidallowbid(IN auctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS ManualBidLocked FROM Auction a WHERE a.AuctionId = auctionId AND a.ManualBidLock = 'Y';
END //

-- The bidder's auto-bid ceiling on a lot (0 when none is on) with the lot's prices
-- (GetAuctionBiddingDetails.getOnlineAuctionBidValues).
CREATE PROCEDURE GetAuctionBiddingDetails(IN auctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT COALESCE((SELECT ab.Ceiling FROM AutoBid ab WHERE ab.AuctionId = a.AuctionId AND ab.BuyerRegId = BuyerRegId
                   AND ab.Active = 'Y' ORDER BY ab.AutoBidId DESC LIMIT 1), 0) AS Ceiling,
         COALESCE(a.ValueType, 'Rs.') AS valuetype, a.OpeningPrice, a.BidIncrement
  FROM Auction a WHERE a.AuctionId = auctionId;
END //

-- Whether the bidder's auto-bid is on ('Y'/'N') and whether he is L1 ('Y'/'N') (GetAuctionBiddingDetails.checkautobidflag).
CREATE PROCEDURE checkautobidflag(IN auctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM AutoBid ab WHERE ab.AuctionId = auctionId AND ab.BuyerRegId = BuyerRegId AND ab.Active = 'Y'), 'Y', 'N') AS AutoBidOn,
         IF((SELECT b.BuyerRegId FROM Bid b WHERE b.AuctionId = auctionId AND b.Status = 'Valid'
             ORDER BY b.BidAmount, b.BidTime LIMIT 1) = BuyerRegId, 'Y', 'N') AS IsL1;
END //

-- The bidder's auto-bid on the lot, when one is on (GetAuctionBiddingDetails.CheckAutoBidcnt).
CREATE PROCEDURE CheckAutoBidcnt(IN auctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT ab.AutoBidId, ab.Ceiling FROM AutoBid ab WHERE ab.AuctionId = auctionId AND ab.BuyerRegId = BuyerRegId AND ab.Active = 'Y';
END //

-- Turns the bidder's auto-bid on the lot off (GetAuctionBiddingDetails.updateBuyerAuctionDetails: AuctionMultibid2
-- before a manual bid of a bidder whose auto-bid is on, AuctionBiddingPreview "Your AutoBid Mode has been Disabled.").
CREATE PROCEDURE UpdateBuyerBiddingDetails(IN BuyerRegId INT, IN AuctionId VARCHAR(20))
BEGIN
  UPDATE AutoBid ab SET ab.Active = 'N' WHERE ab.AuctionId = AuctionId AND ab.BuyerRegId = BuyerRegId AND ab.Active = 'Y';
END //

-- How many auto-bids on the lot stand at this amount (GetAuctionBiddingDetails.CheckAutobidAmount).
CREATE PROCEDURE CheckAutobidAmount(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2))
BEGIN
  SELECT COUNT(*) AS Matches FROM AutoBid ab WHERE ab.AuctionId = aucid AND ab.Ceiling = bidamt AND ab.Active = 'Y';
END //

-- How many bids on the lot already stand at this amount (GetAuctionBiddingDetails.Checksamebid: no ties).
CREATE PROCEDURE checksamebid(IN auctionid VARCHAR(20), IN bidamount DECIMAL(18,2), IN memberid INT)
BEGIN
  SELECT COUNT(*) AS Same FROM Bid b WHERE b.AuctionId = auctionid AND b.BidAmount = bidamount AND b.Status = 'Valid';
END //

-- How many bids the bidder has on the lot (GetAuctionBiddingDetails.checkAutoBidDetails: no auto-bid before a first bid).
CREATE PROCEDURE CheckAutoBidDetails(IN AuctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT COUNT(*) AS bidid FROM Bid b WHERE b.AuctionId = AuctionId AND b.BuyerRegId = BuyerRegId AND b.Status = 'Valid';
END //

-- 'Y' when the bidder is enabled on the lot, else 'N' (GetAuctionBiddingDetails.CheckBidderEnable).
CREATE PROCEDURE CheckBidderEnable(IN AuctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT COALESCE((SELECT ab.Enabled FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId AND ab.BuyerRegId = BuyerRegId), 'N') AS Enabled;
END //

-- The active auto-bids of a lot bid for their bidders (called by InsertBuyerBidRa and InsertBuyerAutoBid): while a
-- bidder who is not L1 has a ceiling at or below one decrement under L1, he bids that, lowest ceiling first.
CREATE PROCEDURE RunAutoBidsRa(IN aucid VARCHAR(20))
BEGIN
  DECLARE l1 DECIMAL(18,2);
  DECLARE l1bidder, nextbidder, n INT DEFAULT 0;
  DECLARE decr DECIMAL(18,2);
  SELECT COALESCE(a.BidIncrement, 0) INTO decr FROM Auction a WHERE a.AuctionId = aucid;
  bids: LOOP
    SET l1 = NULL, l1bidder = NULL, nextbidder = NULL, n = n + 1;
    SELECT b.BidAmount, b.BuyerRegId INTO l1, l1bidder FROM Bid b WHERE b.AuctionId = aucid AND b.Status = 'Valid'
    ORDER BY b.BidAmount, b.BidTime LIMIT 1;
    IF l1 IS NULL OR decr <= 0 OR n > 1000 THEN LEAVE bids; END IF;
    SELECT ab.BuyerRegId INTO nextbidder FROM AutoBid ab
    WHERE ab.AuctionId = aucid AND ab.Active = 'Y' AND ab.BuyerRegId <> l1bidder AND ab.Ceiling <= l1 - decr
    ORDER BY ab.Ceiling, ab.AutoBidId LIMIT 1;
    IF nextbidder IS NULL THEN LEAVE bids; END IF;
    INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, AutoBid, IPAddress)
    SELECT aucid, nextbidder, (SELECT x.BuyerAuctionId FROM AuctionBidder x WHERE x.AuctionId = aucid AND x.BuyerRegId = nextbidder),
           l1 - decr, 'Y', (SELECT ab.IPAddress FROM AutoBid ab WHERE ab.AuctionId = aucid AND ab.BuyerRegId = nextbidder
                             AND ab.Active = 'Y' ORDER BY ab.AutoBidId DESC LIMIT 1);
  END LOOP;
END //

-- A bid on a lot (GetAuctionBiddingDetails.insertBuyerBidValues, insertBuyerPreBidValues); the auto-bids answer it.
CREATE PROCEDURE InsertBuyerBidRa(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2), IN buyerid INT, IN IPAddress VARCHAR(50),
                                  IN quantity DECIMAL(18,3))
BEGIN
  INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, Quantity, IPAddress)
  VALUES (aucid, buyerid, (SELECT ab.BuyerAuctionId FROM AuctionBidder ab WHERE ab.AuctionId = aucid AND ab.BuyerRegId = buyerid),
          bidamt, NULLIF(quantity, 0), IPAddress);
  CALL RunAutoBidsRa(aucid);
END //

-- A bidder's auto-bid ceiling on a lot, in place of his earlier one (GetAuctionBiddingDetails.insertBuyerAutoBidValues);
-- it bids at once when he is not L1.
CREATE PROCEDURE InsertBuyerAutoBid(IN aucid VARCHAR(20), IN bidamt DECIMAL(18,2), IN buyerid INT, IN IPAddress VARCHAR(50))
BEGIN
  UPDATE AutoBid ab SET ab.Active = 'N' WHERE ab.AuctionId = aucid AND ab.BuyerRegId = buyerid AND ab.Active = 'Y';
  INSERT INTO AutoBid (AuctionId, BuyerRegId, Ceiling, IPAddress) VALUES (aucid, buyerid, bidamt, IPAddress);
  CALL RunAutoBidsRa(aucid);
END //

-- ===== The bid popup (GetAuctionBiddingDetails, BidderAuctionLimit: Buyer/AuctionBiddingPreview.aspx), which bids
-- up from the highest bid =====

-- Marks the bidder on a lot's bidding screen (GetAuctionBiddingDetails.setLoggedIn; SetloggedOut ends it).
CREATE PROCEDURE SetloggedIn(IN auctionId VARCHAR(20), IN buyerregid INT)
BEGIN
  UPDATE AuctionBidder ab SET ab.LoggedIn = 'Y', ab.LastLogin = NOW() WHERE ab.AuctionId = auctionId AND ab.BuyerRegId = buyerregid;
END //

-- A lot's photographs (GetAuctionBiddingDetails.getAuctionImages).
CREATE PROCEDURE GetBiddingAuctionPhotos(IN auctionId VARCHAR(20))
BEGIN
  CALL GetAuctionPhotoDetails(auctionId);
END //

-- A lot's item (GetAuctionBiddingDetails.getAuctionDetails).
CREATE PROCEDURE GetBiddingAuctionDetails(IN auctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS Auctionid, a.ItemName, a.Quantity, a.UnitOfMeasurement, a.Description FROM Auction a WHERE a.AuctionId = auctionId;
END //

-- A lot's opening price and increment (GetAuctionBiddingDetails.getOpeningDetails).
CREATE PROCEDURE GetBidOpeningDetails(IN auctionId VARCHAR(20))
BEGIN
  SELECT a.OpeningPrice, a.BidIncrement, COALESCE(a.ValueType, 'Rs.') AS valuetype FROM Auction a WHERE a.AuctionId = auctionId;
END //

-- The lot's opening price (UserLoginn.getop: Finalecostbreakup).
CREATE PROCEDURE GetAuctionOpeningPrice(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.OpeningPrice FROM Auction a WHERE a.AuctionId = TRIM(auctionid);
END //

-- A lot's highest bid, whether an auto-bid placed it, and how many bidders have bid (GetAuctionBiddingDetails.getAuctionRankValues).
CREATE PROCEDURE GetOnlineAuctionDetails(IN auctionId VARCHAR(20))
BEGIN
  SELECT b.BidAmount, COALESCE(a.ValueType, 'Rs.') AS valuetype, b.AutoBid,
         (SELECT COUNT(DISTINCT c.BuyerRegId) FROM Bid c WHERE c.AuctionId = a.AuctionId AND c.Status = 'Valid') AS cnt
  FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
  WHERE b.AuctionId = auctionId AND b.Status = 'Valid' ORDER BY b.BidAmount DESC, b.BidTime LIMIT 1;
END //

-- Each bidder's highest bid on a lot, best first, and whether his auto-bid is on (GetAuctionBiddingDetails.getAuctionAutoBidValues).
CREATE PROCEDURE GetAuctionAutoBidDetails(IN auctionId VARCHAR(20))
BEGIN
  SELECT b.BuyerRegId, b.BidAmount,
         IF(EXISTS (SELECT 1 FROM AutoBid x WHERE x.AuctionId = b.AuctionId AND x.BuyerRegId = b.BuyerRegId AND x.Active = 'Y'), 'Y', 'N') AS Autobid
  FROM (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, b.BidTime, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount DESC, b.BidTime) AS n
        FROM Bid b WHERE b.AuctionId = auctionId AND b.Status = 'Valid') b
  WHERE b.n = 1 ORDER BY b.BidAmount DESC, b.BidTime;
END //

-- A lot's highest bid, 0 before the first (GetAuctionBiddingDetails.getOnlineAuctionBidAmount).
CREATE PROCEDURE GetOnlineAuctionBidAmt(IN auctionId VARCHAR(20))
BEGIN
  SELECT CAST(COALESCE(MAX(b.BidAmount), 0) AS DECIMAL(18,2)) AS BidAmount FROM Bid b WHERE b.AuctionId = auctionId AND b.Status = 'Valid';
END //

-- The bidder's last bid time and bid count on a lot, and whether the lot lets bids override (GetAuctionBiddingDetails.getAuctionSubmitDetails).
CREATE PROCEDURE GetOnlineAuctionSubmitDetails(IN AuctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT (SELECT MAX(b.BidTime) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = BuyerRegId AND b.Status = 'Valid') AS BidTime,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = BuyerRegId AND b.Status = 'Valid') AS cnt,
         a.OverRideBid AS overridebid
  FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- The highest auto-bid ceiling on a lot, 0 when none is on (GetAuctionBiddingDetails.getHighestAutoBid).
CREATE PROCEDURE GetHighestAutoBid(IN auctionId VARCHAR(20))
BEGIN
  SELECT CAST(COALESCE(MAX(x.Ceiling), 0) AS DECIMAL(18,2)) AS Autobid FROM AutoBid x WHERE x.AuctionId = auctionId AND x.Active = 'Y';
END //

-- A lot's end time (GetAuctionBiddingDetails.getAuctionEndTime).
CREATE PROCEDURE GetEndTime(IN auctionId VARCHAR(20))
BEGIN
  SELECT a.EndTime FROM Auction a WHERE a.AuctionId = auctionId;
END //

-- The lot, when it has a bid limit set (BidderAuctionLimit.CheckAuctionLimit).
CREATE PROCEDURE CheckAuctionLimit(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId FROM Auction a WHERE a.AuctionId = AuctionId AND a.AuctionLimit = 'Y';
END //

-- How many auto-bids on the lot stand at this amount (BidderAuctionLimit.Checkauctionautobid).
CREATE PROCEDURE Checkauctionautobid(IN AuctionId VARCHAR(20), IN Bidamount DECIMAL(18,2))
BEGIN
  SELECT COUNT(*) AS Matches FROM AutoBid x WHERE x.AuctionId = AuctionId AND x.Ceiling = Bidamount AND x.Active = 'Y';
END //

-- ===== The bidder's bids on a lot: graph and history =====

-- The bidder's bids on a lot in time order: AuctionId, BuyerRegId, BidAmount, BidTime
-- (GetAuctionBiddingDetails/AuctionInProgressPreview.getSinglelinesuppliergraph: Buyer/Graph.aspx, the bid-trend charts).
-- BidTime carries the date before the time: Consolidatedreportrevised and Supplier/AllBidderbidgraph take the part
-- after the first space.
CREATE PROCEDURE getSinglelinesuppliergraph(IN auctionId VARCHAR(20), IN BuyerRegId INT)
BEGIN
  SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, DATE_FORMAT(b.BidTime, '%d/%m/%Y %H:%i:%s') AS BidTime
  FROM Bid b WHERE b.AuctionId = auctionId AND b.BuyerRegId = BuyerRegId AND b.Status = 'Valid'
  ORDER BY b.BidTime, b.BidId;
END //

-- The bidder's bids on a lot, newest first (AuctionItemDetailsPreview.GetAuctionBidderDetails: Buyer/BidderBidHistory.aspx).
CREATE PROCEDURE GetAuctionBidderDetailsra(IN AuctionId VARCHAR(20), IN buyerregid INT)
BEGIN
  SELECT b.AuctionId, b.BidAmount, IF(b.AutoBid = 'Y', 'Auto', 'Manual') AS BidType, b.BidTime, b.IPAddress
  FROM Bid b WHERE b.AuctionId = AuctionId AND b.BuyerRegId = buyerregid AND b.Status = 'Valid'
  ORDER BY b.BidTime DESC, b.BidId DESC;
END //

-- A lot's technical report file, under Forward/Admin (GetTechnicalReport.returnFilePath).
CREATE PROCEDURE GetTechnicalReport(IN AuctionId VARCHAR(20))
BEGIN
  SELECT f.FileName AS filename FROM AuctionAttachment f WHERE f.AuctionId = AuctionId AND f.UploadFileId = 2
  ORDER BY f.AttachmentId DESC LIMIT 1;
END //

DELIMITER ;
