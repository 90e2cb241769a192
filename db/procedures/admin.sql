-- Procedures of the admin sign-in, under the names and with the parameters their callers use.
DELIMITER //

-- Admin sign-in (UserLoginn.GetValidloginForAdmin, BLadminLogin): the admin whose user name and password match.
CREATE PROCEDURE GetValidAdminLogin(IN userName VARCHAR(100), IN password VARCHAR(100))
BEGIN
  SELECT AdminId, TypeId, CONCAT_WS(' ', FirstName, LastName) AS Fullname
  FROM Admin WHERE Admin.Username = userName AND Admin.Password = password;
END //

-- Records an admin sign-in attempt with the client's IP and MAC address (UserLoginn.insertadmintrack).
CREATE PROCEDURE AdminipTrackWithMacID(IN Username VARCHAR(100), IN Password VARCHAR(100), IN ipaddress VARCHAR(50), IN MacAddress VARCHAR(50))
BEGIN
  INSERT INTO AdminTrack (Username, ipaddress, MacAddress, LoginSuccess)
  VALUES (Username, ipaddress, MacAddress,
          EXISTS (SELECT 1 FROM Admin a WHERE a.Username = Username AND a.Password = Password));
  SELECT LAST_INSERT_ID() AS TrackId;
END //

DELIMITER ;
