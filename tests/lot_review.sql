-- Data for LotReviewTests (names d2_*, auction ids D2A*): a seller and a bidder, seller lots waiting to be posted
-- online (D2A0001-2), an offline lot in the temp table (D2A0003), signed and unsigned lots to post (D2A0004-6), a lot
-- with taxes, photos and a bidder for the item views (D2A0007) and one whose photos are deleted (D2A0008). Their
-- prebid cut-off is the upload time, as AuctionItemUpload stores it.
-- The look-up rows are those of the auction set-up pages' first-run data (db/data/auction_setup.sql), kept if already there.
INSERT IGNORE INTO AuctionType (AuctionTypeId, Name, Feature) VALUES (1,'English Auction','N');
INSERT IGNORE INTO PresentCondition (ConditionId, ConditionType) VALUES
 (1,'New'),(2,'Used - Working'),(3,'Used - Needs Repair'),(4,'Scrap');
INSERT IGNORE INTO TaxType (TaxId, Description) VALUES (4,'Excise Duty'),(5,'VAT'),(6,'CST');
INSERT IGNORE INTO PaymentType (PaymentId, Type) VALUES (1,'Bank Transfer'),(2,'Demand Draft');

INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, City, Phone, Firstlogin) VALUES
  ('d2_seller', 'Sel@1234', 'D2 Seller Co', 'D2 Seller Person', 'd2_seller@example.test', 'Pune', '020-1234', 'N'),
  ('d2_bidder', 'Bid@1234', 'D2 Bidder Co', 'D2 Bidder Person', 'd2_bidder@example.test', 'Pune', '020-5678', 'N');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'd2_bidder';
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'd2_seller';

INSERT INTO Auction (AuctionId, AccountCd, AuctionTypeId, ItemName, Description, Location, Size, Weight, Quantity,
  UnitOfMeasurement, ConditionId, PaymentId, TermsConditions, ReservePrice, OpeningPrice, BidIncrement, ValueType, EMD,
  TotalSDPayable, SDReceived, StartTime, EndTime, PreBidCutOffTime, ContractStatus, IsTemp, ItemUse, Sample, SearchKeywords)
SELECT x.Id, m.MemberId, 1, x.Item, CONCAT(x.Item, ' lot'), 'Pune plant', '2x2 m', '500 kg', 10, 'Nos', 1, 1, 'Advance',
  x.RP, 900, 10, x.VT, x.EMD, 1000, x.SD, '2027-01-10 15:30:00', '2027-01-10 17:05:00', NOW(), x.Signed,
  x.Temp, 'Y', 'N', 'd2 scrap'
FROM Member m, (
  SELECT 'D2A0001' AS Id, 'D2 Lathe' AS Item, 1000 AS RP, 'Value' AS VT, NULL AS EMD, NULL AS SD, 'N' AS Signed, 'N' AS Temp
  UNION ALL SELECT 'D2A0002', 'D2 Boiler', 1000, 'Value', NULL, NULL, 'N', 'N'
  UNION ALL SELECT 'D2A0003', 'D2 Offline Crane', 1000, 'Value', NULL, NULL, 'N', 'Y'
  UNION ALL SELECT 'D2A0004', 'D2 Signed Press', 1000, 'Value', NULL, 1000, 'Y', 'N'
  UNION ALL SELECT 'D2A0005', 'D2 Signed Pump', 1000, 'Value', NULL, NULL, 'Y', 'N'
  UNION ALL SELECT 'D2A0006', 'D2 Unsigned Drum', 1000, 'Value', NULL, NULL, 'N', 'N'
  UNION ALL SELECT 'D2A0007', 'D2 Copper Coil', 75, '%', 2500, NULL, 'Y', 'N'
  UNION ALL SELECT 'D2A0008', 'D2 Old Truck', 1000, 'Value', NULL, NULL, 'N', 'N') x
WHERE m.IELoginName = 'd2_seller';
UPDATE Auction SET Status = 'Online' WHERE AuctionId IN ('D2A0007', 'D2A0008');

INSERT INTO AuctionTax (AuctionId, TaxId, TaxAmount) VALUES ('D2A0007', 4, '-2'), ('D2A0007', 5, '-1'), ('D2A0007', 6, '12.5');
INSERT INTO AuctionAttachment (AuctionId, UploadFileId, FileName, Description) VALUES
  ('D2A0007', 3, 'Attachments/d2_seller/coil1.jpg', 'd2 coil front'), ('D2A0007', 3, 'Attachments/d2_seller/coil2.jpg', 'd2 coil side'),
  ('D2A0007', 2, 'Attachments/d2_seller/coil.pdf', ' '),
  ('D2A0008', 3, 'Attachments/d2_seller/truck1.jpg', 'd2 truck'), ('D2A0008', 3, 'Attachments/d2_seller/truck2.jpg', 'd2 truck back');
INSERT INTO AuctionBidder (AuctionId, BuyerRegId) SELECT 'D2A0007', MemberId FROM Member WHERE IELoginName = 'd2_bidder';
