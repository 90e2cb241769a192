-- Data for AdminMembersTests (names a1_*): a main category for the admin's registration form, members registered
-- on known past dates (bidders: one inactive, one on two auctions, one to edit, one to delete; a seller; one with
-- no role yet), and an admin.
INSERT INTO MainCategory (MainCatDesc) VALUES ('A1 Metals');
INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, Mobile, City, StateId, Active, Firstlogin, DateOfCreation) VALUES
  ('a1_bidone', 'A1one@123', 'A1 Bidder One Co', 'Anil One', 'a1_bidone@example.test', '9711100001', 'Pune', 21, 'Y', 'N', '2001-03-05 10:00:00'),
  ('a1_bidtwo', 'A1two@123', 'A1 Bidder Two Co', 'Anil Two', 'a1_bidtwo@example.test', '9711100002', 'Nagpur', 21, 'N', 'N', '2001-03-06 11:00:00'),
  ('a1_seller', 'A1sel@123', 'A1 Seller Co', 'Anil Seller', 'a1_seller@example.test', '9711100005', 'Pune', 21, 'Y', 'N', '2001-03-07 23:30:00'),
  ('a1_plain', 'A1pln@123', 'A1 Plain Co', 'Anil Plain', 'a1_plain@example.test', '9711100006', 'Pune', 21, 'Y', 'N', '2001-03-08 09:00:00'),
  ('a1_edit', 'A1edit@123', 'A1 Edit Co', 'Anil Edit', 'a1_edit@example.test', '9711100003', 'Surat', 11, 'Y', 'N', '2001-03-20 12:00:00'),
  ('a1_delete', 'A1del@123', 'A1 Delete Co', 'Anil Delete', 'a1_delete@example.test', '9711100004', 'Goa', 10, 'Y', 'N', '2001-03-20 09:00:00');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName IN ('a1_bidone', 'a1_bidtwo', 'a1_edit', 'a1_delete');
INSERT INTO BuyerCategory (MemberId, MainCatId)
  SELECT m.MemberId, c.MainCatId FROM Member m, MainCategory c WHERE m.IELoginName = 'a1_delete' AND c.MainCatDesc = 'A1 Metals';
INSERT INTO Product (MemberId) SELECT MemberId FROM Member WHERE IELoginName = 'a1_seller';
INSERT INTO AuctionBidder (AuctionId, BuyerRegId)
  SELECT a.Id, m.MemberId FROM Member m, (SELECT 'A1A0001' AS Id UNION SELECT 'A1A0002') a WHERE m.IELoginName = 'a1_bidone';
INSERT INTO Admin (FirstName, LastName, Username, Password) VALUES ('A1', 'Taken', 'a1_admin', 'A1adm@123');
