-- Data for AdminCategoriesTests (names b1_*): a member with two purchasing groups, categories, bidders in a
-- sub-category and on an auction with bids, a bidder to give categories to, two sellers, bidders who sign in, and a
-- canned messages to search.
INSERT INTO MainCategory (MainCatDesc) VALUES ('B1 Metals'), ('B1 Plastics');
INSERT INTO SubCategory (MainCatId, SubCatDesc)
  SELECT c.MainCatId, s.d FROM MainCategory c JOIN (SELECT 'B1 Metals' AS m, 'B1 Copper' AS d UNION SELECT 'B1 Metals', 'B1 Steel'
    UNION SELECT 'B1 Plastics', 'B1 PET'
    UNION SELECT 'B1 Plastics', 'B1 PVC') s ON s.m = c.MainCatDesc;
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Mobile, City, Firstlogin) VALUES
  ('b1_pgowner', 'B1own@123', 'B1 PG Owner Co', 'Bina Owner', 'b1_pgowner@example.test', '9744400001', 'Pune', 'N'),
  ('b1_bidone', 'B1one@123', 'B1 Bidder One Co', 'Bina One', 'b1_bidone@example.test', '9744400002', 'Pune', 'N'),
  ('b1_bidtwo', 'B1two@123', 'B1 Bidder Two Co', 'Bina Two', 'b1_bidtwo@example.test', '9744400003', 'Nagpur', 'N'),
  ('b1_catbidder', 'B1cat@123', 'B1 Cat Bidder Co', 'Bina Cat', 'b1_catbidder@example.test', '9744400004', 'Surat', 'N'),
  ('b1_sellone', 'B1sel@123', 'B1 Seller One Co', 'Bina Sell', 'b1_sellone@example.test', '9744400005', 'Goa', 'N'),
  ('b1_selltwo', 'B1sel@123', 'B1 Seller Two Co', 'Bina Sell', 'b1_selltwo@example.test', '9744400006', 'Goa', 'N'),
  ('b1_otp', 'B1otp@123', 'B1 OTP Co', 'Bina Otp', 'b1_otp@example.test', '9744400007', 'Pune', 'N'),
  ('b1_agree', 'B1agr@123', 'B1 Agree Co', 'Bina Agree', 'b1_agree@example.test', '9744400008', 'Pune', 'N');
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT m.MemberId, g.n, g.l, 'B1pg@123' FROM Member m,
    (SELECT 'B1 North PG' AS n, 'b1_pgnorth' AS l UNION SELECT 'B1 South PG', 'b1_pgsouth') g WHERE m.IELoginName = 'b1_pgowner';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('b1_bidone', 'b1_bidtwo', 'b1_catbidder', 'b1_otp', 'b1_agree');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('b1_sellone', 'b1_selltwo');
-- Both bidders registered in B1 Metals and deal in the sub-category B1 PET (of B1 Plastics).
INSERT INTO BuyerCategory (MemberId, MainCatId, SubCatId)
  SELECT m.MemberId, c.MainCatId, NULL FROM Member m, MainCategory c WHERE m.IELoginName IN ('b1_bidone', 'b1_bidtwo') AND c.MainCatDesc = 'B1 Metals'
  UNION ALL
  SELECT m.MemberId, s.MainCatId, s.SubCatId FROM Member m, SubCategory s WHERE m.IELoginName IN ('b1_bidone', 'b1_bidtwo') AND s.SubCatDesc = 'B1 PET';
-- Auction B1A0001: both bidders are on it; bidder one bid twice, bidder two once.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId) SELECT 'B1A0001', MemberId FROM Member WHERE IELoginName IN ('b1_bidone', 'b1_bidtwo');
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
  SELECT 'B1A0001', m.MemberId, b.a, b.t FROM Member m JOIN (SELECT 'b1_bidone' AS l, 100.00 AS a, '2001-04-01 10:00:00' AS t
    UNION SELECT 'b1_bidtwo', 105.00, '2001-04-01 10:01:00' UNION SELECT 'b1_bidone', 110.00, '2001-04-01 10:02:00') b ON b.l = m.IELoginName;
INSERT INTO AdminMessage (MessageId, Name, Message) VALUES
  (101, 'b1_Tender', 'B1 tenders close at noon'), (102, 'b1_Closing', 'B1 bidding closes');
-- Auction B1A0002: bidder two bid 21 times (201.00 ... 221.00), a row more than a page of BidderCategoryEdit's grid.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId) SELECT 'B1A0002', MemberId FROM Member WHERE IELoginName = 'b1_bidtwo';
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, BidTime)
  SELECT 'B1A0002', m.MemberId, 200 + s.seq, '2001-04-02 10:00:00' + INTERVAL s.seq MINUTE FROM Member m, seq_1_to_21 s WHERE m.IELoginName = 'b1_bidtwo';
