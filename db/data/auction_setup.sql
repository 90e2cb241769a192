-- First-run data of the auction set-up pages (AuctionItemUpload, DynamicAuctionUpload, the item previews) that no page
-- fills: auction types (the names AuctionItemUpload compares: "Dutch Auction", "RA Japanese"), present conditions,
-- tax types (AuctionItemUpload saves GST 10, CGST 7, SGST 8, IGST 9; the update page reads Excise as 4), payment
-- types (AuctionItemUpload saves PaymentId 1) and cities (DynamicAuctionUpload).
INSERT IGNORE INTO AuctionType (AuctionTypeId, Name, Feature) VALUES
 (1,'English Auction','N'),(2,'Reverse Auction','N'),(3,'Sealed Bid Auction','N'),(4,'Forward Multiline Auction','N'),
 (5,'Dutch Auction','Y'),(6,'Reverse Multiline Auction','N'),(7,'RA Japanese','Y'),(8,'Yankee Auction','Y');

INSERT IGNORE INTO PresentCondition (ConditionId, ConditionType) VALUES
 (1,'New'),(2,'Used - Working'),(3,'Used - Needs Repair'),(4,'Scrap');

INSERT IGNORE INTO TaxType (TaxId, Description) VALUES
 (4,'Excise Duty'),(5,'VAT'),(6,'CST'),(7,'CGST'),(8,'SGST'),(9,'IGST'),(10,'GST');

INSERT IGNORE INTO PaymentType (PaymentId, Type) VALUES (1,'Bank Transfer'),(2,'Demand Draft');

INSERT IGNORE INTO City (CityId, Name, StateId) VALUES
 (1,'Mumbai',21),(2,'Pune',21),(3,'New Delhi',9),(4,'Chennai',31),(5,'Kolkata',36),(6,'Bengaluru',16),
 (7,'Hyderabad',32),(8,'Ahmedabad',11);
