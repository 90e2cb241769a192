-- Test data of DutchAndMultilineBiddingTests (names, logins and ids prefixed k7_ / K7): a seller, two bidders who accepted INR for
-- the RFQs, a Dutch RFQ (K7D01: lot 1 running at 1000, lot 2 next at 900, 10 minutes of best bids after its end) and
-- an RA Japanese RFQ (K7J01: lot 1 running at 5000, lot 2 next at 4900), both bidders enabled on every lot.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin) VALUES
  ('k7_seller', 'K7sel@123', 'K7 Seller Co', 'k7_seller', 'k7_seller@example.test', 'N'),
  ('k7_bid1', 'K7bid@123', 'K7 Bidder One', 'k7_bid1', 'k7_bid1@example.test', 'N'),
  ('k7_bid2', 'K7bid@123', 'K7 Bidder Two', 'k7_bid2', 'k7_bid2@example.test', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'k7_seller';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('k7_bid1', 'k7_bid2');
INSERT INTO BidderAgreement (MemberId, BidderAgreementStaus) SELECT MemberId, 'Y' FROM Member WHERE IELoginName IN ('k7_bid1', 'k7_bid2');

INSERT INTO RFQ (RfqId, rfqdescription, TimeDist) VALUES ('K7D01', 'k7_Dutch scrap', 10), ('K7J01', 'k7_Japanese supply', 10);
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, DutchFlag, ItemName, Quantity, UnitOfMeasurement,
                     OpeningPrice, OpeningPriceForDutch, BidDicrementForDutch, StartTime, EndTime, Status)
  SELECT l.Id, l.Rfq, l.Lot, m.MemberId, l.Type, '1', l.Item, 10, 'MT', l.Price, l.Price, 100,
         NOW() + INTERVAL l.StartMin MINUTE, NOW() + INTERVAL l.EndMin MINUTE, 'Online'
  FROM Member m, (SELECT 'K7D0101' AS Id, 'K7D01' AS Rfq, 1 AS Lot, 5 AS Type, 'k7_Copper lot' AS Item, 1000 AS Price,
                         -1 AS StartMin, 30 AS EndMin
                  UNION ALL SELECT 'K7D0102', 'K7D01', 2, 5, 'k7_Copper lot', 900, 30, 60
                  UNION ALL SELECT 'K7J0101', 'K7J01', 1, 7, 'k7_Valve supply', 5000, -1, 30
                  UNION ALL SELECT 'K7J0102', 'K7J01', 2, 7, 'k7_Valve supply', 4900, 30, 60) l
  WHERE m.IELoginName = 'k7_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId)
  SELECT a.AuctionId, m.MemberId FROM Auction a, Member m WHERE a.AuctionId LIKE 'K7%' AND m.IELoginName IN ('k7_bid1', 'k7_bid2');
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId)
  SELECT r.RfqId, m.MemberId, 1 FROM RFQ r, Member m WHERE r.RfqId LIKE 'K7%' AND m.IELoginName IN ('k7_bid1', 'k7_bid2');

-- A reverse multiline RFQ (K7M01, lowest-bid column shown): two running lines at 1000 and 2000, steps of 10 and 20;
-- k7_bid1 has prebids on both lines (990, 1980), k7_bid2 on the first only.
INSERT INTO RFQ (RfqId, rfqdescription, LowestBidOnOff) VALUES ('K7M01', 'k7_Pipe supply', '1');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, UnitOfMeasurement,
                     OpeningPrice, BidIncrement, StartTime, EndTime, Status)
  SELECT l.Id, 'K7M01', l.Lot, m.MemberId, 6, l.Item, 'k7_line', 5, 'NOS', l.Price, l.Step,
         NOW() - INTERVAL 5 MINUTE, NOW() + INTERVAL 2 HOUR, 'Online'
  FROM Member m, (SELECT 'K7M0101' AS Id, 1 AS Lot, 'k7_Steel pipe' AS Item, 1000 AS Price, 10 AS Step
                  UNION ALL SELECT 'K7M0102', 2, 'k7_Copper pipe', 2000, 20) l
  WHERE m.IELoginName = 'k7_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId)
  SELECT a.AuctionId, m.MemberId FROM Auction a, Member m WHERE a.RfqId = 'K7M01' AND m.IELoginName = 'k7_bid1'
  UNION ALL SELECT 'K7M0101', MemberId FROM Member WHERE IELoginName = 'k7_bid2';
INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Type)
  SELECT p.Id, m.MemberId, p.Amount, 'Prebid' FROM Member m,
    (SELECT 'k7_bid1' AS Login, 'K7M0101' AS Id, 990 AS Amount UNION ALL SELECT 'k7_bid1', 'K7M0102', 1980
     UNION ALL SELECT 'k7_bid2', 'K7M0101', 995) p
  WHERE m.IELoginName = p.Login;

-- A Yankee RFQ (K7Y01): two running lines at 1000 and 500 (steps 10 and 5); both bidders may take 1 to 5 units.
INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('K7Y01', 'k7_Cement lots');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, UnitOfMeasurement,
                     OpeningPrice, BidIncrement, StartTime, EndTime, Status)
  SELECT l.Id, 'K7Y01', l.Lot, m.MemberId, 8, l.Item, 'k7_yankee line', 5, 'BAG', l.Price, l.Step,
         NOW() - INTERVAL 5 MINUTE, NOW() + INTERVAL 2 HOUR, 'Online'
  FROM Member m, (SELECT 'K7Y0101' AS Id, 1 AS Lot, 'k7_Grey cement' AS Item, 1000 AS Price, 10 AS Step
                  UNION ALL SELECT 'K7Y0102', 2, 'k7_White cement', 500, 5) l
  WHERE m.IELoginName = 'k7_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, MinQty, MaxQty, Incr)
  SELECT a.AuctionId, m.MemberId, 1, 5, 1 FROM Auction a, Member m WHERE a.RfqId = 'K7Y01' AND m.IELoginName IN ('k7_bid1', 'k7_bid2');
-- k7_bid2 has an auto-bid on K7M01's second line down to 1890.
INSERT INTO AutoBid (AuctionId, BuyerRegId, Ceiling) SELECT 'K7M0102', MemberId, 1890 FROM Member WHERE IELoginName = 'k7_bid2';
