-- Procedures of the admin's member pages (Forward/Admin/Registration.aspx, Reg_admin, MemberList,
-- MemberReports, BidderDetails, bidderupdate, TotalBidders, ViewBuyerLoginDetails, UpdateVLogin), under the names
-- and with the parameters their callers use. A bidder is a member with a Buyer profile.
DELIMITER //

-- Whether the admin's registration sends the new member's login by SMS (RegisterMember.GetSendMsgOnoff): 'Y' or 'N'.
CREATE PROCEDURE GetSendMsgOnoff()
BEGIN
  SELECT s.SendMsgOnOff AS Flag FROM SiteSetting s WHERE s.SettingId = 1;
END //

-- The SMS gateway link of a sender id (RegisterMember.getsmsapilinkas); the link ends just before the mobile
-- number. Callers that set no sender (Admin/Registration.aspx) get the first link.
CREATE PROCEDURE getsmsapilinkNew(IN Sender VARCHAR(50))
BEGIN
  SELECT s.Sender, s.APIlink FROM SmsApi s
  WHERE s.Sender = Sender OR Sender IS NULL ORDER BY s.Sender LIMIT 1;
END //

-- The admin holding this user name; no row when it is free (BLadminLogin.Checkusername, Reg_admin.aspx).
CREATE PROCEDURE CheckUsername(IN userName VARCHAR(100))
BEGIN
  SELECT a.AdminId FROM Admin a WHERE a.Username = userName;
END //

-- A new FA admin user (BLfaadminReg.GetFAAdminRegistration, Reg_admin.aspx); a taken user name fails on the key.
CREATE PROCEDURE InsertFAAdmin(IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN Username VARCHAR(100),
                               IN Password VARCHAR(100), IN ContactNo VARCHAR(30))
BEGIN
  INSERT INTO Admin (FirstName, LastName, Username, Password, ContactNo)
  VALUES (FirstName, LastName, Username, Password, ContactNo);
END //

-- Members registered between two dates, MM/dd/yyyy, both days included (BLMemberList.getMemberList, MemberList.aspx).
CREATE PROCEDURE GetMemberList(IN FromDate VARCHAR(20), IN toDate VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.ICName, m.IELoginName, m.UserName, m.EMailAddress, m.Mobile, m.City,
         DATE_FORMAT(m.DateOfCreation, '%d/%m/%Y') AS DateOfCreation
  FROM Member m
  WHERE m.DateOfCreation >= STR_TO_DATE(FromDate, '%m/%d/%Y')
    AND m.DateOfCreation < STR_TO_DATE(toDate, '%m/%d/%Y') + INTERVAL 1 DAY
  ORDER BY m.DateOfCreation, m.MemberId;
END //

-- Members registered between two dates, MM/dd/yyyy; an empty date leaves that end open
-- (AdminMemberReport.GetMembersByDate, MemberReports.aspx).
CREATE PROCEDURE spie_GetieMemberDetails(IN FromDate VARCHAR(20), IN ToDate VARCHAR(20))
BEGIN
  SELECT m.MemberId, m.ICName, m.IELoginName, m.UserName, m.EMailAddress, m.Mobile, m.City,
         DATE_FORMAT(m.DateOfCreation, '%d/%m/%Y') AS DateOfCreation
  FROM Member m
  WHERE (IFNULL(FromDate, '') = '' OR m.DateOfCreation >= STR_TO_DATE(FromDate, '%m/%d/%Y'))
    AND (IFNULL(ToDate, '') = '' OR m.DateOfCreation < STR_TO_DATE(ToDate, '%m/%d/%Y') + INTERVAL 1 DAY)
  ORDER BY m.DateOfCreation, m.MemberId;
END //

-- The bidder register (BLBidderList.getBidderDetailsReport, BidderDetails.aspx): the bidders, their total, the
-- active ones' count, and the ids of the inactive ones (shown flagged).
CREATE PROCEDURE GetBiddersDetailReport()
BEGIN
  SELECT m.MemberId, m.ICName, m.IELoginName, m.UserName, m.EMailAddress, m.Mobile, m.City,
         DATE_FORMAT(m.DateOfCreation, '%d/%m/%Y') AS DateOfCreation, m.Active
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId ORDER BY m.ICName, m.MemberId;
  SELECT COUNT(*) AS TotalBidders FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId;
  SELECT COUNT(*) AS ActiveBidders FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.Active = 'Y';
  SELECT m.MemberId FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.Active <> 'Y';
END //

-- Deletes a bidder: his categories, buyer profile and member registration (BLBidderDetails.DeleteMember:
-- BidderDetails.aspx, bidderupdate.aspx, by memberid; BLEnabledisableBidder.DelBiddderDetails: EnableDisableBidder.aspx, by BuyerregId).
CREATE PROCEDURE DeleteBidder(IN memberid INT, IN BuyerregId INT)
BEGIN
  SET memberid = IFNULL(memberid, BuyerregId);
  DELETE FROM BuyerCategory WHERE BuyerCategory.MemberId = memberid;
  DELETE FROM Buyer WHERE Buyer.MemberId = memberid;
  DELETE FROM Member WHERE Member.MemberId = memberid;
END //

-- A member's registration for the admin's edit form (BLBidderDetails.getMemberDetails, bidderupdate.aspx):
-- Tables[0] the company and login, Tables[1] the address and phones.
CREATE PROCEDURE GetMemberDetails(IN memberid INT)
BEGIN
  SELECT m.MemberId, m.ICName, m.UserName, m.IELoginName, m.IEPassword, m.EMailAddress AS emailaddress,
         m.MajorCustomers AS majorcustomers, m.CompanyProfile AS companyprofile, m.MajorAwards AS majorawards
  FROM Member m WHERE m.MemberId = memberid;
  SELECT m.Address1 AS address1, m.Address2 AS address2, m.City AS city, m.PinZipCode AS pinzipcode,
         m.Phone AS phone, m.Fax AS fax, m.Mobile AS mobile, m.StateId AS stateid
  FROM Member m WHERE m.MemberId = memberid;
END //

-- Removes one category link of a member (BLBidderDetails.DeleteCategories, bidderupdate.aspx).
CREATE PROCEDURE DeleteMemberCategory(IN Buyercatid INT)
BEGIN
  DELETE FROM BuyerCategory WHERE BuyerCategory.BuyerCatId = Buyercatid;
END //

-- Saves the admin's edit of a member's registration (BLBidderDetails.UpdateMember, bidderupdate.aspx); the type of
-- bidder is kept in CompanyProfile and the region in MajorAwards, as the form reads them back.
CREATE PROCEDURE UpdateMemberDetails(IN MemberId INT, IN ICName VARCHAR(200), IN UserName VARCHAR(200),
  IN emailaddress VARCHAR(200), IN majorcustomers TEXT, IN address1 VARCHAR(500), IN address2 VARCHAR(500),
  IN city VARCHAR(100), IN fax VARCHAR(50), IN mobile VARCHAR(50), IN stateid INT, IN Companyprofile TEXT,
  IN majorawards TEXT)
BEGIN
  UPDATE Member m SET m.ICName = ICName, m.UserName = UserName, m.EMailAddress = emailaddress,
    m.MajorCustomers = majorcustomers, m.Address1 = address1, m.Address2 = address2, m.City = city, m.Fax = fax,
    m.Mobile = mobile, m.StateId = stateid, m.CompanyProfile = Companyprofile, m.MajorAwards = majorawards
  WHERE m.MemberId = MemberId;
END //

-- Number of bidders (BidderDetails.GetNumberOfBidders, TotalBidders.aspx).
CREATE PROCEDURE Augettotalbuyers()
BEGIN
  SELECT COUNT(*) AS TotalBidders FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId;
END //

-- Number of active bidders (BidderDetails.GetActiveBidders, TotalBidders.aspx).
CREATE PROCEDURE Augetactivebuyers()
BEGIN
  SELECT COUNT(*) AS ActiveBidders FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.Active = 'Y';
END //

-- Number of paying bidders (BidderDetails.GetPaidBidders, TotalBidders.aspx).
CREATE PROCEDURE Augetpaidbuyers()
BEGIN
  SELECT COUNT(*) AS PaidBidders FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.PaidType = 'Paid';
END //

-- The complete bidder list (BidderDetails.GetTotalBidderDetails, TotalBidders.aspx and its export).
CREATE PROCEDURE AuCompleteBidderDetails()
BEGIN
  SELECT m.MemberId, m.ICName, m.IELoginName, m.UserName, m.EMailAddress, m.Mobile, m.Phone, m.City,
         st.StateName, DATE_FORMAT(m.DateOfCreation, '%d/%m/%Y') AS DateOfCreation, m.Active
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId LEFT JOIN State st ON st.StateId = m.StateId
  ORDER BY m.ICName, m.MemberId;
END //

-- The bidders' login names and passwords, a row for each auction they are registered for (none: no auction)
-- (GetBuyerLoginDetails.getBuyerDetaiils, ViewBuyerLoginDetails.aspx).
CREATE PROCEDURE GetBuyerUsernamePassword()
BEGIN
  SELECT ab.AuctionId, m.MemberId, m.ICName, m.IELoginName, m.IEPassword
  FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId LEFT JOIN AuctionBidder ab ON ab.BuyerRegId = m.MemberId
  ORDER BY m.ICName, m.MemberId, ab.AuctionId;
END //

-- Sets the "view login" user name and password (VLogin.UpdateVloginData, UpdateVLogin.aspx).
CREATE PROCEDURE UpdateVLogin(IN ViewLogin VARCHAR(100), IN ViewPassword VARCHAR(100))
BEGIN
  UPDATE SiteSetting s SET s.ViewLogin = ViewLogin, s.ViewPassword = ViewPassword WHERE s.SettingId = 1;
END //

DELIMITER ;
