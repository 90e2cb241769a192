-- Procedures of the admin's live auction consoles and messages: online auctions and sellers, a lot's
-- prices, ranks, bidders and messages, extensions, blocking, bid corrections, the canned and common message lists
-- and the auction forum. The seller consoles (Forward/Supplier) call the same procedures.
-- An auction is online while StartTime <= NOW() < EndTime. Bids are reverse-auction bids: the lowest is best (L1).
-- A Dutch lot has Auction.DutchFlag '1'; its RFQ's live lot is the one online now.
DELIMITER //

-- ===== Online auctions and sellers =====

-- The members (sellers) with auctions online now (AuctionSellerSelect.GetOnlineAuctionData: AuctionSellerSelect).
CREATE PROCEDURE GetCurrentlyOnlineAuctions()
BEGIN
  SELECT m.MemberId, m.ICName, COUNT(*) AS OnlineAuctions
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  GROUP BY m.MemberId, m.ICName ORDER BY m.ICName;
END //

-- The ids of the sellers with auctions online now (AuctionAllOnlinePreview.GetOnlineAuctionData: DutchAdmin,
-- MultibidAdmin).
CREATE PROCEDURE GetCurrentSellers()
BEGIN
  SELECT DISTINCT a.AccountCd AS MemberId
  FROM Auction a WHERE a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AccountCd;
END //

-- A seller's name and id (AuctionAllOnlinePreview.GetSellerName: the seller screens show Rows[0][0]; DutchAdmin,
-- MultibidAdmin seller list).
CREATE PROCEDURE getsellername(IN MemberId INT)
BEGIN
  SELECT m.ICName, m.MemberId FROM Member m WHERE m.MemberId = MemberId;
END //

-- A seller's auctions online now with their lot details (AuctionAllOnlinePreview.GetTotalOnlineMultiBidAuctions:
-- AuctionAllOnlinePreview).
CREATE PROCEDURE GetCurrentlyOnlineForMultibid(IN MemberId INT)
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName, m.MemberId AS memberid, a.Location, a.Quantity, a.UnitOfMeasurement,
         a.ReservePrice, a.OpeningPrice, a.BidIncrement, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AccountCd = MemberId AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- Each bidder's best (lowest) valid bid on an auction, best first (AuctionMultiBidPreview.GetHighBiddersBids:
-- AuctionAllOnlinePreview).
CREATE PROCEDURE GetHighAucMultipleBiddersBids(IN AuctionId VARCHAR(20))
BEGIN
  SELECT x.BidAmount AS bidamount, m.ICName AS icname
  FROM (SELECT b.BuyerRegId, b.BidAmount, b.BidTime, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b WHERE b.AuctionId = AuctionId AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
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

-- ===== One lot's console =====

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
-- The bidding screens call it too (AuctionBidPreview; their other procedures are in bidding.sql).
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

-- The admin's ranking of a lot: each bidder's best bid with his BuyerAuctionId (the key of his bid history)
-- (AuctionViewOnlinePreview.GetHighestBidauctionDetailsforadminwithra: AuctionMultibidscreen2).
CREATE PROCEDURE rajapaneseadmin(IN AuctionId VARCHAR(20))
BEGIN
  SELECT ab.BuyerAuctionId AS buyerauctionid, m.IELoginName AS ieloginname,
         CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, m.ICName, x.BidAmount, x.BidTime
  FROM (SELECT b.BuyerRegId, b.BidAmount, b.BidTime, ROW_NUMBER() OVER (PARTITION BY b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b WHERE b.AuctionId = AuctionId AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = AuctionId AND ab.BuyerRegId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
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

-- The registered bidders not signed in to a lot (AuctionViewOnlinePreview.GetAuctionBiddersRankDetails2).
CREATE PROCEDURE GetNOBoffline(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = AuctionId AND ab.Enabled = 'Y' AND ab.LoggedIn = 'N' ORDER BY m.ICName;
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

-- Extends every auction online now by ExtTime minutes (AuctionViewOnlinePreview.ExtendOnlineAuctionTimeForAll).
CREATE PROCEDURE ExtAuctionEndtimeForAll(IN ExtTime INT)
BEGIN
  UPDATE Auction a SET a.EndTime = a.EndTime + INTERVAL ExtTime MINUTE
  WHERE a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW();
END //

-- ===== Messages on a live lot or Dutch RFQ =====

-- The messages of a lot, newest first (AuctionViewOnlinePreview.GetAuctionMessages: the consoles).
CREATE PROCEDURE GetAuctionMessages(IN AuctionId VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.AuctionId = AuctionId
  ORDER BY am.MsgTime DESC, am.MessageId DESC;
END //

-- A message on a lot from MsgFrom (A admin, S seller) to MsgTo (B bidders, S seller, A/C both, D extension notice)
-- (AuctionViewOnlinePreview.InsertOnlineAuctionMessage: the consoles).
CREATE PROCEDURE InsertOnlineAuctionMsg(IN AuctionId VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50))
BEGIN
  INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message)
  SELECT a.AuctionId, a.RfqId, MsgFrom, MsgTo, Message FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- The admin's canned messages (GetAdminMessages: ManageMsg.GetMessages, the consoles' and AuctionMessage's message list).
CREATE PROCEDURE GetAdminMessages()
BEGIN
  SELECT am.MessageId, am.Name, am.Message FROM AdminMessage am ORDER BY am.MessageId;
END //

-- ===== Dutch RFQ console (keyed by the RFQ id; its live lot is the one online now) =====

-- The Dutch RFQ's live lot (AuctionViewOnlinePreview.GetDutchAuctionPreviewDetails: AuctionDutchbidscreen2).
CREATE PROCEDURE getOnlineDutchAuctionPreviewDetails(IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.RfqId AS RfqID, r.rfqdescription, a.OpeningPrice AS openingprice,
         a.BidIncrement AS bidincrement, a.ReservePrice AS reserveprice, a.ValueType
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId
  WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.StartTime LIMIT 1;
END //

-- The best bid of each lot of a Dutch RFQ (AuctionViewOnlinePreview.GetBestBidTable: AuctionDutchbidscreen2 between lots).
CREATE PROCEDURE getbestbidadmin(IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, MIN(b.BidAmount) AS BestBid
  FROM Auction a JOIN Bid b ON b.AuctionId = a.AuctionId AND b.Status = 'Valid'
  WHERE a.RfqId = rfqid AND a.DutchFlag = '1'
  GROUP BY a.AuctionId, a.ItemName ORDER BY a.AuctionId;
END //

-- The time left on the Dutch RFQ's live lot as hh:mm:ss (AuctionViewOnlinePreview.GetBestBidTimediff).
CREATE PROCEDURE GetTimeDifferenceByRFQID(IN rfqid VARCHAR(20))
BEGIN
  SELECT TIME_FORMAT(TIMEDIFF(a.EndTime, NOW()), '%H:%i:%s') AS TimeDifference
  FROM Auction a WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.StartTime LIMIT 1;
END //

-- Start and end of a Dutch RFQ: its first lot's start, its last lot's end (GetOnlineBidDateTimeDetailsDutch).
CREATE PROCEDURE GetOnlineBidDateTimeDetailsDutch(IN rfqid VARCHAR(20))
BEGIN
  SELECT MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime
  FROM Auction a WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND a.Deleted = 'N' HAVING COUNT(*) > 0;
END //

-- '1' when the Dutch RFQ has not started yet, else '0' (ViewRegisterAuctions.ValidateDutchstarttime).
CREATE PROCEDURE validateDutchstarttime(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(MIN(a.StartTime) > NOW(), '1', '0') AS NotStarted FROM Auction a WHERE a.RfqId = rfqid AND a.DutchFlag = '1';
END //

-- '1' when the Dutch RFQ's last lot is over, else '0' (ViewRegisterAuctions.validateDutchendtime).
CREATE PROCEDURE validateDutchendtime(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(MAX(a.EndTime) <= NOW(), '1', '0') AS LotOver FROM Auction a WHERE a.RfqId = rfqid AND a.DutchFlag = '1';
END //

-- The bidder counts of a Dutch RFQ (AuctionViewOnlinePreview.GetAuctionBiddersRankDetailsDutch).
CREATE PROCEDURE GetAuctionBiddersRankDetailsDutch(IN rfqid VARCHAR(20))
BEGIN
  SELECT COUNT(DISTINCT ab.BuyerRegId) AS RegBidders,
         COUNT(DISTINCT IF(ab.LoggedIn = 'Y', ab.BuyerRegId, NULL)) AS OnlineBidders
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y'
  WHERE a.RfqId = rfqid AND a.DutchFlag = '1';
END //

-- Each bidder's best bid on the Dutch RFQ's lots, ranked (AuctionViewOnlinePreview.GetHighestBidauctionDetailsforadminDutch).
CREATE PROCEDURE GetHighestBidauctionDetailsforadminDutch(IN rfqid VARCHAR(20))
BEGIN
  SELECT ab.BuyerAuctionId AS buyerauctionid, m.IELoginName AS ieloginname,
         CONCAT('L', ROW_NUMBER() OVER (ORDER BY x.BidAmount, x.BidTime)) AS BidRank, m.ICName, x.AuctionId, x.BidAmount, x.BidTime
  FROM (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount, b.BidTime,
               ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount, b.BidTime) AS n
        FROM Bid b JOIN Auction a ON a.AuctionId = b.AuctionId
        WHERE a.RfqId = rfqid AND a.DutchFlag = '1' AND b.Status = 'Valid') x
  JOIN Member m ON m.MemberId = x.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = x.AuctionId AND ab.BuyerRegId = x.BuyerRegId
  WHERE x.n = 1 ORDER BY x.BidAmount, x.BidTime;
END //

-- The bidders registered on a Dutch RFQ's lots (AuctionViewOnlinePreview.GetNOOFARBuyersDutch).
CREATE PROCEDURE GetNOBRegisteredDutch(IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT m.ICName, m.IELoginName
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y' JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE a.RfqId = rfqid AND a.DutchFlag = '1' ORDER BY m.ICName;
END //

-- The bidders of a Dutch RFQ signed in now (AuctionViewOnlinePreview.GetNOOFAONLINEBuyersDutch).
CREATE PROCEDURE GetNOBONLINEDutch(IN rfqid VARCHAR(20))
BEGIN
  SELECT DISTINCT m.ICName, m.IELoginName
  FROM Auction a JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y' AND ab.LoggedIn = 'Y'
  JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE a.RfqId = rfqid AND a.DutchFlag = '1' ORDER BY m.ICName;
END //

-- A message on a Dutch RFQ (AuctionViewOnlinePreview.InsertOnlineDutchAuctionMessage: AuctionDutchbidscreen2).
CREATE PROCEDURE InsertOnlineDutchAuctionMsg(IN rfqid VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50), IN MsgFrom VARCHAR(50))
BEGIN
  INSERT INTO AuctionMessage (RfqId, MsgFrom, MsgTo, Message) VALUES (rfqid, MsgFrom, MsgTo, Message);
END //

-- The messages of a Dutch RFQ, newest first (AuctionViewOnlinePreview.GetAuctionDutchMessages).
CREATE PROCEDURE GetDutchAuctionMessages(IN rfqid VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.RfqId = rfqid AND am.AuctionId IS NULL
  ORDER BY am.MsgTime DESC, am.MessageId DESC;
END //

-- ===== Seller's online lots (DutchAdmin, MultibidAdmin): block and unblock =====

-- A seller's Dutch RFQs with a lot online now: the live lot's prices and best bid (AuctionAllOnlinePreview
-- .GetOnlineDutchAuctionDetailsAdmin: DutchAdmin).
CREATE PROCEDURE GetOnlineAuctionDutchLotforadmin(IN accountcd INT)
BEGIN
  SELECT a.RfqId AS Rfqid, r.rfqdescription, a.BidIncrement AS bidincrement, a.OpeningPrice AS openingprice,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS currentprice,
         a.StartTime AS starttime, a.EndTime AS endtime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId
  WHERE a.AccountCd = accountcd AND a.DutchFlag = '1' AND a.Deleted = 'N' AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.RfqId;
END //

-- A seller's auctions of one purchasing group online now (AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminNew:
-- MultibidAdmin).
CREATE PROCEDURE getadminpgwise(IN accountcd INT, IN pgid VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS auctionid, a.ItemName AS Description, a.OpeningPrice AS openingprice,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS CurrentHighest,
         m.ICName AS icname, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AccountCd = accountcd AND a.PurchasingGroupId = pgid AND a.Deleted = 'N'
    AND a.StartTime <= NOW() AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- A seller's purchasing groups (AuctionAllOnlinePreview.GetPGNameadmin: MultibidAdmin).
CREATE PROCEDURE TotalPGDetailsadmin(IN MemberId INT)
BEGIN
  SELECT pg.PurchasingGroupId AS purchasinggroupid, pg.PGName AS pgname
  FROM PurchasingGroup pg WHERE pg.MemberId = MemberId ORDER BY pg.PGName;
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

-- ===== Prebid and bid status =====

-- The auctions not over yet with their prebid status and registered bidders (AuctionPrebidStatus.BindAuctionPreBidGrid:
-- AuctionLinksPrebidStatus; the page keeps Description, StartTime, BuyerRegCutOffDate and NoOfBuyers for the bid status).
CREATE PROCEDURE GetAuctionPreBidDetails()
BEGIN
  SELECT a.AuctionId, a.ItemName AS Description,
         CONCAT((SELECT COUNT(*) FROM PreBid p WHERE p.AuctionId = a.AuctionId), ' prebid(s)') AS PrebidStatus,
         a.StartTime, a.BuyerRegCutOffDate,
         (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId AND ab.Enabled = 'Y') AS NoOfBuyers
  FROM Auction a WHERE a.Deleted = 'N' AND a.EndTime > NOW()
  ORDER BY a.StartTime, a.AuctionId;
END //

-- The bids of an auction in the order given (AuctionBidDetails.BindAuctionDetails: AuctionLinksBidStatus).
CREATE PROCEDURE GetAuctionBIDDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName, b.BidAmount, b.BidTime
  FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = AuctionId ORDER BY b.BidTime;
END //

-- ===== Bid corrections (AuctionBidEdit, UpdateSupplierCurrency) =====

-- Sets a bid's amount (BLBidAmount.updateMessageDetails: AuctionBidEdit, UpdateSupplierCurrency).
CREATE PROCEDURE UpdateBidAmount(IN BidId BIGINT, IN AuctionID VARCHAR(20), IN ICName VARCHAR(200), IN Ieloginname VARCHAR(100),
  IN BidAmount DECIMAL(18,2))
BEGIN
  UPDATE Bid b SET b.BidAmount = BidAmount WHERE b.BidId = BidId AND b.AuctionId = AuctionID;
END //

-- ===== Auction messages (AuctionMessage) =====

-- The messages of one auction (BLMessages.getMessageDetails).
CREATE PROCEDURE GetMessageDetails(IN AuctionID VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.AuctionId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.AuctionId = AuctionID ORDER BY am.MsgTime, am.MessageId;
END //

-- The messages of the auctions from AuctionIDFrom to AuctionIDTo (BLMessages.getMessageDetailsForRange).
CREATE PROCEDURE GetMessageDetailsForRange(IN AuctionIDFrom VARCHAR(20), IN AuctionIDTo VARCHAR(20))
BEGIN
  SELECT am.MessageId, am.AuctionId, am.Message, am.MsgFrom, am.MsgTo, am.MsgTime
  FROM AuctionMessage am WHERE am.AuctionId BETWEEN AuctionIDFrom AND AuctionIDTo
  ORDER BY am.AuctionId, am.MsgTime, am.MessageId;
END //

-- Changes a message's text (BLMessages.updateMessageDetails).
CREATE PROCEDURE UpdateMessage(IN MessageID INT, IN AuctionID VARCHAR(20), IN Description TEXT)
BEGIN
  UPDATE AuctionMessage am SET am.Message = Description WHERE am.MessageId = MessageID;
END //

-- Deletes a message (BLMessages.DelMessage).
CREATE PROCEDURE DeleteMessage(IN MessageID INT)
BEGIN
  DELETE FROM AuctionMessage WHERE AuctionMessage.MessageId = MessageID;
END //

-- The admin's message to every auction from AuctionIdFrom to AuctionIdTo (AuctionViewOnlinePreview
-- .InsertOnlineAuctionMessagesRange: AuctionMessage broadcast).
CREATE PROCEDURE InsertOnlineAuctionMsgRange(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20), IN Message TEXT, IN MsgTo VARCHAR(50))
BEGIN
  INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message)
  SELECT a.AuctionId, a.RfqId, 'A', MsgTo, Message FROM Auction a WHERE a.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo;
END //

-- ===== Canned admin messages (ManageMessages) =====

-- The highest canned message id, 0 when none (ManageMsg.GetHighestMessageID).
CREATE PROCEDURE GetHighestMessageID()
BEGIN
  SELECT COALESCE(MAX(am.MessageId), 0) AS MessageId FROM AdminMessage am;
END //

-- A canned message under the id the page gives (ManageMsg.InsertMessages).
CREATE PROCEDURE InsertMessages(IN MainCatID INT, IN MainCatDesc VARCHAR(200), IN Message TEXT)
BEGIN
  INSERT INTO AdminMessage (MessageId, Name, Message) VALUES (MainCatID, MainCatDesc, Message);
END //

-- Changes a canned message's name and text (ManageMsg.UpdateMessages).
CREATE PROCEDURE UpdateMessages(IN MainCatID INT, IN MainCatDesc VARCHAR(200), IN Message TEXT)
BEGIN
  UPDATE AdminMessage am SET am.Name = MainCatDesc, am.Message = Message WHERE am.MessageId = MainCatID;
END //

-- Deletes a canned message (ManageMsg.DelMessages).
CREATE PROCEDURE DelMessages(IN MainCatID INT)
BEGIN
  DELETE FROM AdminMessage WHERE AdminMessage.MessageId = MainCatID;
END //

-- ===== Common and seller messages (ManageCommonMessages) =====

-- The common messages (SellerId empty) and the sellers' messages with their auction (ManageMsg.GetCommonMessagesAdmin).
CREATE PROCEDURE GetCommonMessagesAdmin()
BEGIN
  SELECT cm.MessageId AS CommonMessageId, cm.Message, NULLIF(cm.MessageSender, 0) AS SellerId, m.ICName, cm.AuctionId, cm.MsgTime
  FROM CommonMessage cm LEFT JOIN Member m ON m.MemberId = cm.MessageSender
  ORDER BY cm.MessageId;
END //

-- A common message (MessageSender 0) or a seller's message, optionally for one auction (ManageMsg.InsertCommonMessages).
CREATE PROCEDURE InsertCommonMessages(IN MessageSender INT, IN Message TEXT, IN auctionid VARCHAR(20))
BEGIN
  INSERT INTO CommonMessage (MessageSender, AuctionId, Message) VALUES (MessageSender, NULLIF(auctionid, ''), Message);
END //

-- Changes a common message (ManageMsg.UpdateCommonMessages).
CREATE PROCEDURE UpdateCommonMessages(IN MainCatID INT, IN Message TEXT, IN MessageSender INT, IN auctionid VARCHAR(20))
BEGIN
  UPDATE CommonMessage cm SET cm.Message = Message, cm.MessageSender = MessageSender, cm.AuctionId = NULLIF(auctionid, '')
  WHERE cm.MessageId = MainCatID;
END //

-- Deletes a common message (ManageMsg.DelCommonMessages).
CREATE PROCEDURE DelCommonMessages(IN MainCatID INT)
BEGIN
  DELETE FROM CommonMessage WHERE CommonMessage.MessageId = MainCatID;
END //

-- ===== Auction forum =====

-- The auctions not started yet (AuctionLinksForum.GetUpcomingAuctionDetails: AuctionLinksForum).
CREATE PROCEDURE GetUpcomingAuctionDetails()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName, a.StartTime, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N' AND a.StartTime > NOW()
  ORDER BY a.StartTime, a.AuctionId;
END //

-- The header of an auction's forum (AuctionAdminForumPreview.GetAuctionForumDetails: AuctionAdminForumPreview).
CREATE PROCEDURE GetForumDet(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName AS Description, a.StartTime,
         (SELECT COUNT(*) FROM Forum f WHERE f.AuctionId = a.AuctionId) AS Questions
  FROM Auction a WHERE a.AuctionId = AuctionId;
END //

DELIMITER ;
