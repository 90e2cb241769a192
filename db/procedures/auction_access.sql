-- Procedures of the admin's auction access (AddBidderAuctionRange, AddLimitAuctionRange, AddBidders,
-- EnableDisableBidder, EnableDisableBidderRange, addBidderquantity, FA, AuctionSellerPrivateUpdate,
-- AuctionBuyerLoginEnable, AuctionBuyerLoginEnablePreview, SupplierCurrencyAccept), under the names and with the
-- parameters their callers use. A bidder's registration for an auction is an AuctionBidder row (BuyerRegId = the
-- bidder's MemberId; Enabled 'Y'/'N'; IsPrivate 'Y' for a login enabled on a private auction); his currency for a whole
-- RFQ is RfqBidder.CurrencyId.
DELIMITER //

-- ===== Auction ranges, adding bidders =====

-- The auctions whose ids lie from FromAuctionId to ToAuctionId; with no ToAuctionId the one auction FromAuctionId
-- (BLAuctionAddBidders.getAuctionRange: AddBidders.aspx, AddLimitAuctionRange.aspx).
CREATE PROCEDURE GetAuctionRange(IN ToAuctionId VARCHAR(20), IN FromAuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId FROM Auction a
  WHERE a.AuctionId BETWEEN FromAuctionId AND IFNULL(NULLIF(ToAuctionId, ''), FromAuctionId) AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- Puts an auction on the list of auctions without the bidders' bid cap (BidderAuctionLimit.InsertAuctionLimit:
-- AddLimitAuctionRange.aspx, "Auction cap removed").
CREATE PROCEDURE InsertAuctionforLimit(IN AuctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.AuctionLimit = 'Y' WHERE a.AuctionId = AuctionId;
END //

-- Bidders whose company name starts as Icname ('A%'), with Added 'Y' for those already on auction AuctionId
-- (BLBidderList.getBidderList: AddBidders.aspx).
CREATE PROCEDURE GetBidderList(IN Icname VARCHAR(200), IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName, m.MemberId AS BuyerRegId, m.EMailAddress,
         IF(EXISTS(SELECT 1 FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId AND ab.BuyerRegId = m.MemberId), 'Y', 'N') AS Added
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId
  WHERE m.ICName LIKE Icname
  ORDER BY m.ICName;
END //

-- Bidders dealing in main category Category, with Added as GetBidderList (BLBidderList.getBidderListbycategory:
-- AddBidders.aspx search by category).
CREATE PROCEDURE GetBidderListbycategory(IN Category VARCHAR(20), IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.ICName, m.IELoginName, m.MemberId AS BuyerRegId, m.EMailAddress,
         IF(EXISTS(SELECT 1 FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId AND ab.BuyerRegId = m.MemberId), 'Y', 'N') AS Added
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId
  WHERE EXISTS (SELECT 1 FROM BuyerCategory bc WHERE bc.MemberId = m.MemberId AND bc.MainCatId = Category)
  ORDER BY m.ICName;
END //

-- The category of an auction; no row when there is no such auction (BLAuctionAddBidders.getBidderCatCode: AddBidders.aspx).
CREATE PROCEDURE GetCatCode(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.MainCatId FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- How many bidders an auction has (BLAuctionAddBidders.getAuctionCount: AddBidders.aspx).
CREATE PROCEDURE GetAuctionCount(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId;
END //

-- The highest dummy prebid given so far to an auction's bidders, as column1 (BLAuctionAddBidders.getAuctionCnt:
-- AddBidders.aspx goes on from it by .001 a new bidder).
CREATE PROCEDURE GetAuctionCnt(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IFNULL(MAX(ab.PerBidAmount), 0) AS column1 FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId;
END //

-- Adds a bidder to an auction (enabled) with his dummy prebid; one already on it stays as he is
-- (BLAuctionAddBidders.InsertBidders: AddBidders.aspx).
CREATE PROCEDURE InsertBidders(IN AuctionId VARCHAR(20), IN buyerregid INT, IN PerBidAmount DECIMAL(18,3))
BEGIN
  INSERT IGNORE INTO AuctionBidder (AuctionId, BuyerRegId, PerBidAmount) VALUES (AuctionId, buyerregid, PerBidAmount);
END //

-- Every auction with its seller (AdminMethods.GetAuctionDetails, AuctionUpdate.GetAuctionDetails; AddBidders.aspx calls
-- it after adding bidders with the auction id, which only its unused Sendmail would read).
CREATE PROCEDURE GetAuctionDetails()
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Description, a.Quantity, a.OpeningPrice, a.Valued, a.StartTime, a.EndTime,
         a.BuyerRegCutOffDate, m.ICName AS icname
  FROM Auction a LEFT JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- ===== Enabling and disabling bidders =====

-- The bidders of one auction (BLEnabledisableBidder.getBidderDetails: EnableDisableBidder.aspx).
CREATE PROCEDURE GetBiddersDetail(IN AuctionId VARCHAR(20))
BEGIN
  SELECT ab.BuyerRegId, ab.AuctionId, m.ICName, m.IELoginName, m.EMailAddress AS EmailAddress, ab.Enabled
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = AuctionId
  ORDER BY m.ICName;
END //

-- The bidders of the auctions from AuctionIdFrom to AuctionIdTo (BLEnabledisableBidder.getBidderDetailsAuctionRange:
-- EnableDisableBidderRange.aspx).
CREATE PROCEDURE GetBiddersDetailAuctionRange(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20))
BEGIN
  SELECT ab.BuyerRegId, ab.AuctionId, m.ICName, m.IELoginName, m.EMailAddress AS EmailAddress, ab.Enabled
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo
  ORDER BY ab.AuctionId, m.ICName;
END //

-- Enables ('Y') or disables ('N') one bidder on one auction (BLEnabledisableBidder.updateMessageDetails:
-- EnableDisableBidder.aspx, EnableDisableBidderRange.aspx).
CREATE PROCEDURE UpdateBidderstatus(IN buyerregId INT, IN AuctionId VARCHAR(20), IN Enabled CHAR(1))
BEGIN
  UPDATE AuctionBidder ab SET ab.Enabled = Enabled WHERE ab.BuyerRegId = buyerregId AND ab.AuctionId = AuctionId;
END //

-- The RFQ of an auction and the auction's times, for the RFQ invitation mail (BLAuctionAddBidders.getAuctionDetailsrfq:
-- EnableDisableBidderRange.aspx).
CREATE PROCEDURE getrfqdetailsbyauctionid(IN AuctionId VARCHAR(20))
BEGIN
  SELECT r.RfqId AS rfqid, r.rfqdescription, a.StartTime AS starttime, a.EndTime AS endtime
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId
  WHERE a.AuctionId = AuctionId;
END //

-- Enables (Action 'Y') or disables ('N') the bidder whose login is BidLogin on every auction from FromAuctionId to
-- ToAuctionId, adding him where he is not yet a bidder when enabling; returns the auctions he now stands on
-- (AdminFA.EnableDisableAuction: FA.aspx).
CREATE PROCEDURE FAEnableDisableAuc(IN FromAuctionId VARCHAR(20), IN ToAuctionId VARCHAR(20), IN BidLogin VARCHAR(100),
                                    IN Action VARCHAR(10))
BEGIN
  DECLARE mid INT;
  SELECT m.MemberId INTO mid FROM Member m WHERE m.IELoginName = BidLogin;
  IF Action = 'Y' THEN
    INSERT IGNORE INTO AuctionBidder (AuctionId, BuyerRegId)
      SELECT a.AuctionId, mid FROM Auction a WHERE mid IS NOT NULL AND a.AuctionId BETWEEN FromAuctionId AND ToAuctionId
        AND a.Deleted = 'N';
  END IF;
  UPDATE AuctionBidder ab SET ab.Enabled = Action
  WHERE ab.BuyerRegId = mid AND ab.AuctionId BETWEEN FromAuctionId AND ToAuctionId;
  SELECT ab.AuctionId, ab.Enabled FROM AuctionBidder ab
  WHERE ab.BuyerRegId = mid AND ab.AuctionId BETWEEN FromAuctionId AND ToAuctionId
  ORDER BY ab.AuctionId;
END //

-- ===== Quantities per bidder =====

-- An auction's bidders with their minimum and maximum quantities and increment (BLBidAmount.getSelectBidderForQuantity:
-- addBidderquantity.aspx; BidderId is the hidden first column).
CREATE PROCEDURE spSelectBidderForQuantity(IN Auc VARCHAR(20))
BEGIN
  SELECT ab.BuyerRegId AS BidderId, ab.AuctionId, m.ICName, ab.MaxQty, ab.MinQty, ab.Incr
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = Auc
  ORDER BY m.ICName;
END //

-- 0 when the bidder has no quantities set on the auction yet, else 1 (BLBidAmount.getProcessBidderForQuantity).
CREATE PROCEDURE spSelectBidderOptionForQuantity(IN Auc VARCHAR(20), IN BidderId VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM AuctionBidder ab
  WHERE ab.AuctionId = Auc AND ab.BuyerRegId = BidderId AND (ab.MinQty IS NOT NULL OR ab.MaxQty IS NOT NULL);
END //

-- Sets a bidder's first minimum and maximum quantity on an auction (BLBidAmount.InsertBidderQuantityDetails).
CREATE PROCEDURE SpInsertBidderQuantity(IN Auc VARCHAR(20), IN Bidder VARCHAR(20), IN maxQty INT, IN minQty INT)
BEGIN
  UPDATE AuctionBidder ab SET ab.MaxQty = maxQty, ab.MinQty = minQty WHERE ab.AuctionId = Auc AND ab.BuyerRegId = Bidder;
END //

-- Bidder '0' (addBidderquantity's increment button): sets the quantity increment of every bidder of the auction;
-- otherwise sets the bidder's minimum and maximum, and his increment when one is given (BLBidAmount.UpdateBidderQuantityDetails).
CREATE PROCEDURE SpUpdateBidderQuantity(IN Auc VARCHAR(20), IN Bidder VARCHAR(20), IN maxQty INT, IN minQty INT, IN incr INT)
BEGIN
  IF Bidder = '0' THEN
    UPDATE AuctionBidder ab SET ab.Incr = incr WHERE ab.AuctionId = Auc;
  ELSE
    UPDATE AuctionBidder ab SET ab.MaxQty = maxQty, ab.MinQty = minQty, ab.Incr = IF(incr = 0, ab.Incr, incr)
    WHERE ab.AuctionId = Auc AND ab.BuyerRegId = Bidder;
  END IF;
END //

-- Sets the same minimum and maximum quantity for every bidder of the auction (BLBidAmount.UpdateallBidderQuantityDetails).
CREATE PROCEDURE SpUpdateallBidderQuantity(IN Auc VARCHAR(20), IN maxQty INT, IN minQty INT)
BEGIN
  UPDATE AuctionBidder ab SET ab.MaxQty = maxQty, ab.MinQty = minQty WHERE ab.AuctionId = Auc;
END //

-- ===== Private auctions =====

-- The private auctions (Auction.IsPrivate 'Y') with their sellers (AuctionSellerPrivateUpdate.AuctionSellerPrivateReportData:
-- AuctionSellerPrivateUpdate.aspx).
CREATE PROCEDURE GetAuctionSellerPrivateUpdateData()
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Location, m.ICName, m.IELoginName, a.StartTime, a.EndTime,
         (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId AND ab.IsPrivate = 'Y') AS Logins
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.IsPrivate = 'Y' AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- The header of an auction: item, location, seller's login, start (AuctionBuyerLoginEnable.GetAuctionBuyerData,
-- AuctionBuyerLoginEnablePreview.GetAuctionBuyerData).
CREATE PROCEDURE GetEnableBuyerData(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.ItemName, a.Location, m.IELoginName, a.StartTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionId = AuctionId;
END //

-- The buyer logins enabled on a private auction (AuctionBuyerLoginEnable.GetLoginData: AuctionBuyerLoginEnable.aspx).
CREATE PROCEDURE GetNameOfPrivateAuctions(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.IELoginName, m.ICName, ab.RegisteredOn
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = AuctionId AND ab.IsPrivate = 'Y'
  ORDER BY m.IELoginName;
END //

-- The member id of a bidder's login; no row for an unknown login (AuctionBuyerLoginEnablePreview.GetLoginIdFromLoginName).
CREATE PROCEDURE getMemberIDFromName(IN Loginame VARCHAR(100))
BEGIN
  SELECT m.MemberId AS memberid FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.IELoginName = Loginame;
END //

-- 1 when the member is already enabled on the private auction, else 0 (AuctionBuyerLoginEnablePreview.GetPvtAucCount).
CREATE PROCEDURE getCountOfPrivateAuction(IN AuctionId VARCHAR(20), IN MemberId VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = AuctionId AND ab.BuyerRegId = MemberId AND ab.IsPrivate = 'Y';
END //

-- Enables a member's login on a private auction (AuctionBuyerLoginEnablePreview.InsertPvtAuction).
CREATE PROCEDURE InsertPrivateAuctionData(IN AuctionId VARCHAR(20), IN MemberId VARCHAR(20))
BEGIN
  INSERT INTO AuctionBidder (AuctionId, BuyerRegId, IsPrivate, Enabled) VALUES (AuctionId, MemberId, 'Y', 'Y')
  ON DUPLICATE KEY UPDATE IsPrivate = 'Y', Enabled = 'Y';
END //

-- The member and auction for the private-auction invitation mail (AuctionBuyerLoginEnablePreview.GetAucAndMemberData).
CREATE PROCEDURE GetAucAndMemberData(IN AuctionId VARCHAR(20), IN MemberId VARCHAR(20))
BEGIN
  SELECT m.UserName AS username, d.DesigDesc, a.AuctionId, a.ItemName, DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS DT,
         DATE_FORMAT(a.StartTime, '%H:%i') AS TM, m.EMailAddress
  FROM Auction a JOIN Member m ON m.MemberId = MemberId
  LEFT JOIN Designation d ON d.DesigId = m.DesigId
  WHERE a.AuctionId = AuctionId;
END //

-- ===== Currency of an RFQ =====

-- 'YES' when the RFQ exists, else 'NO' (GetAuctionDetails.isrfqexist: SupplierCurrencyAccept.aspx).
CREATE PROCEDURE isrfqexist(IN Rfqid VARCHAR(20))
BEGIN
  SELECT IF(EXISTS(SELECT 1 FROM RFQ r WHERE r.RfqId = Rfqid), 'YES', 'NO');
END //

-- Accepts currency CurrencyId for every supplier enabled on a lot of the RFQ: 'Success', or 'NotEnabled' when the RFQ
-- has no enabled supplier (GetAuctionDetails.insUpdateCurrencyforallsupplier: SupplierCurrencyAccept.aspx).
CREATE PROCEDURE insUpdateCurrencyforallsupplier(IN Rfqid VARCHAR(20), IN CurrencyId INT)
BEGIN
  IF EXISTS (SELECT 1 FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId
             WHERE a.RfqId = Rfqid AND ab.Enabled = 'Y') THEN
    INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId)
      SELECT DISTINCT Rfqid, ab.BuyerRegId, CurrencyId FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId
      WHERE a.RfqId = Rfqid AND ab.Enabled = 'Y'
    ON DUPLICATE KEY UPDATE CurrencyId = VALUES(CurrencyId);
    SELECT 'Success';
  ELSE
    SELECT 'NotEnabled';
  END IF;
END //

DELIMITER ;
