-- Procedures of the admin's purchasing-group, category, bidder-category and per-seller switch pages, under the
-- names and with the parameters their callers use.
DELIMITER //

-- ===== Purchasing groups (NewPGCreation.aspx) =====

-- The member's purchasing groups; an empty Pgid asks for all of them (BLNewPGCreation.GetPGDetails, GetPGList).
CREATE PROCEDURE GetPGDetails1(IN memberid INT, IN Pgid VARCHAR(20))
BEGIN
  SELECT pg.PurchasingGroupId, pg.MemberId, pg.PGName, pg.Login, pg.Password, pg.DateOfCreation
  FROM PurchasingGroup pg
  WHERE pg.MemberId = memberid AND (IFNULL(Pgid, '') = '' OR pg.PurchasingGroupId = Pgid)
  ORDER BY pg.PGName;
END //

-- Creates (Flag 1) or updates (Flag 0, group PDId) a purchasing-group login of the member
-- (BLNewPGCreation.InsertUpdatePGDetails): 1 inserted, 2 updated, 0 when another group has the login.
CREATE PROCEDURE InsertPGDetails(IN Flag INT, IN memberid INT, IN PGname VARCHAR(200), IN PGpass VARCHAR(100),
  IN PGLogin VARCHAR(100), IN PDId INT)
BEGIN
  IF EXISTS (SELECT 1 FROM PurchasingGroup pg WHERE pg.Login = PGLogin AND (Flag = 1 OR pg.PurchasingGroupId <> PDId)) THEN
    SELECT 0 AS Result;
  ELSEIF Flag = 1 THEN
    INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password) VALUES (memberid, PGname, PGLogin, PGpass);
    SELECT 1 AS Result;
  ELSE
    UPDATE PurchasingGroup pg SET pg.PGName = PGname, pg.Login = PGLogin, pg.Password = PGpass
    WHERE pg.PurchasingGroupId = PDId AND pg.MemberId = memberid;
    SELECT 2 AS Result;
  END IF;
END //

-- ===== Main and sub-categories (ManageCategories.aspx, ManageSubCategories.aspx) =====

-- Main categories (ManageCat.GetMainCatList, MasterEntryClass.GetMainCategoryList).
CREATE PROCEDURE GetMainCat()
BEGIN
  SELECT c.MainCatId, c.MainCatDesc FROM MainCategory c ORDER BY c.MainCatDesc;
END //

-- A new main category (ManageCat.InsertMainCat).
CREATE PROCEDURE InsertMainCat(IN MainCatDesc VARCHAR(200))
BEGIN
  INSERT INTO MainCategory (MainCatDesc) VALUES (MainCatDesc);
END //

-- Renames a main category (ManageCat.UpdateMainCategoty).
CREATE PROCEDURE UpdateMainCat(IN MainCatID INT, IN MainCatDesc VARCHAR(200))
BEGIN
  UPDATE MainCategory c SET c.MainCatDesc = MainCatDesc WHERE c.MainCatId = MainCatID;
END //

-- Deletes a main category with its sub-categories (ManageCat.DelMainCat).
CREATE PROCEDURE DelMainCat(IN MainCatID INT)
BEGIN
  DELETE FROM SubCategory WHERE SubCategory.MainCatId = MainCatID;
  DELETE FROM MainCategory WHERE MainCategory.MainCatId = MainCatID;
END //

-- What is named like MainCatDesc, for the three pages whose search calls it: the main categories (MainCatId,
-- MainCatDesc: ManageCat.SearchMainCat, ManageCategories), the admin's canned messages by name (MessageId, Name,
-- Message: ManageMsg.SearchMainCat, ManageMessages) and the common messages by their text (CommonMessageId, Message,
-- SellerId, AuctionId: ManageCommonMessages); a row's other columns are empty, so neither message page holds a key
-- to the other's rows.
CREATE PROCEDURE SearchMainCat(IN MainCatDesc VARCHAR(200))
BEGIN
  SELECT c.MainCatId, c.MainCatDesc, NULL AS MessageId, NULL AS Name, NULL AS Message, NULL AS CommonMessageId,
         NULL AS SellerId, NULL AS AuctionId
  FROM MainCategory c WHERE c.MainCatDesc LIKE CONCAT('%', TRIM(MainCatDesc), '%')
  UNION ALL
  SELECT NULL, NULL, am.MessageId, am.Name, am.Message, NULL, NULL, NULL
  FROM AdminMessage am WHERE am.Name LIKE CONCAT('%', TRIM(MainCatDesc), '%')
  UNION ALL
  SELECT NULL, NULL, NULL, NULL, cm.Message, cm.MessageId, NULLIF(cm.MessageSender, 0), cm.AuctionId
  FROM CommonMessage cm WHERE cm.Message LIKE CONCAT('%', TRIM(MainCatDesc), '%');
END //

-- Every sub-category with its main category (ManageSubCat.BindGrid).
CREATE PROCEDURE GetSubCat()
BEGIN
  SELECT s.SubCatId, s.MainCatId, c.MainCatDesc, s.SubCatDesc
  FROM SubCategory s JOIN MainCategory c ON c.MainCatId = s.MainCatId
  ORDER BY c.MainCatDesc, s.SubCatDesc;
END //

-- The sub-category of that name under the main category, if there is one (ManageSubCat.InsertSubCat).
CREATE PROCEDURE GetDuplicateRec(IN MainCatID INT, IN SubCatDesc VARCHAR(200))
BEGIN
  SELECT s.SubCatId FROM SubCategory s WHERE s.MainCatId = MainCatID AND s.SubCatDesc = TRIM(SubCatDesc);
END //

-- A new sub-category under a main category (ManageSubCat.InsertSubCat).
CREATE PROCEDURE InsertSubCat(IN MainCatID INT, IN SubCatDesc VARCHAR(200))
BEGIN
  INSERT INTO SubCategory (MainCatId, SubCatDesc) VALUES (MainCatID, SubCatDesc);
END //

-- Renames a sub-category or moves it to another main category (ManageSubCat.UpdateSubCategory).
CREATE PROCEDURE UpdateSubCat(IN SubCatID INT, IN SubCatDesc VARCHAR(200), IN MainCatID INT)
BEGIN
  UPDATE SubCategory s SET s.SubCatDesc = SubCatDesc, s.MainCatId = MainCatID WHERE s.SubCatId = SubCatID;
END //

-- Deletes a sub-category (ManageSubCat.DelSubCat).
CREATE PROCEDURE DeleteSubCat(IN SubCatID INT)
BEGIN
  DELETE FROM SubCategory WHERE SubCategory.SubCatId = SubCatID;
END //

-- Sub-categories of a main category whose name contains SubCatDesc (NULL: all of them) (ManageSubCat.SearchSubCat).
CREATE PROCEDURE SearchSubCat(IN SubCatDesc VARCHAR(200), IN MainCatID INT)
BEGIN
  SELECT s.SubCatId, s.MainCatId, c.MainCatDesc, s.SubCatDesc
  FROM SubCategory s JOIN MainCategory c ON c.MainCatId = s.MainCatId
  WHERE s.MainCatId = MainCatID AND (SubCatDesc IS NULL OR s.SubCatDesc LIKE CONCAT('%', SubCatDesc, '%'))
  ORDER BY s.SubCatDesc;
END //

-- ===== Bidders by category (CategorywiseBidder.aspx, Categoriesaddtobidder.aspx, BidderCategoryEdit.aspx) =====

-- Main categories for the bidder list (BidderList.GetMainCategory).
CREATE PROCEDURE spie_GetMaincategory()
BEGIN
  SELECT c.MainCatId, c.MainCatDesc AS maincatdesc FROM MainCategory c ORDER BY c.MainCatDesc;
END //

-- Sub-categories of a main category (BidderList.GetSubCategory).
CREATE PROCEDURE spie_GetSubcategory(IN MainCatId VARCHAR(20))
BEGIN
  SELECT s.SubCatId, s.SubCatDesc FROM SubCategory s WHERE s.MainCatId = MainCatId ORDER BY s.SubCatDesc;
END //

-- The bidders registered under a sub-category (BidderList.GetBidderListDetails).
CREATE PROCEDURE sp_GetBidderListDetails(IN subcatid VARCHAR(20))
BEGIN
  SELECT DISTINCT m.MemberId, m.ICName, m.UserName, m.IELoginName, m.EMailAddress, m.Mobile, m.City
  FROM BuyerCategory bc JOIN Member m ON m.MemberId = bc.MemberId JOIN Buyer b ON b.MemberId = m.MemberId
  WHERE bc.SubCatId = subcatid
  ORDER BY m.ICName;
END //

-- Every sub-category a bidder can be given (BLBidderDetails.getCategoriestoAdd).
CREATE PROCEDURE GetCategoriesforBidders()
BEGIN
  SELECT s.SubCatId, s.SubCatDesc, c.MainCatDesc
  FROM SubCategory s JOIN MainCategory c ON c.MainCatId = s.MainCatId
  ORDER BY c.MainCatDesc, s.SubCatDesc;
END //

-- Puts a bidder in a sub-category (and so its main category) unless he is in it already (BLBidderDetails.AddCategories).
CREATE PROCEDURE AddMemberCategory(IN subcatId INT, IN memberId INT)
BEGIN
  INSERT INTO BuyerCategory (MemberId, MainCatId, SubCatId)
  SELECT memberId, s.MainCatId, s.SubCatId FROM SubCategory s
  WHERE s.SubCatId = subcatId
    AND NOT EXISTS (SELECT 1 FROM BuyerCategory bc WHERE bc.MemberId = memberId AND bc.SubCatId = subcatId);
END //

-- The bidders of an auction (its id comes as Memberid) with their material (main) category and their bids in it
-- (BLBidAmount.getBidderDetails).
CREATE PROCEDURE GetBiddercategoryDetails(IN Memberid VARCHAR(200))
BEGIN
  SELECT m.MemberId AS Memberid, m.ICName, m.IELoginName, c.MainCatId AS Maincatid, c.MainCatDesc AS MaincatDesc,
         ab.AuctionId, b.BidId, b.BidAmount, b.BidTime
  FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId
  LEFT JOIN MainCategory c ON c.MainCatId = (SELECT bc.MainCatId FROM BuyerCategory bc
                                             WHERE bc.MemberId = m.MemberId AND bc.SubCatId IS NULL
                                             ORDER BY bc.BuyerCatId LIMIT 1)
  LEFT JOIN Bid b ON b.AuctionId = ab.AuctionId AND b.BuyerRegId = ab.BuyerRegId
  WHERE ab.AuctionId = Memberid
  ORDER BY m.ICName, b.BidTime;
END //

-- The bidders whose company (IC) name contains the text that comes as Memberid, with their material (main) category
-- and their bids (BLBidAmount.getBidderDetailsbyname); no rows for an empty name.
CREATE PROCEDURE GetBiddercategoryDetailsbyicname(IN Memberid VARCHAR(200))
BEGIN
  SELECT m.MemberId AS Memberid, m.ICName, m.IELoginName, c.MainCatId AS Maincatid, c.MainCatDesc AS MaincatDesc,
         b.AuctionId, b.BidId, b.BidAmount, b.BidTime
  FROM Buyer bu JOIN Member m ON m.MemberId = bu.MemberId
  LEFT JOIN MainCategory c ON c.MainCatId = (SELECT bc.MainCatId FROM BuyerCategory bc
                                             WHERE bc.MemberId = m.MemberId AND bc.SubCatId IS NULL
                                             ORDER BY bc.BuyerCatId LIMIT 1)
  LEFT JOIN Bid b ON b.BuyerRegId = m.MemberId
  WHERE TRIM(Memberid) <> '' AND m.ICName LIKE CONCAT('%', TRIM(Memberid), '%')
  ORDER BY m.ICName, b.BidTime;
END //

-- Sets a bidder's material (main) category, the one registration gave him (BLBidAmount.updateBiddetcatDetails).
CREATE PROCEDURE updateBiddetcatDetails(IN Memberid INT, IN Category INT)
BEGIN
  UPDATE BuyerCategory bc SET bc.MainCatId = Category WHERE bc.MemberId = Memberid AND bc.SubCatId IS NULL;
  IF ROW_COUNT() = 0 THEN
    INSERT INTO BuyerCategory (MemberId, MainCatId) VALUES (Memberid, Category);
  END IF;
END //

-- The bids of an auction with their bidders (BLBidAmount.getBidDetails: AuctionBidEdit, UpdateSupplierCurrency and
-- BidderCategoryEdit after a delete).
CREATE PROCEDURE GetBidDetails(IN AuctionID VARCHAR(20))
BEGIN
  SELECT b.BidId, b.AuctionId, m.ICName, m.IELoginName AS ieloginname, b.BidAmount, b.BidTime,
         b.BuyerRegId AS MemberId
  FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId
  WHERE b.AuctionId = AuctionID
  ORDER BY b.BidTime;
END //

-- Deletes one bid (BLBidAmount.DelBidAmount: AuctionBidEdit, BidderCategoryEdit).
CREATE PROCEDURE DeleteBidAmount(IN BidId BIGINT)
BEGIN
  DELETE FROM Bid WHERE Bid.BidId = BidId;
END //

-- Logs an admin's change to a bid or a bidder's category (BLBidAmount.AuctionTrack).
CREATE PROCEDURE spInsertTrackDetail(IN OLD DECIMAL(18,2), IN NEW DECIMAL(18,2), IN IP VARCHAR(50), IN AID VARCHAR(20),
  IN BID BIGINT, IN STATUS VARCHAR(50))
BEGIN
  INSERT INTO BidTrack (AuctionId, BidId, IPAddress, OldBidAmount, NewBidAmount, Status)
  VALUES (AID, BID, IP, OLD, NEW, STATUS);
END //

-- ===== Per-seller switches (ApplyDigitalcertificate.aspx, SetEMDForSailer.aspx, applyautobid.aspx) =====

-- The sellers (members with a product profile) (AuctionUpdate.getSellers).
CREATE PROCEDURE spGetSellers()
BEGIN
  SELECT m.MemberId AS accountcd, m.ICName AS icname
  FROM Member m WHERE EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId)
  ORDER BY m.ICName;
END //

-- Digital-certificate sign-in on ('Enable') or off for a seller (AuctionUpdate.InsertSellerDC); AucheckDec reads it.
CREATE PROCEDURE spInsertSelleerDC(IN Seller INT, IN Status VARCHAR(50))
BEGIN
  UPDATE Member m SET m.DCStatus = IF(Status LIKE 'Enable%', 'Y', 'N') WHERE m.MemberId = Seller;
END //

-- Sellers who sign in with a digital certificate (AuctionUpdate.getDCSellersList).
CREATE PROCEDURE spSelectEnableDCSellers()
BEGIN
  SELECT m.MemberId, m.ICName AS IcName FROM Member m
  WHERE m.DCStatus = 'Y' AND EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId) ORDER BY m.ICName;
END //

-- EMD (bid deposit) on ('Enable') or off for a seller's auctions (AuctionUpdate.InsertSellerEMD).
CREATE PROCEDURE spInsertSelleerEMD(IN Seller INT, IN Status VARCHAR(50))
BEGIN
  UPDATE Member m SET m.EMDStatus = IF(Status LIKE 'Enable%', 'Y', 'N') WHERE m.MemberId = Seller;
END //

-- Sellers with EMD on (AuctionUpdate.getEMDSellersList).
CREATE PROCEDURE spSelectEnableEMDSellers()
BEGIN
  SELECT m.MemberId, m.ICName AS IcName FROM Member m
  WHERE m.EMDStatus = 'Y' AND EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId) ORDER BY m.ICName;
END //

-- Auto-bid on ('Enable Autobid') or off for a seller's auctions (AuctionUpdate.InsertSellerAuto).
CREATE PROCEDURE spInsertSelleerautobid(IN memberid INT, IN Status VARCHAR(50))
BEGIN
  UPDATE Member m SET m.AutoBidStatus = IF(Status LIKE 'Enable%', 'Y', 'N') WHERE m.MemberId = memberid;
END //

-- Sellers with auto-bid on (AuctionUpdate.getDCSellersList("spSelectEnableautoSellers")).
CREATE PROCEDURE spSelectEnableautoSellers()
BEGIN
  SELECT m.MemberId, m.ICName AS IcName FROM Member m
  WHERE m.AutoBidStatus = 'Y' AND EXISTS (SELECT 1 FROM Product p WHERE p.MemberId = m.MemberId) ORDER BY m.ICName;
END //

-- ===== The sign-in OTP step (OTP_ON_OFF.aspx) =====

-- Whether the sign-in OTP step is on, for the admin's switch page (UserLoginn.OTPonoff); getotpvalue reads the same.
CREATE PROCEDURE getoptvalue()
BEGIN
  SELECT s.OTPOnOff FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- Turns the sign-in OTP step on ('Y') or off ('N') (UserLoginn.updateOTPonoff).
CREATE PROCEDURE setotponoff(IN flag CHAR(1))
BEGIN
  UPDATE SiteSetting s SET s.OTPOnOff = flag WHERE s.SettingId = 1;
END //

DELIMITER ;
