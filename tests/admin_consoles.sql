-- Test data of AdminConsoleTests (names l4_*, ids L4*): a seller with a purchasing group, three bidders, RFQ L4R001 with
-- live lots L4A00001-L4A00002 and L4A00004 and the upcoming lot L4A00003, the Dutch RFQ L4R002 with its live lot
-- L4D00001; bids, messages, common messages and a forum question (the canned messages are db/data's).
INSERT INTO Member (IELoginName, IEPassword, ICName, EMailAddress, Firstlogin) VALUES
  ('l4_seller', 'Sel@1234', 'L4 Seller Co', 'l4_seller@example.test', 'N'),
  ('l4_bidder1', 'Bid@1234', 'L4 Bidder One', 'l4_bidder1@example.test', 'N'),
  ('l4_bidder2', 'Bid@1234', 'L4 Bidder Two', 'l4_bidder2@example.test', 'N'),
  ('l4_bidder3', 'Bid@1234', 'L4 Bidder Three', 'l4_bidder3@example.test', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'l4_seller';
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT MemberId, 'L4 Plant Group', 'l4_pg', 'Pg@12345' FROM Member WHERE IELoginName = 'l4_seller';
INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('L4R001', 'L4 scrap lots'), ('L4R002', 'L4 Dutch lots');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, ItemName, Location, Quantity,
  UnitOfMeasurement, OpeningPrice, BidIncrement, ReservePrice, ValueType, DutchFlag, StartTime, EndTime, Status)
  SELECT x.Id, x.Rfq, x.Lot, m.MemberId, pg.PurchasingGroupId, x.Typ, x.Item, 'L4 Yard', 10, 'MT', x.Op, 10, 800, 'INR', x.Dutch,
         NOW() + INTERVAL x.St MINUTE, NOW() + INTERVAL x.Et MINUTE, 'CONTINUE'
  FROM Member m JOIN PurchasingGroup pg ON pg.MemberId = m.MemberId,
  (SELECT 'L4A00001' Id, 'L4R001' Rfq, 1 Lot, 1 Typ, 'L4 Steel scrap' Item, 1000 Op, '0' Dutch, -60 St, 120 Et
   UNION SELECT 'L4A00002', 'L4R001', 2, 1, 'L4 Copper wire', 2000, '0', -60, 150
   UNION SELECT 'L4A00003', 'L4R001', 3, 1, 'L4 Old pumps', 1500, '0', 2880, 3000
   UNION SELECT 'L4A00004', 'L4R001', 4, 1, 'L4 Iron rods', 1000, '0', -60, 180
   UNION SELECT 'L4D00001', 'L4R002', 1, 5, 'L4 Dutch lot one', 3000, '1', -30, 90) x
  WHERE m.IELoginName = 'l4_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, LoggedIn)
  SELECT x.Id, m.MemberId, x.LoggedIn FROM Member m,
  (SELECT 'L4A00001' Id, 'l4_bidder1' Login, 'Y' LoggedIn UNION SELECT 'L4A00001', 'l4_bidder2', 'Y'
   UNION SELECT 'L4A00001', 'l4_bidder3', 'N' UNION SELECT 'L4A00002', 'l4_bidder1', 'N'
   UNION SELECT 'L4D00001', 'l4_bidder1', 'Y' UNION SELECT 'L4D00001', 'l4_bidder2', 'N' UNION SELECT 'L4A00003', 'l4_bidder2', 'N'
   UNION SELECT 'L4A00004', 'l4_bidder1', 'N' UNION SELECT 'L4A00004', 'l4_bidder3', 'N') x
  WHERE m.IELoginName = x.Login;
INSERT INTO Bid (AuctionId, BuyerRegId, BuyerAuctionId, BidAmount, BidTime)
  SELECT x.Id, ab.BuyerRegId, ab.BuyerAuctionId, x.Amount, NOW() - INTERVAL x.Ago MINUTE
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId,
  (SELECT 'L4A00001' Id, 'l4_bidder1' Login, 950 Amount, 50 Ago UNION SELECT 'L4A00001', 'l4_bidder2', 920, 40
   UNION SELECT 'L4A00001', 'l4_bidder1', 900, 30 UNION SELECT 'L4A00002', 'l4_bidder1', 1900, 20
   UNION SELECT 'L4D00001', 'l4_bidder1', 2900, 10 UNION SELECT 'L4A00003', 'l4_bidder2', 1400, 5
   UNION SELECT 'L4A00004', 'l4_bidder1', 990, 30 UNION SELECT 'L4A00004', 'l4_bidder3', 960, 20
   UNION SELECT 'L4A00004', 'l4_bidder1', 960, 10) x
  WHERE ab.AuctionId = x.Id AND m.IELoginName = x.Login;
INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message, MsgTime) VALUES
  ('L4A00001', 'L4R001', 'A', 'B', 'L4 first notice to bidders', NOW() - INTERVAL 20 MINUTE),
  ('L4A00002', 'L4R001', 'A', 'A', 'L4 lot two notice', NOW() - INTERVAL 10 MINUTE);
INSERT INTO CommonMessage (MessageSender, AuctionId, Message)
  SELECT MemberId, 'L4A00001', 'L4 common notice of the seller' FROM Member WHERE IELoginName = 'l4_seller';
INSERT INTO Forum (AuctionId, Parent, SellBuyId, AddTo, Subject, Question)
  SELECT 'L4A00003', 0, MemberId, 'S', 'L4 Inspection', 'L4 when can we inspect?' FROM Member WHERE IELoginName = 'l4_bidder1';
