-- Test data of AfterAuctionTests (names, logins and ids prefixed p9_ / P9): an auctioneer with a purchasing group, two
-- bidders, a closed RFQ of two lots bid by both (L1 of the first lot p9_bidder1 at 850, of the second p9_bidder2 at
-- 700), a closed Dutch RFQ whose lot p9_bidder1 took at 400, an online RFQ of a running lot and two ended ones, a closed
-- RFQ for counter offers (p9_bidder2 L1 at 480, p9_bidder1 L2 at 500) and a closed RFQ of two single lots
-- (P9A0007: p9_bidder1 L1 at 300, p9_bidder2 at 310; P9A0008: p9_bidder2 at 200).
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified) VALUES
  ('p9_seller', 'Seller@123', 'p9_Seller Co', 'p9_Seller', 'p9_seller@example.test', 'N', 'Y', 'Y'),
  ('p9_bidder1', 'Bidder@123', 'p9_Bidder One', 'p9_Bidder1', 'p9_bidder1@example.test', 'N', 'Y', 'Y'),
  ('p9_bidder2', 'Bidder@123', 'p9_Bidder Two', 'p9_Bidder2', 'p9_bidder2@example.test', 'N', 'Y', 'Y');
INSERT INTO Product (MemberId, productdesc) SELECT MemberId, 'p9_metals' FROM Member WHERE IELoginName = 'p9_seller';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('p9_bidder1', 'p9_bidder2');
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT MemberId, 'p9_After Group', 'p9_pg', 'Pg@12345' FROM Member WHERE IELoginName = 'p9_seller';
INSERT INTO Event (EventDescription, PurchasingGroupId)
  SELECT 'p9_Scrap sale', PurchasingGroupId FROM PurchasingGroup WHERE Login = 'p9_pg';
INSERT INTO RFQ (RfqId, EventId, rfqdescription)
  SELECT r.Id, e.EventId, r.Descr FROM Event e,
    (SELECT 'P9RFQ01' AS Id, 'p9_metal lots' AS Descr UNION ALL SELECT 'P9RFQ05', 'p9_dutch lots' UNION ALL SELECT 'P9RFQ02', 'p9_running lots'
     UNION ALL SELECT 'P9RFQ03', 'p9_counter lots' UNION ALL SELECT 'P9RFQ04', 'p9_single lots') r
  WHERE e.EventDescription = 'p9_Scrap sale';
INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, DutchFlag, ItemName, Description,
                     Quantity, ReservePrice, OpeningPrice, BidIncrement, OpeningPriceForDutch, ReservePriceForDutch, StartTime, EndTime, Status)
  SELECT l.Id, l.Rfq, e.EventId, l.Lot, pg.MemberId, pg.PurchasingGroupId, l.Type, IF(l.Type = 5, '1', '0'), l.Item, l.Item,
         10, 500, 1000, 10, IF(l.Type = 5, 450, NULL), IF(l.Type = 5, 300, NULL), NOW() - INTERVAL 2 DAY, NOW() + INTERVAL l.Ends HOUR, 'Online'
  FROM Event e JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId,
    (SELECT 'P9A0001' AS Id, 'P9RFQ01' AS Rfq, 1 AS Lot, 1 AS Type, 'p9_Copper lot' AS Item, -24 AS Ends
     UNION ALL SELECT 'P9A0002', 'P9RFQ01', 2, 1, 'p9_Brass lot', -24
     UNION ALL SELECT 'P9A0005', 'P9RFQ05', 1, 5, 'p9_Dutch lot', -20
     UNION ALL SELECT 'P9A0003', 'P9RFQ02', 1, 1, 'p9_Running lot', 24
     UNION ALL SELECT 'P9A0004', 'P9RFQ02', 2, 1, 'p9_Ended lot', -1
     UNION ALL SELECT 'P9A0009', 'P9RFQ02', 3, 1, 'p9_Tin lot', -2
     UNION ALL SELECT 'P9A0006', 'P9RFQ03', 1, 1, 'p9_Zinc lot', -24
     UNION ALL SELECT 'P9A0007', 'P9RFQ04', 1, 1, 'p9_Steel lot', -24
     UNION ALL SELECT 'P9A0008', 'P9RFQ04', 2, 1, 'p9_Iron lot', -24) l
  WHERE e.EventDescription = 'p9_Scrap sale';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId)
  SELECT a.AuctionId, m.MemberId FROM Auction a, Member m WHERE a.AuctionId LIKE 'P9A%' AND m.IELoginName IN ('p9_bidder1', 'p9_bidder2');
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
  SELECT b.Id, m.MemberId, b.Amount, NOW() - INTERVAL 2 DAY + INTERVAL b.Mins MINUTE FROM Member m,
    (SELECT 'P9A0001' AS Id, 'p9_bidder1' AS Login, 900 AS Amount, 1 AS Mins UNION ALL SELECT 'P9A0001', 'p9_bidder2', 880, 2
     UNION ALL SELECT 'P9A0001', 'p9_bidder1', 850, 3 UNION ALL SELECT 'P9A0002', 'p9_bidder2', 700, 4
     UNION ALL SELECT 'P9A0002', 'p9_bidder1', 720, 5 UNION ALL SELECT 'P9A0005', 'p9_bidder1', 400, 6
     UNION ALL SELECT 'P9A0003', 'p9_bidder2', 950, 7 UNION ALL SELECT 'P9A0003', 'p9_bidder1', 940, 8
     UNION ALL SELECT 'P9A0004', 'p9_bidder1', 600, 9 UNION ALL SELECT 'P9A0006', 'p9_bidder1', 500, 10
     UNION ALL SELECT 'P9A0006', 'p9_bidder2', 480, 11 UNION ALL SELECT 'P9A0007', 'p9_bidder1', 300, 12
     UNION ALL SELECT 'P9A0007', 'p9_bidder2', 310, 13 UNION ALL SELECT 'P9A0008', 'p9_bidder2', 200, 14
     UNION ALL SELECT 'P9A0009', 'p9_bidder2', 610, 15 UNION ALL SELECT 'P9A0009', 'p9_bidder1', 630, 16) b
  WHERE m.IELoginName = b.Login;
-- Both bidders have accepted their bidding currency on the closed RFQs.
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId)
  SELECT r.RfqId, m.MemberId, 1 FROM RFQ r, Member m
  WHERE r.RfqId IN ('P9RFQ01', 'P9RFQ03', 'P9RFQ04', 'P9RFQ05') AND m.IELoginName IN ('p9_bidder1', 'p9_bidder2');
