-- Procedures of the admin's auction rules: start/end time resets, Dutch lot resets, extensions, per-auction
-- and per-RFQ flags, and the admin track of these changes (insertadmintrack*, shared with the admin's live consoles).
-- Times travel as the pages write them: "dd/MM/yyyy hh:mm:ss AM" (the date box holds dd/MM/yyyy, CovertToMMDDYY's input).
-- A Dutch or RA Japanese lot has Auction.DutchFlag '1' (AuctionItemUpload).
DELIMITER //

-- ===== Admin track =====

-- Logs an admin's change with his IP and MAC address (UserLoginn.insertadmintrackcommon: AuctionTimeReset,
-- DutchAuctionreminigLotReset).
CREATE PROCEDURE insertadmintrackcommon(IN Pageflag VARCHAR(100), IN Flag VARCHAR(100), IN Pagefrom VARCHAR(500),
  IN AuctionidFrom VARCHAR(20), IN AuctionidTo VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  INSERT INTO AdminTrack (Username, ipaddress, MacAddress, AdminId, AuctionidFrom, AuctionidTo, Flag, Pageflag, Pagefrom)
  SELECT (SELECT a.Username FROM Admin a WHERE a.AdminId = AdminId), AdminIpaddress, MacAddress, AdminId,
         AuctionidFrom, AuctionidTo, Flag, Pageflag, LEFT(Pagefrom, 100);
END //

-- Logs a Dutch RFQ's first-lot reset (UserLoginn.insertadmintrackDutch: DutchAuctionFirstLotReset).
CREATE PROCEDURE insertadmintrackDutch(IN Pageflag VARCHAR(100), IN Flag VARCHAR(100), IN Pagefrom VARCHAR(500),
  IN AuctionidFrom VARCHAR(20), IN AuctionidTo VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  INSERT INTO AdminTrack (Username, ipaddress, MacAddress, AdminId, AuctionidFrom, AuctionidTo, RfqId, Flag, Pageflag, Pagefrom)
  SELECT (SELECT a.Username FROM Admin a WHERE a.AdminId = AdminId), AdminIpaddress, MacAddress, AdminId,
         AuctionidFrom, AuctionidTo, AuctionidFrom, Flag, Pageflag, LEFT(Pagefrom, 100);
END //

-- Logs a seller-wise auto extension; AuctionidFrom holds the seller's MemberId (UserLoginn.insertadmintracksellerextention:
-- AddTimeExtensionForSeller).
CREATE PROCEDURE insertadmintracksellerextention(IN Pageflag VARCHAR(100), IN Flag VARCHAR(100), IN Pagefrom VARCHAR(500),
  IN AuctionidFrom VARCHAR(20), IN AuctionidTo VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  CALL insertadmintrackcommon(Pageflag, Flag, Pagefrom, AuctionidFrom, AuctionidTo, AdminId, AdminIpaddress, MacAddress);
END //

-- Logs a Dutch best-bid time extension; AuctionidFrom holds the RFQ id (UserLoginn.insertadmintrackbestbidtimeext:
-- DutchAuctionBestTime).
CREATE PROCEDURE insertadmintrackbestbidtimeext(IN Pageflag VARCHAR(100), IN Flag VARCHAR(100), IN Pagefrom VARCHAR(500),
  IN AuctionidFrom VARCHAR(20), IN AuctionidTo VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  CALL insertadmintrackDutch(Pageflag, Flag, Pagefrom, AuctionidFrom, AuctionidTo, AdminId, AdminIpaddress, MacAddress);
END //

-- Logs the number of fixed extensions set on an auction (UserLoginn.insertadmintrackfixedext: SetFixextention).
CREATE PROCEDURE insertadmintrackfixedext(IN Pageflag VARCHAR(100), IN Flag VARCHAR(100), IN Pagefrom VARCHAR(500),
  IN AuctionidFrom VARCHAR(20), IN AuctionidTo VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  CALL insertadmintrackcommon(Pageflag, Flag, Pagefrom, AuctionidFrom, AuctionidTo, AdminId, AdminIpaddress, MacAddress);
END //

-- ===== Start/end time resets =====

-- The times of a lot that is not Dutch, as the reset pages load them: Date dd/MM/yyyy, StartTime/EndTime "9:30AM",
-- HRS/HRS1 the 24-hour hour, MINS/MINS1, STIME/ETIME AM or PM (AdminMethods/AuctionUpdate.GetAuctionTimeDetails:
-- AuctionTimeReset, AuctionTimeUpdate). No row for a Dutch lot.
CREATE PROCEDURE GetAuctionDetailforReset(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS Date, DATE_FORMAT(a.StartTime, '%l:%i%p') AS StartTime,
         HOUR(a.StartTime) AS HRS, MINUTE(a.StartTime) AS MINS, DATE_FORMAT(a.StartTime, '%p') AS STIME,
         HOUR(a.EndTime) AS HRS1, MINUTE(a.EndTime) AS MINS1, DATE_FORMAT(a.EndTime, '%p') AS ETIME,
         DATE_FORMAT(a.EndTime, '%l:%i%p') AS EndTime
  FROM Auction a WHERE a.AuctionId = AuctionId AND a.DutchFlag <> '1' AND a.StartTime IS NOT NULL AND a.EndTime IS NOT NULL;
END //

-- Sets start time, end time and status of the lots (not Dutch) from AuctionIdFrom to AuctionIdTo
-- (AuctionUpdate.UpdateAuctionTimeDetails: AuctionTimeReset, AuctionTimeUpdate).
CREATE PROCEDURE ResetAuctionRange(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20), IN starttime VARCHAR(50),
  IN endtime VARCHAR(50), IN flag VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.StartTime = STR_TO_DATE(starttime, '%d/%m/%Y %h:%i:%s %p'),
         a.EndTime = STR_TO_DATE(endtime, '%d/%m/%Y %h:%i:%s %p'), a.Status = flag
  WHERE a.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo AND a.DutchFlag <> '1';
END //

-- The times of a Dutch or RA Japanese lot, in the columns of GetAuctionDetailforReset; no row for another lot
-- (AdminMethods.GetAuctionTimeDetailsDutchDetails: DutchAuctionreminigLotReset).
CREATE PROCEDURE auctiondetailsfordutchandra(IN AuctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS Date, DATE_FORMAT(a.StartTime, '%l:%i%p') AS StartTime,
         HOUR(a.StartTime) AS HRS, MINUTE(a.StartTime) AS MINS, DATE_FORMAT(a.StartTime, '%p') AS STIME,
         HOUR(a.EndTime) AS HRS1, MINUTE(a.EndTime) AS MINS1, DATE_FORMAT(a.EndTime, '%p') AS ETIME,
         DATE_FORMAT(a.EndTime, '%l:%i%p') AS EndTime
  FROM Auction a WHERE a.AuctionId = AuctionId AND a.DutchFlag = '1' AND a.StartTime IS NOT NULL AND a.EndTime IS NOT NULL;
END //

-- Sets start time, end time and status of the Dutch/RA lots from AuctionIdFrom to AuctionIdTo
-- (AuctionUpdate.UpdateAuctionTimeDetailsDutchAuctionID: DutchAuctionreminigLotReset).
CREATE PROCEDURE ResetAuctionRangedutchandra(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20), IN starttime VARCHAR(50),
  IN endtime VARCHAR(50), IN flag VARCHAR(20))
BEGIN
  UPDATE Auction a SET a.StartTime = STR_TO_DATE(starttime, '%d/%m/%Y %h:%i:%s %p'),
         a.EndTime = STR_TO_DATE(endtime, '%d/%m/%Y %h:%i:%s %p'), a.Status = flag
  WHERE a.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo AND a.DutchFlag = '1';
END //

-- The lots of a Dutch RFQ in lot order, or the single row 'NO' when the RFQ has no Dutch lot
-- (AdminMethods.GetDutchAuctionList: DutchAuctionFirstLotReset).
CREATE PROCEDURE GetDutchAuctionListforReset(IN Rfqid VARCHAR(20))
BEGIN
  IF EXISTS (SELECT 1 FROM Auction a WHERE a.RfqId = Rfqid AND a.DutchFlag = '1') THEN
    SELECT a.AuctionId, a.LotNo, a.ItemName, a.StartTime, a.EndTime, a.TimeDistForDutch AS TimeDist, a.Status
    FROM Auction a WHERE a.RfqId = Rfqid AND a.DutchFlag = '1' ORDER BY a.LotNo, a.AuctionId;
  ELSE
    SELECT 'NO' AS AuctionId;
  END IF;
END //

-- The first-lot timing of a Dutch lot: Date, StartTime, HRS, MINS, STIME as GetAuctionDetailforReset, Dist its time
-- gap in minutes; the single row 'NO' for another lot (AdminMethods.GetDutchAuctionTimeDetails: DutchAuctionFirstLotReset).
CREATE PROCEDURE GetDutchAuctionDetailforReset(IN AuctionId VARCHAR(20))
BEGIN
  IF EXISTS (SELECT 1 FROM Auction a WHERE a.AuctionId = AuctionId AND a.DutchFlag = '1' AND a.StartTime IS NOT NULL) THEN
    SELECT a.AuctionId, DATE_FORMAT(a.StartTime, '%d/%m/%Y') AS Date, DATE_FORMAT(a.StartTime, '%l:%i%p') AS StartTime,
           HOUR(a.StartTime) AS HRS, MINUTE(a.StartTime) AS MINS, DATE_FORMAT(a.StartTime, '%p') AS STIME,
           IFNULL(a.TimeDistForDutch, 0) AS Dist
    FROM Auction a WHERE a.AuctionId = AuctionId;
  ELSE
    SELECT 'NO' AS AuctionId;
  END IF;
END //

-- Resets a Dutch RFQ from its first lot: the first lot starts at starttime and runs firstlot minutes, each later lot
-- follows the one before it and runs TimeDist minutes; all take the status flag, and the RFQ keeps TimeDist as its
-- lots' time gap (AuctionUpdate.UpdateDutchAuctionTimeDetailsfirst: DutchAuctionFirstLotReset).
CREATE PROCEDURE dutchrfqfirstlot(IN RfqIDs VARCHAR(20), IN starttime VARCHAR(50), IN TimeDist INT, IN flag VARCHAR(20),
  IN firstlot INT)
BEGIN
  DECLARE st DATETIME DEFAULT STR_TO_DATE(starttime, '%d/%m/%Y %h:%i:%s %p');
  UPDATE Auction a
  JOIN (SELECT x.AuctionId, ROW_NUMBER() OVER (ORDER BY x.LotNo, x.AuctionId) AS n
        FROM Auction x WHERE x.RfqId = RfqIDs AND x.DutchFlag = '1') l ON l.AuctionId = a.AuctionId
  SET a.StartTime = IF(l.n = 1, st, st + INTERVAL (firstlot + (l.n - 2) * TimeDist) MINUTE),
      a.EndTime = st + INTERVAL (firstlot + (l.n - 1) * TimeDist) MINUTE,
      a.TimeDistForDutch = IF(l.n = 1, firstlot, TimeDist),
      a.Status = flag;
  UPDATE RFQ r SET r.TimeDist = TimeDist WHERE r.RfqId = RfqIDs;
END //

-- ===== Extensions =====

-- The best-bid time extension (minutes) of a Dutch RFQ; no row when the RFQ has no Dutch lot
-- (BLAuctionAddBidders.GetvalidTimeDifference: DutchAuctionBestTime).
CREATE PROCEDURE GetvalidTimeDifference(IN RFQID VARCHAR(20))
BEGIN
  SELECT IFNULL(r.TimeDist, 0) AS TimeDist FROM RFQ r
  WHERE r.RfqId = RFQID AND EXISTS (SELECT 1 FROM Auction a WHERE a.RfqId = r.RfqId AND a.DutchFlag = '1');
END //

-- Sets the best-bid time extension of a Dutch RFQ; 'Success', or 'Failed' when it has no Dutch lot
-- (BLAuctionAddBidders.UpdateTimeDifference: DutchAuctionBestTime).
CREATE PROCEDURE UpdateTimeDifference(IN RFQID VARCHAR(20), IN Dist VARCHAR(20))
BEGIN
  UPDATE RFQ r SET r.TimeDist = Dist
  WHERE r.RfqId = RFQID AND EXISTS (SELECT 1 FROM Auction a WHERE a.RfqId = r.RfqId AND a.DutchFlag = '1');
  SELECT IF(ROW_COUNT() > 0, 'Success', 'Failed') AS Result;
END //

-- Sets the number of fixed extensions of an auction (AuctionupdateStatus.UpdateFixedextention: SetFixextention).
CREATE PROCEDURE UpdateFixedextention(IN AuctionId VARCHAR(20), IN noofext INT)
BEGIN
  UPDATE Auction a SET a.FixedExtention = noofext WHERE a.AuctionId = AuctionId;
END //

-- The site-wide auto-extension value (AuctionBidDetails.getAutoextension: AutoExtension).
CREATE PROCEDURE getautoextension()
BEGIN
  SELECT s.AutoExtension FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- Changes the site-wide auto-extension value (AuctionBidDetails.UpdateAutoextension: AutoExtension).
CREATE PROCEDURE updateautoextension(IN extension INT)
BEGIN
  UPDATE SiteSetting s SET s.AutoExtension = extension WHERE s.SettingId = 1;
END //

-- The sellers (members with a product registration) for the admin's seller lists (ManageMsg.GetSellerAdmincommon:
-- AddTimeExtensionForSeller).
CREATE PROCEDURE spGetSellerscommon()
BEGIN
  CALL spGetSellers();
END //

-- The sellers with a seller-wise auto extension: a bid in the last TimeExtn minutes extends by Extn minutes
-- (ManageMsg.SelectTimeExtensionList: AddTimeExtensionForSeller).
CREATE PROCEDURE spSelectTimeExtensionList()
BEGIN
  SELECT m.MemberId AS accountcd, m.ICName AS icname, m.TimeExtn, m.Extn FROM Member m
  WHERE m.TimeExtn IS NOT NULL ORDER BY m.ICName;
END //

-- Sets a seller's auto extension and returns the list again (ManageMsg.InsertSellerTimeExtension: AddTimeExtensionForSeller).
CREATE PROCEDURE spInsertSellerTimeExtension(IN Sell INT, IN TimeExtn INT, IN Extn INT)
BEGIN
  UPDATE Member m SET m.TimeExtn = TimeExtn, m.Extn = Extn WHERE m.MemberId = Sell;
  CALL spSelectTimeExtensionList();
END //

-- The lots of the given auction's RFQ (the auction alone when it has none) that have not ended, to tick for an
-- extension (AuctionAllOnlinePreview.GetOnlineAuctionDetailsExtend: ExtendParticular).
CREATE PROCEDURE GetRegisteredAuctionsDetailsExtend(IN auctionId VARCHAR(20))
BEGIN
  SELECT a.AuctionId, a.ItemName, a.StartTime, a.EndTime FROM Auction a
  JOIN Auction g ON g.AuctionId = auctionId
  WHERE (a.AuctionId = g.AuctionId OR a.RfqId = g.RfqId) AND a.Deleted = 'N' AND a.EndTime > NOW()
  ORDER BY a.AuctionId;
END //

-- Extends an auction's end time by ExtTime minutes (AuctionViewOnlinePreview.ExtendOnlineAuctionTime: ExtendParticular).
CREATE PROCEDURE ExtAuctionEndtime(IN AuctionId VARCHAR(20), IN ExtTime INT)
BEGIN
  UPDATE Auction a SET a.EndTime = a.EndTime + INTERVAL ExtTime MINUTE WHERE a.AuctionId = AuctionId;
END //

-- ===== Per-auction flags ('Y' set, 'N' not); the check procedures return 1 when set, 0 when not =====

-- Rank visible on an auction (AuctionupdateStatus.chkflagforRankvisibleflag: RankVisibleflag).
CREATE PROCEDURE chkflagforRankvisibleflag(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS FlagSet FROM Auction a WHERE a.AuctionId = AuctionId AND a.RankVisible = 'Y';
END //

-- Sets rank visible on an auction, logged (AuctionupdateStatus.UpdateRankvisiibleAuctionstatus: RankVisibleflag).
CREATE PROCEDURE UpdateRankvisiibleAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.RankVisible = 'Y' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('RankVisible', 'Y', 'Rank visible set', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Removes rank visible from an auction, logged (AuctionupdateStatus.RemoveRankvisibleAuctionstatus: RankVisibleflag).
CREATE PROCEDURE RemoveRankvisibleAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.RankVisible = 'N' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('RankVisible', 'N', 'Rank visible removed', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Rank bidding on an auction (AuctionupdateStatus.chkflagforrankbidding: Rankbiddingflagset).
CREATE PROCEDURE chkflagforrankbidding(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS FlagSet FROM Auction a WHERE a.AuctionId = AuctionId AND a.RankBidding = 'Y';
END //

-- Sets rank bidding on an auction, logged (AuctionupdateStatus.UpdaterankbiddingAuctionstatus: Rankbiddingflagset).
CREATE PROCEDURE UpdaterankbiddingAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.RankBidding = 'Y' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('RankBidding', 'Y', 'Rank bidding set', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Removes rank bidding from an auction, logged (AuctionupdateStatus.RemoverankbiddingAuctionstatus: Rankbiddingflagset).
CREATE PROCEDURE RemoverankbiddingAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.RankBidding = 'N' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('RankBidding', 'N', 'Rank bidding removed', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Prebid lock on an auction (AuctionupdateStatus.chkflagforprbidlock: Prebidlock).
CREATE PROCEDURE chkflagforprbidlock(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS FlagSet FROM Auction a WHERE a.AuctionId = AuctionId AND a.PrebidLock = 'Y';
END //

-- Sets the prebid lock on an auction, logged (AuctionupdateStatus.UpdateprebidlockAuctionstatus: Prebidlock).
CREATE PROCEDURE UpdateprebidlockAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.PrebidLock = 'Y' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('PrebidLock', 'Y', 'Prebid lock set', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Removes the prebid lock from an auction, logged (AuctionupdateStatus.RemoveprebidlockAuctionstatus: Prebidlock).
CREATE PROCEDURE RemoveprebidlockAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.PrebidLock = 'N' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('PrebidLock', 'N', 'Prebid lock removed', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Manual-bid lock on an auction (AuctionupdateStatus.chkflagformanualbidlock: ManualBidAllow).
CREATE PROCEDURE chkflagformanualbidlock(IN AuctionId VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS FlagSet FROM Auction a WHERE a.AuctionId = AuctionId AND a.ManualBidLock = 'Y';
END //

-- Sets the manual-bid lock on an auction, logged (AuctionupdateStatus.UpdatemanualbidlockAuctionstatus: ManualBidAllow).
CREATE PROCEDURE UpdatemanualbidlockAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.ManualBidLock = 'Y' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('ManualBidLock', 'Y', 'Manual bid lock set', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Removes the manual-bid lock from an auction, logged (AuctionupdateStatus.RemoveManualbidbidlockAuctionstatus: ManualBidAllow).
CREATE PROCEDURE RemoveManualbidlockAuctionstatus(IN AuctionId VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE Auction a SET a.ManualBidLock = 'N' WHERE a.AuctionId = AuctionId;
  CALL insertadmintrackcommon('ManualBidLock', 'N', 'Manual bid lock removed', AuctionId, AuctionId, AdminId, AdminIpaddress, MacAddress);
END //

-- Sets the deleted flag of one auction (status 'SINGLE') or of the range AuctionId..auctionid1 ('MULTIPLE')
-- (AuctionupdateStatus.UpdateAuctionstatus: UpdateAuctionStaus).
CREATE PROCEDURE UpdateAuctionStatus(IN AuctionId VARCHAR(20), IN auctionid1 VARCHAR(20), IN status VARCHAR(20), IN deleted CHAR(1))
BEGIN
  IF status = 'SINGLE' THEN
    UPDATE Auction a SET a.Deleted = deleted WHERE a.AuctionId = AuctionId;
  ELSE
    UPDATE Auction a SET a.Deleted = deleted WHERE a.AuctionId BETWEEN AuctionId AND auctionid1;
  END IF;
END //

-- Hides (HIdeSller '1') or shows ('0') the seller's name on the lots AuctionIdFrom..AuctionIdTo
-- (BLEnabledisableBidder.HideSellerName: RangeAuctionHideSeller).
CREATE PROCEDURE AuctionRangeHideSeller(IN AuctionIdFrom VARCHAR(20), IN AuctionIdTo VARCHAR(20), IN HIdeSller VARCHAR(5))
BEGIN
  UPDATE Auction a SET a.HideSeller = IF(HIdeSller = '1', 'Y', 'N') WHERE a.AuctionId BETWEEN AuctionIdFrom AND AuctionIdTo;
END //

-- ===== Per-RFQ flags =====

-- Rank visible on all lots of a multiline RFQ, logged (AuctionupdateStatus.UpdateRankvisiibleAuctionstatusmulti:
-- RankVisibleflagmultiline).
CREATE PROCEDURE updatetankmulti(IN rfqid VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE RFQ r SET r.RankVisible = 'Y' WHERE r.RfqId = rfqid;
  CALL insertadmintrackDutch('RankVisibleMulti', 'Y', 'Rank made visible for RFQ', rfqid, '-', AdminId, AdminIpaddress, MacAddress);
END //

-- Rank hidden on a multiline RFQ, logged (AuctionupdateStatus.RemoveRankvisibleAuctionstatusmulti: RankVisibleflagmultiline).
CREATE PROCEDURE RemoveRankmulti(IN rfqid VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE RFQ r SET r.RankVisible = 'N' WHERE r.RfqId = rfqid;
  CALL insertadmintrackDutch('RankVisibleMulti', 'N', 'Rank hidden for RFQ', rfqid, '-', AdminId, AdminIpaddress, MacAddress);
END //

-- Bidder names visible to the buyer on an RFQ (AuctionupdateStatus.chkflagforbiddernametobuyerflag: Biddernamevisibletobuyer).
CREATE PROCEDURE chkflagforbiddervisibletobuyerflag(IN rfqid VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS FlagSet FROM RFQ r WHERE r.RfqId = rfqid AND r.BidderVisibleToBuyer = 'Y';
END //

-- Makes bidder names visible to the buyer on an RFQ, logged
-- (AuctionupdateStatus.UpdatebiddervisibletobuyerAuctionstatus: Biddernamevisibletobuyer).
CREATE PROCEDURE UpdatebiddervisiibletobuyerAuctionstatus(IN rfqid VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE RFQ r SET r.BidderVisibleToBuyer = 'Y' WHERE r.RfqId = rfqid;
  CALL insertadmintrackDutch('BidderVisibleToBuyer', 'Y', 'Bidder name visible to buyer', rfqid, '-', AdminId, AdminIpaddress, MacAddress);
END //

-- Hides bidder names from the buyer on an RFQ, logged
-- (AuctionupdateStatus.RemovebiddervisibletobuyerAuctionstatus: Biddernamevisibletobuyer).
CREATE PROCEDURE RemovebiddervisibletobuyerAuctionstatus(IN rfqid VARCHAR(20), IN AdminId INT, IN AdminIpaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  UPDATE RFQ r SET r.BidderVisibleToBuyer = 'N' WHERE r.RfqId = rfqid;
  CALL insertadmintrackDutch('BidderVisibleToBuyer', 'N', 'Bidder name hidden from buyer', rfqid, '-', AdminId, AdminIpaddress, MacAddress);
END //

-- Shows the "my current bid" column on an RFQ's bidder screens (AuctionupdateStatus.displayflagmycurrentcolumn: mycurrentbidhideon).
CREATE PROCEDURE insertmycurrentbid(IN rfqid VARCHAR(20))
BEGIN
  UPDATE RFQ r SET r.MyCurrentBid = 'Y' WHERE r.RfqId = rfqid;
END //

-- Hides the "my current bid" column of an RFQ (AuctionupdateStatus.hideflagmycurrentcolumn: mycurrentbidhideon).
CREATE PROCEDURE deletemycurrentbid(IN rfqid VARCHAR(20))
BEGIN
  UPDATE RFQ r SET r.MyCurrentBid = 'N' WHERE r.RfqId = rfqid;
END //

-- 'ON' when an RFQ shows the "my current bid" column, else 'OFF' (AuctionupdateStatus.getstatusofcolumn: mycurrentbidhideon).
CREATE PROCEDURE getmycurrentwithrfqwise(IN rfqid VARCHAR(20))
BEGIN
  SELECT IF(r.MyCurrentBid = 'Y', 'ON', 'OFF') AS ColumnStatus FROM RFQ r WHERE r.RfqId = rfqid;
END //

-- The lowest-bid column setting of an RFQ: '1' displayed, else hidden (AuctionupdateStatus.getlowestcolhidedisplaystatus:
-- Rfqwiselowestcolumnsetting; the bidder screens).
CREATE PROCEDURE checklowestbidonoff(IN rfqid VARCHAR(20))
BEGIN
  SELECT r.LowestBidOnOff FROM RFQ r WHERE r.RfqId = rfqid;
END //

-- Sets the lowest-bid column of an RFQ to onoff ('1' display, '0' hide), logged
-- (AuctionupdateStatus.Updatelowestcolhidedisplaystatus: Rfqwiselowestcolumnsetting).
CREATE PROCEDURE lowestbidonoff(IN AdminId INT, IN rfqid VARCHAR(20), IN onoff CHAR(1))
BEGIN
  UPDATE RFQ r SET r.LowestBidOnOff = onoff WHERE r.RfqId = rfqid;
  INSERT INTO AdminTrack (Username, AdminId, RfqId, Flag, Pageflag)
  SELECT (SELECT a.Username FROM Admin a WHERE a.AdminId = AdminId), AdminId, rfqid, onoff, 'LowestBidOnOff';
END //

DELIMITER ;
