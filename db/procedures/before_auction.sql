-- Procedures of the bidder's pages before the auction: currency and catalogue acceptance, the RFQ entry to the prebid
-- screens, prebids (single, per lot with remark, Excel sheet, line-item grids, cost break-up), the bidder's registered
-- auctions, profile, common messages and forum. The prebid window of a lot runs from its posting online
-- (Status 'Online') to its PreBidCutOffTime (the auction's StartTime when none is set); the lot runs StartTime..EndTime.
-- Prebids are stored in PreBid (one row a bid, the newest counts) and MultilinePrebid (a bidder's line-item rows).
DELIMITER //

-- ===== RFQ entry, currency and catalogue =====

-- The bidder accepts his bidding currency for the RFQ: 'Success' when he is enabled for one of its lots, else
-- 'Not Enabled' (GetAuctionDetails.insUpdateCurrency: CurrencyAcceptance).
CREATE PROCEDURE insUpdateCurrency(IN Memberid INT, IN Rfqid VARCHAR(20), IN CurrencyId INT)
BEGIN
  IF EXISTS (SELECT 1 FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId
             WHERE a.RfqId = TRIM(Rfqid) AND b.BuyerRegId = Memberid AND b.Enabled = 'Y') THEN
    INSERT INTO RfqBidder (RfqId, MemberId, CurrencyId) VALUES (TRIM(Rfqid), Memberid, CurrencyId)
    ON DUPLICATE KEY UPDATE CurrencyId = VALUES(CurrencyId);
    SELECT 'Success' AS Result;
  ELSE
    SELECT 'Not Enabled' AS Result;
  END IF;
END //

-- The bidder accepts the RFQ's catalogue (GetAuctionDetails.InsertCatalogueStatus: Catalogue_View).
CREATE PROCEDURE insertcatalogueacceptance(IN rfqid VARCHAR(20), IN memberid INT, IN cataloguename VARCHAR(500))
BEGIN
  INSERT INTO RfqBidder (RfqId, MemberId, cataloguename, CatalogueAcceptedOn) VALUES (TRIM(rfqid), memberid, cataloguename, NOW())
  ON DUPLICATE KEY UPDATE cataloguename = VALUES(cataloguename), CatalogueAcceptedOn = NOW();
END //

-- ===== Time checks =====

-- '1' while no lot of the RFQ is posted online (its prebid has not started), else '0' (ViewRegisterAuctions.
-- ValidatestarttimeNew: ExcelUploadWithPrebid).
CREATE PROCEDURE validatestarttimeNew(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Status = 'Online' AND a.Deleted = 'N'),
            '0', '1') AS NotStarted;
END //

-- '1' once the RFQ's prebid time is over (its first prebid cut-off has passed), else '0' (ViewRegisterAuctions.
-- validateendtimeNew: ExcelUploadWithPrebid).
CREATE PROCEDURE validateendtimeNew(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(IFNULL(MIN(COALESCE(a.PreBidCutOffTime, a.StartTime)) <= NOW(), 0), '1', '0') AS PrebidOver
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- '1' while the RFQ's prebid window is open, else '0' (ViewRegisterAuctions.ValidatetimeforprebidNew:
-- ExcelUploadWithPrebid).
CREATE PROCEDURE validatestarttimeforprebidNew(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(IFNULL(MIN(COALESCE(a.PreBidCutOffTime, a.StartTime)) > NOW(), 0)
            AND MAX(a.Status = 'Online'), '1', '0') AS PrebidOpen
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- 'Y' when the RFQ asks bidders for a remark with their prebids (AuctionupdateStatus.getremarkstatusofcolumn:
-- ExcelUploadWithPrebid, MultilineAuctionprebid).
CREATE PROCEDURE checkremarkonoff(IN rfqid VARCHAR(20))
BEGIN
  SELECT r.RemarkOnOff FROM RFQ r WHERE r.RfqId = TRIM(rfqid);
END //

-- ===== Prebids =====

-- The RFQ (GetAuctionDetails.GetRFQDescription: ExcelUploadWithPrebid).
CREATE PROCEDURE getrfqdetailbyrfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT r.RfqId, r.rfqdescription FROM RFQ r WHERE r.RfqId = TRIM(rfqid);
END //

-- The bidder's enabled lots of the RFQ with his latest prebid (0 when none) and remark (ViewRegisterAuctions.
-- getsellerdataexcel: ExcelUploadWithPrebid; Excise and VAT are its columns 22 and 23, -1 as applicable, -2 not).
CREATE PROCEDURE getsellerdataexcel(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY a.LotNo, a.AuctionId) AS SrNo, a.AuctionId AS auctionid, a.ItemName AS itemname,
         a.Description AS description, a.LotNo AS lotno, a.Quantity, a.UnitOfMeasurement AS UOM,
         a.OpeningPrice AS openingprice, a.BidIncrement AS bidincrement, 0 AS itemrank,
         a.StartTime AS starttime, a.EndTime AS endtime,
         IFNULL(p.PrebidAmount, 0) AS prebidamount, CAST(IFNULL(p.PrebidAmount, 0) * IFNULL(a.Quantity, 0) AS DECIMAL(18,2)) AS total,
         IFNULL(p.Remark, '') AS remark, a.AccountCd AS sellerid, m.ICName AS sellername,
         g.GST, g.CGST, g.SGST, g.IGST, a.Location AS location,
         CAST(a.Excise AS CHAR) AS Excise, CAST(a.VAT AS CHAR) AS VAT
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  LEFT JOIN Member m ON m.MemberId = a.AccountCd LEFT JOIN AuctionGst g ON g.AuctionId = a.AuctionId
  LEFT JOIN PreBid p ON p.PreBidId = (SELECT MAX(x.PreBidId) FROM PreBid x WHERE x.AuctionId = a.AuctionId AND x.BuyerRegId = memberid)
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N'
  ORDER BY a.LotNo, a.AuctionId;
END //

-- Stores the bidder's prebid on a lot with his remark (GetAuctionBiddingDetails.insertBuyerPreBidValuesformultiwithremark:
-- ExcelUploadWithPrebid, MultilineAuctionprebid); '1'.
CREATE PROCEDURE prebidwithremark(IN auctionid VARCHAR(20), IN prebid DECIMAL(18,2), IN memberid INT,
                                  IN IPAddress VARCHAR(50), IN remark VARCHAR(1000))
BEGIN
  INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Type, Remark, IPAddress)
  VALUES (TRIM(auctionid), memberid, prebid, 'Multi', remark, IPAddress);
  SELECT '1' AS Result;
END //

-- Seconds until the RFQ's prebid cut-off; negative once its prebid stage is over (ViewRegisterAuctions.
-- CheckPrebidTimemultiline: MultilineAuctionprebid, multillineauctionprebidorig).
CREATE PROCEDURE CheckPrebidTimemultiline(IN rfqid VARCHAR(20))
BEGIN
  SELECT IFNULL(TIMESTAMPDIFF(SECOND, NOW(), MIN(COALESCE(a.PreBidCutOffTime, a.StartTime))), -1) AS SecondsLeft
  FROM Auction a WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N';
END //

-- '1' once the lot's prebid cut-off has passed, else '0' (ViewRegisterAuctions.Validatetimeforprebid: the per-lot
-- prebid screens).
CREATE PROCEDURE validatestarttimeforprebid(IN AuctionId VARCHAR(20))
BEGIN
  SELECT IF(IFNULL(MAX(COALESCE(a.PreBidCutOffTime, a.StartTime)) <= NOW(), 1), '1', '0') AS PrebidOver
  FROM Auction a WHERE a.AuctionId = TRIM(AuctionId);
END //

-- The bidder's enabled lots of a multiline RFQ with his latest prebid (0 when none), its value (prebid x quantity,
-- Totalprice) and remark (ViewRegisterAuctions.GetSellerDetailsmultbidmultilineprebid: MultilineAuctionprebid;
-- Excise and VAT are its columns 22 and 23).
CREATE PROCEDURE GetSellerDetailsmultbidramultilineprebid(IN memberid INT, IN rfqid VARCHAR(20))
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY a.LotNo, a.AuctionId) AS SrNo, a.AuctionId AS auctionid, a.ItemName AS itemname,
         a.Description AS description, a.Quantity, a.UnitOfMeasurement AS UOM, a.OpeningPrice AS openingprice,
         a.BidIncrement AS bidincrement, a.Location AS location, IF(p.PreBidId IS NULL, 'Open', 'Prebid given') AS lotstatus,
         IFNULL(p.PrebidAmount, 0) AS prebidamount, CAST(IFNULL(p.PrebidAmount, 0) * IFNULL(a.Quantity, 0) AS DECIMAL(18,2)) AS Totalprice,
         IFNULL(p.Remark, '') AS remark, m.ICName AS sellername, a.AccountCd AS sellerid, a.LotNo AS lotno,
         a.StartTime AS starttime, a.EndTime AS endtime, g.GST, g.CGST, g.SGST, g.IGST,
         CAST(a.Excise AS CHAR) AS Excise, CAST(a.VAT AS CHAR) AS VAT
  FROM Auction a JOIN AuctionBidder b ON b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid AND b.Enabled = 'Y'
  LEFT JOIN Member m ON m.MemberId = a.AccountCd LEFT JOIN AuctionGst g ON g.AuctionId = a.AuctionId
  LEFT JOIN PreBid p ON p.PreBidId = (SELECT MAX(x.PreBidId) FROM PreBid x WHERE x.AuctionId = a.AuctionId AND x.BuyerRegId = memberid)
  WHERE a.RfqId = TRIM(rfqid) AND a.Deleted = 'N'
  ORDER BY a.LotNo, a.AuctionId;
END //

-- Stores the bidder's prebid on a lot: '1', or '0' when the lot has a prebid of this amount already
-- (ViewRegisterAuctions.InsertSinglePrebid: SubmitSinglePrebid; GetAuctionBiddingDetails.
-- insertBuyerPreBidValuesformulti: multillineauctionprebidorig).
CREATE PROCEDURE insertsingleprebid(IN auctionid VARCHAR(20), IN prebid DECIMAL(18,2), IN memberid INT, IN IPAddress VARCHAR(50))
BEGIN
  IF EXISTS (SELECT 1 FROM PreBid p WHERE p.AuctionId = TRIM(auctionid) AND p.PrebidAmount = prebid) THEN
    SELECT '0' AS Result;
  ELSE
    INSERT INTO PreBid (AuctionId, BuyerRegId, PrebidAmount, Type, IPAddress) VALUES (TRIM(auctionid), memberid, prebid, 'Single', IPAddress);
    SELECT '1' AS Result;
  END IF;
END //

-- The lot with its event for the prebid form (ViewRegisterAuctions.getauctiondetailsforprebid: SubmitSinglePrebid).
CREATE PROCEDURE getauctiondetailsforprebid(IN auctionid VARCHAR(20))
BEGIN
  SELECT a.EventId AS EventID, e.EventDescription, a.AuctionId, a.Description, t.Name AS Auctiontype, a.BidIncrement,
         DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS Auctiondate, DATE_FORMAT(a.StartTime, '%H:%i') AS AuctionTime,
         IFNULL(a.Duration, TIMESTAMPDIFF(MINUTE, a.StartTime, a.EndTime)) AS AuctionDuration, a.OpeningPrice
  FROM Auction a LEFT JOIN Event e ON e.EventId = a.EventId LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  WHERE a.AuctionId = TRIM(auctionid);
END //

-- The bidder's latest prebid on the lot (ViewRegisterAuctions.getauctionSinglePrebid: SubmitSinglePrebid).
CREATE PROCEDURE getauctionSinglePrebid(IN auctionid VARCHAR(20), IN memberid INT)
BEGIN
  SELECT p.PrebidAmount FROM PreBid p WHERE p.AuctionId = TRIM(auctionid) AND p.BuyerRegId = memberid
  ORDER BY p.PreBidId DESC LIMIT 1;
END //

-- ===== Line-item (multiline) prebid sheets: the PrebidField columns of a sheet (AucId, here the RFQ or lot id the
-- page is given), their PrebidRow lines, and the bidder's filled copies in MultilinePrebid =====

-- The bidder's registration on the sheet's lot (or a lot of the sheet's RFQ): his BuyerAuctionId, 0 when none
-- (ViewRegisterAuctions.GetbuyerAuctionid: MultilinePrebid).
CREATE PROCEDURE GetbuyerAuctionid(IN AuctionId VARCHAR(20), IN bidderid INT)
BEGIN
  SELECT IFNULL(MIN(b.BuyerAuctionId), 0) AS BuyerAuctionId FROM AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
  WHERE b.BuyerRegId = bidderid AND (a.AuctionId = TRIM(AuctionId) OR a.RfqId = TRIM(AuctionId));
END //

-- The bidder's registration on the RFQ's first lot he is registered for: BuyerAuctionId and that lot
-- (ViewRegisterAuctions.GetbuyerAuctionidbyrfqid: costbreakup keeps the lot for Finalecostbreakup).
CREATE PROCEDURE GetbuyerAuctionidbyrfqid(IN rfqid VARCHAR(20), IN bidderid INT)
BEGIN
  SELECT b.BuyerAuctionId, b.AuctionId FROM AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
  WHERE b.BuyerRegId = bidderid AND a.RfqId = TRIM(rfqid) ORDER BY a.LotNo, a.AuctionId LIMIT 1;
END //

-- The sheet's lines, one column a sheet column under its header, in sheet order (ViewRegisterAuctions.
-- GetMultilinePrebiddata: MultilinePrebid, MultilinePrebidold, PrebidMultilineSubmit; GetMultilinePrebiddatarfq:
-- costbreakup). The columns are the sheet's own, so the statement is built from PrebidField.
CREATE PROCEDURE sp_multilineprebiddata(IN rfqid VARCHAR(20))
BEGIN
  SELECT GROUP_CONCAT(CONCAT('r.', f.Fld, ' AS `', REPLACE(f.Header, '`', ''), '`')
                      ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
  SET @sql = CONCAT('SELECT ', IFNULL(@cols, 'r.Sno'), ' FROM PrebidRow r WHERE r.AucId = ? ORDER BY r.Sno');
  SET @aucid = TRIM(rfqid);
  PREPARE st FROM @sql; EXECUTE st USING @aucid; DEALLOCATE PREPARE st;
END //

-- The bidder's filled lines of the sheet, as sp_multilineprebiddata gives them (ViewRegisterAuctions.
-- GetMultilinePrebiddata1: MultilinePrebid, costbreakup).
CREATE PROCEDURE sp_multilinepostbiddata(IN Buyerauctionid INT, IN rfqid VARCHAR(20), IN bidderid INT)
BEGIN
  CALL GetAuctionpBiiderprebiddetails(rfqid, Buyerauctionid, bidderid);
END //

-- One row: whether each sheet column is editable by bidders (1) or not (0), in sheet order (ViewRegisterAuctions.
-- GetMultilinePrebiddataEditable: the line-item prebid grids read it by column index).
CREATE PROCEDURE sp_multilineprebiddataedit(IN rfqid VARCHAR(20))
BEGIN
  SELECT GROUP_CONCAT(CONCAT(f.Editable, ' AS ', f.Fld) ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
  SET @sql = CONCAT('SELECT ', IFNULL(@cols, '0 AS FLD1'));
  PREPARE st FROM @sql; EXECUTE st; DEALLOCATE PREPARE st;
END //

-- One row: each sheet column's formula ('' when none), in sheet order (ViewRegisterAuctions.
-- GetMultilinePrebiddataFormula: the line-item prebid grids).
CREATE PROCEDURE sp_multilineprebiddataFormula(IN rfqid VARCHAR(20))
BEGIN
  SELECT GROUP_CONCAT(CONCAT(QUOTE(IFNULL(f.Formula, '')), ' AS ', f.Fld) ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
  SET @sql = CONCAT('SELECT ', IFNULL(@cols, ''''' AS FLD1'));
  PREPARE st FROM @sql; EXECUTE st; DEALLOCATE PREPARE st;
END //

-- The sheet's total, rate and quantity columns: total header and its column index, rate header, number of columns,
-- quantity header and its column index (ViewRegisterAuctions.Gettotalfield: the line-item prebid grids).
CREATE PROCEDURE sp_gettotalfield(IN rfqid VARCHAR(20))
BEGIN
  SELECT t.Header AS totalfield,
         (SELECT COUNT(*) FROM PrebidField x WHERE x.AucId = s.AucId AND CAST(SUBSTRING(x.Fld, 4) AS UNSIGNED) < CAST(SUBSTRING(s.Totalfield, 4) AS UNSIGNED)) AS totalindex,
         r.Header AS ratefield, IFNULL(s.Totalnofields, (SELECT COUNT(*) FROM PrebidField c WHERE c.AucId = s.AucId)) AS totalnofields,
         q.Header AS quantityfield,
         (SELECT COUNT(*) FROM PrebidField x WHERE x.AucId = s.AucId AND CAST(SUBSTRING(x.Fld, 4) AS UNSIGNED) < CAST(SUBSTRING(s.Quantityfield, 4) AS UNSIGNED)) AS quantityindex
  FROM PrebidSheet s
  LEFT JOIN PrebidField t ON t.AucId = s.AucId AND t.Fld = s.Totalfield
  LEFT JOIN PrebidField r ON r.AucId = s.AucId AND r.Fld = s.Ratefield
  LEFT JOIN PrebidField q ON q.AucId = s.AucId AND q.Fld = s.Quantityfield
  WHERE s.AucId = TRIM(rfqid);
END //

-- The number of the sheet's columns (ViewRegisterAuctions.Getcountofallfield: the line-item prebid grids).
CREATE PROCEDURE sp_multilineprebiddatacount(IN rfqid VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS Cnt FROM PrebidField f WHERE f.AucId = TRIM(rfqid);
END //

-- Whether the bidder has submitted the sheet (1 when his lines are stored with their grand total, or, for a cost
-- break-up, with his landed cost; else 0) and that grand total (0 when none) (ViewRegisterAuctions.chkprebidinsert:
-- MultilinePrebid, costbreakup; a submitted sheet is replaced line by line, sp_deletemultilineprebid taking the old
-- one away before the first new line).
CREATE PROCEDURE sp_checkprebidinsert(IN Buyerauctionid INT, IN AuctionId VARCHAR(20), IN bidderid INT)
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM MultilinePrebid p WHERE p.AuctionId = TRIM(AuctionId) AND p.bidderid = bidderid AND p.PostBid = 'N')
            AND (EXISTS (SELECT 1 FROM AuctionBidder b WHERE b.BuyerAuctionId = Buyerauctionid AND b.GrandTotal IS NOT NULL)
                 OR EXISTS (SELECT 1 FROM CostBreakup c WHERE c.AuctionId = TRIM(AuctionId) AND c.SupplierId = bidderid)), 1, 0) AS Submitted,
         IFNULL((SELECT b.GrandTotal FROM AuctionBidder b WHERE b.BuyerAuctionId = Buyerauctionid), 0) AS GrandTotal;
END //

-- Takes away the bidder's submitted sheet: his lines and its grand total (ViewRegisterAuctions.deletemultilineprebid:
-- MultilinePrebid, costbreakup).
CREATE PROCEDURE sp_deletemultilineprebid(IN Buyerauctionid INT, IN AuctionId VARCHAR(20), IN bidderid INT)
BEGIN
  DELETE FROM MultilinePrebid WHERE MultilinePrebid.AuctionId = TRIM(AuctionId) AND MultilinePrebid.bidderid = bidderid
    AND MultilinePrebid.PostBid = 'N';
  UPDATE AuctionBidder b SET b.GrandTotal = NULL WHERE b.BuyerAuctionId = Buyerauctionid;
END //

-- Stores one filled line; Values is the page's ready list: bidder, BuyerAuctionId, sheet id, the 50 cells and the
-- post-bid flag (ViewRegisterAuctions.insertMultiPrebidData: MultilinePrebid, costbreakup).
CREATE PROCEDURE insertMultiPrebidData(IN `Values` TEXT)
BEGIN
  SET @sql = CONCAT('INSERT INTO MultilinePrebid (bidderid, Buyerauctionid, AuctionId, fld1, fld2, fld3, fld4, fld5, fld6, fld7, fld8, fld9, fld10, ',
    'fld11, fld12, fld13, fld14, fld15, fld16, fld17, fld18, fld19, fld20, fld21, fld22, fld23, fld24, fld25, fld26, fld27, fld28, fld29, fld30, ',
    'fld31, fld32, fld33, fld34, fld35, fld36, fld37, fld38, fld39, fld40, fld41, fld42, fld43, fld44, fld45, fld46, fld47, fld48, fld49, fld50, PostBid) VALUES (',
    `Values`, ')');
  PREPARE st FROM @sql; EXECUTE st; DEALLOCATE PREPARE st;
END //

-- Records the grand total of the bidder's filled sheet on his registration: 1 when stored, 2 when another bidder
-- gave the same grand total for the sheet (the caller then removes his lines), 0 when he has filled no line
-- (ViewRegisterAuctions.checkprebidinsert: MultilinePrebid, costbreakup).
CREATE PROCEDURE checkinsertMultiPrebidData(IN grandtotal VARCHAR(50), IN Buyerauctionid INT, IN AuctionId VARCHAR(20),
                                            IN bidderid INT, IN IPAddress VARCHAR(50))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM MultilinePrebid p WHERE p.AuctionId = TRIM(AuctionId) AND p.bidderid = bidderid AND p.PostBid = 'N') THEN
    SELECT 0 AS Result;
  ELSEIF EXISTS (SELECT 1 FROM AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
                 WHERE (a.AuctionId = TRIM(AuctionId) OR a.RfqId = TRIM(AuctionId)) AND b.BuyerRegId <> bidderid
                   AND b.GrandTotal = CAST(grandtotal AS DECIMAL(18,2))) THEN
    SELECT 2 AS Result;
  ELSE
    UPDATE AuctionBidder b SET b.GrandTotal = CAST(grandtotal AS DECIMAL(18,2)), b.IPAddress = IPAddress
    WHERE b.BuyerAuctionId = Buyerauctionid;
    SELECT 1 AS Result;
  END IF;
END //

-- The sheet's lines with their line number as ID and the sheet's columns under their headers
-- (PrebidForAuction.GetColumnCount: SubmitmultilinePrebid, which drops the ID column).
CREATE PROCEDURE SP_GetRfqdetailsforPrebid(IN RFQID VARCHAR(20))
BEGIN
  SELECT GROUP_CONCAT(CONCAT('r.', f.Fld, ' AS `', REPLACE(f.Header, '`', ''), '`')
                      ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED) SEPARATOR ', ')
  INTO @cols FROM PrebidField f WHERE f.AucId = TRIM(RFQID);
  SET @sql = CONCAT('SELECT r.Sno AS ID', IFNULL(CONCAT(', ', @cols), ''), ' FROM PrebidRow r WHERE r.AucId = ? ORDER BY r.Sno');
  SET @aucid = TRIM(RFQID);
  PREPARE st FROM @sql; EXECUTE st USING @aucid; DEALLOCATE PREPARE st;
END //

-- The sheet's definition in three tables: its columns (field, header), one row of their editable flags and one row of
-- their formulas, in sheet order (PrebidForAuction.GetRfqdetailsforPrebidEdit: SubmitmultilinePrebid,
-- PrebidMultilineSubmit).
CREATE PROCEDURE SP_GetRfqdetailsforPrebidEdit(IN RFQID VARCHAR(20))
BEGIN
  SELECT f.Fld, f.Header FROM PrebidField f WHERE f.AucId = TRIM(RFQID) ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED);
  CALL sp_multilineprebiddataedit(RFQID);
  CALL sp_multilineprebiddataFormula(RFQID);
END //

-- ===== Cost break-up =====

-- The bidder's landed-cost break-up for the lot (UserLoginn.getstatus: Finalecostbreakup).
CREATE PROCEDURE Getcbwithauc(IN auctionid VARCHAR(20), IN supplierid INT)
BEGIN
  SELECT c.Basic AS basic, c.Freight AS freight, c.AnyOtherCost AS anyothercost, c.GSTAmount, c.TotalLanded AS totallanded,
         c.LandedNet AS landednet
  FROM CostBreakup c WHERE c.AuctionId = TRIM(auctionid) AND c.SupplierId = supplierid;
END //

-- The description of the lot's RFQ (UserLoginn.getdescpauc: Finalecostbreakup).
CREATE PROCEDURE GetAuctdesp(IN AuctionId VARCHAR(20))
BEGIN
  SELECT r.rfqdescription FROM Auction a JOIN RFQ r ON r.RfqId = a.RfqId WHERE a.AuctionId = TRIM(AuctionId);
END //

-- Stores the bidder's landed-cost break-up for the lot, replacing an earlier one (UserLoginn.inserttotalcb:
-- Finalecostbreakup).
CREATE PROCEDURE detailcostbreaup(IN auctionid VARCHAR(20), IN supplierid INT, IN basic DECIMAL(18,2), IN freight DECIMAL(18,2),
  IN anyothercost DECIMAL(18,2), IN gstamount DECIMAL(18,2), IN totallanded DECIMAL(18,2), IN landednet DECIMAL(18,2))
BEGIN
  REPLACE INTO CostBreakup (AuctionId, SupplierId, Basic, Freight, GSTAmount, AnyOtherCost, TotalLanded, LandedNet)
  VALUES (TRIM(auctionid), supplierid, basic, freight, gstamount, anyothercost, totallanded, landednet);
END //

-- ===== Registered auctions, profile =====

-- The auctions the bidder is registered for, newest first (GetRegisteredAuctions.getActionData: ViewRegisteredAuctions).
CREATE PROCEDURE GetRegiteredAuctionDetails(IN memberid INT, IN PurchasingGroupId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.RfqId, a.ItemName, a.Quantity, a.UnitOfMeasurement AS UOM, a.StartTime, a.EndTime, a.Status,
         IF(b.Enabled = 'Y', 'Enabled', 'Disabled') AS BidderStatus
  FROM AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
  WHERE b.BuyerRegId = memberid AND a.Deleted = 'N'
    AND (IFNULL(PurchasingGroupId, '') = '' OR a.PurchasingGroupId = PurchasingGroupId)
  ORDER BY a.StartTime DESC, a.AuctionId;
END //

-- A bidder's profile (BuyerProfile.retriveBidderProfile: EditProfile, ViewProfile).
CREATE PROCEDURE GetBidderProfile(IN memberid INT)
BEGIN
  SELECT m.ICStatus AS icstatus, m.IELoginName AS IEloginname, m.ICName AS ICname, m.GCSName AS GCSname,
         m.EMailAddress AS EmailAddress, m.Address1, m.Address2, m.City, m.PinZipCode AS PinZipcode,
         IFNULL(m.CountryId, 0) AS CountryId, IFNULL(m.StateId, 0) AS StateId, c.CountryName AS countryname,
         s.StateName AS statename, m.Phone AS phone, m.Fax, m.Mobile, m.UserName, IFNULL(m.DesigId, 0) AS desigId,
         d.DesigDesc, m.UserDepartment, m.PanNo, m.GSTNo
  FROM Member m LEFT JOIN Country c ON c.CountryId = m.CountryId LEFT JOIN State s ON s.StateId = m.StateId
  LEFT JOIN Designation d ON d.DesigId = m.DesigId
  WHERE m.MemberId = memberid;
END //

-- A seller's profile with his company details (BuyerProfile.retriveBuyerProfile: SupplierProfile).
CREATE PROCEDURE GetBuyerProfile(IN memberid INT)
BEGIN
  SELECT m.ICName AS ICname, m.GCSName AS GCSname, m.EMailAddress AS EmailAddress, m.Address1, m.Address2, m.City,
         m.PinZipCode AS PinZipcode, c.CountryName AS countryname, s.StateName AS statename, m.Phone AS phone, m.Fax,
         m.Mobile, m.MPRange, t.Name AS AnnualTurnoverid, cu.Currency AS currency, e.EmpRange AS emprange,
         m.CompanyProfile, m.MajorCustomers, m.MajorAwards, m.Bankers, d.DesigDesc, m.UserDepartment, m.PanNo AS Pan,
         m.GSTNo AS GST
  FROM Member m LEFT JOIN Country c ON c.CountryId = m.CountryId LEFT JOIN State s ON s.StateId = m.StateId
  LEFT JOIN Designation d ON d.DesigId = m.DesigId LEFT JOIN AnnualTurnOver t ON t.AnnualTurnoverCd = m.AnnualTurnoverId
  LEFT JOIN Currency cu ON cu.CurrencyId = m.CurrencyId LEFT JOIN NoOfEmployee e ON e.NoofEmpId = m.NoOfEmpId
  WHERE m.MemberId = memberid;
END //

-- Saves a bidder's profile as his edit page sends it; ids given as '' or 0 are stored as none (BuyerProfile.
-- updateBidderProfile: EditProfile). The company name is not sent and stays.
CREATE PROCEDURE UpdateBidderProfile(IN MemberId INT, IN GcsName VARCHAR(200), IN EmailAddress VARCHAR(200),
  IN Address1 VARCHAR(500), IN Address2 VARCHAR(500), IN StateId VARCHAR(20), IN Phone VARCHAR(50), IN CountryId VARCHAR(20),
  IN City VARCHAR(100), IN PinZipcode VARCHAR(20), IN Fax VARCHAR(50), IN Mobile VARCHAR(50), IN MpRange VARCHAR(100),
  IN AnnualTurnoverId VARCHAR(20), IN CurrencyId VARCHAR(20), IN NoOfEmpId VARCHAR(20), IN CompanyProfile TEXT,
  IN MajorCustomers TEXT, IN MajorAwards TEXT, IN Bankers VARCHAR(500), IN UserName VARCHAR(200), IN DesigId VARCHAR(20),
  IN UserDepartment VARCHAR(200), IN DunsNo VARCHAR(100), IN Dbirs VARCHAR(100), IN Iso VARCHAR(100),
  IN OthCertName1 VARCHAR(200), IN OthCertValue1 VARCHAR(200), IN OthCertName2 VARCHAR(200), IN OthCertValue2 VARCHAR(200),
  IN OthCertName3 VARCHAR(200), IN OthCertValue3 VARCHAR(200), IN Pan VARCHAR(50), IN Gst VARCHAR(50))
BEGIN
  UPDATE Member m SET m.GCSName = GcsName, m.EMailAddress = EmailAddress, m.Address1 = Address1, m.Address2 = Address2,
    m.StateId = NULLIF(NULLIF(StateId, ''), '0'), m.Phone = Phone, m.CountryId = NULLIF(NULLIF(CountryId, ''), '0'),
    m.City = City, m.PinZipCode = PinZipcode, m.Fax = Fax, m.Mobile = Mobile, m.MPRange = MpRange,
    m.AnnualTurnoverId = NULLIF(NULLIF(AnnualTurnoverId, ''), '0'), m.CurrencyId = NULLIF(NULLIF(CurrencyId, ''), '0'),
    m.NoOfEmpId = NULLIF(NULLIF(NoOfEmpId, ''), '0'), m.CompanyProfile = CompanyProfile, m.MajorCustomers = MajorCustomers,
    m.MajorAwards = MajorAwards, m.Bankers = Bankers, m.UserName = UserName, m.DesigId = NULLIF(NULLIF(DesigId, ''), '0'),
    m.UserDepartment = UserDepartment, m.DUNSNo = DunsNo, m.DBIRS = Dbirs, m.ISO = Iso, m.OthCertName1 = OthCertName1,
    m.OthCertValue1 = OthCertValue1, m.OthCertName2 = OthCertName2, m.OthCertValue2 = OthCertValue2,
    m.OthCertName3 = OthCertName3, m.OthCertValue3 = OthCertValue3, m.PanNo = Pan, m.GSTNo = Gst
  WHERE m.MemberId = MemberId;
END //

-- Saves a seller's profile, as UpdateBidderProfile (BuyerProfile.updateBuyerProfile: ViewProfile's save).
CREATE PROCEDURE UpdateBuyerProfile(IN MemberId INT, IN GcsName VARCHAR(200), IN EmailAddress VARCHAR(200),
  IN Address1 VARCHAR(500), IN Address2 VARCHAR(500), IN StateId VARCHAR(20), IN Phone VARCHAR(50), IN CountryId VARCHAR(20),
  IN City VARCHAR(100), IN PinZipcode VARCHAR(20), IN Fax VARCHAR(50), IN Mobile VARCHAR(50), IN MpRange VARCHAR(100),
  IN AnnualTurnoverId VARCHAR(20), IN CurrencyId VARCHAR(20), IN NoOfEmpId VARCHAR(20), IN CompanyProfile TEXT,
  IN MajorCustomers TEXT, IN MajorAwards TEXT, IN Bankers VARCHAR(500), IN UserName VARCHAR(200), IN DesigId VARCHAR(20),
  IN UserDepartment VARCHAR(200), IN DunsNo VARCHAR(100), IN Dbirs VARCHAR(100), IN Iso VARCHAR(100),
  IN OthCertName1 VARCHAR(200), IN OthCertValue1 VARCHAR(200), IN OthCertName2 VARCHAR(200), IN OthCertValue2 VARCHAR(200),
  IN OthCertName3 VARCHAR(200), IN OthCertValue3 VARCHAR(200), IN Pan VARCHAR(50), IN Gst VARCHAR(50))
BEGIN
  CALL UpdateBidderProfile(MemberId, GcsName, EmailAddress, Address1, Address2, StateId, Phone, CountryId, City, PinZipcode,
    Fax, Mobile, MpRange, AnnualTurnoverId, CurrencyId, NoOfEmpId, CompanyProfile, MajorCustomers, MajorAwards, Bankers,
    UserName, DesigId, UserDepartment, DunsNo, Dbirs, Iso, OthCertName1, OthCertValue1, OthCertName2, OthCertValue2,
    OthCertName3, OthCertValue3, Pan, Gst);
END //

-- Another member holding the value: ChkFlag 1 mobile, 2 e-mail, 3 PAN, 4 GST, 5 address line 1, 6 address line 2; a row
-- means taken (RegisterMember.UniqueUpdateflds: EditProfile).
CREATE PROCEDURE getChkUniqueUpdateflds(IN MemberId INT, IN ChkFlag INT, IN ChkFld VARCHAR(500))
BEGIN
  SELECT m.MemberId FROM Member m
  WHERE m.MemberId <> MemberId AND TRIM(ChkFld) <> ''
    AND CASE ChkFlag WHEN 1 THEN m.Mobile WHEN 2 THEN m.EMailAddress WHEN 3 THEN m.PanNo WHEN 4 THEN m.GSTNo
                     WHEN 5 THEN m.Address1 WHEN 6 THEN m.Address2 END = TRIM(ChkFld)
  LIMIT 1;
END //

-- ===== Messages and forum =====

-- The common messages (no sender) and the messages of the sellers whose auctions the bidder is registered for (for
-- all their bidders, or for one of his auctions), newest first (AuctionViewOnlinePreview.GetCommonMessages: CommonMessage).
CREATE PROCEDURE spGetMsgForBuyer(IN BuyerID INT)
BEGIN
  SELECT cm.MessageId, cm.Message, cm.MsgTime, cm.AuctionId
  FROM CommonMessage cm
  WHERE IFNULL(cm.MessageSender, 0) = 0
     OR EXISTS (SELECT 1 FROM AuctionBidder b JOIN Auction a ON a.AuctionId = b.AuctionId
                WHERE b.BuyerRegId = BuyerID AND a.AccountCd = cm.MessageSender
                  AND (cm.AuctionId IS NULL OR cm.AuctionId = a.AuctionId))
  ORDER BY cm.MsgTime DESC, cm.MessageId DESC;
END //

-- The auction a forum question is about (BuyerAuctionForum.getBuyerForumDetails: AuctionBuyerForum).
CREATE PROCEDURE GetBuyerForumDetails(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.StartTime, a.EndTime, a.ForumCutOffDate FROM Auction a WHERE a.AuctionId = TRIM(AuctionId);
END //

-- A bidder's question on an auction's forum, to the seller or the admin (BuyerAuctionForum.insertForumQuestion:
-- AuctionBuyerForum).
CREATE PROCEDURE InsertBuyerForumQuestion(IN AuctionId VARCHAR(20), IN BuyerSellerId INT, IN Message TEXT, IN Enabled CHAR(1),
                                          IN Parent INT, IN Subject VARCHAR(500), IN AddrTo VARCHAR(50))
BEGIN
  INSERT INTO Forum (AuctionId, Parent, SellBuyId, AddTo, Subject, Question, Enabled)
  VALUES (TRIM(AuctionId), Parent, BuyerSellerId, AddrTo, Subject, Message, Enabled);
END //

DELIMITER ;
