-- Procedures of the prebid-table definition (FormatTableforprebid, ManualTableheader, UploadAucexcel,
-- SetAuctionfield, AddEditableField; admin and seller copies), the RFQ category change and the lot update/export
-- from Excel (UpdateAuctionDetails, AucExporttoExcel). A prebid table is PrebidField (its columns FLD1..FLD50: header,
-- formula, editable), PrebidRow (its uploaded lines) and PrebidSheet (which columns are quantity, rate, total, auction).
DELIMITER //

-- Main categories for a drop-down (BidderDetails.GetCategory: UpdateCategory).
CREATE PROCEDURE GetCategory()
BEGIN
  CALL GetMatCat();
END //

-- Sets an RFQ's category (BidderDetails.UpdateCategory: UpdateCategory).
CREATE PROCEDURE updaterfq(IN rfqid VARCHAR(20), IN categoryid INT)
BEGIN
  UPDATE RFQ r SET r.categoryid = categoryid WHERE r.RfqId = TRIM(rfqid);
END //

-- An RFQ with its category (BidderDetails.GetGridBind: UpdateCategory's grid).
CREATE PROCEDURE Getcategorybyid(IN rfqid VARCHAR(20))
BEGIN
  SELECT r.RfqId, r.rfqdescription AS Description, r.categoryid AS CategoryId, m.MainCatDesc AS Category
  FROM RFQ r LEFT JOIN MainCategory m ON m.MainCatId = r.categoryid WHERE r.RfqId = TRIM(rfqid);
END //

-- The RFQ's lots as the prebid-table template to fill (BidderDetails.RFqdetailsfordownloadexcel: UploadAucexcel,
-- admin and seller): the callers write every row and no column names, so the first row carries the headers; no rows
-- when the RFQ has no lots.
CREATE PROCEDURE GetRFqdetailsfordownloadexcel(IN RfqID VARCHAR(20))
BEGIN
  SELECT t.AuctionId, t.Item, t.Description, t.Quantity, t.UOM, t.Rate, t.Total FROM (
    SELECT 0 AS Part, '' AS LotKey, 'Auction ID' AS AuctionId, 'Item' AS Item, 'Description' AS Description,
           'Quantity' AS Quantity, 'UOM' AS UOM, 'Rate' AS Rate, 'Total' AS Total
    FROM DUAL WHERE EXISTS (SELECT 1 FROM Auction a WHERE a.RfqId = TRIM(RfqID))
    UNION ALL
    SELECT 1, a.AuctionId, a.AuctionId, a.ItemName, a.Description, a.Quantity, a.UnitOfMeasurement, '', ''
    FROM Auction a WHERE a.RfqId = TRIM(RfqID)) t
  ORDER BY t.Part, t.LotKey;
END //

-- Stores the header row of an uploaded prebid sheet (NewBal.InsertPrebidtableData: UploadAucexcel, admin and seller):
-- FLDn becomes column FLDn under that header (a manual definition keeps its formula and flags), an empty FLDn drops
-- the column, and the earlier uploaded lines give way to the lines that follow (InsertPrebidData).
CREATE PROCEDURE InsertPrebidtableData(IN AucId VARCHAR(20), IN `loop` INT, IN FLD1 VARCHAR(250), IN FLD2 VARCHAR(250), IN FLD3 VARCHAR(250), IN FLD4 VARCHAR(250), IN FLD5 VARCHAR(250), IN FLD6 VARCHAR(250), IN FLD7 VARCHAR(250), IN FLD8 VARCHAR(250), IN FLD9 VARCHAR(250), IN FLD10 VARCHAR(250), IN FLD11 VARCHAR(250), IN FLD12 VARCHAR(250), IN FLD13 VARCHAR(250), IN FLD14 VARCHAR(250), IN FLD15 VARCHAR(250), IN FLD16 VARCHAR(250), IN FLD17 VARCHAR(250), IN FLD18 VARCHAR(250), IN FLD19 VARCHAR(250), IN FLD20 VARCHAR(250), IN FLD21 VARCHAR(250), IN FLD22 VARCHAR(250), IN FLD23 VARCHAR(250), IN FLD24 VARCHAR(250), IN FLD25 VARCHAR(250), IN FLD26 VARCHAR(250), IN FLD27 VARCHAR(250), IN FLD28 VARCHAR(250), IN FLD29 VARCHAR(250), IN FLD30 VARCHAR(250), IN FLD31 VARCHAR(250), IN FLD32 VARCHAR(250), IN FLD33 VARCHAR(250), IN FLD34 VARCHAR(250), IN FLD35 VARCHAR(250), IN FLD36 VARCHAR(250), IN FLD37 VARCHAR(250), IN FLD38 VARCHAR(250), IN FLD39 VARCHAR(250), IN FLD40 VARCHAR(250), IN FLD41 VARCHAR(250), IN FLD42 VARCHAR(250), IN FLD43 VARCHAR(250), IN FLD44 VARCHAR(250), IN FLD45 VARCHAR(250), IN FLD46 VARCHAR(250), IN FLD47 VARCHAR(250), IN FLD48 VARCHAR(250), IN FLD49 VARCHAR(250), IN FLD50 VARCHAR(250))
BEGIN
  DECLARE h JSON DEFAULT JSON_ARRAY(FLD1, FLD2, FLD3, FLD4, FLD5, FLD6, FLD7, FLD8, FLD9, FLD10, FLD11, FLD12, FLD13, FLD14, FLD15, FLD16, FLD17, FLD18, FLD19, FLD20, FLD21, FLD22, FLD23, FLD24, FLD25, FLD26, FLD27, FLD28, FLD29, FLD30, FLD31, FLD32, FLD33, FLD34, FLD35, FLD36, FLD37, FLD38, FLD39, FLD40, FLD41, FLD42, FLD43, FLD44, FLD45, FLD46, FLD47, FLD48, FLD49, FLD50);
  DECLARE i INT DEFAULT 0;
  DECLARE v VARCHAR(250);
  DELETE FROM PrebidRow WHERE PrebidRow.AucId = AucId;
  WHILE i < 50 DO
    SET v = IF(JSON_TYPE(JSON_EXTRACT(h, CONCAT('$[', i, ']'))) = 'NULL', '', JSON_UNQUOTE(JSON_EXTRACT(h, CONCAT('$[', i, ']'))));
    IF v = '' THEN
      DELETE FROM PrebidField WHERE PrebidField.AucId = AucId AND PrebidField.Fld = CONCAT('FLD', i + 1);
    ELSE
      INSERT INTO PrebidField (AucId, Fld, Header) VALUES (AucId, CONCAT('FLD', i + 1), v)
      ON DUPLICATE KEY UPDATE Header = v;
    END IF;
    SET i = i + 1;
  END WHILE;
END //

-- Stores line `loop` of an uploaded prebid sheet, its cells FLD1..FLD50 (NewBal.InsertPrebidData: UploadAucexcel).
CREATE PROCEDURE InsertPrebidData(IN AucId VARCHAR(20), IN `loop` INT, IN FLD1 VARCHAR(250), IN FLD2 VARCHAR(250), IN FLD3 VARCHAR(250), IN FLD4 VARCHAR(250), IN FLD5 VARCHAR(250), IN FLD6 VARCHAR(250), IN FLD7 VARCHAR(250), IN FLD8 VARCHAR(250), IN FLD9 VARCHAR(250), IN FLD10 VARCHAR(250), IN FLD11 VARCHAR(250), IN FLD12 VARCHAR(250), IN FLD13 VARCHAR(250), IN FLD14 VARCHAR(250), IN FLD15 VARCHAR(250), IN FLD16 VARCHAR(250), IN FLD17 VARCHAR(250), IN FLD18 VARCHAR(250), IN FLD19 VARCHAR(250), IN FLD20 VARCHAR(250), IN FLD21 VARCHAR(250), IN FLD22 VARCHAR(250), IN FLD23 VARCHAR(250), IN FLD24 VARCHAR(250), IN FLD25 VARCHAR(250), IN FLD26 VARCHAR(250), IN FLD27 VARCHAR(250), IN FLD28 VARCHAR(250), IN FLD29 VARCHAR(250), IN FLD30 VARCHAR(250), IN FLD31 VARCHAR(250), IN FLD32 VARCHAR(250), IN FLD33 VARCHAR(250), IN FLD34 VARCHAR(250), IN FLD35 VARCHAR(250), IN FLD36 VARCHAR(250), IN FLD37 VARCHAR(250), IN FLD38 VARCHAR(250), IN FLD39 VARCHAR(250), IN FLD40 VARCHAR(250), IN FLD41 VARCHAR(250), IN FLD42 VARCHAR(250), IN FLD43 VARCHAR(250), IN FLD44 VARCHAR(250), IN FLD45 VARCHAR(250), IN FLD46 VARCHAR(250), IN FLD47 VARCHAR(250), IN FLD48 VARCHAR(250), IN FLD49 VARCHAR(250), IN FLD50 VARCHAR(250))
BEGIN
  REPLACE INTO PrebidRow (AucId, Sno, fld1, fld2, fld3, fld4, fld5, fld6, fld7, fld8, fld9, fld10, fld11, fld12, fld13, fld14, fld15, fld16, fld17, fld18, fld19, fld20, fld21, fld22, fld23, fld24, fld25, fld26, fld27, fld28, fld29, fld30, fld31, fld32, fld33, fld34, fld35, fld36, fld37, fld38, fld39, fld40, fld41, fld42, fld43, fld44, fld45, fld46, fld47, fld48, fld49, fld50)
  VALUES (AucId, `loop`, FLD1, FLD2, FLD3, FLD4, FLD5, FLD6, FLD7, FLD8, FLD9, FLD10, FLD11, FLD12, FLD13, FLD14, FLD15, FLD16, FLD17, FLD18, FLD19, FLD20, FLD21, FLD22, FLD23, FLD24, FLD25, FLD26, FLD27, FLD28, FLD29, FLD30, FLD31, FLD32, FLD33, FLD34, FLD35, FLD36, FLD37, FLD38, FLD39, FLD40, FLD41, FLD42, FLD43, FLD44, FLD45, FLD46, FLD47, FLD48, FLD49, FLD50);
END //

-- Stores one column of a prebid table defined by hand: header, editable flag, formula (BLAuctionItemDetails.
-- InsertFldHeaderAndFarmula: ManualTableheader); the flag is both the column's Enabled and its Editable.
CREATE PROCEDURE InsertFldHeaderAndFarmula(IN AuctId VARCHAR(20), IN Fld VARCHAR(20), IN Header VARCHAR(200),
                                           IN Enabledx VARCHAR(10), IN Formula VARCHAR(500))
BEGIN
  INSERT INTO PrebidField (AucId, Fld, Header, Formula, Enabled, Editable)
  VALUES (AuctId, Fld, Header, Formula, Enabledx, IF(Enabledx = '1', 1, 0))
  ON DUPLICATE KEY UPDATE Header = VALUES(Header), Formula = VALUES(Formula), Enabled = VALUES(Enabled),
                          Editable = VALUES(Editable);
  SELECT f.FieldId, f.Fld, f.Header FROM PrebidField f WHERE f.AucId = AuctId AND f.Fld = Fld;
END //

-- The columns of a prebid table, each row with their count in Total (BLPrebidfield.Gettotalfield: SetAuctionfield).
CREATE PROCEDURE SPSP_CountFromTBRaFields(IN AucId VARCHAR(20))
BEGIN
  SELECT (SELECT COUNT(*) FROM PrebidField c WHERE c.AucId = AucId) AS Total, f.Fld AS FLD
  FROM PrebidField f WHERE f.AucId = AucId ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED);
END //

-- The columns of a prebid table as "FLDn[Header]" for the formula drop-downs (BLPrebidfield.
-- getcolumnvaluewithcolumnname: SetAuctionfield).
CREATE PROCEDURE getcolumnvaluewithcolumnname(IN AucId VARCHAR(20))
BEGIN
  SELECT CONCAT(f.Fld, '[', f.Header, ']') AS ColumnName, f.Fld
  FROM PrebidField f WHERE f.AucId = AucId ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED);
END //

-- The header of one prebid column (BLPrebidfield.getfielddata: SetAuctionfield shows it beside the chosen field).
CREATE PROCEDURE spGetfielddata(IN AucId VARCHAR(20), IN fieldname VARCHAR(20))
BEGIN
  SELECT f.Header FROM PrebidField f WHERE f.AucId = AucId AND f.Fld = fieldname;
END //

-- Which prebid columns hold quantity, rate, total and the auction id, and how many columns there are
-- (BLPrebidfield.Saveauctionfields: SetAuctionfield).
CREATE PROCEDURE SPSaveprebidfields(IN AucId VARCHAR(20), IN Quantityfield VARCHAR(50), IN Ratefield VARCHAR(50),
                                    IN Totalfield VARCHAR(50), IN Totalnofields INT, IN Auctionfield VARCHAR(50))
BEGIN
  INSERT INTO PrebidSheet (AucId, Quantityfield, Ratefield, Totalfield, Totalnofields, Auctionfield)
  VALUES (AucId, Quantityfield, Ratefield, Totalfield, Totalnofields, Auctionfield)
  ON DUPLICATE KEY UPDATE Quantityfield = VALUES(Quantityfield), Ratefield = VALUES(Ratefield),
    Totalfield = VALUES(Totalfield), Totalnofields = VALUES(Totalnofields), Auctionfield = VALUES(Auctionfield);
END //

-- The formula "fldtoupdate = formula" of a prebid table (BLPrebidfield.insertformula: SetAuctionfield), kept on the
-- sheet and on the computed column.
CREATE PROCEDURE insertformula(IN AucId VARCHAR(20), IN fldtoupdate VARCHAR(50), IN formula VARCHAR(500))
BEGIN
  INSERT INTO PrebidSheet (AucId, fldtoupdate, Formula) VALUES (AucId, fldtoupdate, formula)
  ON DUPLICATE KEY UPDATE fldtoupdate = VALUES(fldtoupdate), Formula = VALUES(Formula);
  UPDATE PrebidField f SET f.Formula = formula WHERE f.AucId = AucId AND f.Fld = fldtoupdate;
END //

-- The columns of a prebid table with their editable flag (BLBidAmount.gettableFieldDetails: AddEditableField, admin
-- and seller; the grid reads the column name from its first cell).
CREATE PROCEDURE SP_columnfromfieldtable(IN aucid VARCHAR(20))
BEGIN
  SELECT f.Fld AS ColumnName, f.Header, f.Editable
  FROM PrebidField f WHERE f.AucId = TRIM(aucid) ORDER BY CAST(SUBSTRING(f.Fld, 4) AS UNSIGNED);
END //

-- Marks one prebid column editable (1) or not (0) by bidders (BLBidAmount.InsertEditablefield: AddEditableField).
CREATE PROCEDURE Sp_InsertEditablefields(IN aucid VARCHAR(20), IN Editable INT, IN ColumnName VARCHAR(20))
BEGIN
  UPDATE PrebidField f SET f.Editable = Editable WHERE f.AucId = TRIM(aucid) AND f.Fld = ColumnName;
END //

-- The lot of an uploaded sheet row when it lies in the admin's auction id range (NewBAL.CheckExcelAucId:
-- UpdateAuctionDetails).
CREATE PROCEDURE checkexcelauctionId(IN Fromaucid VARCHAR(20), IN Toaucid VARCHAR(20), IN ExcelAucId VARCHAR(20))
BEGIN
  SELECT a.AuctionId FROM Auction a
  WHERE a.AuctionId = TRIM(ExcelAucId) AND a.AuctionId BETWEEN TRIM(Fromaucid) AND TRIM(Toaucid);
END //

-- Updates a lot from a sheet row with its GST values, which are its AuctionTax rows (GST 10, CGST 7, SGST 8, IGST 9,
-- as InsertTax keeps them); -1 is a tax the sheet does not give, which stays as it was
-- (NewBalforauc.UpdateAuctionDetails: UpdateAuctionDetails).
CREATE PROCEDURE spUpdateAuctionDetailsforauc(IN Auc VARCHAR(20), IN Item VARCHAR(500), IN `Desc` TEXT,
  IN openingprice DECIMAL(18,2), IN BidIncrement DECIMAL(18,2), IN Qty DECIMAL(18,3), IN UOM VARCHAR(50),
  IN loaction VARCHAR(500), IN GST DECIMAL(18,2), IN CGST DECIMAL(18,2), IN SGST DECIMAL(18,2), IN IGST DECIMAL(18,2),
  IN brand VARCHAR(200), IN baseon VARCHAR(200))
BEGIN
  UPDATE Auction a SET a.ItemName = Item, a.Description = `Desc`, a.OpeningPrice = openingprice,
    a.BidIncrement = BidIncrement, a.Quantity = Qty, a.UnitOfMeasurement = UOM, a.Location = loaction,
    a.Brand = brand, a.BaseOn = baseon
  WHERE a.AuctionId = TRIM(Auc);
  REPLACE INTO AuctionTax (AuctionId, TaxId, TaxAmount)
  SELECT a.AuctionId, t.TaxId, CAST(CAST(t.Amount AS DOUBLE) AS CHAR) FROM Auction a,
    (SELECT 10 AS TaxId, GST AS Amount UNION ALL SELECT 7, CGST UNION ALL SELECT 8, SGST UNION ALL SELECT 9, IGST) t
  WHERE a.AuctionId = TRIM(Auc) AND t.Amount <> -1;
END //

-- Updates a lot with its excise, TCS and VAT (NewBAL.UpdateAuctionDetails; no page calls it, NewBalforauc's
-- GST version above serves UpdateAuctionDetails).
CREATE PROCEDURE spUpdateAuctionDetails(IN Auc VARCHAR(20), IN Item VARCHAR(500), IN `Desc` TEXT,
  IN openingprice DECIMAL(18,2), IN BidIncrement DECIMAL(18,2), IN Qty DECIMAL(18,3), IN UOM VARCHAR(50),
  IN loaction VARCHAR(500), IN Excise DECIMAL(18,2), IN TCS DECIMAL(18,2), IN VAT DECIMAL(18,2))
BEGIN
  UPDATE Auction a SET a.ItemName = Item, a.Description = `Desc`, a.OpeningPrice = openingprice,
    a.BidIncrement = BidIncrement, a.Quantity = Qty, a.UnitOfMeasurement = UOM, a.Location = loaction,
    a.Excise = Excise, a.TCS = TCS, a.VAT = VAT
  WHERE a.AuctionId = TRIM(Auc);
END //

-- The lots of an auction id range in the columns UpdateAuctionDetails reads back from a sheet (NewBAL.
-- GetAucExporttoExcel: AucExporttoExcel).
CREATE PROCEDURE getAucdetailsforexporttoexcel(IN `From` VARCHAR(20), IN `To` VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName AS Item, a.Description, a.OpeningPrice, a.BidIncrement, a.Quantity AS Qty,
         a.UnitOfMeasurement AS UOM, a.Location, g.GST, g.CGST, g.SGST, g.IGST, a.Brand, a.BaseOn
  FROM Auction a LEFT JOIN AuctionGst g ON g.AuctionId = a.AuctionId
  WHERE a.AuctionId BETWEEN TRIM(`From`) AND TRIM(`To`) ORDER BY a.AuctionId;
END //

DELIMITER ;
