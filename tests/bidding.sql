-- Test data of BiddingScreenTests (logins j7_*, ids J7...): an auctioneer, three bidders, and RFQs of each kind the
-- bidder's RFQ list routes: J7R01 two online reverse lots, J7R02 Dutch and J7R03 Yankee starting later, J7R04 a
-- rank-bidding lot, J7R05 an RFQ whose currency the bidder has not accepted, J7R06 a lot that closed an hour ago,
-- J7R07 three lots (two online, one closed) for the multi-lot pages; the technical report of the auction
-- ViewTechnicalReport names (A09010001).
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin) VALUES
  ('j7_seller', 'J7sel@123', 'j7 Seller Co', 'j7_seller', 'j7_seller@example.test', 'N'),
  ('j7_bidder', 'J7bid@123', 'j7 Bidder Co', 'j7_bidder', 'j7_bidder@example.test', 'N'),
  ('j7_rival', 'J7riv@123', 'j7 Rival Co', 'j7_rival', 'j7_rival@example.test', 'N'),
  ('j7_multi', 'J7mul@123', 'j7 Multi Co', 'j7_multi', 'j7_multi@example.test', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'j7_seller';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('j7_bidder', 'j7_rival', 'j7_multi');

INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('J7R01', 'j7 steel scrap'), ('J7R02', 'j7 dutch copper'),
  ('J7R03', 'j7 yankee cables'), ('J7R04', 'j7 rank lot'), ('J7R05', 'j7 new currency'), ('J7R06', 'j7 closed today'),
  ('J7R07', 'j7 multi lots');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, UnitOfMeasurement,
                     Location, Brand, OpeningPrice, BidIncrement, StartTime, EndTime, Status, RankBidding, RankVisible)
SELECT x.Id, x.Rfq, x.Lot, m.MemberId, x.Typ, x.Item, CONCAT(x.Item, ' description'), 10, 'MT', 'j7 Pune', 'j7 brand',
       x.Opening, x.Decr, NOW() + INTERVAL x.StartMin MINUTE, NOW() + INTERVAL x.EndMin MINUTE, 'Online', x.RankBid, 'Y'
FROM Member m, (
  SELECT 'J7A01' Id, 'J7R01' Rfq, 1 Lot, 1 Typ, 'j7 HMS scrap' Item, 1000 Opening, 10 Decr, -60 StartMin, 1440 EndMin, 'N' RankBid
  UNION ALL SELECT 'J7A02', 'J7R01', 2, 1, 'j7 turnings', 500, 5, -60, 1440, 'N'
  UNION ALL SELECT 'J7A03', 'J7R02', 1, 5, 'j7 copper', 800, 10, 1440, 2880, 'N'
  UNION ALL SELECT 'J7A04', 'J7R03', 1, 8, 'j7 cables', 300, 5, 120, 240, 'N'
  UNION ALL SELECT 'J7A05', 'J7R04', 1, 2, 'j7 rank item', 700, 10, -60, 1440, 'Y'
  UNION ALL SELECT 'J7A06', 'J7R05', 1, 2, 'j7 euro item', 900, 10, -60, 1440, 'N'
  UNION ALL SELECT 'J7A07', 'J7R06', 1, 2, 'j7 closed item', 600, 10, -240, -60, 'N'
  UNION ALL SELECT 'J7A08', 'J7R07', 1, 2, 'j7 open lot', 2000, 100, -60, 1440, 'N'
  UNION ALL SELECT 'J7A09', 'J7R07', 2, 2, 'j7 over lot', 3000, 100, -240, -60, 'N'
  UNION ALL SELECT 'J7A10', 'J7R07', 3, 2, 'j7 second lot', 1500, 100, -60, 1440, 'N') x
WHERE m.IELoginName = 'j7_seller';

-- Bidders registered on the lots; currencies accepted on every RFQ but J7R05.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId)
SELECT a.AuctionId, m.MemberId FROM Auction a, Member m
WHERE (m.IELoginName = 'j7_bidder' AND a.AuctionId BETWEEN 'J7A01' AND 'J7A07')
   OR (m.IELoginName = 'j7_rival' AND a.AuctionId IN ('J7A01', 'J7A02', 'J7A08', 'J7A09', 'J7A10'))
   OR (m.IELoginName = 'j7_multi' AND a.AuctionId IN ('J7A08', 'J7A09', 'J7A10'));
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId)
SELECT r.RfqId, m.MemberId, 1 FROM RFQ r, Member m
WHERE r.RfqId LIKE 'J7R0%' AND r.RfqId <> 'J7R05' AND m.IELoginName IN ('j7_bidder', 'j7_rival', 'j7_multi')
  AND (r.RfqId <> 'J7R07' OR m.IELoginName <> 'j7_bidder');

-- The closed multi lot J7A09: the rival won it at 2800 over j7_multi's 2900.
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
SELECT 'J7A09', m.MemberId, x.Amt, NOW() - INTERVAL x.Ago MINUTE FROM Member m,
  (SELECT 'j7_multi' Login, 2900 Amt, 150 Ago UNION ALL SELECT 'j7_rival', 2800, 140) x WHERE m.IELoginName = x.Login;

-- j7_bidder's two bids on J7A06 (his bid history and graph).
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
SELECT 'J7A06', m.MemberId, x.Amt, NOW() - INTERVAL x.Ago MINUTE FROM Member m,
  (SELECT 880 Amt, 20 Ago UNION ALL SELECT 850, 10) x WHERE m.IELoginName = 'j7_bidder';

-- Messages of the admin on J7A01 to its bidders and to its auctioneer, and a common message to the auctioneer's bidders.
INSERT INTO AuctionMessage (AuctionId, RfqId, MsgFrom, MsgTo, Message) VALUES
  ('J7A01', 'J7R01', 'A', 'B', 'j7 bidding closes on time'), ('J7A01', 'J7R01', 'A', 'S', 'j7 seller please stay online');
INSERT INTO CommonMessage (MessageSender, Message) SELECT MemberId, 'j7 common notice to bidders' FROM Member WHERE IELoginName = 'j7_seller';

INSERT INTO AuctionAttachment (AuctionId, UploadFileId, FileName) VALUES ('A09010001', 2, 'Attachments/j7_techreport.txt');
