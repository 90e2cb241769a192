-- The program's tables, one schema for the whole site (MariaDB).

-- Admins of the site (registered by InsertFAAdmin; signed in by GetValidAdminLogin). TypeId 1 = super admin.
CREATE TABLE Admin (
  AdminId INT AUTO_INCREMENT PRIMARY KEY,
  FirstName VARCHAR(100),
  LastName VARCHAR(100),
  Username VARCHAR(100) NOT NULL UNIQUE,
  Password VARCHAR(100) NOT NULL,
  ContactNo VARCHAR(30),
  TypeId INT NOT NULL DEFAULT 2,
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The admin track: every admin sign-in attempt (AdminipTrackWithMacID), and the admin's changes to auctions
-- (insertadmintrack*, Update/Remove...Auctionstatus), with the client's IP and MAC address.
CREATE TABLE AdminTrack (
  TrackId INT AUTO_INCREMENT PRIMARY KEY,
  Username VARCHAR(100),
  ipaddress VARCHAR(50),
  MacAddress VARCHAR(50),
  LoginSuccess TINYINT(1) NOT NULL DEFAULT 0,
  TrackDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  AdminId INT,
  AuctionidFrom VARCHAR(20),
  AuctionidTo VARCHAR(20),
  RfqId VARCHAR(20),
  Flag VARCHAR(50),
  Pageflag VARCHAR(50),
  Pagefrom VARCHAR(100),
  KEY (AdminId, TrackDate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Look-up lists =====

CREATE TABLE Country (
  CountryId INT AUTO_INCREMENT PRIMARY KEY,
  CountryName VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE State (
  StateId INT AUTO_INCREMENT PRIMARY KEY,
  StateName VARCHAR(100) NOT NULL,
  CountryId INT,
  KEY (CountryId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE City (
  CityId INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  StateId INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE Region (
  RegionId INT AUTO_INCREMENT PRIMARY KEY,
  RegionName VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE Zone (
  ZoneId INT AUTO_INCREMENT PRIMARY KEY,
  ZoneName VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE Designation (
  DesigId INT AUTO_INCREMENT PRIMARY KEY,
  DesigDesc VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Turnover ranges; GetFARAAnnualTurnOver reads the same rows as TurnOverId/TurnOverDesc.
CREATE TABLE AnnualTurnOver (
  AnnualTurnoverCd INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE NoOfEmployee (
  NoofEmpId INT AUTO_INCREMENT PRIMARY KEY,
  EmpRange VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE Currency (
  CurrencyId INT AUTO_INCREMENT PRIMARY KEY,
  Currency VARCHAR(50) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE PresentCondition (
  ConditionId INT AUTO_INCREMENT PRIMARY KEY,
  ConditionType VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE PaymentType (
  PaymentId INT AUTO_INCREMENT PRIMARY KEY,
  Type VARCHAR(100) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE TaxType (
  TaxId INT AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(200) NOT NULL,
  TaxAmount DECIMAL(18,2)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- English, Dutch, RA Japanese, multi-line, range, Yankee ...; Feature = 'Y' for those GetFeatureAuctionType lists.
CREATE TABLE AuctionType (
  AuctionTypeId INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Feature CHAR(1) NOT NULL DEFAULT 'N'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE MainCategory (
  MainCatId INT AUTO_INCREMENT PRIMARY KEY,
  MainCatDesc VARCHAR(200) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE SubCategory (
  SubCatId INT AUTO_INCREMENT PRIMARY KEY,
  MainCatId INT NOT NULL,
  SubCatDesc VARCHAR(200) NOT NULL,
  KEY (MainCatId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- HS codes allowed for a sub-category (Getsubcatallowablehs).
CREATE TABLE HSCode (
  HSCodeId INT AUTO_INCREMENT PRIMARY KEY,
  SubCatId INT,
  HSCode VARCHAR(50),
  Description VARCHAR(500),
  KEY (SubCatId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Members and their roles =====

-- Every company registered on the site (by itself or by the admin); signs in with IELoginName/IEPassword.
CREATE TABLE Member (
  MemberId INT AUTO_INCREMENT PRIMARY KEY,
  IELoginName VARCHAR(100) NOT NULL UNIQUE,
  IEPassword VARCHAR(100) NOT NULL,
  ICName VARCHAR(200),
  UserName VARCHAR(200),
  EMailAddress VARCHAR(200),
  Address1 VARCHAR(500),
  Address2 VARCHAR(500),
  City VARCHAR(100),
  StateId INT,
  CountryId INT,
  RegionId INT,
  PinZipCode VARCHAR(20),
  Phone VARCHAR(50),
  Mobile VARCHAR(50),
  Fax VARCHAR(50),
  DesigId INT,
  UserDepartment VARCHAR(200),
  AnnualTurnoverId INT,
  NoOfEmpId INT,
  CurrencyId INT,
  BuyerType VARCHAR(50),
  GCSName VARCHAR(200),
  GCSubscription CHAR(1),
  EDSubscription CHAR(1),
  NPSubscription CHAR(1),
  ICStatus CHAR(1),
  CompanyProfile TEXT,
  MajorAwards TEXT,
  MajorCustomers TEXT,
  Bankers VARCHAR(500),
  MPRange VARCHAR(100),
  DBIRS VARCHAR(100),
  DUNSNo VARCHAR(100),
  ISO VARCHAR(100),
  OthCertName1 VARCHAR(200),
  OthCertValue1 VARCHAR(200),
  OthCertName2 VARCHAR(200),
  OthCertValue2 VARCHAR(200),
  OthCertName3 VARCHAR(200),
  OthCertValue3 VARCHAR(200),
  CPCNo VARCHAR(100),
  CPCNoExpFrom VARCHAR(50),
  CPCNoExpTo VARCHAR(50),
  EWaistLicNo VARCHAR(100),
  EWaistLicNoExpFrom VARCHAR(50),
  EWaistLicNoExpTo VARCHAR(50),
  SPCNo VARCHAR(100),
  SPCNoExpFrom VARCHAR(50),
  SPCNoExpTo VARCHAR(50),
  GSTNo VARCHAR(50),
  PanNo VARCHAR(50),
  BankAcNo VARCHAR(50),
  BankIFSC VARCHAR(50),
  bankname VARCHAR(200),
  bankadd VARCHAR(500),
  VerificationCode VARCHAR(50),
  regipaddress VARCHAR(50),
  Firstlogin CHAR(1) NOT NULL DEFAULT 'Y',
  EmailVerified CHAR(1) NOT NULL DEFAULT 'N',
  MobileVerified CHAR(1) NOT NULL DEFAULT 'N',
  PaidType VARCHAR(20),
  EMDStatus VARCHAR(10),
  AutoBidStatus VARCHAR(10),
  DCStatus VARCHAR(10),
  TimeExtn INT,
  Extn INT,
  Active CHAR(1) NOT NULL DEFAULT 'Y',
  DateOfCreation DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (ICName),
  KEY (EMailAddress)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A member registered as bidder ("Bidder"): his buying profile (InsertintoBuyer). Bids carry the MemberId as BuyerRegId.
CREATE TABLE Buyer (
  BuyerId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL UNIQUE,
  TotPurchaseId INT,
  TotImportId INT,
  CurrencyId INT,
  MajorImpcountries VARCHAR(500),
  MajorCatImport VARCHAR(500),
  ImpExpNumber VARCHAR(100),
  PlantLocation VARCHAR(500),
  PaymentTerms VARCHAR(500),
  EmailAdderss VARCHAR(200),
  HeadOfProcurement VARCHAR(200),
  DesigId INT,
  Phone VARCHAR(50),
  lstno VARCHAR(50),
  cst VARCHAR(50),
  vatno VARCHAR(50),
  panno VARCHAR(50),
  GSTNo VARCHAR(50),
  BankAcNo VARCHAR(50),
  BankIFSC VARCHAR(50),
  eccreg VARCHAR(50),
  bankname VARCHAR(200),
  bankadd VARCHAR(500),
  name1 VARCHAR(200), design1 VARCHAR(200), mobile1 VARCHAR(50), email11 VARCHAR(200), fax1 VARCHAR(50),
  name2 VARCHAR(200), design2 VARCHAR(200), mobile2 VARCHAR(50), email12 VARCHAR(200), fax2 VARCHAR(50),
  name3 VARCHAR(200), design3 VARCHAR(200), mobile3 VARCHAR(50), email13 VARCHAR(200), fax3 VARCHAR(50),
  excduty VARCHAR(50),
  MarketMaker INT,
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Categories a bidder deals in (InsertintoBuyerCategory, AddMemberCategory, updateBiddetcatDetails).
CREATE TABLE BuyerCategory (
  BuyerCatId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  MainCatId INT,
  SubCatId INT,
  KEY (MemberId),
  KEY (MainCatId),
  KEY (SubCatId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A member registered as seller/auctioneer ("Buyer" on the registration form): his product profile.
CREATE TABLE Product (
  ProdId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  SubCatId INT,
  DesigId INT,
  chiefdesigid INT,
  GSTNo VARCHAR(50),
  panno VARCHAR(50),
  additionalinfo TEXT,
  brand VARCHAR(200),
  collaborationpartner VARCHAR(500),
  contactperson VARCHAR(200),
  deliveryterms VARCHAR(500),
  emailaddress VARCHAR(200),
  exceptiondealer VARCHAR(500),
  exceptionservice VARCHAR(500),
  exporterimporter VARCHAR(50),
  impexpnumber VARCHAR(100),
  keymaterialinput VARCHAR(500),
  keysupplier VARCHAR(500),
  keywords VARCHAR(500),
  majorcustomer VARCHAR(500),
  marketingchief VARCHAR(200),
  paymentterms VARCHAR(500),
  phone VARCHAR(50),
  plantlocation VARCHAR(500),
  prodApproval VARCHAR(500),
  prodcapacity VARCHAR(200),
  productdesc TEXT,
  specification TEXT,
  typeofsupplier VARCHAR(100),
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (MemberId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE ProductHsCode (
  ProdId INT NOT NULL,
  HSCodeId INT NOT NULL,
  SubCatId INT,
  PRIMARY KEY (ProdId, HSCodeId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE ProductZone (
  ProdId INT NOT NULL,
  ZoneId INT NOT NULL,
  Type VARCHAR(50) NOT NULL,
  PRIMARY KEY (ProdId, ZoneId, Type)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Registrations refused by a uniqueness check (the procedure the code calls "0").
CREATE TABLE FailedRegistration (
  FailedId INT AUTO_INCREMENT PRIMARY KEY,
  Reg_as VARCHAR(50),
  Comp_name VARCHAR(200),
  Contact_Person VARCHAR(200),
  Reason VARCHAR(500),
  ChkFld VARCHAR(200),
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The bidder's acceptance of the bidding agreement.
CREATE TABLE BidderAgreement (
  AgreementId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  BidderAgreementStaus VARCHAR(10),
  agreementipaddress VARCHAR(50),
  AgreementDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (MemberId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's digital signing certificate (spInsertDigitalCertificate).
CREATE TABLE DigitalCertificate (
  CertificateId INT AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL,
  PublicKey TEXT,
  IssuerName VARCHAR(500),
  CertificateUsage VARCHAR(200),
  ValidFromDate DATETIME,
  ValidToDate DATETIME,
  SerialNo VARCHAR(200),
  SubjectName VARCHAR(500),
  SignatureAlgorithm VARCHAR(100),
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Files the admin uploads for a seller, shown to bidders for a period (InsertFileUploadDet, GetFileForBidder).
CREATE TABLE SellerFile (
  FileId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  SellerName VARCHAR(200),
  FileName VARCHAR(500) NOT NULL,
  FromDate DATETIME,
  ToDate DATETIME,
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (MemberId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Market makers; IEId is the id the dashboards keep as Session["MMID"].
CREATE TABLE MarketMaker (
  IEId INT AUTO_INCREMENT PRIMARY KEY,
  MMName VARCHAR(200) NOT NULL,
  LoginName VARCHAR(100) NOT NULL UNIQUE,
  Password VARCHAR(100) NOT NULL,
  ieEmailAddress VARCHAR(200),
  AdditionalInformation TEXT,
  DateOfCreation DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE MarketMakerNews (
  NewsId INT AUTO_INCREMENT PRIMARY KEY,
  News TEXT NOT NULL,
  NewsDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Auction dates booked by a market maker for a company.
CREATE TABLE AuctionBooking (
  BookingNo INT AUTO_INCREMENT PRIMARY KEY,
  MarketMakerId INT NOT NULL,
  AuctionDate DATE NOT NULL,
  CompanyName VARCHAR(200),
  NoOfLots INT,
  Time VARCHAR(20),
  KEY (MarketMakerId),
  KEY (AuctionDate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A seller's purchasing groups, each with its own sign-in.
CREATE TABLE PurchasingGroup (
  PurchasingGroupId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  PGName VARCHAR(200) NOT NULL,
  Login VARCHAR(100) NOT NULL UNIQUE,
  Password VARCHAR(100) NOT NULL,
  DateOfCreation DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (MemberId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The buyer (purchaser) master the admin keeps (gettbtslbuyer); the dashboards' buyerid is its srno.
CREATE TABLE PurchaseBuyer (
  srno INT AUTO_INCREMENT PRIMARY KEY,
  buyername VARCHAR(200) NOT NULL,
  costcenter VARCHAR(100),
  department VARCHAR(200),
  mailid VARCHAR(200),
  mobileno VARCHAR(50),
  flag CHAR(1) NOT NULL DEFAULT 'Y',
  recdelete CHAR(1) NOT NULL DEFAULT 'N'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Events, RFQs, auctions (lots) =====

CREATE TABLE Event (
  EventId INT AUTO_INCREMENT PRIMARY KEY,
  EventDescription VARCHAR(500) NOT NULL,
  PurchasingGroupId INT,
  EventStatus VARCHAR(20) NOT NULL DEFAULT 'Active',
  DateOfCreation DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (PurchasingGroupId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- An RFQ groups the lots (auctions) created together; its id is built by GteRfqId.
CREATE TABLE RFQ (
  RfqId VARCHAR(20) PRIMARY KEY,
  EventId INT,
  rfqdescription VARCHAR(1000),
  categoryid INT,
  TimeDist INT,
  cataloguename VARCHAR(500),
  LowestBidOnOff CHAR(1) NOT NULL DEFAULT '0',
  RemarkOnOff CHAR(1) NOT NULL DEFAULT 'N',
  BidderVisibleToBuyer CHAR(1) NOT NULL DEFAULT 'N',
  RankVisible CHAR(1) NOT NULL DEFAULT 'N',
  MyCurrentBid CHAR(1) NOT NULL DEFAULT 'N',
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (EventId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One auction (a lot of an RFQ); AuctionId is the string the procedures build (A09030002). AccountCd is the seller's MemberId.
-- InsertAuctionDetails: IsTemp 'Y' when made into the temporary table (tablename tbFAaucTempAuction, SiteSetting.UseAuctionTable
-- 'N'), else 'N'; Status 'New' until posted online; ValueType is the unit of its prices (InsertPercentVal).
-- IsPrivate 'Y': a private auction, for the buyer logins the admin enables on it (AuctionBuyerLoginEnable); AuctionLimit 'Y':
-- the bid cap removed (AddLimitAuctionRange).
CREATE TABLE Auction (
  AuctionId VARCHAR(20) PRIMARY KEY,
  RfqId VARCHAR(20),
  EventId INT,
  LotNo INT,
  DisplayLot VARCHAR(20),
  AccountCd INT NOT NULL,
  PurchasingGroupId INT,
  AuctionTypeId INT NOT NULL,
  MainCatId INT,
  SubCatId INT,
  CurrencyId VARCHAR(50),
  ItemName VARCHAR(500),
  Description TEXT,
  ItemUse VARCHAR(500),
  AdditionalInfo CHAR(1),
  Manufacturer VARCHAR(200),
  ManufactureYear VARCHAR(20),
  ModelNumber VARCHAR(100),
  Brand VARCHAR(200),
  HSCode VARCHAR(50),
  UNSPSC VARCHAR(50),
  Photos CHAR(1),
  Warranty VARCHAR(500),
  Location VARCHAR(500),
  Size VARCHAR(100),
  Weight VARCHAR(100),
  Quantity DECIMAL(18,3),
  UnitOfMeasurement VARCHAR(50),
  Sample CHAR(1),
  OnsiteInspection CHAR(1),
  OnSiteInspectionDetails VARCHAR(500),
  ClearTitle CHAR(1),
  UnclearTitleDetails VARCHAR(500),
  Valued CHAR(1),
  ValuationDate DATETIME,
  ValuationAgency VARCHAR(200),
  ValuationPartner CHAR(1),
  ConditionId INT,
  AnyOther VARCHAR(500),
  AnyOtherAmount DECIMAL(18,2),
  TermsConditions TEXT,
  PaymentId INT,
  TaxId INT,
  TaxAmount DECIMAL(18,2),
  Excise DECIMAL(18,2),
  VAT DECIMAL(18,2),
  TCS DECIMAL(18,2),
  Sales DECIMAL(18,2),
  BaseOn VARCHAR(200),
  TransportShipping VARCHAR(500),
  Insurance VARCHAR(500),
  SpecialRequirements TEXT,
  StandardPacking VARCHAR(500),
  ExportPacking VARCHAR(500),
  SearchKeywords VARCHAR(500),
  ReservePrice DECIMAL(18,2),
  OpeningPrice DECIMAL(18,2),
  BidIncrement DECIMAL(18,2),
  ValueType VARCHAR(20),
  BestOn VARCHAR(100),
  DutchFlag CHAR(1) NOT NULL DEFAULT '0',
  OpeningPriceForDutch DECIMAL(18,2),
  ReservePriceForDutch DECIMAL(18,2),
  BidDicrementForDutch DECIMAL(18,2),
  TimeDist INT,
  TimeDistForDutch INT,
  Duration VARCHAR(20),
  EMD DECIMAL(18,2),
  TransactionFee DECIMAL(18,2),
  TotalSDPayable DECIMAL(18,2),
  SDPaymentDate DATETIME,
  BuyerRegCutOffDate DATETIME,
  ForumCutOffDate DATETIME,
  PreBidCutOffTime DATETIME,
  StartTime DATETIME,
  EndTime DATETIME,
  FixedExtention INT NOT NULL DEFAULT 0,
  NoOfExtention INT NOT NULL DEFAULT 0,
  OverRideBid CHAR(1) NOT NULL DEFAULT 'N',
  HotDeals CHAR(1) NOT NULL DEFAULT 'N',
  Status VARCHAR(20) NOT NULL DEFAULT 'New',
  IsTemp CHAR(1) NOT NULL DEFAULT 'N',
  Blocked CHAR(1) NOT NULL DEFAULT 'N',
  Deleted CHAR(1) NOT NULL DEFAULT 'N',
  AuctionLimit CHAR(1) NOT NULL DEFAULT 'N',
  IsPrivate CHAR(1) NOT NULL DEFAULT 'N',
  AutoBidDisable CHAR(1) NOT NULL DEFAULT 'N',
  HideSeller CHAR(1) NOT NULL DEFAULT 'N',
  HideSellerDetails CHAR(1) NOT NULL DEFAULT 'N',
  HideQty CHAR(1) NOT NULL DEFAULT 'N',
  RankVisible CHAR(1) NOT NULL DEFAULT 'N',
  RankBidding CHAR(1) NOT NULL DEFAULT 'N',
  ManualBidLock CHAR(1) NOT NULL DEFAULT 'N',
  PrebidLock CHAR(1) NOT NULL DEFAULT 'N',
  AuctionConfirm CHAR(1) NOT NULL DEFAULT 'N',
  SDReceived DECIMAL(18,2),
  ContractStatus CHAR(1) NOT NULL DEFAULT 'N',
  SellerAccepted CHAR(1),
  EmailStatus CHAR(1),
  PurchasOrderStatus CHAR(1),
  OrderAcknowledged CHAR(1),
  TransactionFeeStatus CHAR(1),
  RepostAuction CHAR(1),
  Opinion VARCHAR(1000),
  AuctionDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (RfqId),
  KEY (EventId),
  KEY (AccountCd),
  KEY (StartTime),
  KEY (EndTime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Files of an auction; UploadFileId is the kind: 1 additional information, 2 technical report, 3 photograph.
CREATE TABLE AuctionAttachment (
  AttachmentId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  UploadFileId INT NOT NULL,
  FileName VARCHAR(500) NOT NULL,
  Description VARCHAR(500),
  KEY (AuctionId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The taxes of an auction (InsertTax), one row a tax type; TaxAmount is -2 not applicable, -1 applicable,
-- else the specific rate, kept as the text the pages compare.
CREATE TABLE AuctionTax (
  AuctionId VARCHAR(20) NOT NULL,
  TaxId INT NOT NULL,
  TaxAmount VARCHAR(50),
  PRIMARY KEY (AuctionId, TaxId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A lot's GST values as the sheets and line screens read them: its AuctionTax rows GST 10, CGST 7, SGST 8, IGST 9.
CREATE VIEW AuctionGst AS
  SELECT x.AuctionId, MAX(IF(x.TaxId = 10, x.TaxAmount, NULL)) AS GST, MAX(IF(x.TaxId = 7, x.TaxAmount, NULL)) AS CGST,
         MAX(IF(x.TaxId = 8, x.TaxAmount, NULL)) AS SGST, MAX(IF(x.TaxId = 9, x.TaxAmount, NULL)) AS IGST
  FROM AuctionTax x GROUP BY x.AuctionId;

-- Documents a seller asks bidders for (InsertaucDocument).
CREATE TABLE AuctionDocument (
  DocumentId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  Type VARCHAR(200) NOT NULL,
  KEY (AuctionId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Rounds of an event: which auction range is which round (insertroundwise).
CREATE TABLE EventRound (
  RoundId INT AUTO_INCREMENT PRIMARY KEY,
  EventId INT NOT NULL,
  RfqId VARCHAR(20),
  AuctionIdFrom VARCHAR(20),
  AuctionIdTo VARCHAR(20),
  RoundVal INT,
  KEY (EventId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A seller's request for an auction to be set up (InsertDynamicAuctionDetails).
CREATE TABLE AuctionRequest (
  RequestId INT AUTO_INCREMENT PRIMARY KEY,
  AccountCd INT NOT NULL,
  AuctionTypeId INT,
  Category VARCHAR(200),
  CityId INT,
  ItemDescription TEXT,
  TentativeDate DATETIME,
  ContactDateTime DATETIME,
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's posted requirement (InsInactiveRequirement), matched to auctions by sub-category.
CREATE TABLE Requirement (
  RequirementCd INT AUTO_INCREMENT PRIMARY KEY,
  AccountCd INT NOT NULL,
  CatCd INT,
  Requirement TEXT,
  Keyword VARCHAR(500),
  Location VARCHAR(500),
  Make VARCHAR(200),
  Capacity VARCHAR(200),
  Quantity VARCHAR(100),
  Evalued VARCHAR(100),
  Operation VARCHAR(200),
  PreferredCondition VARCHAR(200),
  ExtraInformation TEXT,
  Active CHAR(1) NOT NULL DEFAULT 'N',
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Bidders of an auction, bids, prebids, counter-offers =====

-- A bidder registered/enabled for one auction; BuyerAuctionId is the id the bid-history screens pass around.
CREATE TABLE AuctionBidder (
  BuyerAuctionId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerRegId INT NOT NULL,
  Enabled CHAR(1) NOT NULL DEFAULT 'Y',
  IsPrivate CHAR(1) NOT NULL DEFAULT 'N',
  PerBidAmount DECIMAL(18,3),
  MinQty DECIMAL(18,3),
  MaxQty DECIMAL(18,3),
  Incr DECIMAL(18,3),
  LoggedIn CHAR(1) NOT NULL DEFAULT 'N',
  LastLogin DATETIME,
  IPAddress VARCHAR(50),
  Opinion VARCHAR(1000),
  Response VARCHAR(1000),
  GrandTotal DECIMAL(18,2),
  RegisteredOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY (AuctionId, BuyerRegId),
  KEY (BuyerRegId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's standing on a whole RFQ: bidding currency, catalogue acceptance, reply to the RFQ mail (Regret 'Y' when
-- the reply declines to take part).
CREATE TABLE RfqBidder (
  RfqId VARCHAR(20) NOT NULL,
  MemberId INT NOT NULL,
  CurrencyId INT,
  cataloguename VARCHAR(500),
  CatalogueAcceptedOn DATETIME,
  Response VARCHAR(1000),
  ResponseOn DATETIME,
  Regret CHAR(1) NOT NULL DEFAULT 'N',
  PRIMARY KEY (RfqId, MemberId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Every bid placed on a bidding screen (normal, auto, Dutch, Japanese, Yankee); BidTime is the bid time stamp.
CREATE TABLE Bid (
  BidId BIGINT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerRegId INT NOT NULL,
  BuyerAuctionId INT,
  BidAmount DECIMAL(18,2) NOT NULL,
  Quantity DECIMAL(18,3),
  BestBid VARCHAR(50),
  AutoBid CHAR(1) NOT NULL DEFAULT 'N',
  Status VARCHAR(20) NOT NULL DEFAULT 'Valid',
  IPAddress VARCHAR(50),
  BidTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY (AuctionId, BidAmount),
  KEY (AuctionId, BidTime),
  KEY (BuyerRegId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's auto-bid ceiling on an auction.
CREATE TABLE AutoBid (
  AutoBidId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerRegId INT NOT NULL,
  Ceiling DECIMAL(18,2) NOT NULL,
  Active CHAR(1) NOT NULL DEFAULT 'Y',
  IPAddress VARCHAR(50),
  BidTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY (AuctionId, BuyerRegId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Bids given before the auction opens (single line); multi-line prebids are in MultilinePrebid.
CREATE TABLE PreBid (
  PreBidId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerRegId INT NOT NULL,
  PrebidAmount DECIMAL(18,2) NOT NULL,
  Type VARCHAR(20),
  Remark VARCHAR(1000),
  IPAddress VARCHAR(50),
  PrebidTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY (AuctionId, BuyerRegId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Counter-offers after a closed auction (also the no-bid counter offer).
CREATE TABLE CounterOffer (
  CounterOfferId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerRegId INT NOT NULL,
  CounterVal DECIMAL(18,2),
  Opinion VARCHAR(1000),
  Remark VARCHAR(1000),
  OfferTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY (AuctionId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Admin's changes to a bid (spInsertTrackDetail: AID, BID, IP, OLD, NEW, STATUS).
CREATE TABLE BidTrack (
  TrackId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20),
  BidId BIGINT,
  IPAddress VARCHAR(50),
  OldBidAmount DECIMAL(18,2),
  NewBidAmount DECIMAL(18,2),
  Status VARCHAR(50),
  TrackDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Layout of a multi-line prebid sheet for an auction or RFQ (SPSaveprebidfields, insertformula).
CREATE TABLE PrebidSheet (
  AucId VARCHAR(20) PRIMARY KEY,
  Auctionfield VARCHAR(50),
  Quantityfield VARCHAR(50),
  Ratefield VARCHAR(50),
  Totalfield VARCHAR(50),
  Totalnofields INT,
  fldtoupdate VARCHAR(50),
  Formula VARCHAR(500)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One column (fld1..fld50) of a multi-line prebid sheet: its header, formula and whether bidders may edit it.
CREATE TABLE PrebidField (
  FieldId INT AUTO_INCREMENT PRIMARY KEY,
  AucId VARCHAR(20) NOT NULL,
  Fld VARCHAR(20) NOT NULL,
  Header VARCHAR(200),
  Formula VARCHAR(500),
  Enabled VARCHAR(10),
  Editable INT NOT NULL DEFAULT 0,
  UNIQUE KEY (AucId, Fld)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A line of an RFQ's (or auction's) prebid sheet as its seller or admin uploaded it (InsertPrebidData): Sno in sheet
-- order, cells under the PrebidField columns fld1..fld50. Bidders fill their copies of these lines (MultilinePrebid).
CREATE TABLE PrebidRow (
  AucId VARCHAR(20) NOT NULL,
  Sno INT NOT NULL,
  fld1 VARCHAR(250), fld2 VARCHAR(250), fld3 VARCHAR(250), fld4 VARCHAR(250), fld5 VARCHAR(250),
  fld6 VARCHAR(250), fld7 VARCHAR(250), fld8 VARCHAR(250), fld9 VARCHAR(250), fld10 VARCHAR(250),
  fld11 VARCHAR(250), fld12 VARCHAR(250), fld13 VARCHAR(250), fld14 VARCHAR(250), fld15 VARCHAR(250),
  fld16 VARCHAR(250), fld17 VARCHAR(250), fld18 VARCHAR(250), fld19 VARCHAR(250), fld20 VARCHAR(250),
  fld21 VARCHAR(250), fld22 VARCHAR(250), fld23 VARCHAR(250), fld24 VARCHAR(250), fld25 VARCHAR(250),
  fld26 VARCHAR(250), fld27 VARCHAR(250), fld28 VARCHAR(250), fld29 VARCHAR(250), fld30 VARCHAR(250),
  fld31 VARCHAR(250), fld32 VARCHAR(250), fld33 VARCHAR(250), fld34 VARCHAR(250), fld35 VARCHAR(250),
  fld36 VARCHAR(250), fld37 VARCHAR(250), fld38 VARCHAR(250), fld39 VARCHAR(250), fld40 VARCHAR(250),
  fld41 VARCHAR(250), fld42 VARCHAR(250), fld43 VARCHAR(250), fld44 VARCHAR(250), fld45 VARCHAR(250),
  fld46 VARCHAR(250), fld47 VARCHAR(250), fld48 VARCHAR(250), fld49 VARCHAR(250), fld50 VARCHAR(250),
  PRIMARY KEY (AucId, Sno)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's row of a multi-line prebid (or post-bid) sheet, in the column order insertMultiPrebidData's Values give.
CREATE TABLE MultilinePrebid (
  bidderid INT NOT NULL,
  Buyerauctionid INT,
  AuctionId VARCHAR(20) NOT NULL,
  fld1 VARCHAR(250), fld2 VARCHAR(250), fld3 VARCHAR(250), fld4 VARCHAR(250), fld5 VARCHAR(250),
  fld6 VARCHAR(250), fld7 VARCHAR(250), fld8 VARCHAR(250), fld9 VARCHAR(250), fld10 VARCHAR(250),
  fld11 VARCHAR(250), fld12 VARCHAR(250), fld13 VARCHAR(250), fld14 VARCHAR(250), fld15 VARCHAR(250),
  fld16 VARCHAR(250), fld17 VARCHAR(250), fld18 VARCHAR(250), fld19 VARCHAR(250), fld20 VARCHAR(250),
  fld21 VARCHAR(250), fld22 VARCHAR(250), fld23 VARCHAR(250), fld24 VARCHAR(250), fld25 VARCHAR(250),
  fld26 VARCHAR(250), fld27 VARCHAR(250), fld28 VARCHAR(250), fld29 VARCHAR(250), fld30 VARCHAR(250),
  fld31 VARCHAR(250), fld32 VARCHAR(250), fld33 VARCHAR(250), fld34 VARCHAR(250), fld35 VARCHAR(250),
  fld36 VARCHAR(250), fld37 VARCHAR(250), fld38 VARCHAR(250), fld39 VARCHAR(250), fld40 VARCHAR(250),
  fld41 VARCHAR(250), fld42 VARCHAR(250), fld43 VARCHAR(250), fld44 VARCHAR(250), fld45 VARCHAR(250),
  fld46 VARCHAR(250), fld47 VARCHAR(250), fld48 VARCHAR(250), fld49 VARCHAR(250), fld50 VARCHAR(250),
  PostBid CHAR(1) NOT NULL DEFAULT 'N',
  RowId INT AUTO_INCREMENT PRIMARY KEY,
  EntryTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  KEY (AuctionId, bidderid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A bidder's landed-cost break-up for an auction (detailcostbreaup).
CREATE TABLE CostBreakup (
  AuctionId VARCHAR(20) NOT NULL,
  SupplierId INT NOT NULL,
  Basic DECIMAL(18,2),
  Freight DECIMAL(18,2),
  GSTAmount DECIMAL(18,2),
  AnyOtherCost DECIMAL(18,2),
  TotalLanded DECIMAL(18,2),
  LandedNet DECIMAL(18,2),
  EntryTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (AuctionId, SupplierId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Contact details of the winning bidder the admin keeps for the purchase order (UpdateBidderdetails).
CREATE TABLE BestBidder (
  AuctionId VARCHAR(20) PRIMARY KEY,
  IeBidderName VARCHAR(100),
  Name VARCHAR(200),
  Address VARCHAR(500),
  City VARCHAR(100),
  Pin VARCHAR(20),
  Phone VARCHAR(50),
  Fax VARCHAR(50),
  Email VARCHAR(200)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Post-auction analysis report rows (AddPostAnaReport).
CREATE TABLE PostAuctionAnalysis (
  AucId VARCHAR(20) PRIMARY KEY,
  Description TEXT,
  OpeningPrice DECIMAL(18,2),
  ReservePrice DECIMAL(18,2),
  BidIncrement DECIMAL(18,2),
  MaxBidAmount DECIMAL(18,2),
  SecondHighBid DECIMAL(18,2),
  HighBidvsRP VARCHAR(50),
  NoOfBidders INT,
  NoOfBids INT,
  BidderName1 VARCHAR(200),
  BidderName2 VARCHAR(200),
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Per-RFQ purchase/invoice record kept after the auction (insertrfqidinvoice); the market maker dashboards add these up.
CREATE TABLE RfqInvoice (
  srno INT AUTO_INCREMENT PRIMARY KEY,
  rfqid VARCHAR(20) NOT NULL,
  buyerid INT,
  categoryid INT,
  location VARCHAR(200),
  centrallocal VARCHAR(50),
  gstno VARCHAR(50),
  invoicenno VARCHAR(100),
  prno VARCHAR(100),
  qty DECIMAL(18,3),
  lpp DECIMAL(18,2),
  sbp DECIMAL(18,2),
  preranegoprice DECIMAL(18,2),
  postra DECIMAL(18,2),
  percentage DECIMAL(9,2),
  synisecharges DECIMAL(18,2),
  vendorcnt INT,
  pricestatus VARCHAR(50),
  radecision VARCHAR(50),
  poapproval VARCHAR(50),
  tenure VARCHAR(50),
  status VARCHAR(50),
  remarks VARCHAR(1000),
  monthid INT,
  yearid INT,
  CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (rfqid),
  KEY (buyerid, yearid, monthid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Messages, forum, ratings =====

-- Messages on a live auction or RFQ between admin, seller and bidders (MsgFrom/MsgTo say who).
CREATE TABLE AuctionMessage (
  MessageId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20),
  RfqId VARCHAR(20),
  MsgFrom VARCHAR(50),
  MsgTo VARCHAR(50),
  MemberId INT,
  Message TEXT NOT NULL,
  MsgTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (AuctionId),
  KEY (RfqId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The admin's broadcast messages to a seller's bidders (ManageCommonMessages; MessageSender = seller).
CREATE TABLE CommonMessage (
  MessageId INT AUTO_INCREMENT PRIMARY KEY,
  MessageSender INT,
  AuctionId VARCHAR(20),
  Message TEXT NOT NULL,
  MsgTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The admin's standing messages (ManageMessages; id given by the page as highest + 1).
CREATE TABLE AdminMessage (
  MessageId INT PRIMARY KEY,
  Name VARCHAR(200),
  Message TEXT NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Auction forum: questions and their answers (Parent = question answered).
CREATE TABLE Forum (
  ForumId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  Parent INT NOT NULL DEFAULT 0,
  SellBuyId INT,
  AddTo VARCHAR(50),
  Subject VARCHAR(500),
  Question TEXT,
  Enabled CHAR(1) NOT NULL DEFAULT 'Y',
  PostedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (AuctionId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A member's rating and feedback on an auction.
CREATE TABLE Rating (
  RatingId INT AUTO_INCREMENT PRIMARY KEY,
  AuctionId VARCHAR(20) NOT NULL,
  BuyerSellerId INT NOT NULL,
  Rating INT,
  RegProcess VARCHAR(50),
  TechDiff VARCHAR(50),
  TechDiffDet TEXT,
  MissingInfo VARCHAR(50),
  MissingInfoDet TEXT,
  QueriesAns VARCHAR(50),
  Feedback TEXT,
  RatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (AuctionId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Market maker's material rates =====

CREATE TABLE Material (
  MaterialId INT AUTO_INCREMENT PRIMARY KEY,
  MaterialDesc VARCHAR(200) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE MaterialSubCategory (
  MatSubCatId INT AUTO_INCREMENT PRIMARY KEY,
  MaterialId INT NOT NULL,
  SubMaterialDesc VARCHAR(200) NOT NULL,
  KEY (MaterialId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE MarketRate (
  RateId INT AUTO_INCREMENT PRIMARY KEY,
  MaterialId INT NOT NULL,
  SubCatId INT,
  City VARCHAR(100),
  CompanyName VARCHAR(200),
  Price DECIMAL(18,2),
  Source VARCHAR(100),
  MaterialDate DATETIME,
  KEY (MaterialId, MaterialDate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== Sign-in, OTPs, audit trails =====

-- One-time passwords sent to a member at sign-in.
CREATE TABLE Otp (
  OtpId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  OtpValue VARCHAR(20) NOT NULL,
  AuthenticationKey VARCHAR(100),
  IPAddress VARCHAR(50),
  Attempts INT NOT NULL DEFAULT 0,
  Verified CHAR(1) NOT NULL DEFAULT 'N',
  OtpDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ExpiryDate DATETIME,
  KEY (MemberId, AuthenticationKey)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A member's sign-ins and sign-outs (Insertbuyerip, properlogouttrack).
CREATE TABLE MemberLoginTrack (
  LoginTrackId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  UserName VARCHAR(100),
  ipaddress VARCHAR(50),
  browsertype VARCHAR(100),
  browseerver VARCHAR(100),
  os VARCHAR(100),
  LoginTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  LogoutTime DATETIME,
  Properlogout VARCHAR(10),
  logoutstatus VARCHAR(50),
  KEY (MemberId, LoginTime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Failed sign-in attempts per IP address (insertintoiplimit, iplimitcheck).
CREATE TABLE IpLimit (
  IpLimitId INT AUTO_INCREMENT PRIMARY KEY,
  ipaddress VARCHAR(50) NOT NULL,
  AttemptTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (ipaddress, AttemptTime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ===== The admin's settings and flags =====

-- The site-wide switches; a single row, SettingId = 1.
CREATE TABLE SiteSetting (
  SettingId INT PRIMARY KEY,
  OTPOnOff CHAR(1) NOT NULL DEFAULT 'N',
  CaptchaStatus CHAR(1) NOT NULL DEFAULT 'Y',
  SMSOnOff CHAR(1) NOT NULL DEFAULT 'N',
  SendMsgOnOff CHAR(1) NOT NULL DEFAULT 'N',
  UseAuctionTable CHAR(1) NOT NULL DEFAULT 'Y',
  AutoExtension INT NOT NULL DEFAULT 0,
  PasswordType VARCHAR(20),
  DisplaySeller CHAR(1) NOT NULL DEFAULT 'Y',
  ViewLogin VARCHAR(100),
  ViewPassword VARCHAR(100)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- SMS gateway link per sender id (getsmsapilinkNew).
CREATE TABLE SmsApi (
  Sender VARCHAR(50) PRIMARY KEY,
  APIlink VARCHAR(1000) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Which report/grid columns a page shows (pagwisecolumninsert, getcolumnvalue).
CREATE TABLE PageColumn (
  pagename VARCHAR(100) NOT NULL,
  columnname VARCHAR(100) NOT NULL,
  visible CHAR(1) NOT NULL DEFAULT 'Y',
  PRIMARY KEY (pagename, columnname)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
