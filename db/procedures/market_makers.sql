-- Procedures of the market maker's tools (buyers by category, company details, rate reports, change request), the
-- admin's market-maker logins, market trends, the buyer (purchaser) master and the buyer list. The tools' "buyers" by
-- category and company are the bidders (members with a Buyer profile); the market-trend rates are MarketRate rows, Source 1 = ECO, 2 = LME, 3 = NCDEX.
DELIMITER //

-- Main categories (CategorywiseBuyerDetails.GetMainCategory, CatwiseBuyer.aspx).
CREATE PROCEDURE GetMMMainCategory()
BEGIN
  SELECT MainCatId AS maincatid, MainCatDesc AS Maincatdesc FROM MainCategory ORDER BY MainCatDesc;
END //

-- Sub categories of a main category (CategorywiseBuyerDetails.GetSubCategory, CatwiseBuyer.aspx).
CREATE PROCEDURE GetMMSubCategory(IN MainCatId VARCHAR(20))
BEGIN
  SELECT s.SubCatId AS subcatid, s.SubCatDesc AS subcatdesc FROM SubCategory s
  WHERE s.MainCatId = MainCatId ORDER BY s.SubCatDesc;
END //

-- The buyers (bidders) registered in a sub category (CategorywiseBuyerDetails.GetCatBuyerDetails, CatwiseBuyer.aspx).
CREATE PROCEDURE GetBuyerCategoryDetails(IN subcatid VARCHAR(20))
BEGIN
  SELECT DISTINCT m.ICName AS CompanyName, m.UserName AS ContactPerson, m.City, r.RegionName AS Region,
         m.BuyerType, m.Phone, m.EMailAddress AS Email
  FROM BuyerCategory bc
  JOIN Buyer b ON b.MemberId = bc.MemberId
  JOIN Member m ON m.MemberId = bc.MemberId
  LEFT JOIN Region r ON r.RegionId = m.RegionId
  WHERE bc.SubCatId = subcatid
  ORDER BY m.ICName;
END //

-- The signed-in market maker's e-mail address (ChangeRequestform.getMMEmailaddress, ChangeRequestForm.aspx).
CREATE PROCEDURE GetMMEmailaddress(IN IEId VARCHAR(20), IN MMName VARCHAR(200))
BEGIN
  SELECT mm.ieEmailAddress FROM MarketMaker mm
  WHERE mm.IEId = IEId AND mm.MMName = MMName AND mm.ieEmailAddress IS NOT NULL AND mm.ieEmailAddress <> '';
END //

-- Every company with its buyers (bidder logins) and active buyers (CompanyDetails.GetAllCompanyDetails, AllCompanyDetails.aspx).
CREATE PROCEDURE GetCompanyDetails()
BEGIN
  SELECT m.ICName AS CompanyName, MAX(m.City) AS City, COUNT(*) AS TotalBuyers,
         SUM(m.Active = 'Y') AS ActiveBuyers
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId
  GROUP BY m.ICName ORDER BY m.ICName;
END //

-- Number of buyers (CompanyDetails.GetTotalBuyers, AllCompanyDetails.aspx).
CREATE PROCEDURE GetTotalBuyers()
BEGIN
  SELECT COUNT(*) AS TotalBuyers FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId;
END //

-- Number of active buyers (CompanyDetails.GetTotalactveBuyers, AllCompanyDetails.aspx).
CREATE PROCEDURE GetActiveBuyers()
BEGIN
  SELECT COUNT(*) AS ActiveBuyers FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.Active = 'Y';
END //

-- Rate report: the day's ECO, LME and NCDEX rates of each material between two dates (dd/mm/yyyy)
-- (GetAllRateReports.GetRateReport, AllRateReports.aspx).
CREATE PROCEDURE GetRateReport(IN Fromdate VARCHAR(20), IN Todate VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(DATE(r.MaterialDate), '%d/%m/%Y') AS RateDate, mt.MaterialDesc AS Material,
         ms.SubMaterialDesc AS SubMaterial,
         MAX(CASE WHEN r.Source = '1' THEN r.Price END) AS ECO,
         MAX(CASE WHEN r.Source = '2' THEN r.Price END) AS LME,
         MAX(CASE WHEN r.Source = '3' THEN r.Price END) AS NCDEX
  FROM MarketRate r
  JOIN Material mt ON mt.MaterialId = r.MaterialId
  LEFT JOIN MaterialSubCategory ms ON ms.MatSubCatId = r.SubCatId
  WHERE DATE(r.MaterialDate) BETWEEN STR_TO_DATE(Fromdate, '%d/%m/%Y') AND STR_TO_DATE(Todate, '%d/%m/%Y')
  GROUP BY DATE(r.MaterialDate), mt.MaterialDesc, ms.SubMaterialDesc
  ORDER BY DATE(r.MaterialDate), mt.MaterialDesc, ms.SubMaterialDesc;
END //

-- The vendor's (Zenleno's) rate report: every rate entered between two dates (dd/mm/yyyy), with its company and city
-- (GetAllRateReports.GetZenlenoRateReport, ZenlenoRateReport.aspx).
CREATE PROCEDURE GetZenlenoRateReport(IN Fromdate VARCHAR(20), IN Todate VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(r.MaterialDate, '%d/%m/%Y') AS RateDate, mt.MaterialDesc AS Material,
         ms.SubMaterialDesc AS SubMaterial, r.CompanyName, r.City, r.Price,
         CASE r.Source WHEN '1' THEN 'ECO' WHEN '2' THEN 'LME' WHEN '3' THEN 'NCDEX' END AS Source
  FROM MarketRate r
  JOIN Material mt ON mt.MaterialId = r.MaterialId
  LEFT JOIN MaterialSubCategory ms ON ms.MatSubCatId = r.SubCatId
  WHERE DATE(r.MaterialDate) BETWEEN STR_TO_DATE(Fromdate, '%d/%m/%Y') AND STR_TO_DATE(Todate, '%d/%m/%Y')
  ORDER BY r.MaterialDate, mt.MaterialDesc, r.RateId;
END //

-- ===== Admin: market-maker logins (BLManageMM, ManageMM.aspx) =====

-- One market maker, for editing (BLManageMM.GetMarketmakersDetails).
CREATE PROCEDURE GetMM(IN mmid INT)
BEGIN
  SELECT IEId, LoginName, MMName, AdditionalInformation, DateOfCreation, ieEmailAddress, Password
  FROM MarketMaker WHERE IEId = mmid;
END //

-- A row when the login name is taken (BLManageMM.CheckAvailabillity: no row means "false", i.e. available).
CREATE PROCEDURE CheckAvailmmlogin(IN mmlogin VARCHAR(100))
BEGIN
  SELECT 'true' FROM MarketMaker WHERE LoginName = mmlogin;
END //

-- New market-maker login (BLManageMM.InsertMMDetails).
CREATE PROCEDURE InsertMMDetails(IN mmlogin VARCHAR(100), IN mmname VARCHAR(200), IN addinfo TEXT, IN emailid VARCHAR(200), IN mmpass VARCHAR(100))
BEGIN
  INSERT INTO MarketMaker (LoginName, MMName, AdditionalInformation, ieEmailAddress, Password)
  VALUES (mmlogin, mmname, addinfo, emailid, mmpass);
END //

-- Edits a market maker's name, information, e-mail and password (BLManageMM.UpdateMMDetails).
CREATE PROCEDURE updateMMDetails(IN mmid INT, IN mmname VARCHAR(200), IN addinfo TEXT, IN emailid VARCHAR(200), IN mmpass VARCHAR(100))
BEGIN
  UPDATE MarketMaker SET MMName = mmname, AdditionalInformation = addinfo, ieEmailAddress = emailid, Password = mmpass
  WHERE IEId = mmid;
END //

-- Every market maker, for the list (BLManageMM.GetMarketmakersList).
CREATE PROCEDURE GetMMDetails()
BEGIN
  SELECT IEId, LoginName, MMName, ieEmailAddress, AdditionalInformation, DateOfCreation FROM MarketMaker ORDER BY MMName;
END //

-- Deletes a market-maker login (BLManageMM.DeleteMarketmaker).
CREATE PROCEDURE DeleteMarketmaker(IN mmid INT)
BEGIN
  DELETE FROM MarketMaker WHERE IEId = mmid;
END //

-- ===== Admin: market trends (MarketTrends, MarketTrends.aspx) =====

-- New material category (MarketTrends.InsertCategory).
CREATE PROCEDURE InsertMMCategory(IN MaterialDesc VARCHAR(200))
BEGIN
  INSERT INTO Material (MaterialDesc) VALUES (MaterialDesc);
END //

-- New material subcategory (MarketTrends.InsertSubCategory).
CREATE PROCEDURE InsertMMSubCategory(IN SubMaterialDesc VARCHAR(200), IN MaterialId INT)
BEGIN
  INSERT INTO MaterialSubCategory (MaterialId, SubMaterialDesc) VALUES (MaterialId, SubMaterialDesc);
END //

-- A day's rate of a material from a source (MarketTrends.InsertMarketRates).
CREATE PROCEDURE InsertMMRates(IN MaterialId INT, IN SubCatId INT, IN City VARCHAR(100), IN CompanyName VARCHAR(200),
                               IN Price DECIMAL(18,2), IN MaterialDate DATETIME, IN source INT)
BEGIN
  INSERT INTO MarketRate (MaterialId, SubCatId, City, CompanyName, Price, Source, MaterialDate)
  VALUES (MaterialId, SubCatId, City, CompanyName, Price, source, MaterialDate);
END //

-- Material categories (MarketTrends.GetCategoryList).
CREATE PROCEDURE GetMMCategoryList()
BEGIN
  SELECT MaterialId, MaterialDesc FROM Material ORDER BY MaterialDesc;
END //

-- Every subcategory with its category (MarketTrends.GetGridSubCategoryList).
CREATE PROCEDURE GetMMSubCategoryList()
BEGIN
  SELECT s.MatSubCatId, s.MaterialId, m.MaterialDesc, s.SubMaterialDesc AS SubCatDesc
  FROM MaterialSubCategory s JOIN Material m ON m.MaterialId = s.MaterialId
  ORDER BY m.MaterialDesc, s.SubMaterialDesc;
END //

-- Subcategories of a category (MarketTrends.GetSubcategoryList).
CREATE PROCEDURE GetMMSubCategories(IN Catid INT)
BEGIN
  SELECT MatSubCatId, SubMaterialDesc AS SubCatDesc FROM MaterialSubCategory WHERE MaterialId = Catid ORDER BY SubMaterialDesc;
END //

-- Renames a category (MarketTrends.UpdateMainCategoty).
CREATE PROCEDURE UpdateMMCategory(IN MaterialId INT, IN MaterialDesc VARCHAR(200))
BEGIN
  UPDATE Material m SET m.MaterialDesc = MaterialDesc WHERE m.MaterialId = MaterialId;
END //

-- Renames a subcategory or moves it to another category (MarketTrends.UpdateSubcategoty).
CREATE PROCEDURE UpdateMMSubcategory(IN MatSubCatId INT, IN MaterialId INT, IN SubMaterialDesc VARCHAR(200))
BEGIN
  UPDATE MaterialSubCategory s SET s.MaterialId = MaterialId, s.SubMaterialDesc = SubMaterialDesc
  WHERE s.MatSubCatId = MatSubCatId;
END //

-- Deletes a category with its subcategories and rates (MarketTrends.DeleteCategory).
CREATE PROCEDURE DeleteMMCategory(IN MaterialId INT)
BEGIN
  DELETE FROM MarketRate WHERE MarketRate.MaterialId = MaterialId;
  DELETE FROM MaterialSubCategory WHERE MaterialSubCategory.MaterialId = MaterialId;
  DELETE FROM Material WHERE Material.MaterialId = MaterialId;
END //

-- Deletes a subcategory (MarketTrends.DeleteSubCategory).
CREATE PROCEDURE DeleteMMSubCategory(IN SubCatId INT)
BEGIN
  DELETE FROM MaterialSubCategory WHERE MatSubCatId = SubCatId;
END //

-- The rates of a source and material (0 = all, the page's ---All---) between two dates (MarketTrends.GetMarketRatesHistory);
-- RateId is the key the grid's edit and delete send back as Material_Id.
CREATE PROCEDURE GetMMRatesHistory(IN Source INT, IN MaterialId INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
  SELECT r.RateId, r.MaterialId, m.MaterialDesc, r.SubCatId, s.SubMaterialDesc AS SubCatDesc, r.CompanyName,
         r.Price, r.City, DATE_FORMAT(r.MaterialDate, '%d/%m/%Y') AS MaterialDate, r.Source
  FROM MarketRate r JOIN Material m ON m.MaterialId = r.MaterialId
  LEFT JOIN MaterialSubCategory s ON s.MatSubCatId = r.SubCatId
  WHERE r.Source = Source AND (MaterialId = 0 OR r.MaterialId = MaterialId)
    AND DATE(r.MaterialDate) BETWEEN DATE(FromDate) AND DATE(ToDate)
  ORDER BY r.MaterialDate, m.MaterialDesc;
END //

-- Edits a rate of the given source (MarketTrends.UpdateMarketRates).
CREATE PROCEDURE UpdateMMRates(IN Material_Id INT, IN MaterialId INT, IN SubCatId INT, IN City VARCHAR(100),
                               IN CompanyName VARCHAR(200), IN Price DECIMAL(18,2), IN source INT)
BEGIN
  UPDATE MarketRate r SET r.MaterialId = MaterialId, r.SubCatId = SubCatId, r.City = City, r.CompanyName = CompanyName,
         r.Price = Price
  WHERE r.RateId = Material_Id AND r.Source = source;
END //

-- Deletes a rate of the given source (MarketTrends.DeleteMarketRates).
CREATE PROCEDURE DeleteMMRates(IN Material_Id INT, IN source INT)
BEGIN
  DELETE FROM MarketRate WHERE RateId = Material_Id AND MarketRate.Source = source;
END //

-- A material's rates between two dates (mm/dd/yyyy): ECO, LME and NCDEX as three result sets (MarketTrends.GetRates).
CREATE PROCEDURE GetRateReports(IN Material INT, IN FromDate VARCHAR(20), IN ToDate VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City FROM MarketRate
  WHERE Source = '1' AND MaterialId = Material
    AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y') ORDER BY MaterialDate;
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City FROM MarketRate
  WHERE Source = '2' AND MaterialId = Material
    AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y') ORDER BY MaterialDate;
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City FROM MarketRate
  WHERE Source = '3' AND MaterialId = Material
    AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y') ORDER BY MaterialDate;
END //

-- Every material's rates between two dates (mm/dd/yyyy): ECO, LME and NCDEX as three result sets (MarketTrends.GetAllRates).
CREATE PROCEDURE GetAllRateReports(IN FromDate VARCHAR(20), IN ToDate VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City, MaterialId, SubCatId AS MatSubCatId FROM MarketRate
  WHERE Source = '1' AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y')
  ORDER BY MaterialDate;
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City, MaterialId, SubCatId AS MatSubCatId FROM MarketRate
  WHERE Source = '2' AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y')
  ORDER BY MaterialDate;
  SELECT DATE_FORMAT(MaterialDate, '%d/%m/%Y') AS MaterialDate, Price, City, MaterialId, SubCatId AS MatSubCatId FROM MarketRate
  WHERE Source = '3' AND DATE(MaterialDate) BETWEEN STR_TO_DATE(FromDate, '%m/%d/%Y') AND STR_TO_DATE(ToDate, '%m/%d/%Y')
  ORDER BY MaterialDate;
END //

-- ===== Admin: buyer (purchaser) master and buyer list =====

-- The buyer master (UserLoginn.getbuyerdatainfo: Buyermaster.aspx, BuyerAuctionkyc.aspx).
CREATE PROCEDURE gettbtslbuyer()
BEGIN
  SELECT srno, buyername, mobileno, mailid, department, costcenter, flag FROM PurchaseBuyer
  WHERE recdelete = 'N' ORDER BY srno;
END //

-- Adds a buyer to the master (UserLoginn.insertbuyerdatainfo).
CREATE PROCEDURE tbinserttslbuyer(IN buyername VARCHAR(200), IN mobileno VARCHAR(50), IN mailid VARCHAR(200),
                                  IN department VARCHAR(200), IN costcenter VARCHAR(100))
BEGIN
  INSERT INTO PurchaseBuyer (buyername, mobileno, mailid, department, costcenter) VALUES (buyername, mobileno, mailid, department, costcenter);
END //

-- Edits a buyer of the master; recdelete carries the row's active flag (Y/N) from the grid (UserLoginn.updatebuyerdatainfo).
CREATE PROCEDURE updatetbtslbuyer(IN srno INT, IN buyername VARCHAR(200), IN mobileno VARCHAR(50), IN mailid VARCHAR(200),
                                  IN recdelete VARCHAR(1), IN department VARCHAR(200), IN costcenter VARCHAR(100))
BEGIN
  UPDATE PurchaseBuyer p SET p.buyername = buyername, p.mobileno = mobileno, p.mailid = mailid, p.flag = recdelete,
         p.department = department, p.costcenter = costcenter
  WHERE p.srno = srno;
END //

-- Buyers of the MIS dashboards (BidderDetails.GetTotalBuyerDetails: summaryreport, Dashboard_Report, DigitalDash,
-- Digital_Dashboard, olddahboard; also BuyerList.aspx): the buyer master, srno as MemberId, name as ICName.
CREATE PROCEDURE BuyerDetails()
BEGIN
  SELECT b.srno AS MemberId, b.buyername AS ICName, b.department, b.costcenter, b.mailid, b.mobileno, b.flag
  FROM PurchaseBuyer b WHERE b.recdelete = 'N' ORDER BY b.srno;
END //

DELIMITER ;
