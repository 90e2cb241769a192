-- Procedures of the admin's review of seller lots (item previews, attachments, reschedule, posting online) and of
-- the item views (details, taxes, percent values, photos), under the names and with the parameters their callers use.
-- Columns are always named with their table's alias: an unqualified name is the parameter of the same name.
DELIMITER //

-- The lots a seller submitted online, waiting to be posted (GetAuctionDetails.getAuctionitemDetails for
-- SellerItemsPreview); var picks the order: 0/1 auction id, 2 seller, 3 start time, 4 item name.
CREATE PROCEDURE GetAuctionItemDetails(IN var INT)
BEGIN
  SELECT a.AuctionId, a.ItemName, m.IELoginName, m.ICName, a.Location, a.StartTime, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Status = 'New' AND a.IsTemp = 'N' AND a.Deleted = 'N'
  ORDER BY CASE var WHEN 2 THEN m.IELoginName WHEN 4 THEN a.ItemName ELSE '' END,
           CASE var WHEN 3 THEN a.StartTime END, a.AuctionId;
END //

-- The offline lots, kept in the temp table and not yet posted (GetAuctionDetails.getOfflineAuctionDetails).
CREATE PROCEDURE GetOfflineAuctionDetails()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.IELoginName, m.ICName, a.Location, a.StartTime, a.EndTime
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Status = 'New' AND a.IsTemp = 'Y' AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- A file the admin uploads for a lot: 1 additional information, 2 technical report, 3 photograph
-- (GetAuctionDetails.insertFilePath for SellerItemsPreview and offlineItemsPreview).
CREATE PROCEDURE InsertAttachments(IN AuctionId VARCHAR(20), IN UploadFileId INT, IN FileName VARCHAR(500), IN Description VARCHAR(500))
BEGIN
  INSERT INTO AuctionAttachment (AuctionId, UploadFileId, FileName, Description)
  VALUES (AuctionId, UploadFileId, FileName, Description);
END //

-- Whether the seller's name is hidden on a lot: 1 hidden, 0 shown (GetAuctionDetails.getHideDetails).
CREATE PROCEDURE getsellerHidedetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(a.HideSeller = 'Y', 1, 0) AS Hidden FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- Hides the seller's name on a lot (GetAuctionDetails.insertHideDetails, SellerAuctionDetailsPreview).
CREATE PROCEDURE insertsellerHidedetails(IN AuctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.HideSeller = 'Y' WHERE a.AuctionId = AuctionId;
END //

-- Shows the seller's name on a lot again (GetAuctionDetails.DeleteHideDetails, SellerAuctionDetailsPreview).
CREATE PROCEDURE deletesellerHidedetails(IN AuctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.HideSeller = 'N' WHERE a.AuctionId = AuctionId;
END //

-- A lot's bidders' deposit: first column 1 when one is set, then the amount (GetAuctionDetails.getAuctionEmd for
-- SellerAuctionDetailsPreview, auctionItemDetailsPreview, AuctionItemDetailsUpdate).
CREATE PROCEDURE getAuctionEmd(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(IFNULL(a.EMD, 0) > 0, 1, 0) AS EmdSet, a.EMD FROM Auction a WHERE a.AuctionId = AuctionId;
END //

-- Sets a lot's bidders' deposit (GetAuctionDetails.updateEmd for AuctionItemDetailsUpdate).
CREATE PROCEDURE updateemd(IN AuctionId VARCHAR(20), IN emd DECIMAL(18,2))
BEGIN
  UPDATE Auction a SET a.EMD = emd WHERE a.AuctionId = AuctionId;
END //

-- A lot with its seller and schedule as SellerAuctionDetailsPreview edits it (GetAuctionDetails.Getaucitemdet):
-- dates as dd/mm/yyyy with 24-hour HRS, MINS and AM/PM apart; online lots (not in the temp table), or offline ones
-- when IsTemp is 'Y'.
CREATE PROCEDURE GetAucitemDet(IN aucId VARCHAR(20), IN IsTemp CHAR(1))
BEGIN
  SELECT a.AuctionId, t.Name, m.IELoginName, m.UserName, d.DesigDesc AS Desigdesc, m.Address1, m.City, m.PinZipCode,
         s.StateName, m.Phone, m.EMailAddress AS EmailAddress,
         DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS StartTime, HOUR(a.StartTime) AS HRS, MINUTE(a.StartTime) AS MINS,
         DATE_FORMAT(a.StartTime, '%p') AS STIME,
         DATE_FORMAT(a.EndTime, '%d/%m/%Y') AS EndTime, HOUR(a.EndTime) AS HRS1, MINUTE(a.EndTime) AS MINS1,
         DATE_FORMAT(a.EndTime, '%p') AS ETIME,
         a.Description, a.PreBidCutOffTime AS PreBidCutOffTime1, a.StartTime AS StartTime1, a.OverRideBid AS OverrideBid
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  LEFT JOIN Designation d ON d.DesigId = m.DesigId
  LEFT JOIN State s ON s.StateId = m.StateId
  WHERE a.AuctionId = aucId AND a.IsTemp = IFNULL(IsTemp, 'N');
END //

-- The same for an offline lot, kept in the temp table (GetAuctionDetails.Getaucitemdet with FLAG=OFF).
CREATE PROCEDURE GetAucitemDetOFF(IN aucId VARCHAR(20))
BEGIN
  CALL GetAucitemDet(aucId, 'Y');
END //

-- The id of an auction type by its name (GetAuctionDetails.getauctiontype).
CREATE PROCEDURE getauctiontypeId(IN auctypename VARCHAR(100))
BEGIN
  SELECT t.AuctionTypeId AS auctiontypeid FROM AuctionType t WHERE t.Name = auctypename;
END //

-- Reschedules a lot: type, times, cut-offs, deposit and fees (GetAuctionDetails.Updateaucitemdet for
-- SellerAuctionDetailsPreview).
CREATE PROCEDURE UpdateAucItemDet(IN aucId VARCHAR(20), IN AuctionTypeId INT, IN StartTime DATETIME, IN EndTime DATETIME,
  IN BuyerRegCutOffDate DATETIME, IN ForumCutOffDate DATETIME, IN TotalSDPayable DECIMAL(18,2), IN EMD DECIMAL(18,2),
  IN SDPaymentLastDate DATETIME, IN TransactionFee DECIMAL(18,2), IN HotDeals CHAR(1), IN OnsiteInspectionDetails VARCHAR(500),
  IN OverRideBid CHAR(1), IN PrebidcutoffTime DATETIME)
BEGIN
  UPDATE Auction a SET a.AuctionTypeId = AuctionTypeId, a.StartTime = StartTime, a.EndTime = EndTime,
    a.BuyerRegCutOffDate = BuyerRegCutOffDate, a.ForumCutOffDate = ForumCutOffDate, a.TotalSDPayable = TotalSDPayable,
    a.EMD = EMD, a.SDPaymentDate = SDPaymentLastDate, a.TransactionFee = TransactionFee, a.HotDeals = HotDeals,
    a.OnSiteInspectionDetails = OnsiteInspectionDetails, a.OverRideBid = OverRideBid, a.PreBidCutOffTime = PrebidcutoffTime
  WHERE a.AuctionId = aucId;
END //

-- Lots waiting to be posted online, with the kind of file they have (P photo, T technical report, A additional
-- information) and whether the seller signed (Expr1 Signed/Notsigned) (BLPostAuctionOnline.GetPostAuctionOnline).
CREATE PROCEDURE GetPostAuctionNoticeOnline()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.IELoginName, a.Location, a.StartTime, a.EndTime,
         CASE WHEN EXISTS (SELECT 1 FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 3) THEN 'P'
              WHEN EXISTS (SELECT 1 FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 2) THEN 'T'
              WHEN EXISTS (SELECT 1 FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 1) THEN 'A'
              ELSE '' END AS Type,
         IF(a.ContractStatus = 'Y', 'Signed', 'Notsigned') AS Expr1
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Status = 'New' AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- A lot picked to go online, with its security deposit due and received and their state
-- (BLPostAuctionOnline.GetConfirmedAuction for AuctionSellerPostOnlineConfirm).
CREATE PROCEDURE GetConfirmedAuction(IN auctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, m.IELoginName AS IeLoginName, a.Location, a.TotalSDPayable, a.SDReceived,
         IF(IFNULL(a.SDReceived, 0) >= IFNULL(a.TotalSDPayable, 0), 'Received', 'Pending') AS Expr1
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.AuctionId = auctionId;
END //

-- Posts a confirmed lot online (BLPostAuctionOnline.GetConfirmedAuctionsTrans for AuctionSellerPostOnlineConfirm).
CREATE PROCEDURE GetConfirmedAuctionsTrans(IN aucId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.Status = 'Online', a.AuctionConfirm = 'Y', a.IsTemp = 'N' WHERE a.AuctionId = aucId;
  SELECT a.AuctionId, a.Status FROM Auction a WHERE a.AuctionId = aucId;
END //

-- A lot's item details with its category, condition, payment type, seller and files
-- (AuctionItemDetailsPreview.BindAAuctionItemDetails for auctionItemDetailsPreview and the AuctionDetails pages).
CREATE PROCEDURE GetAuctionPreViewDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.Description, a.StartTime, a.EndTime, COALESCE(sc.SubCatDesc, mc.MainCatDesc) AS SubCatDesc,
         a.ItemUse, a.AdditionalInfo,
         (SELECT f.FileName FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 1
          ORDER BY f.AttachmentId DESC LIMIT 1) AS FileName,
         (SELECT f.FileName FROM AuctionAttachment f WHERE f.AuctionId = a.AuctionId AND f.UploadFileId = 2
          ORDER BY f.AttachmentId DESC LIMIT 1) AS FileNM,
         a.Photos, a.Location, a.Size, a.Weight, a.Quantity, a.UnitOfMeasurement, c.ConditionType, a.Sample,
         a.ReservePrice, a.OpeningPrice, a.BidIncrement, p.Type AS TYPE, a.TermsConditions, a.AnyOther,
         IFNULL(a.AnyOtherAmount, 0) AS AnyOtherAmount, a.SearchKeywords, m.ICName AS icname
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN SubCategory sc ON sc.SubCatId = a.SubCatId
  LEFT JOIN MainCategory mc ON mc.MainCatId = a.MainCatId
  LEFT JOIN PresentCondition c ON c.ConditionId = a.ConditionId
  LEFT JOIN PaymentType p ON p.PaymentId = a.PaymentId
  WHERE a.AuctionId = AuctionId;
END //

-- Whether a lot's prices are values or '%' (BLAuctionItemUpdate.GetPercentVal); always one row.
CREATE PROCEDURE spGetPercentVal(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IFNULL((SELECT a.ValueType FROM Auction a WHERE a.AuctionId = AuctionId), '') AS ValueType;
END //

-- Whether a lot's quantity is hidden from bidders: 1 hidden, 0 shown (BLAuctionItemUpdate.gethideqtystatus); always one row.
CREATE PROCEDURE gethideqtystatus(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(IFNULL((SELECT a.HideQty FROM Auction a WHERE a.AuctionId = AuctionId), 'N') = 'Y', 1, 0) AS HideQty;
END //

-- How many bidders a lot has (AuctionItemDetailsPreview.GetAuctionBuyersCount).
CREATE PROCEDURE GetAucBuyerCount(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS BuyerCount FROM AuctionBidder b WHERE b.AuctionId = AuctionId;
END //

-- The bidders of a lot to tell of its withdrawal (AuctionItemDetailsPreview.GetAuctionBuyersIDS).
CREATE PROCEDURE GetAucBuyerRegIds(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.EMailAddress, m.UserName AS Username, m.ICName AS ICNAME
  FROM AuctionBidder b JOIN Member m ON m.MemberId = b.BuyerRegId WHERE b.AuctionId = AuctionId;
END //

-- All bidders registered for a lot (AuctionItemDetailsPreview.GetAllRegisteredBuyersOfAuction).
CREATE PROCEDURE GetAllRegisteredBuyersOfAuction(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.IELoginName, m.ICName, m.UserName, m.EMailAddress
  FROM AuctionBidder b JOIN Member m ON m.MemberId = b.BuyerRegId WHERE b.AuctionId = AuctionId;
END //

-- The seller of a lot (AuctionItemDetailsPreview.GetAuctionSellerDetails).
CREATE PROCEDURE GetAucSellerDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.IELoginName, m.UserName, m.ICName AS ICNAME, m.EMailAddress
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd WHERE a.AuctionId = AuctionId;
END //

-- The photos of a lot, first five in upload order (AuctionPhotosPreview.GetAuctionPhotoDetails).
CREATE PROCEDURE GetAuctionPhotoDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT f.FileName AS Filename, f.Description AS description
  FROM AuctionAttachment f WHERE f.AuctionId = AuctionId AND f.UploadFileId = 3
  ORDER BY f.AttachmentId LIMIT 5;
END //

-- Deletes all photos of a lot (AuctionPhotosPreview.DeletePhotos for DeletePhoto).
CREATE PROCEDURE deleteAuctionPhotos(IN AuctionId VARCHAR(20))
BEGIN
  DELETE FROM AuctionAttachment WHERE AuctionAttachment.AuctionId = AuctionId AND AuctionAttachment.UploadFileId = 3;
END //

-- The full record of a lot (AuctionDetailsView).
CREATE PROCEDURE GetAuctionDetailsView(IN AuctionID VARCHAR(20))
BEGIN
  SELECT a.AuctionId AS AuctionID, t.Name AS AuctionType, a.StartTime, a.EndTime, a.EMD, a.TransactionFee,
         a.ReservePrice, a.OpeningPrice, a.BidIncrement, p.Type AS PaymentId, a.TermsConditions, a.BuyerRegCutOffDate,
         a.ForumCutOffDate, a.PreBidCutOffTime, a.OnSiteInspectionDetails, a.ItemName, a.Description, a.HSCode, a.UNSPSC,
         a.ItemUse, a.Manufacturer, a.ModelNumber, a.ManufactureYear, a.Warranty, a.Location, a.Size, a.Weight,
         a.Quantity, a.UnitOfMeasurement, a.Sample, a.SearchKeywords, c.ConditionType AS `Condition`, a.ClearTitle,
         a.UnclearTitleDetails, a.Valued, a.ValuationDate, a.ValuationAgency, a.TransportShipping, a.Insurance,
         a.AnyOther, a.SpecialRequirements, a.StandardPacking, a.ExportPacking
  FROM Auction a
  LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  LEFT JOIN PaymentType p ON p.PaymentId = a.PaymentId
  LEFT JOIN PresentCondition c ON c.ConditionId = a.ConditionId
  WHERE a.AuctionId = AuctionID;
END //

-- The first photo of a lot (AuctionDetailsView.GetFilePath).
CREATE PROCEDURE GetImagePath(IN AuctionID VARCHAR(20))
BEGIN
  SELECT f.FileName FROM AuctionAttachment f WHERE f.AuctionId = AuctionID AND f.UploadFileId = 3
  ORDER BY f.AttachmentId LIMIT 1;
END //

-- The documents a lot asks bidders for (BLAuctionItemUpdate.GetAuctionDocument for AuctionItemDetailsUpdate).
CREATE PROCEDURE GetAuctionDocument(IN aucId VARCHAR(20))
BEGIN
  SELECT d.DocumentId, d.Type FROM AuctionDocument d WHERE d.AuctionId = aucId ORDER BY d.DocumentId;
END //

-- The payment types (BLAuctionItemUpdate.GetPaymentType).
CREATE PROCEDURE GetPaymentType()
BEGIN
  SELECT p.PaymentId AS paymentId, p.Type FROM PaymentType p ORDER BY p.PaymentId;
END //

-- 1 when the lot is in the auction table, 0 when only in the temp table (BLAuctionItemUpdate.GetAuctionRegistered).
CREATE PROCEDURE CheckAuctionPresent(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS Present FROM Auction a WHERE a.AuctionId = AuctionId AND a.IsTemp = 'N';
END //

-- A lot as AuctionItemDetailsUpdate edits it, from the auction table or the temp table that tablename names
-- (BLAuctionItemUpdate.GetAuctionRegistered).
CREATE PROCEDURE GetRegisteredAuction(IN AuctionId VARCHAR(20), IN tablename VARCHAR(50))
BEGIN
  SELECT a.* FROM Auction a
  WHERE a.AuctionId = AuctionId AND a.IsTemp = IF(LOWER(tablename) = 'tbfaauctempauction', 'Y', 'N');
END //

-- Saves an edited lot's item fields and prices (BLAuctionItemUpdate.UpdateAuctionItem for AuctionItemDetailsUpdate);
-- photos, valuation date and partner are not edited there and stay as they are.
CREATE PROCEDURE UpdateRegisteredAuction(IN aucId VARCHAR(20), IN ItemName VARCHAR(500), IN Description TEXT,
  IN ItemUse VARCHAR(500), IN AdditionalInfo CHAR(1), IN Manufacturer VARCHAR(200), IN ModelNumber VARCHAR(100),
  IN ManufactureYear VARCHAR(20), IN Photos VARCHAR(10), IN Warranty VARCHAR(500), IN Location VARCHAR(500),
  IN Size VARCHAR(100), IN Weight VARCHAR(100), IN Quantity DECIMAL(18,3), IN UnitOfMeasurement VARCHAR(50),
  IN `Condition` INT, IN Sample CHAR(1), IN OnsiteInspection CHAR(1), IN ClearTitle CHAR(1),
  IN UnclearTitleDetails VARCHAR(500), IN Valued CHAR(1), IN ValuationAgency VARCHAR(200), IN ValuationPartner VARCHAR(10),
  IN ReservePrice DECIMAL(18,2), IN OpeningPrice DECIMAL(18,2), IN BidIncrement DECIMAL(18,2), IN Payment INT,
  IN TermsConditions TEXT, IN SearchKeywords VARCHAR(500), IN HSCode VARCHAR(50), IN UNSPSC VARCHAR(50),
  IN TransportShipping VARCHAR(500), IN Insurance VARCHAR(500), IN SpecialRequirements TEXT, IN StandardPacking VARCHAR(500),
  IN ExportPacking VARCHAR(500), IN AnyOther VARCHAR(500), IN AnyOtherAmount DECIMAL(18,2), IN OnSiteDetails VARCHAR(500))
BEGIN
  UPDATE Auction a SET a.ItemName = ItemName, a.Description = Description, a.ItemUse = ItemUse,
    a.AdditionalInfo = AdditionalInfo, a.Manufacturer = Manufacturer, a.ModelNumber = ModelNumber,
    a.ManufactureYear = ManufactureYear, a.Warranty = Warranty, a.Location = Location, a.Size = Size, a.Weight = Weight,
    a.Quantity = Quantity, a.UnitOfMeasurement = UnitOfMeasurement, a.ConditionId = `Condition`, a.Sample = Sample,
    a.OnsiteInspection = OnsiteInspection, a.ClearTitle = ClearTitle, a.UnclearTitleDetails = UnclearTitleDetails,
    a.Valued = Valued, a.ValuationAgency = ValuationAgency, a.ReservePrice = ReservePrice, a.OpeningPrice = OpeningPrice,
    a.BidIncrement = BidIncrement, a.PaymentId = Payment, a.TermsConditions = TermsConditions,
    a.SearchKeywords = SearchKeywords, a.HSCode = HSCode, a.UNSPSC = UNSPSC, a.TransportShipping = TransportShipping,
    a.Insurance = Insurance, a.SpecialRequirements = SpecialRequirements, a.StandardPacking = StandardPacking,
    a.ExportPacking = ExportPacking, a.AnyOther = AnyOther, a.AnyOtherAmount = AnyOtherAmount,
    a.OnSiteInspectionDetails = OnSiteDetails
  WHERE a.AuctionId = aucId;
END //

DELIMITER ;
