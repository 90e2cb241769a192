-- Test data of AuctionRulesTests (names h3_*, ids H3*): a seller with a second seller for the seller-wise extension,
-- three RFQs and their lots: H3R001 ordinary lots H3A00001-H3A00004, H3R002 a Dutch RFQ (lots H3D00001-H3D00003),
-- H3R003 two live lots H3E00001-H3E00002 to extend.
INSERT INTO Member (IELoginName, IEPassword, ICName, EMailAddress, Firstlogin) VALUES
  ('h3_seller', 'Sel@1234', 'H3 Seller Co', 'h3_seller@example.test', 'N'),
  ('h3_seller2', 'Sel@1234', 'H3 Second Seller Co', 'h3_seller2@example.test', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('h3_seller', 'h3_seller2');
INSERT INTO RFQ (RfqId, rfqdescription, TimeDist) VALUES
  ('H3R001', 'H3 ordinary lots', NULL), ('H3R002', 'H3 Dutch lots', 5), ('H3R003', 'H3 live lots', NULL);
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, DutchFlag, TimeDistForDutch, StartTime, EndTime, Status)
  SELECT x.Id, x.Rfq, x.Lot, m.MemberId, x.Typ, x.Item, x.Dutch, x.Dist, x.St, x.Et, 'New' FROM Member m,
  (SELECT 'H3A00001' Id, 'H3R001' Rfq, 1 Lot, 1 Typ, 'H3 Steel scrap' Item, '0' Dutch, NULL Dist, '2030-01-10 09:30:00' St, '2030-01-10 11:00:00' Et
   UNION SELECT 'H3A00002', 'H3R001', 2, 1, 'H3 Copper wire', '0', NULL, '2030-01-10 09:30:00', '2030-01-10 11:00:00'
   UNION SELECT 'H3A00003', 'H3R001', 3, 1, 'H3 Old pumps', '0', NULL, '2030-01-10 09:30:00', '2030-01-10 11:00:00'
   UNION SELECT 'H3A00004', 'H3R001', 4, 1, 'H3 Cables', '0', NULL, '2030-01-10 09:30:00', '2030-01-10 11:00:00'
   UNION SELECT 'H3D00001', 'H3R002', 1, 5, 'H3 Dutch lot one', '1', 10, '2030-02-01 10:00:00', '2030-02-01 10:10:00'
   UNION SELECT 'H3D00002', 'H3R002', 2, 5, 'H3 Dutch lot two', '1', 5, '2030-02-01 10:10:00', '2030-02-01 10:15:00'
   UNION SELECT 'H3D00003', 'H3R002', 3, 5, 'H3 Dutch lot three', '1', 5, '2030-02-01 10:15:00', '2030-02-01 10:20:00'
   UNION SELECT 'H3E00001', 'H3R003', 1, 1, 'H3 Live lot one', '0', NULL, '2030-03-01 10:00:00', '2030-03-01 12:00:00'
   UNION SELECT 'H3E00002', 'H3R003', 2, 1, 'H3 Live lot two', '0', NULL, '2030-03-01 10:00:00', '2030-03-01 12:00:00') x
  WHERE m.IELoginName = 'h3_seller';
