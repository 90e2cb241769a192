-- Data for LotDetailsTests (names r2_*, ids R2*): a seller with a purchasing group, his live lot R2A0001 with a tax
-- and a reserve price in %, two bidders registered on it and their bids (the lot's time stamps).
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin) VALUES
  ('r2_seller', 'R2sel@123', 'r2 Seller Co', 'r2_seller', 'r2_seller@example.test', 'N'),
  ('r2_bidder', 'R2bid@123', 'r2 Bidder Co', 'r2_bidder', 'r2_bidder@example.test', 'N'),
  ('r2_rival', 'R2riv@123', 'r2 Rival Co', 'r2_rival', 'r2_rival@example.test', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'r2_seller';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('r2_bidder', 'r2_rival');
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT MemberId, 'r2_Group', 'r2_pg', 'Pg@12345' FROM Member WHERE IELoginName = 'r2_seller';

INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('R2R01', 'r2 alloy scrap');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, ItemName, Description, Location,
                     Quantity, UnitOfMeasurement, ReservePrice, OpeningPrice, BidIncrement, ValueType, Status, StartTime, EndTime)
SELECT 'R2A0001', 'R2R01', 1, pg.MemberId, pg.PurchasingGroupId, 1, 'r2 Alloy scrap', 'r2 mixed alloy turnings', 'r2 Nashik',
       12, 'MT', 80, 1000, 10, '%', 'Online', NOW() - INTERVAL 1 HOUR, NOW() + INTERVAL 1 DAY
FROM PurchasingGroup pg WHERE pg.Login = 'r2_pg';
INSERT INTO AuctionTax (AuctionId, TaxId, TaxAmount) VALUES ('R2A0001', 10, '18');

INSERT INTO AuctionBidder (AuctionId, BuyerRegId) SELECT 'R2A0001', MemberId FROM Member WHERE IELoginName IN ('r2_bidder', 'r2_rival');
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId) SELECT 'R2R01', MemberId, 1 FROM Member WHERE IELoginName IN ('r2_bidder', 'r2_rival');
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime, IPAddress)
SELECT 'R2A0001', m.MemberId, x.Amt, NOW() - INTERVAL x.Ago MINUTE, '10.0.2.9' FROM Member m,
  (SELECT 'r2_bidder' Login, 990 Amt, 30 Ago UNION ALL SELECT 'r2_rival', 980, 20) x WHERE m.IELoginName = x.Login;
