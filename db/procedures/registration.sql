-- Procedures of the self-registration (Forward/Registration.aspx, Forward/ProductRegistrationForm.aspx) and the
-- look-up lists its forms read, under the names and with the parameters their callers use.
DELIMITER //

-- ===== Look-up lists (MasterEntryClass, BLBuyerRegistration) =====

CREATE PROCEDURE GetCountries()
BEGIN
  SELECT CountryId, CountryName FROM Country ORDER BY CountryName;
END //

-- All states; StateId 0 is the entry for addresses outside India (the registration form checks it).
CREATE PROCEDURE GetState()
BEGIN
  SELECT StateId, StateName, CountryId FROM State ORDER BY StateId = 0, StateName;
END //

CREATE PROCEDURE GetDesignation()
BEGIN
  SELECT DesigId, DesigDesc FROM Designation ORDER BY DesigId;
END //

CREATE PROCEDURE GetAnnualTurnOver()
BEGIN
  SELECT AnnualTurnoverCd, Name FROM AnnualTurnOver ORDER BY AnnualTurnoverCd;
END //

-- The buyer's purchase / import volume ranges: the turnover ranges under the names the buyer form reads.
CREATE PROCEDURE GetFARAAnnualTurnOver()
BEGIN
  SELECT AnnualTurnoverCd AS TurnOverId, Name AS TurnOverDesc FROM AnnualTurnOver ORDER BY AnnualTurnoverCd;
END //

CREATE PROCEDURE GetNumberofEmployee()
BEGIN
  SELECT NoofEmpId, EmpRange FROM NoOfEmployee ORDER BY NoofEmpId;
END //

CREATE PROCEDURE GetCurrency()
BEGIN
  SELECT CurrencyId, Currency FROM Currency ORDER BY CurrencyId;
END //

CREATE PROCEDURE GetZone()
BEGIN
  SELECT ZoneId, ZoneName FROM Zone ORDER BY ZoneId;
END //

-- Main categories (GetMatCatList).
CREATE PROCEDURE GetMatCat()
BEGIN
  SELECT MainCatId, MainCatDesc FROM MainCategory ORDER BY MainCatDesc;
END //

-- Sub-categories of one main category (GetMatSubCatDetails).
CREATE PROCEDURE GetSubCategory(IN MainCatId INT)
BEGIN
  SELECT s.SubCatId, s.SubCatDesc, s.MainCatId FROM SubCategory s WHERE s.MainCatId = MainCatId ORDER BY s.SubCatDesc;
END //

-- HS codes allowed for a sub-category (BLProductRegistration.GetSubcatIDHS).
CREATE PROCEDURE Getsubcatallowablehs(IN subcatid INT)
BEGIN
  SELECT h.HSCodeId, h.SubCatId, h.HSCode, h.Description FROM HSCode h WHERE h.SubCatId = subcatid ORDER BY h.HSCodeId;
END //

-- ===== Site switches the registration reads =====

-- Captcha on the registration forms: Status 1 = shown, 2 = hidden (from the site's captcha switch).
CREATE PROCEDURE sp_Getcaptchastatus()
BEGIN
  SELECT CASE WHEN s.CaptchaStatus IN ('N', '2') THEN 2 ELSE 1 END AS Status FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- The kind of password generated for new members ("Hard" or other).
CREATE PROCEDURE CheckPasswordType()
BEGIN
  SELECT s.PasswordType FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- ===== Login name and uniqueness checks =====

-- How many members already sign in with this login name (RegisterMember.checkuniqueloginid).
CREATE PROCEDURE checkuniqueloginid(IN loginid VARCHAR(100))
BEGIN
  SELECT COUNT(*) AS LoginCount FROM Member m WHERE m.IELoginName = loginid;
END //

-- The member holding this login name; no row when the name is free (RegisterMember.CheckAvailabillity).
CREATE PROCEDURE CheckAvailBuyerSellerlogin(IN IELoginName VARCHAR(100))
BEGIN
  SELECT m.MemberId FROM Member m WHERE m.IELoginName = IELoginName;
END //

-- The members already registered with this value (a row = taken): ChkFlag 1 mobile, 2 e-mail, 3 PAN, 4 GST,
-- 5 office address. PAN and GST are kept with the buyer or product profile.
CREATE PROCEDURE getChkUniqueflds(IN ChkFlag INT, IN ChkFld VARCHAR(500))
BEGIN
  SELECT m.MemberId FROM Member m
  WHERE TRIM(ChkFld) <> ''
    AND ((ChkFlag = 1 AND m.Mobile = TRIM(ChkFld))
      OR (ChkFlag = 2 AND m.EMailAddress = TRIM(ChkFld))
      OR (ChkFlag = 3 AND (m.PanNo = TRIM(ChkFld)
            OR EXISTS (SELECT 1 FROM Buyer b WHERE b.MemberId = m.MemberId AND b.panno = TRIM(ChkFld))
            OR EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId AND p.panno = TRIM(ChkFld))))
      OR (ChkFlag = 4 AND (m.GSTNo = TRIM(ChkFld)
            OR EXISTS (SELECT 1 FROM Buyer b WHERE b.MemberId = m.MemberId AND b.GSTNo = TRIM(ChkFld))
            OR EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId AND p.GSTNo = TRIM(ChkFld))))
      OR (ChkFlag = 5 AND m.Address1 = TRIM(ChkFld)));
END //

-- Logs a registration refused by a uniqueness check (RegisterMember.FailedRegistrationDetails calls it "0").
CREATE PROCEDURE `0`(IN Reg_as VARCHAR(50), IN Comp_name VARCHAR(200), IN Contact_Person VARCHAR(200),
                     IN Reason VARCHAR(500), IN ChkFld VARCHAR(200))
BEGIN
  INSERT INTO FailedRegistration (Reg_as, Comp_name, Contact_Person, Reason, ChkFld)
  VALUES (Reg_as, Comp_name, Contact_Person, Reason, ChkFld);
END //

-- ===== Registration =====

-- A new member (RegisterMember.GetMemberRegistration); returns the new MemberId.
CREATE PROCEDURE InsertintoMember(
  IN ICStatus CHAR(1), IN ICName VARCHAR(200), IN GCSName VARCHAR(200), IN IELoginName VARCHAR(100),
  IN IEPassword VARCHAR(100), IN EMailAddress VARCHAR(200), IN Address1 VARCHAR(500), IN Address2 VARCHAR(500),
  IN City VARCHAR(100), IN PinZipCode VARCHAR(20), IN StateId INT, IN CountryId INT, IN Phone VARCHAR(50),
  IN Fax VARCHAR(50), IN Mobile VARCHAR(50), IN AnnualTurnoverId INT, IN CurrencyId INT, IN NoOfEmpId INT,
  IN CompanyProfile TEXT, IN MajorCustomers TEXT, IN MajorAwards TEXT, IN DUNSNo VARCHAR(100), IN DBIRS VARCHAR(100),
  IN ISO VARCHAR(100), IN OthCertName1 VARCHAR(200), IN OthCertValue1 VARCHAR(200), IN OthCertName2 VARCHAR(200),
  IN OthCertValue2 VARCHAR(200), IN OthCertName3 VARCHAR(200), IN OthCertValue3 VARCHAR(200), IN UserName VARCHAR(200),
  IN DesigId INT, IN UserDepartment VARCHAR(200), IN VerificationCode VARCHAR(50), IN GCSubscription CHAR(1),
  IN EDSubscription CHAR(1), IN NPSubscription CHAR(1), IN RegionId INT, IN BuyerType VARCHAR(50),
  IN BankAcNo VARCHAR(50), IN BankIFSC VARCHAR(50), IN bankname VARCHAR(200), IN bankadd VARCHAR(500),
  IN CPCNo VARCHAR(100), IN CPCNoExpFrom VARCHAR(50), IN CPCNoExpTo VARCHAR(50), IN SPCNo VARCHAR(100),
  IN SPCNoExpFrom VARCHAR(50), IN SPCNoExpTo VARCHAR(50), IN EWaistLicNo VARCHAR(100),
  IN EWaistLicNoExpFrom VARCHAR(50), IN EWaistLicNoExpTo VARCHAR(50), IN regipaddress VARCHAR(50))
BEGIN
  INSERT INTO Member (ICStatus, ICName, GCSName, IELoginName, IEPassword, EMailAddress, Address1, Address2, City,
    PinZipCode, StateId, CountryId, Phone, Fax, Mobile, AnnualTurnoverId, CurrencyId, NoOfEmpId, CompanyProfile,
    MajorCustomers, MajorAwards, DUNSNo, DBIRS, ISO, OthCertName1, OthCertValue1, OthCertName2, OthCertValue2,
    OthCertName3, OthCertValue3, UserName, DesigId, UserDepartment, VerificationCode, GCSubscription, EDSubscription,
    NPSubscription, RegionId, BuyerType, BankAcNo, BankIFSC, bankname, bankadd, CPCNo, CPCNoExpFrom, CPCNoExpTo,
    SPCNo, SPCNoExpFrom, SPCNoExpTo, EWaistLicNo, EWaistLicNoExpFrom, EWaistLicNoExpTo, regipaddress)
  VALUES (ICStatus, ICName, GCSName, IELoginName, IEPassword, EMailAddress, Address1, Address2, City,
    PinZipCode, StateId, CountryId, Phone, Fax, Mobile, AnnualTurnoverId, CurrencyId, NoOfEmpId, CompanyProfile,
    MajorCustomers, MajorAwards, DUNSNo, DBIRS, ISO, OthCertName1, OthCertValue1, OthCertName2, OthCertValue2,
    OthCertName3, OthCertValue3, UserName, DesigId, UserDepartment, VerificationCode, GCSubscription, EDSubscription,
    NPSubscription, RegionId, BuyerType, BankAcNo, BankIFSC, bankname, bankadd, CPCNo, CPCNoExpFrom, CPCNoExpTo,
    SPCNo, SPCNoExpFrom, SPCNoExpTo, EWaistLicNo, EWaistLicNoExpFrom, EWaistLicNoExpTo, regipaddress);
  SELECT LAST_INSERT_ID() AS MemberId;
END //

-- The buying profile of a member registered as bidder (BLBuyerRegistration.GetBuyerRegistration); returns the BuyerId.
CREATE PROCEDURE InsertintoBuyer(
  IN MemberId INT, IN TotPurchaseId INT, IN TotImportId INT, IN CurrencyId INT, IN MajorImpcountries VARCHAR(500),
  IN MajorCatImport VARCHAR(500), IN ImpExpNumber VARCHAR(100), IN PlantLocation VARCHAR(500),
  IN PaymentTerms VARCHAR(500), IN EmailAdderss VARCHAR(200), IN HeadOfProcurement VARCHAR(200), IN DesigId INT,
  IN Phone VARCHAR(50), IN lstno VARCHAR(50), IN cst VARCHAR(50), IN vatno VARCHAR(50), IN panno VARCHAR(50),
  IN GSTNo VARCHAR(50), IN BankAcNo VARCHAR(50), IN BankIFSC VARCHAR(50), IN eccreg VARCHAR(50),
  IN bankname VARCHAR(200), IN bankadd VARCHAR(500),
  IN name1 VARCHAR(200), IN design1 VARCHAR(200), IN mobile1 VARCHAR(50), IN email11 VARCHAR(200), IN fax1 VARCHAR(50),
  IN name2 VARCHAR(200), IN design2 VARCHAR(200), IN mobile2 VARCHAR(50), IN email12 VARCHAR(200), IN fax2 VARCHAR(50),
  IN name3 VARCHAR(200), IN design3 VARCHAR(200), IN mobile3 VARCHAR(50), IN email13 VARCHAR(200), IN fax3 VARCHAR(50),
  IN excduty VARCHAR(50), IN MarketMaker INT)
BEGIN
  INSERT INTO Buyer (MemberId, TotPurchaseId, TotImportId, CurrencyId, MajorImpcountries, MajorCatImport, ImpExpNumber,
    PlantLocation, PaymentTerms, EmailAdderss, HeadOfProcurement, DesigId, Phone, lstno, cst, vatno, panno, GSTNo,
    BankAcNo, BankIFSC, eccreg, bankname, bankadd, name1, design1, mobile1, email11, fax1, name2, design2, mobile2,
    email12, fax2, name3, design3, mobile3, email13, fax3, excduty, MarketMaker)
  VALUES (MemberId, TotPurchaseId, TotImportId, CurrencyId, MajorImpcountries, MajorCatImport, ImpExpNumber,
    PlantLocation, PaymentTerms, EmailAdderss, HeadOfProcurement, DesigId, Phone, lstno, cst, vatno, panno, GSTNo,
    BankAcNo, BankIFSC, eccreg, bankname, bankadd, name1, design1, mobile1, email11, fax1, name2, design2, mobile2,
    email12, fax2, name3, design3, mobile3, email13, fax3, excduty, MarketMaker);
  SELECT LAST_INSERT_ID() AS BuyerId;
END //

-- The bidder's category (BLBuyerRegistration.AddSubCategory): its callers pass the chosen main category as SubCatId.
CREATE PROCEDURE InsertintoBuyerCategory(IN SubCatId INT, IN BuyerId INT)
BEGIN
  INSERT INTO BuyerCategory (MemberId, MainCatId)
  SELECT b.MemberId, SubCatId FROM Buyer b WHERE b.BuyerId = BuyerId;
END //

-- The product profile of a member registered as seller (BLProductRegistration.GetProductRegistraion); returns ProdId.
CREATE PROCEDURE InsertIntoProduct(
  IN memberid INT, IN subcatid INT, IN typeofsupplier VARCHAR(100), IN productdesc TEXT,
  IN collaborationpartner VARCHAR(500), IN brand VARCHAR(200), IN DesigId INT, IN specification TEXT,
  IN plantlocation VARCHAR(500), IN prodcapacity VARCHAR(200), IN prodApproval VARCHAR(500),
  IN deliveryterms VARCHAR(500), IN paymentterms VARCHAR(500), IN keymaterialinput VARCHAR(500),
  IN keysupplier VARCHAR(500), IN majorcustomer VARCHAR(500), IN exceptiondealer VARCHAR(500),
  IN exceptionservice VARCHAR(500), IN exporterimporter VARCHAR(50), IN impexpnumber VARCHAR(100),
  IN contactperson VARCHAR(200), IN emailaddress VARCHAR(200), IN marketingchief VARCHAR(200), IN chiefdesigid INT,
  IN phone VARCHAR(50), IN keywords VARCHAR(500), IN additionalinfo TEXT, IN panno VARCHAR(50), IN GSTNo VARCHAR(50))
BEGIN
  INSERT INTO Product (MemberId, SubCatId, typeofsupplier, productdesc, collaborationpartner, brand, DesigId,
    specification, plantlocation, prodcapacity, prodApproval, deliveryterms, paymentterms, keymaterialinput,
    keysupplier, majorcustomer, exceptiondealer, exceptionservice, exporterimporter, impexpnumber, contactperson,
    emailaddress, marketingchief, chiefdesigid, phone, keywords, additionalinfo, panno, GSTNo)
  VALUES (memberid, subcatid, typeofsupplier, productdesc, collaborationpartner, brand, DesigId,
    specification, plantlocation, prodcapacity, prodApproval, deliveryterms, paymentterms, keymaterialinput,
    keysupplier, majorcustomer, exceptiondealer, exceptionservice, exporterimporter, impexpnumber, contactperson,
    emailaddress, marketingchief, chiefdesigid, phone, keywords, additionalinfo, panno, GSTNo);
  SELECT LAST_INSERT_ID() AS ProdId;
END //

-- A dealer ('D') or service ('S') zone of a product (BLProductRegistration.InsertProdZone).
CREATE PROCEDURE InsertIntoProdZone(IN Prodid INT, IN zoneid INT, IN type CHAR(1))
BEGIN
  INSERT INTO ProductZone (ProdId, ZoneId, Type) VALUES (Prodid, zoneid, type);
END //

-- An HS code of a product (BLProductRegistration.InsertintoProductHS).
CREATE PROCEDURE InsertIntoProductHsCode(IN subcatid INT, IN hscodeid INT, IN Prodid INT)
BEGIN
  INSERT INTO ProductHsCode (ProdId, HSCodeId, SubCatId) VALUES (Prodid, hscodeid, subcatid);
END //

DELIMITER ;
