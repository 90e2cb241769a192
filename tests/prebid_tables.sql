-- Test data of PrebidTableTests (names e2_, ids E2...): an auctioneer, two categories, and RFQs with their lots.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified)
VALUES ('e2_seller', 'Sel@1234', 'e2_Seller Co', 'e2_Seller', 'e2_seller@example.test', 'N', 'Y', 'Y');
INSERT INTO Product (MemberId, productdesc) SELECT m.MemberId, 'e2_pipes' FROM Member m WHERE m.IELoginName = 'e2_seller';
INSERT INTO MainCategory (MainCatDesc) VALUES ('e2_Steel'), ('e2_Timber');
INSERT INTO RFQ (RfqId, rfqdescription, categoryid)
SELECT 'E2R0001', 'e2 pipes and bends', c.MainCatId FROM MainCategory c WHERE c.MainCatDesc = 'e2_Steel';
INSERT INTO RFQ (RfqId, rfqdescription, categoryid)
SELECT x.Id, x.Descr, c.MainCatId FROM MainCategory c,
  (SELECT 'E2R0002' Id, 'e2 beams' Descr UNION ALL SELECT 'E2R0003', 'e2 plates' UNION ALL SELECT 'E2R0004', 'e2 no lots') x
WHERE c.MainCatDesc = 'e2_Steel';
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, UnitOfMeasurement,
                     Location, OpeningPrice, BidIncrement, Brand)
SELECT x.Id, x.Rfq, x.Lot, m.MemberId, 1, x.Item, x.Descr, x.Qty, x.Uom, 'e2 Pune', 1000, 10, 'e2 brand'
FROM Member m, (SELECT 'E2A0001' Id, 'E2R0001' Rfq, 1 Lot, 'e2 pipe' Item, '2 inch pipe' Descr, 100 Qty, 'Nos' Uom
  UNION ALL SELECT 'E2A0002', 'E2R0001', 2, 'e2 bend', '90 degree bend', 40, 'Nos'
  UNION ALL SELECT 'E2A0003', 'E2R0002', 1, 'e2 beam', 'I beam', 5, 'MT'
  UNION ALL SELECT 'E2A0004', 'E2R0003', 1, 'e2 plate', '10 mm plate', 8, 'MT'
  UNION ALL SELECT 'E2A0005', 'E2R0003', 2, 'e2 sheet', '2 mm sheet', 6, 'MT'
  UNION ALL SELECT 'E2A0006', 'E2R0003', 3, 'e2 coil', 'HR coil', 3, 'MT') x
WHERE m.IELoginName = 'e2_seller';
-- Their GST as AuctionItemUpload saves it: GST 18, CGST 9, SGST 9, IGST not applicable.
INSERT INTO AuctionTax (AuctionId, TaxId, TaxAmount)
SELECT a.AuctionId, t.Id, t.Amount FROM Auction a,
  (SELECT 10 Id, '18' Amount UNION ALL SELECT 7, '9' UNION ALL SELECT 8, '9' UNION ALL SELECT 9, '-2') t
WHERE a.AuctionId LIKE 'E2A%';
