-- Test data of AdminReportTests (names o6_, ids O6...): two sellers and three bidders; a disposal range O6A001-O6A003
-- of one seller (bids on the first two, taxes and a photo on the first) and O6A004 of another; RFQ O6R1 (lots O6B001-2,
-- prebids, cost break-ups, catalogue acceptances, mail responses and a regret) and transportation RFQ O6R2 (O6T001-2);
-- registrations, OTPs, sign-ins, an agreement and bids of 2 March 2026. A09030002 is the auction PurchaseOrder.aspx has
-- fixed in its code.
INSERT IGNORE INTO TaxType (TaxId, Description) VALUES (4,'Excise Duty'),(5,'VAT');
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Address1, Address2, City, StateId, CountryId,
                    PinZipCode, Phone, Fax, Firstlogin) VALUES
  ('o6_seller', 'Sel@1234', 'O6 Seller Co', 'O6 Seller Person', 'o6_seller@example.test', 'O6 Plant Road', 'O6 Works', 'Pune', 21, 54, '411001', '020-6666', '', 'N'),
  ('o6_seller2', 'Sel@1234', 'O6 Other Seller', 'O6 Other Person', 'o6_seller2@example.test', 'O6 Dock', '', 'Mumbai', 21, 54, '400001', '022-6666', '', 'N'),
  ('o6_bidder1', 'Bid@1234', 'O6 Alpha Traders', 'O6 Alpha', 'o6_bidder1@example.test', 'O6 Alpha Street', 'O6 Alpha Attn', 'Nashik', 21, 54, '422001', '0253-1', '', 'N'),
  ('o6_bidder2', 'Bid@1234', 'O6 Beta Metals', 'O6 Beta', 'o6_bidder2@example.test', 'O6 Beta Street', '', 'Pune', 21, 54, '411002', '020-2', '', 'N'),
  ('o6_bidder3', 'Bid@1234', 'O6 Gamma Recyclers', 'O6 Gamma', 'o6_bidder3@example.test', 'O6 Gamma Street', '', 'Pune', 21, 54, '411003', '020-3', '', 'N');
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('o6_seller', 'o6_seller2');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('o6_bidder1', 'o6_bidder2', 'o6_bidder3');
INSERT INTO MainCategory (MainCatDesc) VALUES ('o6_Scrap metal');
SET @s1 = (SELECT MemberId FROM Member WHERE IELoginName = 'o6_seller'), @s2 = (SELECT MemberId FROM Member WHERE IELoginName = 'o6_seller2'),
    @b1 = (SELECT MemberId FROM Member WHERE IELoginName = 'o6_bidder1'), @b2 = (SELECT MemberId FROM Member WHERE IELoginName = 'o6_bidder2'),
    @b3 = (SELECT MemberId FROM Member WHERE IELoginName = 'o6_bidder3'),
    @cat = (SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'o6_Scrap metal');

INSERT INTO RFQ (RfqId, rfqdescription, categoryid, cataloguename) VALUES
  ('O6R1', 'o6 cables and pipes', @cat, 'o6_catalogue.pdf'), ('O6R2', 'o6 transport', @cat, NULL);
INSERT INTO Auction (AuctionId, RfqId, LotNo, AccountCd, AuctionTypeId, MainCatId, ItemName, Description, Quantity,
  UnitOfMeasurement, Location, OpeningPrice, ReservePrice, BidIncrement, EMD, TotalSDPayable, SDReceived, StartTime, EndTime,
  BuyerRegCutOffDate, OnsiteInspection, OnSiteInspectionDetails, TermsConditions, Status, Opinion)
SELECT x.Id, x.Rfq, x.Lot, IF(x.Id = 'O6A004', @s2, @s1), 1, @cat, x.Item, x.Descr, x.Qty, x.Uom, 'o6 Pune yard', x.Opening, x.RP, 10,
  x.EMD, 1000, x.SD, x.St, x.En, '2026-03-01 17:00:00', 'Y', 'o6 yard open 10-5', 'o6 pay in 7 days', 'Online', x.Opin
FROM (SELECT 'O6A001' Id, NULL Rfq, 1 Lot, 'o6 Copper scrap' Item, 'o6 mixed copper scrap' Descr, 10 Qty, 'MT' Uom, 100 Opening, 150 RP,
             500 EMD, 1000 SD, '2026-03-02 11:00:00' St, '2026-03-02 13:00:00' En, NULL Opin
  UNION ALL SELECT 'O6A002', NULL, 2, 'o6 Steel scrap', 'o6 HMS steel', 20, 'MT', 200, 250, 700, 0, '2026-03-02 11:00:00', '2026-03-02 13:30:00', 'Con'
  UNION ALL SELECT 'O6A003', NULL, 3, 'o6 Brass scrap', '', 5, 'MT', 50, 60, 300, 0, '2026-03-02 11:00:00', '2026-03-02 14:00:00', NULL
  UNION ALL SELECT 'O6A004', NULL, 4, 'o6 Tin scrap', 'o6 tin', 2, 'MT', 10, 20, 100, 0, '2026-03-02 11:00:00', '2026-03-02 14:00:00', NULL
  UNION ALL SELECT 'O6B001', 'O6R1', 1, 'o6 Copper cable', 'o6 cable 4 core', 100, 'Mtr', 100, 0, NULL, 0, '2026-03-10 11:00:00', '2026-03-10 13:00:00', NULL
  UNION ALL SELECT 'O6B002', 'O6R1', 2, 'o6 Steel pipe', 'o6 pipe 2 inch', 50, 'Nos', 50, 0, NULL, 0, '2026-03-10 11:00:00', '2026-03-10 13:00:00', NULL
  UNION ALL SELECT 'O6T001', 'O6R2', 1, 'o6 Route Pune-Mumbai', 'o6 trips', 10, 'Trip', 6000, 0, NULL, 0, '2026-03-11 11:00:00', '2026-03-11 13:00:00', NULL
  UNION ALL SELECT 'O6T002', 'O6R2', 2, 'o6 Route Pune-Nashik', 'o6 trips', 5, 'Trip', 4000, 0, NULL, 0, '2026-03-11 11:00:00', '2026-03-11 13:00:00', NULL
  UNION ALL SELECT 'A09030002', NULL, 1, 'o6 PO lot', 'o6 purchase order lot', 7, 'MT', 10, 10, NULL, 0, '2026-03-02 11:00:00', '2026-03-02 13:00:00', NULL) x;
INSERT INTO AuctionTax (AuctionId, TaxId, TaxAmount) VALUES ('O6A001', 4, '-2'), ('O6A001', 5, '12.5');
INSERT INTO AuctionAttachment (AuctionId, UploadFileId, FileName) VALUES ('O6A001', 3, 'o6_copper.jpg');

-- registrations and bids of 2 March 2026 (highest: O6A001 Alpha 180 over Beta 170; O6A002 Beta 240 under reserve 250)
INSERT INTO AuctionBidder (AuctionId, BuyerRegId, IPAddress, RegisteredOn) VALUES
  ('O6A001', @b1, '10.6.0.1', '2026-03-02 08:00:00'), ('O6A001', @b2, '10.6.0.2', '2026-03-01 08:00:00'),
  ('O6A001', @b3, '10.6.0.3', '2026-03-01 09:00:00'), ('O6A002', @b2, '10.6.0.2', '2026-03-01 08:30:00'),
  ('A09030002', @b1, '10.6.0.1', '2026-03-01 08:00:00');
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount, IPAddress, BidTime) VALUES
  ('O6A001', @b1, 160, '10.6.0.1', '2026-03-02 11:05:00'), ('O6A001', @b2, 170, '10.6.0.2', '2026-03-02 11:10:00'),
  ('O6A001', @b1, 180, '10.6.0.1', '2026-03-02 11:30:00'), ('O6A002', @b2, 240, '10.6.0.2', '2026-03-02 12:00:00'),
  ('A09030002', @b1, 15, '10.6.0.1', '2026-03-02 12:00:00');

-- prebids (lowest first: O6B001 Alpha 90 (his newer prebid) before Beta 92; O6T001 Beta 4800, Alpha 5000, Gamma 5100)
INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Remark, PrebidTime) VALUES
  ('O6B001', @b1, 95, 'o6 first offer', '2026-03-05 10:00:00'), ('O6B001', @b1, 90, 'o6 revised', '2026-03-06 10:00:00'),
  ('O6B001', @b2, 92, 'o6 ex works', '2026-03-05 11:00:00'), ('O6B002', @b2, 40, '', '2026-03-05 11:00:00'),
  ('O6B002', @b3, 38, '', '2026-03-05 12:00:00'),
  ('O6T001', @b1, 5000, '', '2026-03-06 10:00:00'), ('O6T001', @b2, 4800, '', '2026-03-06 10:00:00'),
  ('O6T001', @b3, 5100, '', '2026-03-06 10:00:00'), ('O6T002', @b3, 3000, '', '2026-03-06 10:00:00');
INSERT INTO CostBreakup (AuctionId, SupplierId, Basic, Freight, GSTAmount, AnyOtherCost, TotalLanded, LandedNet) VALUES
  ('O6B001', @b1, 9000, 500, 1000, 100, 10600, 9600), ('O6B001', @b2, 9200, 300, 1000, 0, 10500, 9500);

-- catalogue acceptance and replies to the RFQ mails (Gamma regrets O6R1 in February, Alpha regrets O6R2 in March)
INSERT INTO RfqBidder (RfqId, MemberId, cataloguename, CatalogueAcceptedOn, Response, ResponseOn, Regret) VALUES
  ('O6R1', @b1, 'o6_catalogue.pdf', '2026-03-01 10:00:00', 'o6 we will participate', '2026-02-20 10:00:00', 'N'),
  ('O6R1', @b2, 'o6_catalogue.pdf', '2026-03-01 11:00:00', 'o6 quoting by Friday', '2026-02-21 10:00:00', 'N'),
  ('O6R1', @b3, NULL, NULL, 'o6 no stock this month', '2026-02-22 10:00:00', 'Y'),
  ('O6R2', @b1, NULL, NULL, 'o6 no trucks free', '2026-03-05 10:00:00', 'Y');

-- Alpha's day of 2 March 2026 (and an OTP of another day)
INSERT INTO Otp (MemberId, OtpValue, IPAddress, Verified, OtpDate) VALUES
  (@b1, '654321', '10.6.0.1', 'Y', '2026-03-02 08:56:00'), (@b2, '112233', '10.6.0.2', 'Y', '2026-03-02 09:30:00'),
  (@b1, '999000', '10.6.0.1', 'N', '2026-03-03 09:00:00'), (@s1, '777000', '10.6.0.9', 'Y', '2026-03-02 09:40:00');
INSERT INTO MemberLoginTrack (MemberId, UserName, ipaddress, browsertype, os, LoginTime, LogoutTime, Properlogout, logoutstatus) VALUES
  (@b1, 'o6_bidder1', '10.6.0.1', 'o6 Firefox', 'Linux', '2026-03-02 08:55:00', '2026-03-02 13:05:00', 'Y', 'o6 signed out');
INSERT INTO BidderAgreement (MemberId, BidderAgreementStaus, agreementipaddress, AgreementDate) VALUES
  (@b1, 'Y', '10.6.0.1', '2026-03-02 09:01:00');
