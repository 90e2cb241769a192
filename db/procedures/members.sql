-- Procedures of the members' sign-in, first login, passwords and log-off, under the names and with the parameters
-- their callers use.
DELIMITER //

-- Member sign-in (UserLoginn.GetValidlogin, Index.aspx): the member whose login name and password match.
CREATE PROCEDURE GetValidLogin(IN userName VARCHAR(100), IN password VARCHAR(100))
BEGIN
  SELECT m.MemberId, m.ICName AS IcName, m.Firstlogin
  FROM Member m WHERE m.IELoginName = userName AND m.IEPassword = password AND m.Active = 'Y';
END //

-- Whether a member is a bidder (Tables[0], his Buyer profile) and/or an auctioneer (Tables[1], his products)
-- (UserLoginn.CheckValidBuyerSupplier: Home.aspx, otpverification.aspx).
CREATE PROCEDURE CheckValidBuyerSupplier(IN Memberid INT)
BEGIN
  SELECT b.MemberId FROM Buyer b WHERE b.MemberId = Memberid;
  SELECT DISTINCT p.MemberId FROM Product p WHERE p.MemberId = Memberid;
END //

-- The member whose activation code (mailed at registration) this is (UserLoginn.CheckAutopassword, FirstLogin.aspx).
CREATE PROCEDURE CheckValidAutopassword(IN Autopassword VARCHAR(100))
BEGIN
  SELECT m.MemberId FROM Member m WHERE m.VerificationCode = Autopassword AND m.Firstlogin = 'Y';
END //

-- The member registered with this e-mail address and his password (UserLoginn.CheckValidEmailid, FirstLogin.aspx).
CREATE PROCEDURE CheckValidEmail(IN Email VARCHAR(200))
BEGIN
  SELECT m.MemberId AS Memberid, m.EMailAddress AS EmailAddress, m.IEPassword
  FROM Member m WHERE m.EMailAddress = Email LIMIT 1;
END //

-- First login (PasswordManager.ChangeUserPasswordAtFirstLogin): when OldPassword (the password mailed at registration)
-- is the member's, sets his own password and ends his first login; 0 otherwise.
CREATE PROCEDURE ChangeUserPasswordAtFirstLogin(IN Memberid INT, IN OldPassword VARCHAR(100), IN NewPassword VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM Member m WHERE m.MemberId = Memberid AND m.IEPassword = OldPassword) THEN
    UPDATE Member m SET m.IEPassword = NewPassword, m.Firstlogin = 'N' WHERE m.MemberId = Memberid;
    SELECT m.MemberId AS Memberid, m.ICName AS Icname FROM Member m WHERE m.MemberId = Memberid;
  ELSE
    SELECT 0 AS Memberid;
  END IF;
END //

-- The e-mail address and password of a login name, for a forgotten password (PasswordManager.getemailidPassword).
CREATE PROCEDURE getemailidPassword(IN LoginName VARCHAR(100))
BEGIN
  SELECT m.EMailAddress AS EmailAddress, m.IEPassword FROM Member m WHERE m.IELoginName = LoginName;
END //

-- A member's change of password by login name (BuyerPasswordManager, UserLoginn.ChangeBuyerSellerPassword[NEW]):
-- when OldPassword is his, sets NewPassword and returns his e-mail address and company name; no row otherwise.
CREATE PROCEDURE ChangeUserPassword(IN Username VARCHAR(100), IN OldPassword VARCHAR(100), IN NewPassword VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM Member m WHERE m.IELoginName = Username AND m.IEPassword = OldPassword) THEN
    UPDATE Member m SET m.IEPassword = NewPassword WHERE m.IELoginName = Username;
    SELECT m.MemberId, m.EMailAddress AS EmailAddress, m.ICName AS Icname FROM Member m WHERE m.IELoginName = Username;
  ELSE
    SELECT m.MemberId, m.EMailAddress AS EmailAddress, m.ICName AS Icname FROM Member m WHERE 1 = 0;
  END IF;
END //

-- A member's login name (UserLoginn.GetIeloginname).
CREATE PROCEDURE GetIeloginname(IN memberid INT)
BEGIN
  SELECT m.IELoginName AS ieloginname FROM Member m WHERE m.MemberId = memberid;
END //

-- The bidder leaves one auction's bidding screen (GetAuctionBiddingDetails.setLoggedOut, Buyer/LogOff.aspx).
CREATE PROCEDURE SetloggedOut(IN auctionId VARCHAR(20), IN buyerregid INT)
BEGIN
  UPDATE AuctionBidder ab SET ab.LoggedIn = 'N' WHERE ab.AuctionId = auctionId AND ab.BuyerRegId = buyerregid;
END //

-- The bidder leaves all his bidding screens (GetAuctionBiddingDetails.setLoggedOutMultibid, Buyer/LogOffMultibid.aspx).
CREATE PROCEDURE Setloggedoutmultbid(IN buyerregid INT)
BEGIN
  UPDATE AuctionBidder ab SET ab.LoggedIn = 'N' WHERE ab.BuyerRegId = buyerregid;
END //

DELIMITER ;
