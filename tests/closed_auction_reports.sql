-- Data for ClosedAuctionReportTests (names n5_*, ids N5*): a seller, three bidders and closed lots of every kind with their
-- bids, prebids and messages: a single reverse lot N5A001 (and N5A002, still open), a reverse multiline RFQ N5M
-- (lots N5M01-02), a Yankee RFQ N5Y (N5Y01-02), a Dutch RFQ N5D (N5D01-02) and an RA Japanese RFQ N5J (N5J01-02).
INSERT IGNORE INTO AuctionType (AuctionTypeId, Name, Feature) VALUES
 (2,'Reverse Auction','N'),(5,'Dutch Auction','Y'),(6,'Reverse Multiline Auction','N'),(7,'RA Japanese','Y'),(8,'Yankee Auction','Y');

INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Address1, City, Phone, Mobile, Firstlogin) VALUES
  ('n5_seller', 'Sel@1234', 'N5 Seller Co', 'N5 Seller Person', 'n5_seller@example.test', 'N5 Road 1', 'Pune', '020-5000', '9000000050', 'N'),
  ('n5_alpha', 'Bid@1234', 'N5 Alpha Co', 'N5 Alpha Person', 'n5_alpha@example.test', 'N5 Alpha Street', 'Mumbai', '022-5001', '9000000051', 'N'),
  ('n5_beta', 'Bid@1234', 'N5 Beta Co', 'N5 Beta Person', 'n5_beta@example.test', 'N5 Beta Street', 'Pune', '020-5002', '9000000052', 'N'),
  ('n5_gamma', 'Bid@1234', 'N5 Gamma Co', 'N5 Gamma Person', 'n5_gamma@example.test', 'N5 Gamma Street', 'Chennai', '044-5003', '9000000053', 'N');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('n5_alpha', 'n5_beta', 'n5_gamma');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'n5_seller';

INSERT INTO Event (EventDescription) VALUES ('N5 Steel Event');
INSERT INTO RFQ (RfqId, EventId, rfqdescription)
SELECT x.Id, e.EventId, x.Descr FROM Event e, (
  SELECT 'N5M' AS Id, 'N5 Multiline Pipes' AS Descr UNION ALL SELECT 'N5Y', 'N5 Yankee Plates'
  UNION ALL SELECT 'N5D', 'N5 Dutch Coils' UNION ALL SELECT 'N5J', 'N5 Japanese Bars') x
WHERE e.EventDescription = 'N5 Steel Event';

INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity,
  UnitOfMeasurement, Location, ReservePrice, OpeningPrice, BidIncrement, OpeningPriceForDutch, DutchFlag, SearchKeywords,
  StartTime, EndTime, Status)
SELECT x.Id, x.Rfq, e.EventId, x.Lot, m.MemberId, x.Type, x.Item, CONCAT(x.Item, ' lot'), x.Qty, 'MT', 'Pune yard', 1000,
  x.Price, 10, x.Price, x.Dutch, x.Kw, x.StartAt, x.StartAt + INTERVAL 1 HOUR, 'Online'
FROM Member m, Event e, (
  SELECT 'N5A001' AS Id, NULL AS Rfq, 1 AS Lot, 2 AS Type, 'N5 Copper Scrap' AS Item, 10 AS Qty, 1200 AS Price, '0' AS Dutch,
         NULL AS Kw, TIMESTAMP('2026-11-05 10:00:00') AS StartAt
  UNION ALL SELECT 'N5A002', NULL, 1, 2, 'N5 Open Brass', 5, 800, '0', NULL, NOW() + INTERVAL 2 DAY
  UNION ALL SELECT 'N5M01', 'N5M', 1, 6, 'N5 Pipe 2in', 100, 500, '0', NULL, TIMESTAMP('2026-11-06 10:00:00')
  UNION ALL SELECT 'N5M02', 'N5M', 2, 6, 'N5 Pipe 4in', 50, 900, '0', NULL, TIMESTAMP('2026-11-06 10:00:00')
  UNION ALL SELECT 'N5Y01', 'N5Y', 1, 8, 'N5 Plate 5mm', 20, 700, '0', NULL, TIMESTAMP('2026-11-07 10:00:00')
  UNION ALL SELECT 'N5Y02', 'N5Y', 2, 8, 'N5 Plate 8mm', 30, 750, '0', NULL, TIMESTAMP('2026-11-07 10:00:00')
  UNION ALL SELECT 'N5D01', 'N5D', 1, 5, 'N5 Coil A', 8, 600, '1', NULL, TIMESTAMP('2026-11-08 10:00:00')
  UNION ALL SELECT 'N5D02', 'N5D', 2, 5, 'N5 Coil B', 8, 580, '1', NULL, TIMESTAMP('2026-11-08 11:00:00')
  UNION ALL SELECT 'N5J01', 'N5J', 1, 7, 'N5 Bar 10mm', 12, 400, '1', 'n5 bars', TIMESTAMP('2026-11-09 10:00:00')
  UNION ALL SELECT 'N5J02', 'N5J', 2, 7, 'N5 Bar 12mm', 12, 390, '1', 'n5 bars', TIMESTAMP('2026-11-09 11:00:00')) x
WHERE m.IELoginName = 'n5_seller' AND e.EventDescription = 'N5 Steel Event';

-- Every bidder is registered on every lot.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, IPAddress)
SELECT a.AuctionId, m.MemberId, '10.0.5.1' FROM Auction a, Member m
WHERE a.AuctionId LIKE 'N5%' AND m.IELoginName IN ('n5_alpha', 'n5_beta', 'n5_gamma');

-- Bids: (lot, bidder, amount, quantity, minutes after the lot's start, status).
INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, Quantity, Status, IPAddress, BidTime)
SELECT x.Id, m.MemberId, ab.BuyerAuctionId, x.Amt, x.Qty, x.St, CONCAT('10.0.5.', m.MemberId % 200), a.StartTime + INTERVAL x.Mins MINUTE
FROM (SELECT 'N5A001' AS Id, 'n5_alpha' AS Who, 1150 AS Amt, NULL AS Qty, 5 AS Mins, 'Valid' AS St
  UNION ALL SELECT 'N5A001', 'n5_beta', 1100, NULL, 10, 'Valid'
  UNION ALL SELECT 'N5A001', 'n5_alpha', 1050, NULL, 20, 'Valid'
  UNION ALL SELECT 'N5A001', 'n5_gamma', 1120, NULL, 30, 'Valid'
  UNION ALL SELECT 'N5M01', 'n5_alpha', 480, NULL, 5, 'Valid'
  UNION ALL SELECT 'N5M01', 'n5_beta', 470, NULL, 8, 'Valid'
  UNION ALL SELECT 'N5M01', 'n5_gamma', 490, NULL, 9, 'Valid'
  UNION ALL SELECT 'N5M02', 'n5_beta', 880, NULL, 6, 'Valid'
  UNION ALL SELECT 'N5M02', 'n5_gamma', 860, NULL, 12, 'Valid'
  UNION ALL SELECT 'N5Y01', 'n5_alpha', 690, 10, 4, 'Valid'
  UNION ALL SELECT 'N5Y01', 'n5_gamma', 680, 15, 7, 'Valid'
  UNION ALL SELECT 'N5Y02', 'n5_beta', 740, 30, 3, 'Valid'
  UNION ALL SELECT 'N5D01', 'n5_beta', 600, NULL, 15, 'Valid'
  UNION ALL SELECT 'N5J01', 'n5_alpha', 400, NULL, 2, 'Valid'
  UNION ALL SELECT 'N5J01', 'n5_beta', 400, NULL, 3, 'Valid'
  UNION ALL SELECT 'N5J01', 'n5_gamma', 400, NULL, 4, 'Rejected'
  UNION ALL SELECT 'N5J02', 'n5_alpha', 390, NULL, 5, 'Valid') x
JOIN Auction a ON a.AuctionId = x.Id JOIN Member m ON m.IELoginName = x.Who
JOIN AuctionBidder ab ON ab.AuctionId = x.Id AND ab.BuyerRegId = m.MemberId;
-- The Dutch RFQ's best bids after the accepted price.
INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, BestBid, IPAddress, BidTime)
SELECT 'N5D01', m.MemberId, ab.BuyerAuctionId, x.Amt, 'Y', '10.0.5.9', TIMESTAMP('2026-11-08 10:20:00') + INTERVAL x.Mins MINUTE
FROM (SELECT 'n5_alpha' AS Who, 590 AS Amt, 1 AS Mins UNION ALL SELECT 'n5_gamma', 585, 2) x
JOIN Member m ON m.IELoginName = x.Who JOIN AuctionBidder ab ON ab.AuctionId = 'N5D01' AND ab.BuyerRegId = m.MemberId;

INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Remark, IPAddress, PrebidTime)
SELECT x.Id, m.MemberId, x.Amt, x.Remark, '10.0.5.7', x.At
FROM (SELECT 'N5A001' AS Id, 'n5_alpha' AS Who, 1190 AS Amt, NULL AS Remark, TIMESTAMP('2026-11-04 09:00:00') AS At
  UNION ALL SELECT 'N5A001', 'n5_beta', 1180, NULL, TIMESTAMP('2026-11-04 09:30:00')
  UNION ALL SELECT 'N5M01', 'n5_gamma', 495, 'n5 delivery in 2 weeks', TIMESTAMP('2026-11-05 12:00:00')) x
JOIN Member m ON m.IELoginName = x.Who;

INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, MemberId, Message, MsgTime)
SELECT x.Aid, x.Rfq, x.Frm, x.Too, m.MemberId, x.Msg, x.At
FROM (SELECT 'N5A001' AS Aid, NULL AS Rfq, 'Bidder' AS Frm, 'Admin' AS Too, 'n5_beta' AS Who, 'n5 is freight included?' AS Msg,
             TIMESTAMP('2026-11-05 10:15:00') AS At
  UNION ALL SELECT NULL, 'N5M', 'Bidder', 'Admin', 'n5_alpha', 'n5 pipes grade query', TIMESTAMP('2026-11-06 10:05:00')) x
JOIN Member m ON m.IELoginName = x.Who;

-- The RFQ N5M's line-item sheet (Item, Qty, Rate, Total = Qty * Rate) and n5_beta's prebid and post-bid lines on it.
INSERT INTO PrebidSheet (AucId, Quantityfield, Ratefield, Totalfield, Totalnofields) VALUES ('N5M', 'fld2', 'fld3', 'fld4', 4);
INSERT INTO PrebidField (AucId, Fld, Header, Formula, Editable) VALUES
  ('N5M', 'fld1', 'Item', NULL, 0), ('N5M', 'fld2', 'Qty', NULL, 0), ('N5M', 'fld3', 'Rate', NULL, 1), ('N5M', 'fld4', 'Total', 'fld2*fld3', 0);
INSERT INTO MultilinePrebid (bidderid, Buyerauctionid, AuctionId, fld1, fld2, fld3, fld4, PostBid)
SELECT ab.BuyerRegId, ab.BuyerAuctionId, 'N5M', x.Item, x.Qty, x.Rate, x.Total, x.Post
FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId, (
  SELECT 'n5 pipe A' AS Item, '10' AS Qty, '45' AS Rate, '450' AS Total, 'N' AS Post
  UNION ALL SELECT 'n5 pipe B', '5', '50', '250', 'N'
  UNION ALL SELECT 'n5 pipe A', '10', '30', '300', 'Y'
  UNION ALL SELECT 'n5 pipe B', '5', '34', '170', 'Y') x
WHERE ab.AuctionId = 'N5M01' AND m.IELoginName = 'n5_beta';
UPDATE AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId SET ab.GrandTotal = 700
WHERE ab.AuctionId = 'N5M01' AND m.IELoginName = 'n5_beta';
