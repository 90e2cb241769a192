-- First-run data the registration forms read and no page fills: countries, states, designations, turnover and
-- staff-size ranges, currencies, zones. (Main and sub-categories are added by the admin's category pages.)
-- The registration form takes CountryId 54 as India, whose address needs a state, and StateId 0 as the
-- state of an address outside India.

INSERT IGNORE INTO Country (CountryId, CountryName) VALUES
 (1,'Afghanistan'),(2,'Albania'),(3,'Algeria'),(4,'Andorra'),(5,'Angola'),(6,'Argentina'),(7,'Armenia'),
 (8,'Australia'),(9,'Austria'),(10,'Azerbaijan'),(11,'Bahamas'),(12,'Bahrain'),(13,'Bangladesh'),(14,'Barbados'),
 (15,'Belarus'),(16,'Belgium'),(17,'Belize'),(18,'Benin'),(19,'Bhutan'),(20,'Bolivia'),
 (21,'Bosnia and Herzegovina'),(22,'Botswana'),(23,'Brazil'),(24,'Brunei'),(25,'Bulgaria'),(26,'Burkina Faso'),
 (27,'Burundi'),(28,'Cambodia'),(29,'Cameroon'),(30,'Canada'),(31,'Chile'),(32,'China'),(33,'Colombia'),
 (34,'Costa Rica'),(35,'Croatia'),(36,'Cuba'),(37,'Cyprus'),(38,'Czech Republic'),(39,'Denmark'),(40,'Djibouti'),
 (41,'Dominican Republic'),(42,'Ecuador'),(43,'Egypt'),(44,'El Salvador'),(45,'Estonia'),(46,'Ethiopia'),
 (47,'Fiji'),(48,'Finland'),(49,'France'),(50,'Germany'),(51,'Ghana'),(52,'Greece'),(53,'Hungary'),(54,'India'),
 (55,'Indonesia'),(56,'Iran'),(57,'Iraq'),(58,'Ireland'),(59,'Israel'),(60,'Italy'),(61,'Japan'),(62,'Jordan'),
 (63,'Kenya'),(64,'Kuwait'),(65,'Malaysia'),(66,'Mexico'),(67,'Nepal'),(68,'Netherlands'),(69,'New Zealand'),
 (70,'Nigeria'),(71,'Norway'),(72,'Oman'),(73,'Pakistan'),(74,'Philippines'),(75,'Poland'),(76,'Portugal'),
 (77,'Qatar'),(78,'Russia'),(79,'Saudi Arabia'),(80,'Singapore'),(81,'South Africa'),(82,'South Korea'),
 (83,'Spain'),(84,'Sri Lanka'),(85,'Sweden'),(86,'Switzerland'),(87,'Thailand'),(88,'Turkey'),
 (89,'United Arab Emirates'),(90,'United Kingdom'),(91,'United States'),(92,'Vietnam');

SET @registration_sql_mode = @@SESSION.sql_mode;
SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',NO_AUTO_VALUE_ON_ZERO');
INSERT IGNORE INTO State (StateId, StateName, CountryId) VALUES (0, 'Outside India', NULL);
SET SESSION sql_mode = @registration_sql_mode;

INSERT IGNORE INTO State (StateId, StateName, CountryId) VALUES
 (1,'Andaman and Nicobar Islands',54),(2,'Andhra Pradesh',54),(3,'Arunachal Pradesh',54),(4,'Assam',54),
 (5,'Bihar',54),(6,'Chandigarh',54),(7,'Chhattisgarh',54),(8,'Dadra and Nagar Haveli and Daman and Diu',54),
 (9,'Delhi',54),(10,'Goa',54),(11,'Gujarat',54),(12,'Haryana',54),(13,'Himachal Pradesh',54),
 (14,'Jammu and Kashmir',54),(15,'Jharkhand',54),(16,'Karnataka',54),(17,'Kerala',54),(18,'Ladakh',54),
 (19,'Lakshadweep',54),(20,'Madhya Pradesh',54),(21,'Maharashtra',54),(22,'Manipur',54),(23,'Meghalaya',54),
 (24,'Mizoram',54),(25,'Nagaland',54),(26,'Odisha',54),(27,'Puducherry',54),(28,'Punjab',54),(29,'Rajasthan',54),
 (30,'Sikkim',54),(31,'Tamil Nadu',54),(32,'Telangana',54),(33,'Tripura',54),(34,'Uttar Pradesh',54),
 (35,'Uttarakhand',54),(36,'West Bengal',54);

INSERT IGNORE INTO Designation (DesigId, DesigDesc) VALUES
 (1,'Proprietor'),(2,'Partner'),(3,'Director'),(4,'Managing Director'),(5,'Chief Executive Officer'),
 (6,'General Manager'),(7,'Manager'),(8,'Purchase Manager'),(9,'Sales Manager'),(10,'Executive'),(11,'Other');

INSERT IGNORE INTO AnnualTurnOver (AnnualTurnoverCd, Name) VALUES
 (1,'Up to 1 Crore'),(2,'1 - 10 Crore'),(3,'10 - 50 Crore'),(4,'50 - 100 Crore'),(5,'100 - 500 Crore'),
 (6,'Above 500 Crore');

INSERT IGNORE INTO NoOfEmployee (NoofEmpId, EmpRange) VALUES
 (1,'1 - 10'),(2,'11 - 50'),(3,'51 - 200'),(4,'201 - 500'),(5,'501 - 1000'),(6,'Above 1000');

INSERT IGNORE INTO Currency (CurrencyId, Currency) VALUES (1,'INR'),(2,'USD'),(3,'EUR'),(4,'GBP');

INSERT IGNORE INTO Zone (ZoneId, ZoneName) VALUES (1,'North'),(2,'South'),(3,'East'),(4,'West'),(5,'Central'),
 (6,'North East');
