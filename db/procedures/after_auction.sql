-- Procedures of the pages after the auction: the seller's decisions per closed lot (Auction.Opinion for the lot,
-- AuctionBidder.Opinion for the bidder it was given to: 'Y' accept, 'conf' confirm later, 'rej' reject, 'nb' no bid,
-- 'Counter Offer' with its amount and remark in CounterOffer), the bidder's answer to a counter offer
-- (AuctionBidder.Response: 'Y' accepted, 'rej' rejected), post-auction best bids (Bid rows with BestBid 'Y'), the
-- best bidder's contact (BestBidder) and the ratings (Rating). Bids are reverse-auction bids as the bidding screens
-- place them: a bidder's standing on a lot is his lowest valid bid, L1 the lowest of all.
DELIMITER //

-- ===== The seller's closed RFQs and lots (Supplier/AuctionType2, NoBidCounterOfferAuctionType,
-- GetCounterOfferOpeningData, ClosedAuction, CounterOfferWithOpening, DutchClosedAuction) =====

-- The seller's RFQs (of his purchasing group, when one is given) whose lots are all over, newest first
-- (GetAuctionDetails.getAuctionRFQDetailsSelleraftercloseauction, getAuctionRFQDetailsSellercloseauction).
CREATE PROCEDURE getAuctionRFQDetailsSellerauctionend(IN Memberid INT, IN PurchasinggroupId INT)
BEGIN
  SELECT a.RfqId, r.rfqdescription, MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime, COUNT(*) AS Lots
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId
  WHERE a.AccountCd = Memberid AND a.Deleted = 'N' AND (PurchasinggroupId IS NULL OR a.PurchasingGroupId = PurchasinggroupId)
  GROUP BY a.RfqId, r.rfqdescription
  HAVING MAX(a.EndTime) <= NOW()
  ORDER BY MAX(a.EndTime) DESC;
END //

-- '0' when none of the seller's lots hides its quantity (the closed-lot screens then show the quantity column), else
-- how many do; always one row (ViewRegisterAuctions.getqtyStatus).
-- The bidders' closed-lot screens pass the seller they picked by name (GetClosedAuctionSellerName lists names).
CREATE PROCEDURE getqtyStatus(IN Seller VARCHAR(200))
BEGIN
  SELECT COUNT(*) AS qtystatus FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE Seller IN (CAST(a.AccountCd AS CHAR), m.ICName) AND a.HideQty = 'Y';
END //

-- A member's mail address (GetAuctionDeatails.getemaild, AuctionInProgressPreview.GetBidderEmailID, and the decision
-- screens directly).
CREATE PROCEDURE getemailid(IN memberid INT)
BEGIN
  SELECT m.EMailAddress AS emailaddress FROM Member m WHERE m.MemberId = memberid;
END //

-- The closed lots of the seller's RFQ that have bids, each with its L1 bid and bidder, the seller's decision
-- (opinion as text; result 'No Result' before one), the last counter offer to that bidder and his answer
-- (AuctionInProgressPreview.GetClosedAuctionsDetailsSupplier: Supplier/ClosedAuction).
CREATE PROCEDURE GetClosedAuctionsDetailsSupplierranew(IN accountcd INT, IN PurchasingGroupId INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.EndTime, a.OpeningPrice, a.ReservePrice,
         (SELECT COUNT(DISTINCT d.BuyerRegId) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS Bidders,
         s.Best AS lowestbid, s.BuyerRegId AS memberid, s.BidRank AS bidrank, m.ICName AS biddername,
         (SELECT c.CounterVal FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS counteroffer,
         (SELECT c.Remark FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS remark,
         CASE COALESCE(ab.Opinion, a.Opinion) WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject'
           WHEN 'nb' THEN 'No bid' ELSE COALESCE(ab.Opinion, a.Opinion) END AS opinion,
         CASE COALESCE(ab.Opinion, a.Opinion) WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject'
           WHEN 'nb' THEN 'No bid' ELSE COALESCE(ab.Opinion, a.Opinion, 'No Result') END AS result,
         ab.Response AS bidderdresponse
  FROM Auction a
  JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
        FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                     ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n FROM Bid d
              WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s
    ON s.AuctionId = a.AuctionId AND s.BidRank = 1
  JOIN Member m ON m.MemberId = s.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = s.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND a.EndTime <= NOW()
    AND (PurchasingGroupId IS NULL OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.LotNo, a.AuctionId;
END //

-- Every bidder's standing on each closed lot of the seller's RFQ (L1, L2 ...), with the seller's decision for him,
-- the last counter offer to him and his answer (Supplier/CounterOfferWithOpening, directly).
CREATE PROCEDURE counterofferbuyer(IN accountcd INT, IN PurchasingGroupId INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.EndTime, a.OpeningPrice, a.ReservePrice,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         s.Best AS lowestbid, s.BuyerRegId AS memberid, s.BidRank AS bidrank, m.ICName AS biddername,
         ab.Response AS bidderdresponse,
         (SELECT c.CounterVal FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS counteroffer,
         (SELECT c.Remark FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS remark,
         CASE ab.Opinion WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject' WHEN 'nb' THEN 'No bid'
           ELSE ab.Opinion END AS opinion,
         CASE ab.Opinion WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject' WHEN 'nb' THEN 'No bid'
           ELSE COALESCE(ab.Opinion, 'No Result') END AS result
  FROM Auction a
  JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
        FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                     ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n FROM Bid d
              WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s ON s.AuctionId = a.AuctionId
  JOIN Member m ON m.MemberId = s.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = s.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND a.EndTime <= NOW()
    AND (PurchasingGroupId IS NULL OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.LotNo, a.AuctionId, s.BidRank;
END //

-- The seller's closed Dutch lots (type 5) with the accepted price and its bidder and the seller's decision
-- ('No Result' before one) (AuctionInProgressPreview.DutchGetClosedAuctionsDetailsSupplier: Supplier/DutchClosedAuction).
CREATE PROCEDURE GetClosedAuctionsDetailsSupplierraDutch(IN accountcd INT, IN PurchasingGroupId INT)
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.RfqId, a.EndTime, a.OpeningPriceForDutch, a.ReservePriceForDutch,
         w.BidAmount AS acceptedprice, m.ICName AS biddername,
         CASE a.Opinion WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject' WHEN 'nb' THEN 'No bid'
           ELSE COALESCE(a.Opinion, 'No Result') END AS result
  FROM Auction a
  LEFT JOIN Bid w ON w.BidId = (SELECT d.BidId FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL
                                ORDER BY d.BidTime, d.BidId LIMIT 1)
  LEFT JOIN Member m ON m.MemberId = w.BuyerRegId
  WHERE a.AccountCd = accountcd AND a.AuctionTypeId = 5 AND a.Deleted = 'N' AND a.EndTime <= NOW()
    AND (PurchasingGroupId IS NULL OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.EndTime DESC, a.AuctionId;
END //

-- The seller's decision on a lot, and on the bidder it was given to when one is named (GetAuctionDeatails.InsertOpinion:
-- the decision screens, AuctionSellerDecision).
CREATE PROCEDURE InsertOpinion(IN AuctionId VARCHAR(20), IN opinion VARCHAR(1000), IN bidderid INT)
BEGIN
  UPDATE Auction a SET a.Opinion = opinion WHERE a.AuctionId = AuctionId;
  IF bidderid > 0 THEN
    INSERT INTO AuctionBidder (AuctionId, BuyerRegId, Opinion) VALUES (AuctionId, bidderid, opinion)
    ON DUPLICATE KEY UPDATE Opinion = VALUES(Opinion);
  END IF;
END //

-- The seller's counter offer to a bidder on a lot (GetAuctionDeatails.Insertcounteroffer: ClosedAuction,
-- CounterOfferWithOpening): kept in CounterOffer, and the decision 'Counter Offer' on the lot and the bidder.
CREATE PROCEDURE Insertcounteroffer(IN AuctionId VARCHAR(20), IN opinion VARCHAR(1000), IN counterval DECIMAL(18,2),
                                    IN remark VARCHAR(1000), IN bidderid INT)
BEGIN
  INSERT INTO CounterOffer (AuctionId, BuyerRegId, CounterVal, Opinion, Remark) VALUES (AuctionId, bidderid, counterval, opinion, remark);
  CALL InsertOpinion(AuctionId, opinion, bidderid);
END //

-- A lot's description (Supplier/AuctionOverPreview reads it first, Supplier/RateAuction second), reserve price and its
-- L1 bidder (id, name), then its L1 bid (GetAuctionDeatails.GetAuctionDetails).
CREATE PROCEDURE GetBuyerAuctionDetailsra(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COALESCE(a.ItemName, a.Description) AS Description, COALESCE(a.ItemName, a.Description) AS ItemName, a.ReservePrice,
         m.MemberId AS BuyerId, m.ICName AS BuyerName
  FROM Auction a LEFT JOIN Member m ON m.MemberId = (SELECT b.BuyerRegId FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'
    AND b.BestBid IS NULL ORDER BY b.BidAmount, b.BidTime, b.BidId LIMIT 1) WHERE a.AuctionId = AuctionId;
  SELECT MIN(d.BidAmount) AS SellingPrice FROM Bid d WHERE d.AuctionId = AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL;
END //

-- ===== The seller's online lots and one lot's bidders (Supplier/MultibidAuction, MultibidAuctionallbidder) =====

-- Whether the seller takes an earnest money deposit on his lots: emdstatus 'Enable' or 'Disable'
-- (ViewRegisterAuctions.getEMDStatus: Supplier/MultibidAuction shows the EMD column only when enabled).
CREATE PROCEDURE spSelectStatusForSeller(IN Seller INT)
BEGIN
  SELECT IF(m.EMDStatus = 'Y', 'Enable', 'Disable') AS emdstatus FROM Member m WHERE m.MemberId = Seller;
END //

-- Every bidder's best (lowest) bid on a lot, ranked, with the lot's prices (AuctionInProgressPreview.Getdetailofbidderbid:
-- Supplier/MultibidAuctionallbidder).
CREATE PROCEDURE Getallbidderhighestbid(IN Auctionid VARCHAR(20))
BEGIN
  SELECT a.ItemName, a.AuctionId AS auctionid, a.EMD, a.Quantity, m.ICName AS biddername, CONCAT('L', s.BidRank) AS bidrank,
         s.Best AS bidamount, s.FirstAt AS bidtime, a.OpeningPrice, s.Bids, a.ReservePrice, a.EndTime,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         COALESCE(a.Opinion, 'No Result') AS result
  FROM Auction a
  JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, x.FirstAt, x.Bids, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
        FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                     ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n,
                     COUNT(*) OVER (PARTITION BY d.AuctionId, d.BuyerRegId) AS Bids
              FROM Bid d WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s ON s.AuctionId = a.AuctionId
  JOIN Member m ON m.MemberId = s.BuyerRegId
  WHERE a.AuctionId = TRIM(Auctionid)
  ORDER BY s.BidRank;
END //

-- ===== The bidder's closed RFQs and lots (Buyer/checkbuyerscreen2, CounterOfferWithOpeningData, ClosedAuction,
-- CounterOfferWithOpeningPreview, DutchClosedAuction, BidderCloseBidHistory) =====

-- The bidder's RFQs whose lots are all over, among those he is registered on, newest first
-- (GetAuctionDetails.getAuctionRFQDetails: Buyer/checkbuyerscreen2, CounterOfferWithOpeningData).
CREATE PROCEDURE getAuctionRFQDetailsclose(IN Memberid INT)
BEGIN
  SELECT a.RfqId, r.rfqdescription, m.ICName AS icname, MIN(a.StartTime) AS StartTime, MAX(a.EndTime) AS EndTime, COUNT(*) AS Lots
  FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N' AND EXISTS (SELECT 1 FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId AND ab.BuyerRegId = Memberid)
  GROUP BY a.RfqId, r.rfqdescription, m.ICName
  HAVING MAX(a.EndTime) <= NOW()
  ORDER BY MAX(a.EndTime) DESC;
END //

-- The closed lots of an RFQ the bidder bid on: his best bid and rank, the L1 bid, the seller's decision for him (the
-- lot's, when he is L1 and the seller decided for the lot) with the counter offer and remark, and his answer
-- (ViewRegisterAuctions.getClosedAuctionsDetailsSeller: Buyer/ClosedAuction).
CREATE PROCEDURE GetClosedAuctionPreviewDetailsmultbidSellerra(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.EndTime, s.Best AS bidamount,
         (SELECT c.CounterVal FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = memberid ORDER BY c.CounterOfferId DESC LIMIT 1) AS counteroffer,
         (SELECT c.Remark FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = memberid ORDER BY c.CounterOfferId DESC LIMIT 1) AS remark,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         s.BidRank AS bidrank, COALESCE(ab.Opinion, IF(s.BidRank = 1, a.Opinion, NULL)) AS opinion, m.ICName AS sellername,
         a.OpeningPrice, ab.Response AS bidderdresponse, a.RfqId, a.AccountCd AS accountcd
  FROM Auction a
  JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
        FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                     ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n FROM Bid d
              WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s
    ON s.AuctionId = a.AuctionId AND s.BuyerRegId = memberid
  JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = memberid
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND a.EndTime <= NOW()
  ORDER BY a.LotNo, a.AuctionId;
END //

-- The lots of an RFQ on which the bidder has a counter offer: his best bid, the offer and remark, his answer, his
-- rank and the seller (Buyer/CounterOfferWithOpeningPreview, directly).
CREATE PROCEDURE counterofferopening(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.EndTime,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid' AND d.BestBid IS NULL) AS bidamount,
         c.CounterVal AS counteroffer, c.Remark AS remark, ab.Response AS bidderdresponse,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         m.ICName AS sellername, a.AccountCd AS accountcd
  FROM Auction a
  JOIN CounterOffer c ON c.CounterOfferId = (SELECT MAX(x.CounterOfferId) FROM CounterOffer x WHERE x.AuctionId = a.AuctionId AND x.BuyerRegId = memberid)
  JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = memberid
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N' AND a.EndTime <= NOW()
  ORDER BY a.LotNo, a.AuctionId;
END //

-- The bidder's answer to the counter offer on a lot: 'Y' accepted, 'rej' rejected (ViewRegisterAuctions.InsertBidderOpinion:
-- Buyer/ClosedAuction, CounterOfferWithOpeningPreview).
CREATE PROCEDURE insertbidderresponse(IN AuctionId VARCHAR(20), IN response VARCHAR(1000), IN bidderid INT)
BEGIN
  INSERT INTO AuctionBidder (AuctionId, BuyerRegId, Response) VALUES (AuctionId, bidderid, response)
  ON DUPLICATE KEY UPDATE Response = VALUES(Response);
END //

-- A lot's auction type (ViewRegisterAuctions.getauctiontype: the bidder's closed-lot screens pick the bid history).
CREATE PROCEDURE getauctiontypeforbidhistory(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.AuctionTypeId FROM Auction a WHERE a.AuctionId = TRIM(auctionid);
END //

-- The bidder's closed Dutch lots of a seller (picked by id or name): the accepted price, his own acceptance, the
-- lot's EMD and the seller's decision (ViewRegisterAuctions.getClosedAuctionsDetailsSellerDutch: Buyer/DutchClosedAuction).
CREATE PROCEDURE GetClosedAuctionPreviewDetailsmultbidSellerraDutch(IN memberid INT, IN accouncd VARCHAR(200))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.RfqId, a.EndTime,
         (SELECT d.BidAmount FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL ORDER BY d.BidTime, d.BidId LIMIT 1) AS acceptedprice,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.BuyerRegId = memberid AND d.Status = 'Valid' AND d.BestBid IS NULL) AS mybid,
         CAST(COALESCE(a.EMD, 0) AS SIGNED) AS EMD, a.Opinion AS opinion
  FROM AuctionBidder ab JOIN Auction a ON a.AuctionId = ab.AuctionId JOIN Member m ON m.MemberId = a.AccountCd
  WHERE ab.BuyerRegId = memberid AND a.AuctionTypeId = 5 AND a.Deleted = 'N' AND a.EndTime <= NOW()
    AND accouncd IN (CAST(a.AccountCd AS CHAR), m.ICName)
  ORDER BY a.EndTime DESC, a.AuctionId;
END //

-- ===== Results, post-auction best bids and ratings (Buyer/AuctionOverPreview, AuctionOverPreviewMultibid, RateAuction) =====

-- A lot's item description (bestbidData.getItemDescrition: Buyer/AuctionOverPreviewMultibid).
CREATE PROCEDURE getItemDescrition(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COALESCE(a.ItemName, a.Description) AS Description FROM Auction a WHERE a.AuctionId = TRIM(AuctionId);
END //

-- A bidder's post-auction best bid on a lot (bestbidData.insertbestbid): a Bid row marked BestBid 'Y', as the Dutch
-- bidding screen's best bids are (BestBid, the amount's text, is the same value as BidAmount).
CREATE PROCEDURE Insertintobestbid(IN AuctionId VARCHAR(20), IN Buyerregid INT, IN BestBid VARCHAR(50), IN BidAmount DECIMAL(18,2))
BEGIN
  INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BestBid) VALUES (TRIM(AuctionId), Buyerregid, BidAmount, 'Y');
END //

-- A member's rating of an auction (RateAuction.insertRate: Buyer/RateAuction).
CREATE PROCEDURE InsertintoRating(IN Auctionid VARCHAR(20), IN BuyerSellerid INT, IN RegProcess VARCHAR(50), IN MissingInfo VARCHAR(50),
                                  IN MissingInfodet TEXT, IN QueriesAns VARCHAR(50), IN TechDiff VARCHAR(50), IN TechDiffdet TEXT,
                                  IN Rating INT, IN Feedback TEXT)
BEGIN
  INSERT INTO Rating (AuctionId, BuyerSellerId, Rating, RegProcess, TechDiff, TechDiffDet, MissingInfo, MissingInfoDet, QueriesAns, Feedback)
  VALUES (TRIM(Auctionid), BuyerSellerid, Rating, RegProcess, TechDiff, TechDiffdet, MissingInfo, MissingInfodet, QueriesAns, Feedback);
END //

-- ===== The admin's decisions and reports (Admin/AuctionOpinion, BestBidReport, UpdateBidderDetails,
-- Counter_Offer_Report, Counter_Offer_Report_Multi, Counter_Offer_Report_Selvaro, RateAuctionReport) =====

-- The closed lots whose ids lie in the range, with their L1 bid and bidder and the decision ('No Result' before one)
-- (AuctionInProgressPreview.GetClosedAuctionsDetailsAdmin: Admin/AuctionOpinion).
CREATE PROCEDURE GetClosedAuctionsDetailsAdmin(IN `From` VARCHAR(20), IN `To` VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName AS sellername, a.RfqId, a.EndTime, a.OpeningPrice, a.ReservePrice,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         (SELECT b.ICName FROM Bid d JOIN Member b ON b.MemberId = d.BuyerRegId WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid'
          AND d.BestBid IS NULL ORDER BY d.BidAmount, d.BidTime LIMIT 1) AS biddername,
         CASE a.Opinion WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later' WHEN 'rej' THEN 'Reject' WHEN 'nb' THEN 'No bid'
           ELSE COALESCE(a.Opinion, 'No Result') END AS result
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionId BETWEEN TRIM(`From`) AND TRIM(`To`) AND a.Deleted = 'N' AND a.EndTime <= NOW()
  ORDER BY a.AuctionId;
END //

-- The admin's decision on a lot (GetAuctionDeatails.InsertOpinionAdmin: Admin/AuctionOpinion).
CREATE PROCEDURE InsertOpinionAdmin(IN AuctionId VARCHAR(20), IN opinion VARCHAR(1000))
BEGIN
  CALL InsertOpinion(AuctionId, opinion, NULL);
END //

-- A lot's post-auction best bids, best (lowest) first, each with its bidder's contact; the first row's contact is
-- the one the admin keeps in BestBidder when he has edited it. One row with an empty BestBid when none was given
-- (BLPostOnlineLinks.GetBestBidreport: Admin/BestBidReport, UpdateBidderDetails).
CREATE PROCEDURE GetBestBidReport(IN aucId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, COALESCE(a.ItemName, a.Description) AS description, b.BidAmount AS BestBid, b.BidAmount AS bidamount, b.BidTime,
         COALESCE(bb.IeBidderName, m.ICName) AS icname, COALESCE(bb.Name, m.UserName) AS Name,
         COALESCE(bb.Address, m.Address1) AS Address, COALESCE(bb.City, m.City) AS City, COALESCE(bb.Pin, m.PinZipCode) AS Pin,
         COALESCE(bb.Phone, m.Phone) AS Phone, COALESCE(bb.Fax, m.Fax) AS Fax, COALESCE(bb.Email, m.EMailAddress) AS Email
  FROM Auction a
  LEFT JOIN (SELECT d.*, ROW_NUMBER() OVER (ORDER BY d.BidAmount, d.BidId) AS BestRank FROM Bid d
             WHERE d.AuctionId = TRIM(aucId) AND d.BestBid = 'Y') b ON b.AuctionId = a.AuctionId
  LEFT JOIN Member m ON m.MemberId = b.BuyerRegId
  LEFT JOIN BestBidder bb ON bb.AuctionId = a.AuctionId AND b.BestRank = 1
  WHERE a.AuctionId = TRIM(aucId)
  ORDER BY b.BestRank;
END //

-- The best bidder's contact details for the lot's purchase order, kept in BestBidder (BLPostOnlineLinks.UpdateBidderdetails:
-- Admin/UpdateBidderDetails).
CREATE PROCEDURE UpdateBidderdetails(IN aucId VARCHAR(20), IN IeBidderName VARCHAR(100), IN Address VARCHAR(500), IN City VARCHAR(100),
                                     IN Pin VARCHAR(20), IN Phone VARCHAR(50), IN Fax VARCHAR(50), IN Email VARCHAR(200), IN Name VARCHAR(200))
BEGIN
  INSERT INTO BestBidder (AuctionId, IeBidderName, Name, Address, City, Pin, Phone, Fax, Email)
  VALUES (TRIM(aucId), IeBidderName, Name, Address, City, Pin, Phone, Fax, Email)
  ON DUPLICATE KEY UPDATE IeBidderName = VALUES(IeBidderName), Name = VALUES(Name), Address = VALUES(Address), City = VALUES(City),
    Pin = VALUES(Pin), Phone = VALUES(Phone), Fax = VALUES(Fax), Email = VALUES(Email);
END //

-- The counter-offer report of one lot (auctionid) or of every lot of an RFQ (rfqid): every bidder's best bid and rank,
-- the counter offer and remark, the seller's decision (as text) and the bidder's answer.
CREATE PROCEDURE counterofferrows(IN auctionid VARCHAR(20), IN rfqid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Quantity, a.EndTime, a.OpeningPrice, a.ReservePrice, m.ICName AS biddername, s.Best AS bidamount,
         (SELECT MIN(d.BidAmount) FROM Bid d WHERE d.AuctionId = a.AuctionId AND d.Status = 'Valid' AND d.BestBid IS NULL) AS L1Bid,
         s.BidRank AS bidrank,
         (SELECT c.CounterVal FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS counteroffer,
         (SELECT c.Remark FROM CounterOffer c WHERE c.AuctionId = a.AuctionId AND c.BuyerRegId = s.BuyerRegId ORDER BY c.CounterOfferId DESC LIMIT 1) AS remark,
         CASE COALESCE(ab.Opinion, IF(s.BidRank = 1, a.Opinion, NULL)) WHEN 'Y' THEN 'Accept' WHEN 'conf' THEN 'Confirm Later'
           WHEN 'rej' THEN 'Reject' WHEN 'nb' THEN 'No bid' ELSE COALESCE(ab.Opinion, IF(s.BidRank = 1, a.Opinion, NULL)) END AS opinion,
         ab.Response AS bidderdresponse
  FROM Auction a
  JOIN (SELECT x.AuctionId, x.BuyerRegId, x.Best, ROW_NUMBER() OVER (PARTITION BY x.AuctionId ORDER BY x.Best, x.FirstAt) AS BidRank
        FROM (SELECT d.AuctionId, d.BuyerRegId, d.BidAmount AS Best, d.BidTime AS FirstAt,
                     ROW_NUMBER() OVER (PARTITION BY d.AuctionId, d.BuyerRegId ORDER BY d.BidAmount, d.BidTime) AS n FROM Bid d
              WHERE d.Status = 'Valid' AND d.BestBid IS NULL) x WHERE x.n = 1) s ON s.AuctionId = a.AuctionId
  JOIN Member m ON m.MemberId = s.BuyerRegId
  LEFT JOIN AuctionBidder ab ON ab.AuctionId = a.AuctionId AND ab.BuyerRegId = s.BuyerRegId
  WHERE a.AuctionId = TRIM(auctionid) OR (a.RfqId = TRIM(rfqid) AND a.Deleted = 'N')
  ORDER BY a.LotNo, a.AuctionId, s.BidRank;
END //

-- The counter-offer report of one lot (Admin/Counter_Offer_Report, directly).
CREATE PROCEDURE counteroffereport(IN auctionid VARCHAR(20))
BEGIN
  CALL counterofferrows(auctionid, NULL);
END //

-- The counter-offer report of every lot of an RFQ (Admin/Counter_Offer_Report_Multi, Counter_Offer_Report_Selvaro, directly).
CREATE PROCEDURE counteroffereportwithmulti(IN rfqid VARCHAR(20))
BEGIN
  CALL counterofferrows(NULL, rfqid);
END //

-- Every rating given on an auction, newest first, with the lot and the member who gave it
-- (RateAuctionReport.BindRateAuctionReportData: Admin/RateAuctionReport).
CREATE PROCEDURE GetRateAuctionReportData()
BEGIN
  SELECT r.AuctionId, a.ItemName, m.ICName AS icname, r.RegProcess, r.MissingInfo, r.MissingInfoDet, r.QueriesAns, r.TechDiff,
         r.TechDiffDet, r.Rating, r.Feedback, r.RatedOn
  FROM Rating r LEFT JOIN Auction a ON a.AuctionId = r.AuctionId LEFT JOIN Member m ON m.MemberId = r.BuyerSellerId
  ORDER BY r.RatedOn DESC, r.RatingId DESC;
END //

DELIMITER ;
