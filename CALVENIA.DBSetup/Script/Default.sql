-- The rows the program expects in a new homebase database; the schema version is 7.6.
USE homebase
GO
INSERT INTO Updates (ModuleName, Major, Minor, Release, Build, DateOfUpdate) VALUES ('HOMEBASEDB', 7, 6, 0, 0, GETDATE())
SET IDENTITY_INSERT SystemTypes ON
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (0, 'UnknownSystem', '', 0)
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (1, 'TruckAlignerSystem', '', 1)
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (2, 'LaserAMSystem', '', 2)
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (3, 'SpeedAlignerSystem', '', 3)
SET IDENTITY_INSERT SystemTypes OFF
SET IDENTITY_INSERT WorkTypes ON
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (0, 0, 'RepairWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (1, 0, 'ModificationWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (2, 1, 'TruckAlignerWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (3, 3, 'SpeedAlignerWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (4, 2, 'LaserAMWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (5, 0, 'FrameWork', '')
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (6, 0, 'TireWork', '')
SET IDENTITY_INSERT WorkTypes OFF
SET IDENTITY_INSERT Prioritys ON
INSERT INTO Prioritys (PriorityId, Name, Description) VALUES (1, 'Normal', '')
SET IDENTITY_INSERT Prioritys OFF
SET IDENTITY_INSERT AdasTypes ON
INSERT INTO AdasTypes (AdasTypeId, Description) VALUES (0, 'MANSideRadar')
SET IDENTITY_INSERT AdasTypes OFF
SET IDENTITY_INSERT AdasMeasurementTypes ON
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (1, 0, 'HorizontalBefore')
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (2, 0, 'HorizontalAfter')
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (3, 0, 'VerticalBefore')
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (4, 0, 'VerticalAfter')
SET IDENTITY_INSERT AdasMeasurementTypes OFF
-- Id 1 of customers, employees, vehicles and vehicle criteria is the "?" entry that stands for none.
SET IDENTITY_INSERT Customers ON
INSERT INTO Customers (CustomerId, CompanyName, FirstName, LastName, ContactTitle, Address, City, Region, PostalCode, Country, Phone, Fax, Email, PasswordHash, Salt) VALUES (1, '?', '?', '?', '', '', '', '', '', '', '', '', '', '', '')
SET IDENTITY_INSERT Customers OFF
SET IDENTITY_INSERT Employees ON
INSERT INTO Employees (EmployeeId, LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin) VALUES (1, '?', '?', 0, '', '', 0)
SET IDENTITY_INSERT Employees OFF
SET IDENTITY_INSERT VehiclesCriteria ON
INSERT INTO VehiclesCriteria (VehicleCriteriaId, Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength) VALUES (1, 0, 1, 0, '?', '?', '?', '', 0, 0, 0, 0, '', 0, 0, 0)
SET IDENTITY_INSERT VehiclesCriteria OFF
SET IDENTITY_INSERT Vehicles ON
INSERT INTO Vehicles (VehicleId, VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN) VALUES (1, 1, '?', 1, '', 0, '?', '?', '1901-01-01T00:00:00', 1, '')
SET IDENTITY_INSERT Vehicles OFF
GO
