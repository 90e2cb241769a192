-- Test data of BeforeAuctionTests (names m8_, ids M8...): a bidder, a second bidder, an auctioneer, a bidder who edits his profile, and RFQs whose lots
-- are online with the prebid window open (M8R01 Excel prebid, type 9; M8R02 multiline prebid, type 6), one where the
-- bidder is disabled on a lot (M8R03) and one whose prebid time is over (M8R04) and one only the other bidder is enabled on (M8R05).
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Address1, City, CountryId, StateId, PinZipCode,
                    Phone, Mobile, UserDepartment, PanNo, GSTNo, Firstlogin, EmailVerified, MobileVerified)
VALUES ('m8_bidder', 'M8bid@123', 'M8 Bidder Co', 'm8_Bidder', 'm8_bidder@example.test', 'm8 Road 1', 'Pune', 54, 21, '411001',
        '0201234567', '9800000081', 'Purchase', 'AAAPM8001A', '27AAAPM8001A1Z1', 'N', 'Y', 'Y'),
       ('m8_other', 'M8oth@123', 'M8 Other Co', 'm8_Other', 'm8_other@example.test', 'm8 Road 2', 'Pune', 54, 21, '411002',
        '0201234568', '9800000082', 'Stores', 'AAAPM8002B', '27AAAPM8002B1Z2', 'N', 'Y', 'Y'),
       ('m8_seller', 'M8sel@123', 'M8 Seller Co', 'm8_Seller', 'm8_seller@example.test', 'm8 Yard', 'Mumbai', 54, 21, '400001',
        '0221234567', '9800000083', 'Sales', 'AAAPM8003C', '27AAAPM8003C1Z3', 'N', 'Y', 'Y'),
       ('m8_profile', 'M8pro@123', 'M8 Profile Co', 'm8_Profile', 'm8_profile@example.test', 'm8 Lane 4', 'Pune', 54, 21, '411004',
        '0201234569', '9800000084', 'Accounts', 'AAAPM8004D', '27AAAPM8004D1Z4', 'N', 'Y', 'Y');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('m8_bidder', 'm8_other', 'm8_profile');
INSERT INTO BidderAgreement (MemberId, BidderAgreementStaus) SELECT MemberId, 'Y' FROM Member WHERE IELoginName IN ('m8_bidder', 'm8_other', 'm8_profile');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'm8_seller';
INSERT INTO RFQ (RfqId, rfqdescription, cataloguename, RemarkOnOff) VALUES
  ('M8R01', 'm8 scrap by sheet', 'm8_catalogue.pdf', 'Y'), ('M8R02', 'm8 cables', NULL, 'Y'),
  ('M8R03', 'm8 disabled lots', NULL, 'N'), ('M8R04', 'm8 prebid over', NULL, 'N'), ('M8R05', 'm8 others only', NULL, 'N');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Description, Quantity, UnitOfMeasurement,
                     Location, OpeningPrice, BidIncrement, Status, PreBidCutOffTime, StartTime, EndTime)
SELECT x.Id, x.Rfq, x.Lot, m.MemberId, x.Typ, x.Item, x.Descr, x.Qty, 'MT', 'm8 Pune', x.Op, 10, 'Online',
       NOW() + INTERVAL x.Cut HOUR, NOW() + INTERVAL 2 DAY, NOW() + INTERVAL 3 DAY
FROM Member m, (SELECT 'M8A0101' Id, 'M8R01' Rfq, 1 Lot, 9 Typ, 'm8 copper' Item, 'm8 copper scrap' Descr, 10 Qty, 5000 Op, 24 Cut
  UNION ALL SELECT 'M8A0102', 'M8R01', 2, 9, 'm8 brass', 'm8 brass scrap', 4, 3000, 24
  UNION ALL SELECT 'M8A0201', 'M8R02', 1, 6, 'm8 cable', 'm8 power cable', 20, 800, 24
  UNION ALL SELECT 'M8A0202', 'M8R02', 2, 6, 'm8 wire', 'm8 copper wire', 5, 600, 24
  UNION ALL SELECT 'M8A0301', 'M8R03', 1, 9, 'm8 iron', 'm8 iron scrap', 8, 900, 24
  UNION ALL SELECT 'M8A0302', 'M8R03', 2, 9, 'm8 steel', 'm8 steel scrap', 6, 950, 24
  UNION ALL SELECT 'M8A0401', 'M8R04', 1, 9, 'm8 zinc', 'm8 zinc dross', 3, 700, -1
  UNION ALL SELECT 'M8A0501', 'M8R05', 1, 9, 'm8 lead', 'm8 lead scrap', 2, 400, 24) x
WHERE m.IELoginName = 'm8_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, Enabled)
SELECT a.AuctionId, m.MemberId, IF(a.AuctionId = 'M8A0301' AND m.IELoginName = 'm8_bidder', 'N', 'Y')
FROM Auction a, Member m WHERE a.AuctionId LIKE 'M8A%' AND m.IELoginName IN ('m8_bidder', 'm8_other')
  AND NOT (a.AuctionId = 'M8A0501' AND m.IELoginName = 'm8_bidder');
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId) SELECT r.RfqId, m.MemberId, 1 FROM RFQ r, Member m
WHERE r.RfqId IN ('M8R02', 'M8R03', 'M8R04') AND m.IELoginName = 'm8_bidder';
INSERT INTO Event (EventDescription) VALUES ('m8 metals event');
UPDATE Auction a JOIN Event e ON e.EventDescription = 'm8 metals event' SET a.EventId = e.EventId WHERE a.RfqId = 'M8R01';
-- M8R06: a multiline RFQ with a line-item prebid sheet (Quantity FLD3, Rate FLD4 editable, Total FLD5 = FLD3*FLD4).
INSERT INTO RFQ (RfqId, rfqdescription) VALUES ('M8R06', 'm8 line items');
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, ItemName, Quantity, OpeningPrice, BidIncrement, Status,
                     PreBidCutOffTime, StartTime, EndTime)
SELECT 'M8A0601', 'M8R06', 1, m.MemberId, 3, 'm8 line items', 1, 100000, 100, 'Online', NOW() + INTERVAL 1 DAY,
       NOW() + INTERVAL 2 DAY, NOW() + INTERVAL 3 DAY FROM Member m WHERE m.IELoginName = 'm8_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId) SELECT 'M8A0601', m.MemberId FROM Member m WHERE m.IELoginName IN ('m8_bidder', 'm8_other');
INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId) SELECT 'M8R06', m.MemberId, 1 FROM Member m WHERE m.IELoginName = 'm8_bidder';
INSERT INTO PrebidField (AucId, Fld, Header, Formula, Editable) VALUES ('M8R06', 'FLD1', 'Sr', NULL, 0),
  ('M8R06', 'FLD2', 'Item', NULL, 0), ('M8R06', 'FLD3', 'Quantity', NULL, 0), ('M8R06', 'FLD4', 'Rate', NULL, 1),
  ('M8R06', 'FLD5', 'Total', 'FLD3*FLD4', 0);
INSERT INTO PrebidSheet (AucId, Quantityfield, Ratefield, Totalfield, Totalnofields, Auctionfield, fldtoupdate, Formula)
VALUES ('M8R06', 'FLD3', 'FLD4', 'FLD5', 5, 'FLD1', 'FLD5', 'FLD3*FLD4');
INSERT INTO PrebidRow (AucId, Sno, fld1, fld2, fld3, fld4, fld5) VALUES ('M8R06', 1, '1', 'm8 pump', '4', '', ''),
  ('M8R06', 2, '2', 'm8 valve', '10', '', '');
UPDATE Member SET DesigId = 8, GCSName = 'm8 Group' WHERE IELoginName IN ('m8_bidder', 'm8_other', 'm8_seller', 'm8_profile');
UPDATE Member SET MPRange = 'm8 scrap metals', AnnualTurnoverId = 1, CurrencyId = 1, NoOfEmpId = 1,
  CompanyProfile = 'm8 recyclers since 1990', MajorCustomers = 'm8 foundries', MajorAwards = 'm8 green award', Bankers = 'm8 bank'
WHERE IELoginName = 'm8_seller';
-- Messages: a common one, the seller's to the bidders of M8A0101, and one of a sender the bidder has no auction of.
INSERT INTO CommonMessage (MessageSender, AuctionId, Message, MsgTime) VALUES (0, NULL, 'm8 common notice', NOW() - INTERVAL 2 HOUR);
INSERT INTO CommonMessage (MessageSender, AuctionId, Message, MsgTime)
SELECT m.MemberId, 'M8A0101', 'm8 seller notice on copper', NOW() - INTERVAL 1 HOUR FROM Member m WHERE m.IELoginName = 'm8_seller';
INSERT INTO CommonMessage (MessageSender, AuctionId, Message)
SELECT m.MemberId, NULL, 'm8 notice of another seller' FROM Member m WHERE m.IELoginName = 'm8_profile';
-- m8_bidder's prebid on M8R04's only line, given before its prebid time ended.
INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Type, PrebidTime)
SELECT 'M8A0401', m.MemberId, 650, 'Multi', NOW() - INTERVAL 2 HOUR FROM Member m WHERE m.IELoginName = 'm8_bidder';
