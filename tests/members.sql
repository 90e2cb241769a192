-- Members for MemberTests (login names g1_*): a bidder, an auctioneer, one who is both, one who is neither,
-- new members who have not set their own password yet, and members whose passwords the tests change.
INSERT INTO Member (IELoginName, IEPassword, ICName, EMailAddress, Firstlogin) VALUES
  ('g1_bidder', 'Bid@1234', 'G1 Bidder Co', 'g1_bidder@example.test', 'N'),
  ('g1_seller', 'Sel@1234', 'G1 Seller Co', 'g1_seller@example.test', 'N'),
  ('g1_both', 'Both@1234', 'G1 Both Co', 'g1_both@example.test', 'N'),
  ('g1_none', 'None@1234', 'G1 None Co', 'g1_none@example.test', 'N'),
  ('g1_new', 'Sauto12345', 'G1 New Co', 'g1_new@example.test', 'Y'),
  ('g1_forgot', 'Forgot@123', 'G1 Forgot Co', 'g1_forgot@example.test', 'N'),
  ('g1_change', 'Change@123', 'G1 Change Co', 'g1_change@example.test', 'N'),
  ('g1_bidpw', 'Bidpw@123', 'G1 Bidpw Co', 'g1_bidpw@example.test', 'N');
UPDATE Member SET VerificationCode = 'G1act0001' WHERE IELoginName = 'g1_new';
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('g1_bidder', 'g1_both', 'g1_bidpw');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('g1_seller', 'g1_both');
-- g1_bidder is on the bidding screens of two auctions.
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, LoggedIn)
  SELECT a.Id, m.MemberId, 'Y' FROM Member m, (SELECT 'G1A0001' AS Id UNION SELECT 'G1A0002') a WHERE m.IELoginName = 'g1_bidder';
