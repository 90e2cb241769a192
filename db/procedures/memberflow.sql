-- Procedures of a member's way in after sign-in: the OTP step (otpverification.aspx), the agreement
-- (Forward/BidderAgreement.aspx, Forward/Supplier/SellerAgreement.aspx) and the digital certificate.
DELIMITER //

-- Whether the sign-in OTP step is on (UserLoginn.getotpvalue): 'Y' or 'N'.
CREATE PROCEDURE getotpvalue()
BEGIN
  SELECT OTPOnOff FROM SiteSetting WHERE SettingId = 1;
END //

-- Whether SMS sending is on (BLBuyerRegistration.getemsmsonoff): 'Y' or 'N'.
CREATE PROCEDURE getsmsonoff()
BEGIN
  SELECT SMSOnOff FROM SiteSetting WHERE SettingId = 1;
END //

-- 1 when the e-mail address is the member's registered one, else 0 (UserLoginn.verifyemailid).
CREATE PROCEDURE verifyemailid(IN emailaddress VARCHAR(200), IN memberid INT)
BEGIN
  SELECT COUNT(*) AS Verified FROM Member m WHERE m.MemberId = memberid AND m.EMailAddress = emailaddress;
END //

-- How many OTPs were sent to the member in this sign-in (UserLoginn.optsendcountbymemberid).
CREATE PROCEDURE optsendcountbymemberid(IN memberid INT, IN authenticationkey VARCHAR(100))
BEGIN
  SELECT COUNT(*) AS SendCount FROM Otp o WHERE o.MemberId = memberid AND o.AuthenticationKey = authenticationkey;
END //

-- '1' and its expiry while an OTP of this sign-in is still valid, else '0' (UserLoginn.checkoptexiredate).
CREATE PROCEDURE checkoptexiredate(IN memberid INT, IN authenticationkey VARCHAR(100))
BEGIN
  SELECT IF(COUNT(*) > 0, '1', '0') AS Status, DATE_FORMAT(MAX(o.ExpiryDate), '%d/%m/%Y %H:%i:%s') AS ExpiryDate
  FROM Otp o WHERE o.MemberId = memberid AND o.AuthenticationKey = authenticationkey AND o.ExpiryDate > NOW();
END //

-- Records an OTP sent to the member; it stays valid for five minutes (UserLoginn.insertoptvalues).
CREATE PROCEDURE insertoptvalues(IN memberid INT, IN otpvalue VARCHAR(20), IN ipaddress VARCHAR(50), IN authenticationkey VARCHAR(100))
BEGIN
  INSERT INTO Otp (MemberId, OtpValue, IPAddress, AuthenticationKey, ExpiryDate)
  VALUES (memberid, otpvalue, ipaddress, authenticationkey, NOW() + INTERVAL 5 MINUTE);
  SELECT LAST_INSERT_ID() AS OtpId;
END //

-- Expiry of the member's latest OTP in this sign-in (UserLoginn.getxpriraydate).
CREATE PROCEDURE getxpriraydate(IN memberid INT, IN authenticationkey VARCHAR(100))
BEGIN
  SELECT DATE_FORMAT(o.ExpiryDate, '%d/%m/%Y %H:%i:%s') AS ExpiryDate
  FROM Otp o WHERE o.MemberId = memberid AND o.AuthenticationKey = authenticationkey
  ORDER BY o.OtpId DESC LIMIT 1;
END //

-- Wrong entries made so far against the member's OTP (UserLoginn.getotpattempt).
CREATE PROCEDURE getotpattempt(IN memberid INT, IN otpvalue VARCHAR(20))
BEGIN
  SELECT o.Attempts FROM Otp o WHERE o.MemberId = memberid AND o.OtpValue = otpvalue ORDER BY o.OtpId DESC LIMIT 1;
END //

-- Counts one more wrong entry against the member's OTP (UserLoginn.updateotpvalue).
CREATE PROCEDURE updateotpvalue(IN memberid INT, IN otpvalue VARCHAR(20))
BEGIN
  UPDATE Otp o SET o.Attempts = o.Attempts + 1 WHERE o.MemberId = memberid AND o.OtpValue = otpvalue
  ORDER BY o.OtpId DESC LIMIT 1;
END //

-- Records that the member accepted the agreement, with the IP address (BidderAgreementAdd.InsertBidderAgreement).
CREATE PROCEDURE InsertBidderAgreement(IN MemberId INT, IN BidderAgreementStaus VARCHAR(10), IN agreementipaddress VARCHAR(50))
BEGIN
  INSERT INTO BidderAgreement (MemberId, BidderAgreementStaus, agreementipaddress)
  VALUES (MemberId, BidderAgreementStaus, agreementipaddress);
END //

-- 1 when the member must sign in with a digital certificate, else 0 (AuctionUpdate.GetSellerDCAuthentication).
CREATE PROCEDURE AucheckDec(IN memberid VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS DCRequired FROM Member m WHERE m.MemberId = memberid AND m.DCStatus = 'Y';
END //

-- Registers the details of a member's digital certificate (AuctionUpdate.InsertDC).
CREATE PROCEDURE spInsertDigitalCertificate(IN UserID VARCHAR(20), IN PublicKey TEXT, IN IssuerName VARCHAR(500),
  IN CertificateUsage VARCHAR(200), IN ValidFromDate DATETIME, IN ValidToDate DATETIME, IN SerialNo VARCHAR(200),
  IN SubjectName VARCHAR(500), IN SignatureAlgorithm VARCHAR(100))
BEGIN
  INSERT INTO DigitalCertificate (UserID, PublicKey, IssuerName, CertificateUsage, ValidFromDate, ValidToDate, SerialNo,
    SubjectName, SignatureAlgorithm)
  VALUES (UserID, PublicKey, IssuerName, CertificateUsage, ValidFromDate, ValidToDate, SerialNo, SubjectName, SignatureAlgorithm);
  SELECT LAST_INSERT_ID() AS CertificateId;
END //

DELIMITER ;
