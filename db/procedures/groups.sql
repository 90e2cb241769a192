-- Procedures of the purchasing-group and market-maker sign-ins, under the names and with the parameters their callers use.
DELIMITER //

-- Market-maker sign-in (MarketMakerLogin.GetValidMMLogin): the market maker whose login name and password match;
-- the caller keeps IEId as Session["MMID"] and MMName as Session["MMName"].
CREATE PROCEDURE CheckValidMMLogin(IN LoginName VARCHAR(100), IN password VARCHAR(100))
BEGIN
  SELECT m.IEId, m.MMName FROM MarketMaker m WHERE m.LoginName = LoginName AND m.Password = password;
END //

-- The purchasing groups linked to a member (BidderDetails.GetTotalPGDetails, BuyerPGList.aspx).
CREATE PROCEDURE TotalPGDetailsofBuyer(IN memberid INT)
BEGIN
  SELECT pg.PurchasingGroupId, pg.PGName, pg.Login, pg.DateOfCreation
  FROM PurchasingGroup pg WHERE pg.MemberId = memberid ORDER BY pg.PGName;
END //

-- Sign-in to the chosen purchasing group (UserLoginn.GetValidloginForPG): the group, if its login and password match.
CREATE PROCEDURE GetValidPGLogin1(IN userName VARCHAR(100), IN password VARCHAR(100), IN PurchasingGroupId VARCHAR(20))
BEGIN
  SELECT pg.PurchasingGroupId AS PurchasinggroupId, pg.PGName AS Pgname
  FROM PurchasingGroup pg
  WHERE pg.Login = userName AND pg.Password = password AND pg.PurchasingGroupId = PurchasingGroupId;
END //

DELIMITER ;
