-- Members for MemberFlowTests (login names g2_*): bidders for the OTP step and the agreement, a bidder who must
-- register a digital certificate, a bidder for the menu, and an auctioneer.
INSERT INTO Member (IELoginName, IEPassword, ICName, EMailAddress, Firstlogin, DCStatus) VALUES
  ('g2_bidder', 'G2bid@123', 'G2 Bidder Co', 'g2_bidder@example.test', 'N', NULL),
  ('g2_otplimit', 'G2lim@123', 'G2 Limit Co', 'g2_otplimit@example.test', 'N', NULL),
  ('g2_dcbidder', 'G2dc@1234', 'G2 DC Co', 'g2_dcbidder@example.test', 'N', 'Y'),
  ('g2_menu', 'G2menu@123', 'G2 Menu Co', 'g2_menu@example.test', 'N', NULL),
  ('g2_seller', 'G2sel@123', 'G2 Seller Co', 'g2_seller@example.test', 'N', NULL);
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('g2_bidder', 'g2_otplimit', 'g2_dcbidder', 'g2_menu');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'g2_seller';
