-- Test data of SellerConsoleTests (names, logins and ids prefixed q4_ / Q4): an auctioneer with a purchasing group and
-- RFQs of each console's type (reverse multi-lot, Dutch not started and live, RA-Japanese, multiline, Yankee, one over,
-- one not started), three bidders registered on the live lots, their bids and messages.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified)
VALUES ('q4_seller', 'Seller@123', 'q4_Seller Co', 'q4_Seller', 'q4_seller@example.test', 'N', 'Y', 'Y'),
       ('q4_bidder1', 'Bidder@123', 'q4_Alpha Traders', 'q4_Alpha', 'q4_b1@example.test', 'N', 'Y', 'Y'),
       ('q4_bidder2', 'Bidder@123', 'q4_Beta Metals', 'q4_Beta', 'q4_b2@example.test', 'N', 'Y', 'Y'),
       ('q4_bidder3', 'Bidder@123', 'q4_Gamma Steel', 'q4_Gamma', 'q4_b3@example.test', 'N', 'Y', 'Y');
INSERT INTO Product (MemberId, productdesc) SELECT MemberId, 'q4_scrap' FROM Member WHERE IELoginName = 'q4_seller';
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT MemberId, 'q4_Live Group', 'q4_pg', 'Pg@12345' FROM Member WHERE IELoginName = 'q4_seller';
INSERT INTO Event (EventDescription, PurchasingGroupId) SELECT 'q4_Live event', PurchasingGroupId FROM PurchasingGroup WHERE Login = 'q4_pg';

INSERT INTO RFQ (RfqId, EventId, rfqdescription) SELECT r.Id, e.EventId, r.Descr FROM Event e,
  (SELECT 'Q4RFQ1' AS Id, 'q4_reverse lots' AS Descr UNION ALL SELECT 'Q4RFQ2', 'q4_dutch later' UNION ALL SELECT 'Q4RFQ3', 'q4_dutch live'
   UNION ALL SELECT 'Q4RFQ4', 'q4_japanese live' UNION ALL SELECT 'Q4RFQ5', 'q4_multiline live' UNION ALL SELECT 'Q4RFQ6', 'q4_yankee live'
   UNION ALL SELECT 'Q4RFQ7', 'q4_reverse over' UNION ALL SELECT 'Q4RFQ8', 'q4_reverse later') r
  WHERE e.EventDescription = 'q4_Live event';
-- Lots: id, RFQ, lot no, type, item, Dutch flag, start and end in minutes from now.
INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, ItemName, Description,
                     ReservePrice, OpeningPrice, BidIncrement, ValueType, DutchFlag, Quantity, UnitOfMeasurement, Status, StartTime, EndTime)
  SELECT l.Id, l.Rfq, e.EventId, l.Lot, pg.MemberId, pg.PurchasingGroupId, l.Type, l.Item, 'q4_lot', 500, 1000, 50, 'INR', l.Dutch,
         10, 'MT', 'Online', NOW() + INTERVAL l.S MINUTE, NOW() + INTERVAL l.E MINUTE
  FROM Event e JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId,
    (SELECT 'Q4A0001' AS Id, 'Q4RFQ1' AS Rfq, 1 AS Lot, 2 AS Type, 'q4_Copper cable' AS Item, '0' AS Dutch, -60 AS S, 120 AS E
     UNION ALL SELECT 'Q4A0002', 'Q4RFQ1', 2, 2, 'q4_Brass fittings', '0', -60, 150
     UNION ALL SELECT 'Q4A0003', 'Q4RFQ2', 1, 5, 'q4_Later dutch lot', '1', 1500, 1600
     UNION ALL SELECT 'Q4A0004', 'Q4RFQ3', 1, 5, 'q4_Dutch lot one', '1', -30, 60
     UNION ALL SELECT 'Q4A0005', 'Q4RFQ3', 2, 5, 'q4_Dutch lot two', '1', 60, 120
     UNION ALL SELECT 'Q4A0006', 'Q4RFQ4', 1, 7, 'q4_Japanese lot', '1', -30, 90
     UNION ALL SELECT 'Q4A0007', 'Q4RFQ5', 1, 6, 'q4_Line one', '0', -30, 90
     UNION ALL SELECT 'Q4A0008', 'Q4RFQ5', 2, 6, 'q4_Line two', '0', -30, 90
     UNION ALL SELECT 'Q4A0009', 'Q4RFQ6', 1, 8, 'q4_Yankee lot', '0', -30, 90
     UNION ALL SELECT 'Q4A0010', 'Q4RFQ7', 1, 2, 'q4_Old lot', '0', -300, -200
     UNION ALL SELECT 'Q4A0011', 'Q4RFQ8', 1, 2, 'q4_Future lot', '0', 300, 400) l
  WHERE e.EventDescription = 'q4_Live event';

-- The three bidders on every live lot; the first two signed in.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, LoggedIn)
  SELECT a.AuctionId, m.MemberId, IF(m.IELoginName = 'q4_bidder3', 'N', 'Y') FROM Auction a, Member m
  WHERE a.AuctionId LIKE 'Q4A%' AND m.IELoginName LIKE 'q4_bidder%';
-- Bids (lowest best): on Q4A0001 Beta 900 then 850, Alpha 880, Gamma 950; on Q4A0002 Alpha 990; the Yankee lot's bids
-- carry quantities (Alpha 6 at 930, Beta 4 at 910).
INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, BidTime)
  SELECT b.A, m.MemberId, ab.BuyerAuctionId, b.Amt, NOW() - INTERVAL b.Ago MINUTE FROM Member m
  JOIN (SELECT 'Q4A0001' AS A, 'q4_bidder2' AS L, 900 AS Amt, 50 AS Ago UNION ALL SELECT 'Q4A0001', 'q4_bidder1', 880, 40
        UNION ALL SELECT 'Q4A0001', 'q4_bidder3', 950, 35 UNION ALL SELECT 'Q4A0001', 'q4_bidder2', 850, 30
        UNION ALL SELECT 'Q4A0002', 'q4_bidder1', 990, 20 UNION ALL SELECT 'Q4A0004', 'q4_bidder1', 970, 10
        UNION ALL SELECT 'Q4A0006', 'q4_bidder2', 960, 10 UNION ALL SELECT 'Q4A0007', 'q4_bidder3', 940, 10
        UNION ALL SELECT 'Q4A0007', 'q4_bidder1', 920, 8 UNION ALL SELECT 'Q4A0008', 'q4_bidder2', 980, 5
        UNION ALL SELECT 'Q4A0009', 'q4_bidder1', 930, 10 UNION ALL SELECT 'Q4A0009', 'q4_bidder2', 910, 5) b ON b.L = m.IELoginName
  JOIN AuctionBidder ab ON ab.AuctionId = b.A AND ab.BuyerRegId = m.MemberId;
UPDATE Bid SET Quantity = IF(BidAmount = 910, 4, 6) WHERE AuctionId = 'Q4A0009';
INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message, MsgTime)
VALUES ('Q4A0001', 'Q4RFQ1', 'A', 'B', 'q4_Bids close on time', NOW() - INTERVAL 20 MINUTE),
       ('Q4A0001', 'Q4RFQ1', 'A', 'S', 'q4_Seller please confirm quantity', NOW() - INTERVAL 10 MINUTE);
