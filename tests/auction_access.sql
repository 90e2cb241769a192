-- Test data of AuctionAccessTests (names, logins and ids prefixed i3_ / I3): a seller, five bidders (one dealing in
-- category i3_Steel), RFQs with their lots, bidders already on some lots, and a private auction.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, DesigId, Firstlogin, EmailVerified, MobileVerified)
VALUES ('i3_seller', 'Seller@123', 'i3_Seller Co', 'i3_Seller', 'i3_seller@example.test', NULL, 'N', 'Y', 'Y'),
       ('i3_alpha', 'Bidder@123', 'i3_Alpha Steel', 'i3_Alpha', 'i3_alpha@example.test', 1, 'N', 'Y', 'Y'),
       ('i3_beta', 'Bidder@123', 'i3_Beta Metals', 'i3_Beta', 'i3_beta@example.test', 1, 'N', 'Y', 'Y'),
       ('i3_gamma', 'Bidder@123', 'i3_Gamma Alloys', 'i3_Gamma', 'i3_gamma@example.test', 1, 'N', 'Y', 'Y'),
       ('i3_delta', 'Bidder@123', 'i3_Delta Traders', 'i3_Delta', 'i3_delta@example.test', 1, 'N', 'Y', 'Y');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('i3_alpha', 'i3_beta', 'i3_gamma', 'i3_delta');
INSERT INTO MainCategory (MainCatDesc) VALUES ('i3_Steel');
INSERT INTO BuyerCategory (MemberId, MainCatId)
  SELECT m.MemberId, c.MainCatId FROM Member m, MainCategory c WHERE m.IELoginName = 'i3_alpha' AND c.MainCatDesc = 'i3_Steel';

INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('I3RFQ01', 'i3_plates'), ('I3RFQ02', 'i3_coil tender'), ('I3RFQ03', 'i3_pipes'),
  ('I3RFQ04', 'i3_wire');
-- Lots: I3A0001-2 get bidders through AddBidders; I3A0003 has two bidders (and one to delete); I3A0004-5 (RFQ 02) two
-- bidders for the range page; I3A0006 two bidders for quantities; I3A0007-8 none (FA); I3A0009 private; I3A0010 (RFQ 03)
-- an enabled and a disabled bidder; I3A0011 (RFQ 04) only a disabled one; I3A0012-13 for the bid cap.
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, MainCatId, ItemName, Location, StartTime, EndTime, IsPrivate)
  SELECT l.Id, l.Rfq, 1, m.MemberId, 1, c.MainCatId, l.Item, 'i3_Pune', '2030-01-10 10:00:00', '2030-01-10 12:00:00', l.Pvt
  FROM Member m, MainCategory c,
    (SELECT 'I3A0001' AS Id, 'I3RFQ01' AS Rfq, 'i3_Plate lot one' AS Item, 'N' AS Pvt
     UNION ALL SELECT 'I3A0002', 'I3RFQ01', 'i3_Plate lot two', 'N' UNION ALL SELECT 'I3A0003', 'I3RFQ01', 'i3_Plate lot three', 'N'
     UNION ALL SELECT 'I3A0004', 'I3RFQ02', 'i3_Coil lot one', 'N' UNION ALL SELECT 'I3A0005', 'I3RFQ02', 'i3_Coil lot two', 'N'
     UNION ALL SELECT 'I3A0006', 'I3RFQ01', 'i3_Plate lot six', 'N' UNION ALL SELECT 'I3A0007', 'I3RFQ01', 'i3_Plate lot seven', 'N'
     UNION ALL SELECT 'I3A0008', 'I3RFQ01', 'i3_Plate lot eight', 'N' UNION ALL SELECT 'I3A0009', NULL, 'i3_Private crane', 'Y'
     UNION ALL SELECT 'I3A0010', 'I3RFQ03', 'i3_Pipe lot', 'N' UNION ALL SELECT 'I3A0011', 'I3RFQ04', 'i3_Wire lot', 'N'
     UNION ALL SELECT 'I3A0012', 'I3RFQ01', 'i3_Plate lot twelve', 'N' UNION ALL SELECT 'I3A0013', 'I3RFQ01', 'i3_Plate lot thirteen', 'N') l
  WHERE m.IELoginName = 'i3_seller' AND c.MainCatDesc = 'i3_Steel';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, Enabled, PerBidAmount)
  SELECT r.Id, m.MemberId, r.Enabled, 0.001 FROM Member m JOIN
    (SELECT 'I3A0003' AS Id, 'i3_beta' AS Login, 'Y' AS Enabled UNION ALL SELECT 'I3A0003', 'i3_gamma', 'Y'
     UNION ALL SELECT 'I3A0003', 'i3_delta', 'Y'
     UNION ALL SELECT 'I3A0004', 'i3_alpha', 'Y' UNION ALL SELECT 'I3A0004', 'i3_beta', 'Y' UNION ALL SELECT 'I3A0005', 'i3_gamma', 'N'
     UNION ALL SELECT 'I3A0006', 'i3_alpha', 'Y' UNION ALL SELECT 'I3A0006', 'i3_beta', 'Y'
     UNION ALL SELECT 'I3A0010', 'i3_alpha', 'Y' UNION ALL SELECT 'I3A0010', 'i3_beta', 'N'
     UNION ALL SELECT 'I3A0011', 'i3_gamma', 'N') r ON r.Login = m.IELoginName;
