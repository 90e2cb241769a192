-- Procedures of the admin's reports beside the closed-auction ones (closed_auction_reports.sql): DAE reports,
-- disposal-event catalogue, prebid and cost break-up comparisons, post-auction status and purchase order,
-- payment/contract status, catalogue acceptance, suppliers' responses, the final report, bidder registrations and
-- regrets, OTPs, a bidder's audit trail and recently added records. Disposal (DAE) and post-auction pages rank bids
-- highest first (the pages say "highest", "max"); the RFQ comparisons (prebids, cost break-ups) rank lowest first (L1),
-- as reverse-auction bids. A bidder's prebid on a lot is his newest PreBid row; his standing on a lot is his best valid
-- Bid.
DELIMITER //

-- ===== DAE reports (DAEreport, DutchDAEReport, DAEReportDutch) =====

-- Category and start date of the first lot of a DAE range (BLDisposalEventCatalogue.GetDAEAuctionDetail: DAEreport,
-- DutchDAEReport): column 0 the category, column 1 the start time.
CREATE PROCEDURE GetDAEAuctionDetail(IN AucIDFrom VARCHAR(20))
BEGIN
  SELECT c.MainCatDesc AS Category, a.StartTime
  FROM Auction a LEFT JOIN MainCategory c ON c.MainCatId = a.MainCatId
  WHERE a.AuctionId = AucIDFrom;
END //

-- The lots of a DAE range with quantity, prices, the highest and second-highest bids and their bidders; amounts of lots
-- without a bid are '-' (BLDisposalEventCatalogue.GetDAEreport: DAEreport, DutchDAEReport).
CREATE PROCEDURE GetDAEreportRA(IN AucIDFrom VARCHAR(20), IN AucIDTo VARCHAR(20))
BEGIN
  WITH best AS (SELECT b.AuctionId, b.BuyerRegId, b.BidAmount AS amt, b.BidTime AS firstbid,
                       ROW_NUMBER() OVER (PARTITION BY b.AuctionId, b.BuyerRegId ORDER BY b.BidAmount DESC, b.BidTime) AS n
                FROM Bid b WHERE b.Status = 'Valid' AND b.AuctionId BETWEEN AucIDFrom AND AucIDTo),
       ranked AS (SELECT best.*, ROW_NUMBER() OVER (PARTITION BY best.AuctionId ORDER BY best.amt DESC, best.firstbid) AS rn
                  FROM best WHERE best.n = 1)
  SELECT a.AuctionId, COALESCE(NULLIF(a.Description, ''), a.ItemName) AS Description, a.Quantity AS quantity,
         a.UnitOfMeasurement AS UOM, COALESCE(a.OpeningPrice, 0) AS openingprice, COALESCE(a.ReservePrice, 0) AS reserveprice,
         CAST(COALESCE(a.Quantity, 0) * COALESCE(a.ReservePrice, 0) AS DECIMAL(18,2)) AS totalreserveprice,
         IFNULL(CAST(r1.amt AS CHAR), '-') AS MaxbidAmount,
         IFNULL(CAST(CAST(r1.amt * a.Quantity AS DECIMAL(18,2)) AS CHAR), '-') AS totalMaxbidAmount,
         IF(r1.amt IS NULL OR IFNULL(a.ReservePrice, 0) = 0, '-',
            CAST(CAST(r1.amt * 100 / a.ReservePrice AS DECIMAL(18,2)) AS CHAR)) AS HbidvsRprice,
         IFNULL(m1.ICName, '-') AS BidderName1, IFNULL(CAST(r2.amt AS CHAR), '-') AS SecondHighestBid,
         IFNULL(m2.ICName, '-') AS BidderName2, a.EMD, a.EndTime
  FROM Auction a
  LEFT JOIN ranked r1 ON r1.AuctionId = a.AuctionId AND r1.rn = 1 LEFT JOIN Member m1 ON m1.MemberId = r1.BuyerRegId
  LEFT JOIN ranked r2 ON r2.AuctionId = a.AuctionId AND r2.rn = 2 LEFT JOIN Member m2 ON m2.MemberId = r2.BuyerRegId
  WHERE a.AuctionId BETWEEN AucIDFrom AND AucIDTo AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- The sellers the admin picks for a Dutch DAE report (DAEReportDutch, direct): registered sellers.
CREATE PROCEDURE adminsellername()
BEGIN
  CALL spGetSellers();
END //

-- Whether the lots of a range belong to the chosen seller: 'True', 'False', 'NO Record Found' (no lot in the range) or
-- 'MultiSellerID' (lots of several sellers) (AuctionDetailsView.CheckSelectedSeller: DAEReportDutch).
CREATE PROCEDURE CheckSelectedSeller(IN FromAuctionID VARCHAR(20), IN ToAuctionID VARCHAR(20), IN SellerID VARCHAR(20))
BEGIN
  SELECT CASE WHEN COUNT(*) = 0 THEN 'NO Record Found'
              WHEN COUNT(DISTINCT a.AccountCd) > 1 THEN 'MultiSellerID'
              WHEN MIN(a.AccountCd) = SellerID THEN 'True' ELSE 'False' END AS Result
  FROM Auction a WHERE a.AuctionId BETWEEN FromAuctionID AND ToAuctionID AND a.Deleted = 'N';
END //

-- ===== Disposal-event catalogue (DisplayAuctionReport) =====

-- The taxes of a lot as the catalogue shows them (BLDisposalEventCatalogue.GetTaxamount: DisplayAuctionReport);
-- AuctionTax.TaxAmount -2 is not applicable, -1 applicable, else the rate.
CREATE PROCEDURE GetTaxamount(IN aucid VARCHAR(20))
BEGIN
  SELECT t.Description, CASE x.TaxAmount WHEN '-2' THEN 'Not Applicable' WHEN '-1' THEN 'Applicable'
                        ELSE CONCAT(x.TaxAmount, ' %') END AS TaxAmount
  FROM AuctionTax x JOIN TaxType t ON t.TaxId = x.TaxId
  WHERE x.AuctionId = aucid ORDER BY x.TaxId;
END //

-- The lot heading a catalogue with its seller's address and contacts (BLDisposalEventCatalogue.GetAuctionCatalouge:
-- DisplayAuctionReport); empty texts where nothing is kept.
CREATE PROCEDURE GetAuctionEventCatalogue(IN aucid VARCHAR(20))
BEGIN
  SELECT a.ItemName, IFNULL(m.Address1, '') AS address1, IFNULL(m.Address2, '') AS address2, IFNULL(m.City, '') AS city,
         a.StartTime, IFNULL(s.SubCatDesc, c.MainCatDesc) AS subcatdesc, IFNULL(st.StateName, '') AS StateName,
         IFNULL(co.CountryName, '') AS CountryName, m.UserName, m.ICName, IFNULL(a.TermsConditions, '') AS TermsConditions,
         IFNULL(m.Phone, '') AS Phone, IFNULL(m.Fax, '') AS fax,
         IFNULL(a.OnSiteInspectionDetails, '') AS OnsiteInspectionDetails, m.EMailAddress AS EmailAddress
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  LEFT JOIN SubCategory s ON s.SubCatId = a.SubCatId LEFT JOIN MainCategory c ON c.MainCatId = a.MainCatId
  LEFT JOIN State st ON st.StateId = m.StateId LEFT JOIN Country co ON co.CountryId = m.CountryId
  WHERE a.AuctionId = aucid;
END //

-- The lots of a catalogue range; Photo 'Yes' with UploadfileId 3 and its file when the lot has a photograph
-- (BLDisposalEventCatalogue.GetDisposalEventCatalouge: DisplayAuctionReport).
CREATE PROCEDURE GetOnlineDynamicAuctionCatalogue(IN aucidfrom VARCHAR(20), IN aucidTo VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.LotNo, a.ItemName, COALESCE(NULLIF(a.Description, ''), a.ItemName) AS Description, a.Quantity,
         a.UnitOfMeasurement, a.Location, a.EMD, a.StartTime, a.EndTime,
         IF(p.FileName IS NULL, 'No', 'Yes') AS Photo, IF(p.FileName IS NULL, 0, 3) AS UploadfileId, p.FileName
  FROM Auction a
  LEFT JOIN (SELECT f.AuctionId, MIN(f.FileName) AS FileName FROM AuctionAttachment f WHERE f.UploadFileId = 3
             GROUP BY f.AuctionId) p ON p.AuctionId = a.AuctionId
  WHERE a.AuctionId BETWEEN aucidfrom AND aucidTo AND a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- ===== Prebid and cost break-up comparisons =====

-- Every bidder's newest prebid on each lot of an RFQ, lot by lot, lowest first with its rank (L1, L2 ...)
-- (AuctionBidTimeStamps.BindAuctionPreBidComparisonformulti: Prebidcomparisonformulti).
CREATE PROCEDURE GetMultilinePrebidcomparisonReport(IN rfqid VARCHAR(20))
BEGIN
  WITH latest AS (SELECT p.*, ROW_NUMBER() OVER (PARTITION BY p.AuctionId, p.BuyerRegId ORDER BY p.PrebidTime DESC, p.PreBidId DESC) AS n
                  FROM PreBid p JOIN Auction a ON a.AuctionId = p.AuctionId WHERE a.RfqId = rfqid)
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction Id`, a.ItemName AS `Item`, a.Quantity, a.UnitOfMeasurement AS `UOM`,
         m.ICName AS `Bidder`, l.PrebidAmount AS `Prebid Rate`, CAST(l.PrebidAmount * a.Quantity AS DECIMAL(18,2)) AS `Total Value`,
         CONCAT('L', RANK() OVER (PARTITION BY a.AuctionId ORDER BY l.PrebidAmount)) AS `Rank`,
         IFNULL(l.Remark, '') AS `Remark`, l.PrebidTime AS `Prebid Time`
  FROM latest l JOIN Auction a ON a.AuctionId = l.AuctionId JOIN Member m ON m.MemberId = l.BuyerRegId
  WHERE l.n = 1
  ORDER BY a.LotNo, a.AuctionId, l.PrebidAmount, m.ICName;
END //

-- Lot by lot of a transportation RFQ, the three lowest newest prebids with their bidders and how many bidders gave one
-- (AuctionBidTimeStamps.BindAuctionPreBidComparisonfortranspotation: PrebidComparisonfortranspotation).
CREATE PROCEDURE GetTranspotationPrebidcomparisonReport(IN rfqid VARCHAR(20))
BEGIN
  WITH latest AS (SELECT p.*, ROW_NUMBER() OVER (PARTITION BY p.AuctionId, p.BuyerRegId ORDER BY p.PrebidTime DESC, p.PreBidId DESC) AS n
                  FROM PreBid p JOIN Auction a ON a.AuctionId = p.AuctionId WHERE a.RfqId = rfqid),
       ranked AS (SELECT l.AuctionId, l.BuyerRegId, l.PrebidAmount,
                         ROW_NUMBER() OVER (PARTITION BY l.AuctionId ORDER BY l.PrebidAmount, l.PrebidTime) AS r
                  FROM latest l WHERE l.n = 1)
  SELECT a.LotNo AS `Lot No`, a.AuctionId AS `Auction Id`, a.ItemName AS `Route`, a.Location, a.Quantity,
         a.UnitOfMeasurement AS `UOM`,
         IFNULL(m1.ICName, '-') AS `L1 Bidder`, r1.PrebidAmount AS `L1 Rate`,
         IFNULL(m2.ICName, '-') AS `L2 Bidder`, r2.PrebidAmount AS `L2 Rate`,
         IFNULL(m3.ICName, '-') AS `L3 Bidder`, r3.PrebidAmount AS `L3 Rate`,
         (SELECT COUNT(*) FROM ranked x WHERE x.AuctionId = a.AuctionId) AS `Bidders`
  FROM Auction a
  LEFT JOIN ranked r1 ON r1.AuctionId = a.AuctionId AND r1.r = 1 LEFT JOIN Member m1 ON m1.MemberId = r1.BuyerRegId
  LEFT JOIN ranked r2 ON r2.AuctionId = a.AuctionId AND r2.r = 2 LEFT JOIN Member m2 ON m2.MemberId = r2.BuyerRegId
  LEFT JOIN ranked r3 ON r3.AuctionId = a.AuctionId AND r3.r = 3 LEFT JOIN Member m3 ON m3.MemberId = r3.BuyerRegId
  WHERE a.RfqId = rfqid AND a.Deleted = 'N'
  ORDER BY a.LotNo, a.AuctionId;
END //

-- The bidders' cost break-ups of an auction (or of every lot of an RFQ), lowest landed cost first
-- (UserLoginn.CostBreakUpReport: CostBreakUpReport).
CREATE PROCEDURE costbreakupreport(IN rfqid VARCHAR(20))
BEGIN
  SELECT c.AuctionId, a.ItemName, m.ICName AS Supplier, c.Basic, c.Freight, c.GSTAmount AS GST, c.AnyOtherCost,
         c.TotalLanded, c.LandedNet, c.EntryTime
  FROM CostBreakup c JOIN Auction a ON a.AuctionId = c.AuctionId JOIN Member m ON m.MemberId = c.SupplierId
  WHERE c.AuctionId = rfqid OR a.RfqId = rfqid
  ORDER BY c.AuctionId, c.TotalLanded, m.ICName;
END //

-- The landed-price break-up of an auction: each bidder's cost parts and landed price with its rank (L1 lowest) and his
-- best bid on the lot (FinaleCostbreakupRpt, direct).
CREATE PROCEDURE landedpricebreakup(IN auctionid VARCHAR(20))
BEGIN
  SELECT CONCAT('L', RANK() OVER (ORDER BY c.TotalLanded)) AS `Rank`, m.ICName AS `Bidder`, c.Basic AS `Basic Price`,
         c.Freight, c.GSTAmount AS `GST`, c.AnyOtherCost AS `Other Cost`, c.TotalLanded AS `Landed Price`,
         c.LandedNet AS `Net Landed Price`,
         (SELECT MIN(b.BidAmount) FROM Bid b WHERE b.AuctionId = c.AuctionId AND b.BuyerRegId = c.SupplierId
            AND b.Status = 'Valid') AS `Bid Amount`
  FROM CostBreakup c JOIN Member m ON m.MemberId = c.SupplierId
  WHERE c.AuctionId = auctionid
  ORDER BY c.TotalLanded, m.ICName;
END //

-- ===== Post-auction status, purchase order, analysis (PostAuctionStatus, PurchaseOrder) =====

-- The bidders of an auction by their highest valid bid, highest first (BLPostAuctionStatus.GetBidRank: PostAuctionStatus).
CREATE PROCEDURE GetBidRank(IN aucid VARCHAR(20))
BEGIN
  CALL GetPostaucanareport1(aucid);
END //

-- The auction's reserve price, seller's opinion and follow-up statuses (BLPostAuctionStatus.GetPostStatus:
-- PostAuctionStatus).
CREATE PROCEDURE GetPostStatus(IN aucid VARCHAR(20))
BEGIN
  SELECT a.ReservePrice, a.RepostAuction, a.EmailStatus, a.PurchasOrderStatus, a.OrderAcknowledged,
         a.TransactionFeeStatus, a.SellerAccepted, a.Opinion AS opinion
  FROM Auction a WHERE a.AuctionId = aucid;
END //

-- Saves an auction's follow-up statuses, each 'Y' or 'N' (BLPostAuctionStatus.UpdatePostStatus: PostAuctionStatus).
CREATE PROCEDURE UpdatePostStatus(IN aucId VARCHAR(20), IN EmailStatus CHAR(1), IN PurchasOrderStatus CHAR(1),
  IN orderAcknowledged CHAR(1), IN transactionFeeStatus CHAR(1), IN RepostAuction CHAR(1))
BEGIN
  UPDATE Auction a SET a.EmailStatus = EmailStatus, a.PurchasOrderStatus = PurchasOrderStatus,
    a.OrderAcknowledged = orderAcknowledged, a.TransactionFeeStatus = transactionFeeStatus, a.RepostAuction = RepostAuction
  WHERE a.AuctionId = aucId;
END //

-- The purchase order of an auction: the lot and its customer, the highest bidder (his address; empty before any bid)
-- (BLPostOnlineLinks.GetPurchaseOrder: PostAuctionStatus, PurchaseOrder).
CREATE PROCEDURE GetPurchaseOrder(IN aucid VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.StartTime AS starttime, COALESCE(NULLIF(a.Description, ''), a.ItemName) AS description,
         a.Quantity AS quantity, m.ICName, m.Address1 AS address1, m.Address2 AS address2, m.City AS city,
         m.PinZipCode AS pinzipcode, st.StateName AS statename, co.CountryName AS countryname
  FROM Auction a
  LEFT JOIN Member m ON m.MemberId = (SELECT b.BuyerRegId FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid'
                                       ORDER BY b.BidAmount DESC, b.BidTime LIMIT 1)
  LEFT JOIN State st ON st.StateId = m.StateId LEFT JOIN Country co ON co.CountryId = m.CountryId
  WHERE a.AuctionId = aucid;
END //

-- ===== Payment and contract status (PaymentContractStatusReport) =====

-- Every lot with its security deposit due and received, the payment state and whether its contract is signed
-- (BLPaymentContractStatus.GetPaymentContractStaus).
CREATE PROCEDURE GetPaymentContractStatus()
BEGIN
  SELECT a.AuctionId, a.ItemName, m.ICName AS SellerName, a.TotalSDPayable, a.SDReceived,
         IF(IFNULL(a.SDReceived, 0) >= IFNULL(a.TotalSDPayable, 0), 'Received', 'Pending') AS PaymentStatus,
         IF(a.ContractStatus = 'Y', 'Signed', 'Notsigned') AS ContractStatus
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N'
  ORDER BY a.AuctionId;
END //

-- Marks a lot's contract signed (BLPaymentContractStatus.UpdateContractStatus).
CREATE PROCEDURE UpdateContractStaus(IN auctionId VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.ContractStatus = 'Y' WHERE a.AuctionId = auctionId;
END //

-- ===== Catalogue acceptance, suppliers' responses, the final report =====

-- The suppliers (bidders) the catalogue acceptance report is filtered by (AuctionViewOnlinePreview.GetALLSellers:
-- CatalogueAcceptanceReport).
CREATE PROCEDURE GetALLSellers()
BEGIN
  SELECT m.MemberId, m.ICName AS icname
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId
  ORDER BY m.ICName;
END //

-- The RFQ catalogues suppliers accepted, of one supplier or (no or 0 buyerid) of all
-- (AuctionViewOnlinePreview.GetCatalogueAcceptanceReport: CatalogueAcceptanceReport).
CREATE PROCEDURE GetCatalogueAcceptanceReport(IN buyerid INT)
BEGIN
  SELECT rb.RfqId, r.rfqdescription AS RfqDescription, m.ICName AS Supplier, m.IELoginName AS LoginName,
         rb.cataloguename AS Catalogue, rb.CatalogueAcceptedOn AS AcceptedOn
  FROM RfqBidder rb JOIN Member m ON m.MemberId = rb.MemberId LEFT JOIN RFQ r ON r.RfqId = rb.RfqId
  WHERE rb.CatalogueAcceptedOn IS NOT NULL AND (IFNULL(buyerid, 0) = 0 OR rb.MemberId = buyerid)
  ORDER BY rb.CatalogueAcceptedOn DESC, m.ICName;
END //

-- The suppliers' replies to an RFQ's mail (UserLoginn.GetEmailbidderresponse: Supplierresponseshistory).
CREATE PROCEDURE getsupplieresponserfqid(IN rfqid VARCHAR(20))
BEGIN
  SELECT rb.RfqId, m.ICName AS Supplier, m.EMailAddress AS Email, rb.Response, IF(rb.Regret = 'Y', 'Regret', 'Participating') AS Participation,
         rb.ResponseOn
  FROM RfqBidder rb JOIN Member m ON m.MemberId = rb.MemberId
  WHERE rb.RfqId = rfqid AND rb.ResponseOn IS NOT NULL
  ORDER BY rb.ResponseOn, m.ICName;
END //

-- The final report of the lots that closed between two dates (dd/MM/yyyy or yyyy-MM-dd): lot, seller, prices,
-- bidders, bids and the highest bid with its bidder (PelneLiaReport, direct).
CREATE PROCEDURE getfinalreport(IN frmodate VARCHAR(20), IN todate VARCHAR(20))
BEGIN
  DECLARE f, t DATE;
  SET f = COALESCE(STR_TO_DATE(frmodate, '%d/%m/%Y'), STR_TO_DATE(frmodate, '%Y-%m-%d')),
      t = COALESCE(STR_TO_DATE(todate, '%d/%m/%Y'), STR_TO_DATE(todate, '%Y-%m-%d'));
  SELECT a.RfqId, a.AuctionId, a.ItemName, m.ICName AS Seller, a.Quantity, a.UnitOfMeasurement AS UOM, a.OpeningPrice,
         a.ReservePrice, a.StartTime, a.EndTime,
         (SELECT COUNT(DISTINCT b.BuyerRegId) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS Bidders,
         (SELECT COUNT(*) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS Bids,
         (SELECT MAX(b.BidAmount) FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.Status = 'Valid') AS HighestBid,
         (SELECT w.ICName FROM Bid b JOIN Member w ON w.MemberId = b.BuyerRegId WHERE b.AuctionId = a.AuctionId
            AND b.Status = 'Valid' ORDER BY b.BidAmount DESC, b.BidTime LIMIT 1) AS HighestBidder
  FROM Auction a JOIN Member m ON m.MemberId = a.AccountCd
  WHERE a.Deleted = 'N' AND DATE(a.EndTime) BETWEEN f AND t
  ORDER BY a.EndTime, a.AuctionId;
END //

-- ===== Bidder registrations, regrets, OTPs, audit trail, recent records =====

-- Auctions with their bidder-registration counts, newest first (BLBuyerRegisDetail.GetBuyerRegisDetail:
-- auctionBuyerRegisDetail; AuctionBuyerAuctionDetails reads its header from these rows).
CREATE PROCEDURE GetBuyersRegisRept()
BEGIN
  SELECT a.AuctionId, a.ItemName, t.Name, a.StartTime, a.EndTime, a.BuyerRegCutOffDate AS buyerregcutoffdate, a.EMD,
         IF(a.OnsiteInspection = 'Y', 'Yes', 'No') AS OnsiteInspection,
         (SELECT COUNT(*) FROM AuctionBidder ab WHERE ab.AuctionId = a.AuctionId) AS RegisteredBidders
  FROM Auction a LEFT JOIN AuctionType t ON t.AuctionTypeId = a.AuctionTypeId
  WHERE a.Deleted = 'N' AND a.IsTemp = 'N'
  ORDER BY a.StartTime DESC, a.AuctionId;
END //

-- The bidders registered for an auction, in the order they registered (BLBuyerRegisDetail.GetAuctionBuyerAuctionDetails:
-- AuctionBuyerAuctionDetails).
CREATE PROCEDURE GetBuyerAuctionDet(IN aucId VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.ICName, m.IELoginName, m.EMailAddress, ab.RegisteredOn, ab.Enabled, ab.IPAddress
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  WHERE ab.AuctionId = aucId
  ORDER BY ab.RegisteredOn, ab.BuyerAuctionId;
END //

-- Bidders' regrets (replies declining to take part in an RFQ) between two dates, MM/dd/yyyy; an empty bound is open
-- (RegretParticipationReport.GetregretReportByDate: auctionBuyerRegretPartSelDateNView).
CREATE PROCEDURE spie_ReportRegretAuctionByDate(IN FromDate VARCHAR(20), IN ToDate VARCHAR(20))
BEGIN
  SELECT rb.RfqId, r.rfqdescription AS RfqDescription, m.ICName AS Bidder, m.IELoginName AS LoginName,
         rb.Response AS Reason, rb.ResponseOn AS RegretOn
  FROM RfqBidder rb JOIN Member m ON m.MemberId = rb.MemberId LEFT JOIN RFQ r ON r.RfqId = rb.RfqId
  WHERE rb.Regret = 'Y'
    AND (IFNULL(FromDate, '') = '' OR DATE(rb.ResponseOn) >= STR_TO_DATE(FromDate, '%m/%d/%Y'))
    AND (IFNULL(ToDate, '') = '' OR DATE(rb.ResponseOn) <= STR_TO_DATE(ToDate, '%m/%d/%Y'))
  ORDER BY rb.ResponseOn, m.ICName;
END //

-- The OTPs sent to bidders on a day (UserLoginn.BidderOTPDetails: Bidder_OTP_Details).
CREATE PROCEDURE getoptvaluesbyday(IN otpdate DATETIME)
BEGIN
  SELECT m.MemberId, m.IELoginName AS LoginName, m.ICName AS Bidder, o.OtpValue AS OTP, o.OtpDate AS SentOn,
         o.Verified, o.IPAddress
  FROM Otp o JOIN Member m ON m.MemberId = o.MemberId
  WHERE DATE(o.OtpDate) = DATE(otpdate) AND EXISTS (SELECT 1 FROM Buyer b WHERE b.MemberId = m.MemberId)
  ORDER BY o.OtpDate, o.OtpId;
END //

-- A bidder's audit trail for a day (MM/dd/yyyy), eight result sets: sign-ins, OTPs, agreements, the auctions he bid on,
-- his auction registrations, his replies to RFQs, his bids and his sign-outs
-- (AuctionBidTimeStamps.BindbidderlogtrailMultipleTables: Supplierdtauditrail).
CREATE PROCEDURE proceduresupplierauditrail(IN auditdate VARCHAR(20), IN memberid INT)
BEGIN
  DECLARE d DATE DEFAULT STR_TO_DATE(auditdate, '%m/%d/%Y');
  SELECT l.UserName, l.ipaddress AS IPAddress, l.browsertype AS Browser, l.os AS OS, l.LoginTime
  FROM MemberLoginTrack l WHERE l.MemberId = memberid AND DATE(l.LoginTime) = d ORDER BY l.LoginTime;
  SELECT o.OtpValue AS OTP, o.IPAddress, o.Verified, o.OtpDate AS SentOn
  FROM Otp o WHERE o.MemberId = memberid AND DATE(o.OtpDate) = d ORDER BY o.OtpDate;
  SELECT g.BidderAgreementStaus AS Agreement, g.agreementipaddress AS IPAddress, g.AgreementDate
  FROM BidderAgreement g WHERE g.MemberId = memberid AND DATE(g.AgreementDate) = d ORDER BY g.AgreementDate;
  SELECT a.AuctionId, a.ItemName, a.StartTime, a.EndTime
  FROM Auction a WHERE EXISTS (SELECT 1 FROM Bid b WHERE b.AuctionId = a.AuctionId AND b.BuyerRegId = memberid
                               AND DATE(b.BidTime) = d)
  ORDER BY a.AuctionId;
  SELECT ab.AuctionId, ab.Enabled, ab.IPAddress, ab.RegisteredOn
  FROM AuctionBidder ab WHERE ab.BuyerRegId = memberid AND DATE(ab.RegisteredOn) = d ORDER BY ab.RegisteredOn;
  SELECT rb.RfqId, rb.Response, rb.ResponseOn
  FROM RfqBidder rb WHERE rb.MemberId = memberid AND DATE(rb.ResponseOn) = d ORDER BY rb.ResponseOn;
  SELECT b.AuctionId, b.BidAmount, b.IPAddress, b.BidTime
  FROM Bid b WHERE b.BuyerRegId = memberid AND DATE(b.BidTime) = d ORDER BY b.BidTime;
  SELECT l.UserName, l.ipaddress AS IPAddress, l.LogoutTime, l.Properlogout, l.logoutstatus
  FROM MemberLoginTrack l WHERE l.MemberId = memberid AND DATE(l.LogoutTime) = d ORDER BY l.LogoutTime;
END //

-- The records added to the database in the last 30 days, newest first: members, events, RFQs, auctions and auction
-- registrations (GetAddedRecords.getAddedRecords: WatchMyDatabase).
CREATE PROCEDURE GetAddedRecords()
BEGIN
  SELECT x.RecordType, x.RecordId, x.Details, x.AddedOn FROM (
    SELECT 'Member' AS RecordType, CAST(m.MemberId AS CHAR) AS RecordId, CONCAT(m.ICName, ' (', m.IELoginName, ')') AS Details,
           m.DateOfCreation AS AddedOn FROM Member m
    UNION ALL SELECT 'Event', CAST(e.EventId AS CHAR), e.EventDescription, e.DateOfCreation FROM Event e
    UNION ALL SELECT 'RFQ', r.RfqId, r.rfqdescription, r.CreatedOn FROM RFQ r
    UNION ALL SELECT 'Auction', a.AuctionId, a.ItemName, a.AuctionDate FROM Auction a
    UNION ALL SELECT 'Auction registration', CONCAT(ab.AuctionId, ' / ', ab.BuyerRegId), m.ICName, ab.RegisteredOn
      FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  ) x
  WHERE x.AddedOn >= NOW() - INTERVAL 30 DAY
  ORDER BY x.AddedOn DESC, x.RecordType, x.RecordId;
END //

DELIMITER ;
