-- Test data of MarketMakerTests (names prefixed f10_): a market maker, bidders ("buyers") in two sub categories,
-- market-trend materials with rates from the three sources, and a buyer of the purchaser master.
INSERT INTO MarketMaker (MMName, LoginName, Password, ieEmailAddress) VALUES
  ('f10_Market Maker', 'f10_mm', 'Mm@f10', 'f10_mm@example.com'),
  ('f10_No Mail Maker', 'f10_mmnomail', 'Mm@f10', NULL);

INSERT INTO MainCategory (MainCatDesc) VALUES ('f10_Steel');
INSERT INTO SubCategory (MainCatId, SubCatDesc) SELECT MainCatId, 'f10_Coils' FROM MainCategory WHERE MainCatDesc = 'f10_Steel';
INSERT INTO SubCategory (MainCatId, SubCatDesc) SELECT MainCatId, 'f10_Sheets' FROM MainCategory WHERE MainCatDesc = 'f10_Steel';

INSERT INTO Member (IELoginName, IEPassword, ICName, UserName, EMailAddress, City, Phone, Active) VALUES
  ('f10_buyer1', 'Buyer@123', 'f10_Alpha Metals', 'f10_Asha', 'f10_buyer1@example.com', 'Pune', '0201111111', 'Y'),
  ('f10_buyer2', 'Buyer@123', 'f10_Alpha Metals', 'f10_Bala', 'f10_buyer2@example.com', 'Pune', '0202222222', 'N'),
  ('f10_buyer3', 'Buyer@123', 'f10_Beta Traders', 'f10_Chitra', 'f10_buyer3@example.com', 'Mumbai', '0223333333', 'Y');
INSERT INTO Buyer (MemberId) SELECT MemberId FROM Member WHERE IELoginName LIKE 'f10\_buyer%';
INSERT INTO BuyerCategory (MemberId, MainCatId, SubCatId)
SELECT m.MemberId, s.MainCatId, s.SubCatId FROM Member m JOIN SubCategory s ON s.SubCatDesc = 'f10_Coils'
WHERE m.IELoginName IN ('f10_buyer1', 'f10_buyer3');

INSERT INTO Material (MaterialDesc) VALUES ('f10_Copper');
INSERT INTO MaterialSubCategory (MaterialId, SubMaterialDesc) SELECT MaterialId, 'f10_Cathode' FROM Material WHERE MaterialDesc = 'f10_Copper';
INSERT INTO MarketRate (MaterialId, SubCatId, City, CompanyName, Price, Source, MaterialDate)
SELECT m.MaterialId, s.MatSubCatId, v.City, v.Company, v.Price, v.Source, v.Day
FROM Material m JOIN MaterialSubCategory s ON s.MaterialId = m.MaterialId
JOIN (SELECT 'Mumbai' AS City, 'f10_Hindalco' AS Company, 701.50 AS Price, '1' AS Source, '2030-03-02' AS Day
      UNION ALL SELECT 'London', 'f10_LME Ring', 8450.00, '2', '2030-03-02'
      UNION ALL SELECT 'Delhi', 'f10_NCDEX Desk', 699.00, '3', '2030-03-03') v
WHERE m.MaterialDesc = 'f10_Copper';

INSERT INTO PurchaseBuyer (buyername, costcenter, department, mailid, mobileno) VALUES
  ('f10_Purchaser One', 'CC10', 'Stores', 'f10_p1@example.com', '9800000010');

-- Market-trend rows the admin edits and deletes in the grids.
INSERT INTO Material (MaterialDesc) VALUES ('f10_Tin');
INSERT INTO MaterialSubCategory (MaterialId, SubMaterialDesc) SELECT MaterialId, 'f10_Bar' FROM Material WHERE MaterialDesc = 'f10_Tin';
INSERT INTO MarketRate (MaterialId, SubCatId, City, CompanyName, Price, Source, MaterialDate)
SELECT m.MaterialId, s.MatSubCatId, 'Kolkata', 'f10_Tin Desk', 2100.00, '3', '2030-04-10'
FROM Material m JOIN MaterialSubCategory s ON s.MaterialId = m.MaterialId WHERE m.MaterialDesc = 'f10_Tin';
