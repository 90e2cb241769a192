-- Test data of GroupTests: market makers, and an auctioneer member with two purchasing groups (names prefixed i_).
INSERT INTO MarketMaker (MMName, LoginName, Password, ieEmailAddress) VALUES
  ('i_Market Maker One', 'i_mm1', 'Mm1@pass', 'i_mm1@example.com'),
  ('i_Market Maker Two', 'i_mm2', 'Mm2@pass', 'i_mm2@example.com');

INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Firstlogin, EmailVerified, MobileVerified)
VALUES ('i_seller', 'Seller@123', 'i_Seller Company', 'i_Seller', 'i_seller@example.com', 'N', 'Y', 'Y');

INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
SELECT m.MemberId, 'i_Steel Group', 'i_pgsteel', 'Steel@123' FROM Member m WHERE m.IELoginName = 'i_seller';
INSERT INTO PurchasingGroup (MemberId, PGName, Login, Password)
SELECT m.MemberId, 'i_Paper Group', 'i_pgpaper', 'Paper@123' FROM Member m WHERE m.IELoginName = 'i_seller';
-- A product makes i_seller an auctioneer (CheckValidBuyerSupplier), whom Home.aspx sends to BuyerPGList.aspx.
INSERT INTO Product (MemberId, productdesc) SELECT m.MemberId, 'i_steel coils' FROM Member m WHERE m.IELoginName = 'i_seller';
