-- Test data of the MIS pages (MisTests): a market maker, two buyers of the buyer master, two categories, an
-- event with RFQs and lots (with bids) for BuyerAuctionkyc, and invoice/saving records the dashboards add up.
INSERT INTO MarketMaker (MMName, LoginName, Password, ieEmailAddress) VALUES ('g10_MIS Maker', 'g10_mm', 'G10@pass', 'g10_mm@example.com');
INSERT INTO PurchaseBuyer (buyername, costcenter, department, mailid, mobileno) VALUES
  ('g10_Buyer One', 'g10_CC1', 'g10_Purchase', 'g10_b1@example.com', '9000000001'),
  ('g10_Buyer Two', 'g10_CC2', 'g10_Purchase', 'g10_b2@example.com', '9000000002');
INSERT INTO MainCategory (MainCatDesc) VALUES ('g10_Coal'), ('g10_Spares');
SET @b1 = (SELECT srno FROM PurchaseBuyer WHERE buyername = 'g10_Buyer One');
SET @coal = (SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'g10_Coal');
SET @spares = (SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'g10_Spares');

-- an event and RFQs as the auction set-up pages make them (two lots on g10_R1, bids on the first)
INSERT INTO Event (EventDescription) VALUES ('g10_Coal event');
SET @ev = LAST_INSERT_ID();
INSERT INTO RFQ (RfqId, EventId, rfqdescription, categoryid) VALUES ('g10_R1', @ev, 'g10_Coal lots', @coal), ('g10_R2', @ev, 'g10_Spare lots', @spares);
INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, AuctionTypeId, MainCatId, ItemName, Location, Quantity, OpeningPrice, TransactionFee, EndTime) VALUES
  ('g10_A1', 'g10_R1', @ev, 1, 0, 1, @coal, 'g10_Coking coal', 'g10_Jharia', 10, 1000, 500, '2025-03-15 12:00:00'),
  ('g10_A2', 'g10_R1', @ev, 2, 0, 1, @coal, 'g10_Steam coal', 'g10_Jharia', 10, 500, 0, '2025-03-15 13:00:00');
INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount) VALUES ('g10_A1', 0, 950), ('g10_A1', 0, 900);

-- kept records of buyer one: March 2025 two locations, April 2025 one; buyer 7 (DetailSummary's fixed buyer)
INSERT INTO RfqInvoice (rfqid, buyerid, categoryid, location, centrallocal, qty, preranegoprice, postra, percentage,
  synisecharges, invoicenno, sbp, vendorcnt, pricestatus, radecision, status, tenure, monthid, yearid) VALUES
  ('g10_R3', @b1, @coal, 'g10_Jharia', 'Local', 10, 100000, 90000, 10, 1000, '5000', 95, 3, 'Negotiated', 'Success', 'DONE', 6, 3, 2025),
  ('g10_R4', @b1, @spares, 'g10_Angul', 'Central', 5, 50000, 50000, 0, 0, '', 48, 1, 'Non Negotiated', 'Not Success', 'WIP', 12, 3, 2025),
  ('g10_R5', @b1, @coal, 'g10_Jharia', 'Local', 20, 200000, 150000, 25, 2000, '7000', 140, 4, 'Negotiated', 'Success', 'DONE', 12, 4, 2025),
  ('g10_R6', 7, @coal, 'Sellanex Steel Jharia', 'Local', 1, 300000, 240000, 20, 0, '', 0, 2, 'Negotiated', 'Success', 'DONE', 12, 5, 2025),
  ('g10_R7', 7, @spares, 'Sellanex Steel Angul', 'Local', 1, 100000, 95000, 5, 0, '', 0, 2, 'Negotiated', 'Success', 'DONE', 12, 5, 2025);
-- olddahboard lists the years from the current one: two records of buyer one in January and February of this year
INSERT INTO RfqInvoice (rfqid, buyerid, categoryid, location, qty, preranegoprice, postra, percentage, vendorcnt, radecision, tenure, monthid, yearid) VALUES
  ('g10_R8', @b1, @coal, 'g10_Jharia', 1, 400000, 300000, 25, 5, 'Success', 12, 1, YEAR(CURDATE())),
  ('g10_R9', @b1, @spares, 'g10_Angul', 1, 100000, 80000, 20, 2, 'Success', 12, 2, YEAR(CURDATE()));
-- a record of buyer two that the Excel upload on BuyerAuctionkyc updates
INSERT INTO RfqInvoice (rfqid, buyerid, categoryid, location, preranegoprice, postra, percentage, radecision, monthid, yearid)
  SELECT 'g10_R10', srno, @spares, 'g10_Angul', 1000, 1000, 0, 'Not Success', 6, 2025 FROM PurchaseBuyer WHERE buyername = 'g10_Buyer Two';
