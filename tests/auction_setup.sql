-- Test data of AuctionSetupTests (names, logins and ids prefixed c2_ / C2): an auctioneer with a purchasing group, its
-- events (active, inactive, active with all lots over), a main category, and an RFQ of two lots on the first event.
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified)
VALUES ('c2_seller', 'Seller@123', 'c2_Seller Co', 'c2_Seller', 'c2_seller@example.test', 'N', 'Y', 'Y');
INSERT INTO Product (MemberId, productdesc) SELECT MemberId, 'c2_coils' FROM Member WHERE IELoginName = 'c2_seller';
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
  SELECT MemberId, 'c2_Event Group', 'c2_pg', 'Pg@12345' FROM Member WHERE IELoginName = 'c2_seller';

INSERT INTO Event (EventDescription, PurchasingGroupId, EventStatus)
  SELECT d.EventDescription, pg.PurchasingGroupId, d.EventStatus FROM PurchasingGroup pg,
    (SELECT 'c2_Spring disposal' AS EventDescription, 'Active' AS EventStatus UNION ALL SELECT 'c2_Old disposal', 'Inactive'
     UNION ALL SELECT 'c2_Closed disposal', 'Active') d
  WHERE pg.Login = 'c2_pg';
INSERT INTO MainCategory (MainCatDesc) VALUES ('c2_Steel scrap');

INSERT INTO RFQ (RfqId, EventId, rfqdescription)
  SELECT 'C2RFQ01', EventId, 'c2_coil lots' FROM Event WHERE EventDescription = 'c2_Spring disposal';
INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, ItemName, Description,
                     ReservePrice, OpeningPrice, BidIncrement, AnyOtherAmount, StartTime, EndTime)
  SELECT l.Id, 'C2RFQ01', e.EventId, l.Lot, pg.MemberId, pg.PurchasingGroupId, 1, l.Item, 'c2_hot rolled coils',
         500, 1000, 50, 0, NOW() + INTERVAL 1 DAY, NOW() + INTERVAL 2 DAY
  FROM Event e JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId,
    (SELECT 'C2A0001' AS Id, 1 AS Lot, 'c2_Coil lot one' AS Item UNION ALL SELECT 'C2A0002', 2, 'c2_Coil lot two') l
  WHERE e.EventDescription = 'c2_Spring disposal';
-- The closed event's only lot ended yesterday.
INSERT INTO Auction (AuctionId, EventId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, ItemName, StartTime, EndTime)
  SELECT 'C2A0009', e.EventId, 1, pg.MemberId, pg.PurchasingGroupId, 1, 'c2_Old lot', NOW() - INTERVAL 2 DAY, NOW() - INTERVAL 1 DAY
  FROM Event e JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId WHERE e.EventDescription = 'c2_Closed disposal';
