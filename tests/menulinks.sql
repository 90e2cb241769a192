-- Test data of MenuLinksTests (names m20_, ids M20...): a seller whose closed lot M20A0001 took two bids two days ago,
-- L1 m20_Bidder Co at 450.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified) VALUES
  ('m20_seller', 'Seller@123', 'm20_Seller Co', 'm20_Seller', 'm20_seller@example.test', 'N', 'Y', 'Y'),
  ('m20_bidder', 'Bidder@123', 'm20_Bidder Co', 'm20_Bidder', 'm20_bidder@example.test', 'N', 'Y', 'Y');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'm20_seller';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'm20_bidder';
INSERT INTO Auction (AuctionId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, ReservePrice, OpeningPrice, BidIncrement,
                     StartTime, EndTime, Status)
  SELECT 'M20A0001', 1, MemberId, 1, 'm20_Aluminium lot', 'm20_Aluminium lot', 5, 400, 500, 10,
         NOW() - INTERVAL 3 DAY, NOW() - INTERVAL 1 DAY, 'Online' FROM Member WHERE IELoginName = 'm20_seller';
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
  SELECT 'M20A0001', MemberId, b.Amount, NOW() - INTERVAL 2 DAY + INTERVAL b.Mins MINUTE
  FROM Member, (SELECT 480 AS Amount, 1 AS Mins UNION ALL SELECT 450, 2) b WHERE IELoginName = 'm20_bidder';
