-- Procedures of the events of a purchasing group, their RFQ rounds, and the seller's lots and auction requests
-- (PGDetail, NewEventCreation, EditEvent, EventrfqroundSetup, InprogressEventListofPG, AuctionItemUpload,
-- AuctionItemDetailsThanks, DynamicAuctionUpload, Requestedauctionpreview, auctionitemspreview), under the names and
-- with the parameters their callers use.
DELIMITER //

-- ===== Events of a purchasing group =====

-- The active events of a purchasing group (BidderDetails.GetTotalEvntOfPGDetails: Admin/PGDetail.aspx, its grid and export).
CREATE PROCEDURE TotalActiveEventOfPG(IN PurchasinggroupId VARCHAR(20))
BEGIN
  SELECT e.EventId, e.EventDescription, pg.PGName, e.EventStatus, e.DateOfCreation
  FROM Event e JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId
  WHERE e.PurchasingGroupId = PurchasinggroupId AND e.EventStatus = 'Active'
  ORDER BY e.EventId;
END //

-- The events of a purchasing group still in progress: active, and with no lot yet or a lot that has not ended
-- (BidderDetails.GetTotalInProgressEvntOfPGDetails: Supplier/InprogressEventListofPG.aspx, its grid and export).
CREATE PROCEDURE TotalInprogressActiveEventOfPG(IN PurchasinggroupId VARCHAR(20))
BEGIN
  SELECT e.EventId, e.EventDescription, e.EventStatus, e.DateOfCreation,
         (SELECT COUNT(*) FROM Auction a WHERE a.EventId = e.EventId AND a.Deleted = 'N') AS Lots
  FROM Event e
  WHERE e.PurchasingGroupId = PurchasinggroupId AND e.EventStatus = 'Active'
    AND (NOT EXISTS (SELECT 1 FROM Auction a WHERE a.EventId = e.EventId AND a.Deleted = 'N')
         OR EXISTS (SELECT 1 FROM Auction a WHERE a.EventId = e.EventId AND a.Deleted = 'N'
                    AND (a.EndTime IS NULL OR a.EndTime >= NOW())))
  ORDER BY e.EventId;
END //

-- A new event of a purchasing group (BLNewEventCreation.InsertEventDetails: Admin/NewEventCreation.aspx):
-- 1 when saved, 0 when there is no description or no such group.
CREATE PROCEDURE InsertEventDetails(IN PurchasinggroupId VARCHAR(20), IN EventDesc VARCHAR(500))
BEGIN
  IF TRIM(COALESCE(EventDesc, '')) <> '' AND EXISTS (SELECT 1 FROM PurchasingGroup pg WHERE pg.PurchasingGroupId = PurchasinggroupId) THEN
    INSERT INTO Event (EventDescription, PurchasingGroupId) VALUES (EventDesc, PurchasinggroupId);
    SELECT 1 AS Result;
  ELSE
    SELECT 0 AS Result;
  END IF;
END //

-- One event with its group's name (BLNewEventCreation.GetEventDetails: Admin/EditEvent.aspx).
CREATE PROCEDURE GetEventDetails1(IN EventId VARCHAR(20))
BEGIN
  SELECT e.EventId, pg.PGName, e.EventDescription, e.DateOfCreation, e.EventStatus
  FROM Event e LEFT JOIN PurchasingGroup pg ON pg.PurchasingGroupId = e.PurchasingGroupId
  WHERE e.EventId = EventId;
END //

-- Saves an event's description and status (BLNewEventCreation.UpdateEventDetails: Admin/EditEvent.aspx):
-- 1 when the event exists, else 0.
CREATE PROCEDURE UpdateEventDetails(IN EventId VARCHAR(20), IN EventDesc VARCHAR(500), IN EventStatus VARCHAR(20))
BEGIN
  IF EXISTS (SELECT 1 FROM Event e WHERE e.EventId = EventId) THEN
    UPDATE Event e SET e.EventDescription = EventDesc, e.EventStatus = EventStatus WHERE e.EventId = EventId;
    SELECT 1 AS Result;
  ELSE
    SELECT 0 AS Result;
  END IF;
END //

-- ===== Rounds of an event's RFQs (UserLoginn: Admin/EventrfqroundSetup.aspx) =====

-- The RFQs of an event (GetRfqidsbyeventid).
CREATE PROCEDURE getrfqidbyeventid(IN eventid VARCHAR(20))
BEGIN
  SELECT r.RfqId AS RFQID, r.rfqdescription FROM RFQ r WHERE r.EventId = eventid ORDER BY r.RfqId;
END //

-- The first and last auction id of an RFQ's lots (GetAuctiondidbyrfqid); no row when it has none.
CREATE PROCEDURE getlotfromrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT MIN(a.AuctionId) AS AuctionIdFrom, MAX(a.AuctionId) AS AuctionIdTo
  FROM Auction a WHERE a.RfqId = rfqid AND a.Deleted = 'N'
  HAVING COUNT(*) > 0;
END //

-- Saves which round an RFQ's auction range is in (InsertroundSet); a later save for the same RFQ replaces it.
CREATE PROCEDURE insertroundwise(IN eventid VARCHAR(20), IN rfqid VARCHAR(20), IN auctionidfrom VARCHAR(20),
                                 IN auctionidto VARCHAR(20), IN rounval VARCHAR(20))
BEGIN
  DELETE FROM EventRound WHERE EventRound.EventId = eventid AND EventRound.RfqId = rfqid;
  INSERT INTO EventRound (EventId, RfqId, AuctionIdFrom, AuctionIdTo, RoundVal)
  VALUES (eventid, rfqid, auctionidfrom, auctionidto, rounval);
  SELECT LAST_INSERT_ID() AS RoundId;
END //

-- The rounds saved for an event (geteventroundalldata).
CREATE PROCEDURE getroundetailsbyeventid(IN eventid VARCHAR(20))
BEGIN
  SELECT er.EventId, er.RfqId, r.rfqdescription, er.AuctionIdFrom, er.AuctionIdTo, er.RoundVal
  FROM EventRound er LEFT JOIN RFQ r ON r.RfqId = er.RfqId
  WHERE er.EventId = eventid ORDER BY er.RoundVal, er.RfqId;
END //

-- ===== The seller's lots (BLAuctionItemDetails: Supplier/AuctionItemUpload.aspx) =====

-- Present conditions of an item (GetPrsentCondition).
CREATE PROCEDURE GetPresentCondition()
BEGIN
  SELECT ConditionId, ConditionType FROM PresentCondition ORDER BY ConditionId;
END //

-- Auction types (BLAuctionItemDetails.GetAuctionType, BLDynamicAuction.GetAuctionType).
CREATE PROCEDURE GetAuctionType()
BEGIN
  SELECT AuctionTypeId, Name FROM AuctionType ORDER BY AuctionTypeId;
END //

-- Whether new lots go to the auction table ('Y') or the temporary one ('N') (GetUpdateAuctionTable).
CREATE PROCEDURE GetUseAuctionTable()
BEGIN
  SELECT s.UseAuctionTable FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- The next RFQ id, RFQ00001 onwards (GteRfqId); the RFQ row is made with its first lot by InsertAuctionDetails.
CREATE PROCEDURE GteRfqId()
BEGIN
  SELECT CONCAT('RFQ', LPAD(COALESCE(MAX(CAST(SUBSTRING(r.RfqId, 4) AS UNSIGNED)), 0) + 1, 5, '0')) AS RfqId
  FROM RFQ r WHERE r.RfqId REGEXP '^RFQ[0-9]+$';
END //

-- Creates one lot of an RFQ (AuctionItemUpload): the id is A + thisMonth (yymm) + a 4-digit number of the month;
-- the lot starts at StartTimestr ("dd/MM/yyyy hh:mm:ss AM", the page's date and time) plus auctioncnt times TimeDist
-- minutes and lasts Duration minutes; the RFQ row (event, description, category) is made with its first lot.
-- tablename tbFAaucTempAuction makes it a temporary lot (IsTemp 'Y'). Returns the new AuctionId.
CREATE PROCEDURE InsertAuctionDetails(
  IN tablename VARCHAR(50), IN memberid INT, IN AuctionType INT, IN PurchasingGroupId VARCHAR(20), IN EventId VARCHAR(20),
  IN StartTimestr VARCHAR(50), IN ItemName VARCHAR(500), IN Description TEXT, IN ItemUse VARCHAR(500),
  IN AdditionalInfo VARCHAR(1), IN Manufacturer VARCHAR(200), IN ModelNumber VARCHAR(100), IN ManufactureYear VARCHAR(20),
  IN Photos VARCHAR(1), IN Warranty VARCHAR(500), IN Location VARCHAR(500), IN Size VARCHAR(100), IN Weight VARCHAR(100),
  IN Quantity VARCHAR(50), IN UnitOfMeasurement VARCHAR(50), IN brand VARCHAR(200), IN `Condition` INT,
  IN Sample VARCHAR(1), IN OnsiteInspection VARCHAR(1), IN ClearTitle VARCHAR(1), IN UnclearTitleDetails VARCHAR(500),
  IN Valued VARCHAR(1), IN ValuationAgency VARCHAR(200), IN ValuationPartner VARCHAR(1),
  IN ReservePrice DECIMAL(18,2), IN OpeningPrice DECIMAL(18,2), IN BidIncrement DECIMAL(18,2),
  IN TimeDistForDutch INT, IN DutchFlag VARCHAR(1), IN ReservePriceForDutch DECIMAL(18,2),
  IN OpeningPriceForDutch DECIMAL(18,2), IN BidDicrementForDutch DECIMAL(18,2), IN BestOn VARCHAR(100),
  IN CurrencyId VARCHAR(50), IN Payment INT, IN TermsConditions TEXT, IN SearchKeywords VARCHAR(500),
  IN EMD DECIMAL(18,2), IN TransactionFee DECIMAL(18,2), IN HSCode VARCHAR(50), IN Category INT, IN UNSPSC VARCHAR(50),
  IN TransportShipping VARCHAR(500), IN Insurance VARCHAR(500), IN SpecialRequirements TEXT,
  IN StandardPacking VARCHAR(500), IN ExportPacking VARCHAR(500), IN AnyOther VARCHAR(500),
  IN AnyOtherAmount DECIMAL(18,2), IN OnSiteDetails VARCHAR(500), IN thisMonth VARCHAR(4), IN RFQIds VARCHAR(20),
  IN Duration VARCHAR(20), IN rfqdescription VARCHAR(1000), IN TimeDist INT, IN auctioncnt INT, IN PreBidCutOffTime DATETIME)
BEGIN
  DECLARE newId VARCHAR(20);
  DECLARE startAt DATETIME;
  SET startAt = COALESCE(STR_TO_DATE(StartTimestr, '%d/%m/%Y %h:%i:%s %p'), STR_TO_DATE(StartTimestr, '%d-%m-%Y %h:%i:%s %p'))
                + INTERVAL (COALESCE(auctioncnt, 0) * COALESCE(TimeDist, 0)) MINUTE;
  INSERT IGNORE INTO RFQ (RfqId, EventId, rfqdescription, categoryid, TimeDist)
  VALUES (RFQIds, NULLIF(EventId, ''), rfqdescription, Category, TimeDist);
  SELECT CONCAT('A', thisMonth, LPAD(COALESCE(MAX(CAST(SUBSTRING(a.AuctionId, 6) AS UNSIGNED)), 0) + 1, 4, '0'))
    INTO newId FROM Auction a WHERE a.AuctionId REGEXP CONCAT('^A', thisMonth, '[0-9]{4}$');
  INSERT INTO Auction (AuctionId, RfqId, EventId, LotNo, AccountCd, PurchasingGroupId, AuctionTypeId, MainCatId, CurrencyId,
    ItemName, Description, ItemUse, AdditionalInfo, Manufacturer, ManufactureYear, ModelNumber, Brand, HSCode, UNSPSC,
    Photos, Warranty, Location, Size, Weight, Quantity, UnitOfMeasurement, Sample, OnsiteInspection,
    OnSiteInspectionDetails, ClearTitle, UnclearTitleDetails, Valued, ValuationAgency, ValuationPartner, ConditionId,
    AnyOther, AnyOtherAmount, TermsConditions, PaymentId, TransportShipping, Insurance, SpecialRequirements,
    StandardPacking, ExportPacking, SearchKeywords, ReservePrice, OpeningPrice, BidIncrement, BestOn, DutchFlag,
    OpeningPriceForDutch, ReservePriceForDutch, BidDicrementForDutch, TimeDist, TimeDistForDutch, Duration, EMD,
    TransactionFee, StartTime, EndTime, PreBidCutOffTime, Status, IsTemp)
  VALUES (newId, RFQIds, NULLIF(EventId, ''), COALESCE(auctioncnt, 0) + 1, memberid, NULLIF(PurchasingGroupId, ''),
    AuctionType, Category, CurrencyId, ItemName, Description, ItemUse, AdditionalInfo, Manufacturer, ManufactureYear,
    ModelNumber, brand, HSCode, UNSPSC, Photos, Warranty, Location, Size, Weight, NULLIF(Quantity, ''), UnitOfMeasurement,
    Sample, OnsiteInspection, OnSiteDetails, ClearTitle, UnclearTitleDetails, Valued, ValuationAgency, ValuationPartner,
    `Condition`, AnyOther, AnyOtherAmount, TermsConditions, Payment, TransportShipping, Insurance, SpecialRequirements,
    StandardPacking, ExportPacking, SearchKeywords, ReservePrice, OpeningPrice, BidIncrement, BestOn,
    COALESCE(NULLIF(DutchFlag, ''), '0'), OpeningPriceForDutch, ReservePriceForDutch, BidDicrementForDutch, TimeDist,
    TimeDistForDutch, Duration, EMD, TransactionFee, startAt, startAt + INTERVAL COALESCE(Duration, 0) MINUTE,
    PreBidCutOffTime, 'New', IF(tablename = 'tbFAaucTempAuction', 'Y', 'N'));
  SELECT newId AS AuctionId;
END //

-- One tax of a lot (InsertTax): -2 not applicable, -1 applicable, else the specific rate; saving it again replaces it.
CREATE PROCEDURE InsertTax(IN auctid VARCHAR(20), IN taxamount VARCHAR(50), IN taxid INT)
BEGIN
  REPLACE INTO AuctionTax (AuctionId, TaxId, TaxAmount) VALUES (auctid, taxid, taxamount);
END //

-- The unit of a lot's prices, an amount or "%" (InsertPercentval; read back by spGetPercentVal).
CREATE PROCEDURE InsertPercentVal(IN auctionId VARCHAR(20), IN valuetype VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.ValueType = valuetype WHERE a.AuctionId = auctionId;
END //

-- A document the seller asks bidders for on a lot (InsertDocument).
CREATE PROCEDURE InsertaucDocument(IN aucId VARCHAR(20), IN type VARCHAR(200))
BEGIN
  INSERT INTO AuctionDocument (AuctionId, Type) VALUES (aucId, type);
END //

-- Hides (HIdeSller '1': HideSeller 'Y') or shows ('0': 'N') the seller's name on the lots of an id range just created
-- (BLEnabledisableBidder.HideSellerNametemp: Supplier/AuctionItemDetailsThanks.aspx).
CREATE PROCEDURE AuctionRangeHideSellertemp(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20), IN HIdeSller VARCHAR(1))
BEGIN
  UPDATE Auction a SET a.HideSeller = IF(HIdeSller = '1', 'Y', 'N') WHERE a.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo;
END //

-- ===== The seller's requested auctions (AuctionDetailsView: Supplier/Requestedauctionpreview.aspx) =====

-- The seller's lots in his purchasing group, newest first (GetRequestedAuctionList2).
CREATE PROCEDURE GetRegiteredAuctionDetails2(IN memberid INT, IN PurchasingGroupId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.RfqId, a.ItemName, t.Name AS AuctionType, a.StartTime, a.OpeningPrice, a.ReservePrice, a.Status
  FROM Auction a LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  WHERE a.AccountCd = memberid AND a.Deleted = 'N'
    AND (COALESCE(PurchasingGroupId, '') = '' OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.AuctionId DESC;
END //

-- The same lots, then the table new lots go to (GetRequestedAuctionList12; the page keeps it as Session["tblname"]).
CREATE PROCEDURE GetRequestedAuctionPreviewList1(IN memberid INT, IN PurchasingGroupId VARCHAR(20))
BEGIN
  SELECT a.AuctionId
  FROM Auction a
  WHERE a.AccountCd = memberid AND a.Deleted = 'N'
    AND (COALESCE(PurchasingGroupId, '') = '' OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.AuctionId DESC;
  SELECT IF(s.UseAuctionTable = 'N', 'tbFAaucTempAuction', 'tbFAaucAuction') AS tablename FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- A lot's new reserve price (UpdateReservePrice).
CREATE PROCEDURE UpdateReservePrice(IN AuctionID VARCHAR(20), IN ReservePrice DECIMAL(18,2))
BEGIN
  UPDATE Auction a SET a.ReservePrice = ReservePrice WHERE a.AuctionId = AuctionID;
END //

-- ===== Item preview (AuctionItemDetailsPreview: Supplier/auctionitemspreview.aspx) =====

-- One lot for the seller's preview: its category, condition, payment type, and the files of its additional
-- information (FileName) and technical report (FileNM) (BindAAuctionItemDetailsForSupplier).
CREATE PROCEDURE GetAuctionPreViewDetailsforsupplier(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Description, COALESCE(s.SubCatDesc, m.MainCatDesc) AS SubCatDesc, a.ItemUse,
         a.AdditionalInfo,
         (SELECT f.FileName FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 1
          ORDER BY f.AttachmentId DESC LIMIT 1) AS FileName,
         (SELECT f.FileName FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 2
          ORDER BY f.AttachmentId DESC LIMIT 1) AS FileNM,
         a.Photos, a.Manufacturer, a.ModelNumber, a.ManufactureYear, a.HSCode, a.UNSPSC, a.Warranty, a.Location, a.Size,
         a.Weight, a.Quantity, a.UnitOfMeasurement, c.ConditionType, a.Sample, a.OnsiteInspection AS OnSiteInspection,
         a.ClearTitle, a.UnclearTitleDetails, a.Valued, a.ValuationDate, a.ValuationAgency, a.ValuationPartner,
         a.ReservePrice, a.OpeningPrice, a.BidIncrement, p.Type AS TYPE, a.TermsConditions, a.AnyOther,
         COALESCE(a.AnyOtherAmount, 0) AS AnyOtherAmount, a.TransportShipping, a.Insurance, a.SpecialRequirements,
         a.StandardPacking, a.ExportPacking
  FROM Auction a
  LEFT JOIN SubCategory s ON s.SubCatId = a.SubCatId
  LEFT JOIN MainCategory m ON m.MainCatId = a.MainCatId
  LEFT JOIN PresentCondition c ON c.ConditionId = a.ConditionId
  LEFT JOIN PaymentType p ON p.PaymentId = a.PaymentId
  WHERE a.AuctionId = AuctionId;
END //

-- Every tax type with what a lot says of it, by TaxId (4 Excise ... 7 CGST, 8 SGST, 9 IGST, 10 GST); taxamount is
-- the saved text (-2 not applicable, -1 applicable, or the rate), NA when the lot has none
-- (AuctionItemDetailsPreview.BindAAuctionTaxDetails: the item views and updates of the auction set-up and
-- lot review pages, the bidding screens and the after-auction pages).
CREATE PROCEDURE GetAuctionTaxdetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT t.TaxId AS taxid, t.Description, COALESCE(x.TaxAmount, 'NA') AS taxamount
  FROM TaxType t LEFT JOIN AuctionTax x ON x.TaxId = t.TaxId AND x.AuctionId = AuctionId
  ORDER BY t.TaxId;
END //

-- ===== Dynamic auction request (BLDynamicAuction, MasterEntryClass: Supplier/DynamicAuctionUpload.aspx) =====

-- Cities (MasterEntryClass.GetCity).
CREATE PROCEDURE GetCity()
BEGIN
  SELECT CityId, Name FROM City ORDER BY Name;
END //

-- A seller's request for an auction (InsertdynamicauctionDetails).
CREATE PROCEDURE InsertDynamicAuctionDetails(IN accountcd INT, IN itemdescription TEXT, IN category VARCHAR(200),
  IN tentativedate DATETIME, IN contactdatetime DATETIME, IN cityId INT, IN auctiontypeId INT)
BEGIN
  INSERT INTO AuctionRequest (AccountCd, AuctionTypeId, Category, CityId, ItemDescription, TentativeDate, ContactDateTime)
  VALUES (accountcd, NULLIF(auctiontypeId, 0), category, cityId, itemdescription, tentativedate, contactdatetime);
END //

DELIMITER ;
