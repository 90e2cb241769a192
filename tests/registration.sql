-- Data for RegistrationTests (names reg_*): two main categories with sub-categories (the admin's category pages add
-- them on a real site) and a registered member whose login name, mobile, e-mail and PAN are taken.
INSERT INTO MainCategory (MainCatDesc) VALUES ('Reg Metals'), ('Reg Plastics');
INSERT INTO SubCategory (MainCatId, SubCatDesc)
  SELECT c.MainCatId, s.d FROM MainCategory c, (SELECT 'Reg Steel scrap' AS d UNION SELECT 'Reg Copper scrap') s
  WHERE c.MainCatDesc = 'Reg Metals';
INSERT INTO Member (IELoginName, IEPassword, ICName, EMailAddress, Mobile, Firstlogin) VALUES
  ('reg_taken', 'Taken@123', 'Reg Taken Co', 'reg_taken@example.test', '9811111111', 'N');
INSERT INTO Buyer (MemberId, panno) SELECT MemberId, 'REGPA1234N' FROM Member WHERE IELoginName = 'reg_taken';
