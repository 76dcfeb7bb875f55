-- The homebase database on SQL Server: the tables of DatasetOrderSubject and the stored procedures
-- that CALVENIA.HomeBase.ds calls. An existing homebase database is replaced.
USE master
GO
IF DB_ID('homebase') IS NOT NULL
BEGIN
    ALTER DATABASE homebase SET SINGLE_USER WITH ROLLBACK IMMEDIATE
    DROP DATABASE homebase
END
GO
CREATE DATABASE homebase
GO
USE homebase
GO
CREATE TABLE Orders (OrderId INT IDENTITY(1,1) PRIMARY KEY, CustomerId INT, OrderStr NVARCHAR(MAX), OrderDate DATETIME, ChangeDate DATETIME, OrderState INT, VehicleId INT, Comments NVARCHAR(MAX), EmployeeId INT, Milage INT, Milage2 INT, VehicleId2 INT)
GO
CREATE TABLE OrderDetails (OrderDetailId INT IDENTITY(1,1) PRIMARY KEY, OrderId INT, Price MONEY, WorkType INT, Status INT, VehicleCriteriaId INT, EmployeeId INT, StartDate DATETIME, EndDate DATETIME, Comment NVARCHAR(MAX), Title NVARCHAR(MAX), PriorityId INT)
GO
CREATE TABLE Customers (CustomerId INT IDENTITY(1,1) PRIMARY KEY, CompanyName NVARCHAR(MAX), FirstName NVARCHAR(MAX), LastName NVARCHAR(MAX), ContactTitle NVARCHAR(MAX), Address NVARCHAR(MAX), City NVARCHAR(MAX), Region NVARCHAR(MAX), PostalCode NVARCHAR(MAX), Country NVARCHAR(MAX), Phone NVARCHAR(MAX), Fax NVARCHAR(MAX), Email NVARCHAR(MAX), PasswordHash NVARCHAR(MAX), Salt NVARCHAR(MAX))
GO
CREATE TABLE Employees (EmployeeId INT IDENTITY(1,1) PRIMARY KEY, LastName NVARCHAR(MAX), FirstName NVARCHAR(MAX), EmployeeNumber INT, Password NVARCHAR(MAX), Salt NVARCHAR(MAX), IsAdmin BIT)
GO
CREATE TABLE Vehicles (VehicleId INT IDENTITY(1,1) PRIMARY KEY, VehicleType INT, RegNumber NVARCHAR(MAX), OwnerId INT, ChassiNumber NVARCHAR(MAX), RightHandDrive BIT, Manufacturer NVARCHAR(MAX), Model NVARCHAR(MAX), ModelYear DATETIME, VehicleCriteriaId INT, VIN NVARCHAR(MAX))
GO
CREATE TABLE VehiclesCriteria (VehicleCriteriaId INT IDENTITY(1,1) PRIMARY KEY, Status INT, VehicleType INT, RightHandDrive BIT, Manufacturer NVARCHAR(MAX), Model NVARCHAR(MAX), Name NVARCHAR(MAX), Comment NVARCHAR(MAX), Length FLOAT, UseCriteria BIT, LoadType INT, RoadType INT, CountriesIsoCode3 NVARCHAR(MAX), FrameType INT, CabTowerLength FLOAT, ThroatLength FLOAT)
GO
CREATE TABLE FramesCriteria (FrameCriteriaId INT IDENTITY(1,1) PRIMARY KEY, VehicleCriteriaId INT, FrameNumber INT, MaxParallelism FLOAT, MinParallelism FLOAT, Name NVARCHAR(MAX), Comment NVARCHAR(MAX))
GO
CREATE TABLE AxlesCriteria (AxleCriteriaId INT IDENTITY(1,1) PRIMARY KEY, FrameCriteriaId INT, Name NVARCHAR(MAX), Manufacturer NVARCHAR(MAX), Model NVARCHAR(MAX), Comment NVARCHAR(MAX), AxleType INT, AxleNumber INT, DoMeasure BIT, FrontDistance FLOAT, MaxTotalToe FLOAT, MinTotalToe FLOAT, MaxToot20Left FLOAT, MinToot20Left FLOAT, MaxToot20Right FLOAT, MinToot20Right FLOAT, MaxTootMaxLeft FLOAT, MinTootMaxLeft FLOAT, MaxTootMaxRight FLOAT, MinTootMaxRight FLOAT, MaxOutOfSquare FLOAT, MinOutOfSquare FLOAT, MaxRatio FLOAT, MinRatio FLOAT, MaxTwinSteerParallelism FLOAT, MinTwinSteerParallelism FLOAT, MaxTwinsteerPlay FLOAT, MinTwinsteerPlay FLOAT, MaxAxlePlay FLOAT, MinAxlePlay FLOAT, Driven BIT, MaxToeCentrePoint FLOAT, MinToeCentrePoint FLOAT)
GO
CREATE TABLE WheelsCriteria (WheelCriteriaId INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(MAX), Comment NVARCHAR(MAX), AxleCriteriaId INT, RightWheel BIT, MaxToe FLOAT, MinToe FLOAT, MaxMaxTurnRight FLOAT, MaxMaxTurnLeft FLOAT, MinMaxTurnRight FLOAT, MinMaxTurnLeft FLOAT, MaxCamber FLOAT, MinCamber FLOAT, MaxKPI FLOAT, MinKPI FLOAT, MaxCaster FLOAT, MinCaster FLOAT, MaxTOOTLeft FLOAT, MaxTOOTRight FLOAT, MinTOOTLeft FLOAT, MinTOOTRight FLOAT)
GO
CREATE TABLE Frames (FrameId INT IDENTITY(1,1) PRIMARY KEY, OrderDetailId INT, Adjustment INT, FrameNumber INT, FrameType INT, ScaleDist FLOAT, HorsiontalRef INT, VerticalRef INT, Parallelism FLOAT, TwistLeft INT, TwistRight INT, DrvPosFrLeft INT, DrvPosFrRight INT, DrvPosBkLeft INT, DrvPosBkRight INT, Calibrated BIT, HightCheck BIT)
GO
CREATE TABLE Axles (AxleId INT IDENTITY(1,1) PRIMARY KEY, FrameId INT, AxleNumber INT, AxleType INT, TotalToe FLOAT, Toot20Left FLOAT, Toot20Right FLOAT, TootMaxLeft FLOAT, TootMaxRight FLOAT, OutOfSquare FLOAT, ParallelGroup INT, Ratio FLOAT, TwinSteer FLOAT, TwinsteerPlay FLOAT, AxlePlay FLOAT, Driven BIT, SteeringWheel FLOAT, Parallelism FLOAT)
GO
CREATE TABLE Wheels (WheelId INT IDENTITY(1,1) PRIMARY KEY, AxleId INT, RightWheel BIT, Toe FLOAT, Toe0Turn FLOAT, Toe20LeftTurn FLOAT, Toe20RightTurn FLOAT, ToeCentrePoint FLOAT, ToeMaxTurn FLOAT, Camber FLOAT, Camber0Turn FLOAT, Camber20LeftTurn FLOAT, Camber20RightTurn FLOAT, CamberMaxTurn FLOAT, KPI FLOAT, Caster FLOAT, FrontDistance FLOAT, BackDistance FLOAT, Toe_RTZ FLOAT, Toe_LTZ FLOAT, Weight FLOAT, LinkDistance FLOAT, LinkType INT, FrontScale INT, RearScale INT, TOOTLeft FLOAT, TOOTRight FLOAT, MaxTurnRight FLOAT, MaxTurnLeft FLOAT, RimDiameter FLOAT, ToeRunout FLOAT, CamberRunout FLOAT)
GO
CREATE TABLE Tires (TireId INT IDENTITY(1,1) PRIMARY KEY, WheelId INT, TireNumber INT, Size FLOAT, LifeTime FLOAT, Pressure FLOAT, BalanceInOvality FLOAT, RimDeviation FLOAT, Manufacture NVARCHAR(MAX), Model NVARCHAR(MAX), PatternInner FLOAT, PatternCenter FLOAT, PatternOuter FLOAT, Height FLOAT, Width FLOAT, AspectRatio FLOAT, RadialConstructionType INT, PatternImage VARBINARY(MAX), PatternInnerCenter FLOAT, TireType SMALLINT, DiagnosticIssue INT, PatternInnerMost FLOAT, PatternOuterMost FLOAT)
GO
CREATE TABLE FramePoints (FramePointId INT IDENTITY(1,1) PRIMARY KEY, FrameId INT, Angle FLOAT, PointGroup INT, PointNumber INT, Distance FLOAT, ScaleValue FLOAT)
GO
CREATE TABLE FrameMembers (FrameMemberId INT IDENTITY(1,1) PRIMARY KEY, VehicleCriteriaId INT, Distance FLOAT)
GO
CREATE TABLE Countries (CountriesId INT IDENTITY(1,1) PRIMARY KEY, CountriesName NVARCHAR(MAX), CountriesIsoCode2 NVARCHAR(MAX), CountriesIsoCode3 NVARCHAR(MAX), AddressFormatId INT)
GO
CREATE TABLE Regions (RegionId INT IDENTITY(1,1) PRIMARY KEY, CountriesId INT, Name NVARCHAR(MAX), Description NVARCHAR(MAX))
GO
CREATE TABLE Prioritys (PriorityId INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(MAX), Description NVARCHAR(MAX))
GO
CREATE TABLE Manufacturers (ManufacturerId INT IDENTITY(1,1) PRIMARY KEY, ManufacturerName NVARCHAR(MAX))
GO
CREATE TABLE Models (ModelsId INT IDENTITY(1,1) PRIMARY KEY, ManufacturerId INT, ModelsName NVARCHAR(MAX))
GO
CREATE TABLE WorkTypes (WorkTypeId INT IDENTITY(1,1) PRIMARY KEY, SystemTypeId INT, Name NVARCHAR(MAX), Description NVARCHAR(MAX))
GO
CREATE TABLE SystemTypes (SystemTypeId INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(MAX), Description NVARCHAR(MAX), SystemValue INT)
GO
CREATE TABLE Synchronizations (SynchronizationId INT IDENTITY(1,1) PRIMARY KEY, OrderId INT, OrderDetailId INT, Cockie INT, Status INT, Action INT, Created DATETIME, Updated DATETIME, PCName NVARCHAR(MAX), DeviceName NVARCHAR(MAX), Result INT, SessionId INT)
GO
CREATE TABLE Updates (UpdateId INT IDENTITY(1,1) PRIMARY KEY, ModuleName NVARCHAR(50), Major INT, Minor INT, Release INT, Build INT, DateOfUpdate DATETIME)
GO
CREATE TABLE OrderDetailImages (OrderDetailImageId INT IDENTITY(1,1) PRIMARY KEY, OrderDetailId INT, Name NVARCHAR(MAX), Description NVARCHAR(MAX), Picture VARBINARY(MAX), PosX INT, PosY INT)
GO
CREATE TABLE ExternalFactors (ExternalFactorsId INT IDENTITY(1,1) PRIMARY KEY, OrderDetailId INT, DriftBetweenScales FLOAT, VehiclePositionBetweenScales FLOAT)
GO
CREATE TABLE AdasTypes (AdasTypeId INT IDENTITY(1,1) PRIMARY KEY, Description NVARCHAR(MAX))
GO
CREATE TABLE AdasMeasurementTypes (AdasMeasurementTypeId INT IDENTITY(1,1) PRIMARY KEY, AdasTypeId INT, Description NVARCHAR(MAX))
GO
CREATE TABLE AdasMeasurements (AdasMeasurementId INT IDENTITY(1,1) PRIMARY KEY, OrderId INT)
GO
CREATE TABLE AdasMeasurementValues (AdasMeasurementValueId INT IDENTITY(1,1) PRIMARY KEY, AdasMeasurementId INT, AdasMeasurementTypeId INT, Value FLOAT)
GO
CREATE PROCEDURE spman_UpdatesSelectCurrentVersion @ModuleName NVARCHAR(50)
AS
SELECT TOP 1 UpdateId, ModuleName, Major, Minor, Release, Build, DateOfUpdate FROM Updates
WHERE ModuleName = @ModuleName ORDER BY Major DESC, Minor DESC, Build DESC, Release DESC
GO
-- The procedures of the data components (spgen_: the table helpers; spnet_: the data adapters' commands;
-- spman_: the other lookups). Selects return the columns by the names the callers read, in the
-- order of the helper's ordinals; inserts end with the new id; adapter updates and deletes find
-- the row by its original key.
GO
CREATE PROCEDURE spgen_OrdersDelete @OrderId INT
AS
DELETE FROM Orders WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spgen_OrdersDeleteAllByCustomerId @CustomerId INT
AS
DELETE FROM Orders WHERE CustomerId = @CustomerId
GO
CREATE PROCEDURE spgen_OrdersDeleteAllByEmployeeId @EmployeeId INT
AS
DELETE FROM Orders WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_OrdersDeleteAllByVehicleId @VehicleId INT
AS
DELETE FROM Orders WHERE VehicleId = @VehicleId
GO
CREATE PROCEDURE spgen_OrdersInsert @CustomerId INT, @OrderStr NVARCHAR(MAX) = NULL, @OrderDate DATETIME, @ChangeDate DATETIME, @OrderState INT, @VehicleId INT, @Comments NVARCHAR(MAX) = NULL, @EmployeeId INT, @Milage INT, @Milage2 INT, @VehicleId2 INT
AS
INSERT INTO Orders (CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2) VALUES (@CustomerId, @OrderStr, @OrderDate, @ChangeDate, @OrderState, @VehicleId, @Comments, @EmployeeId, @Milage, @Milage2, @VehicleId2)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_OrdersSelect @OrderId INT
AS
SELECT * FROM Orders WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spgen_OrdersSelectAll
AS
SELECT * FROM Orders
GO
CREATE PROCEDURE spgen_OrdersSelectByCustomerId @CustomerId INT
AS
SELECT * FROM Orders WHERE CustomerId = @CustomerId
GO
CREATE PROCEDURE spgen_OrdersSelectByEmployeeId @EmployeeId INT
AS
SELECT * FROM Orders WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_OrdersSelectByVehicleId @VehicleId INT
AS
SELECT * FROM Orders WHERE VehicleId = @VehicleId
GO
CREATE PROCEDURE spgen_OrdersUpdate @OrderId INT, @CustomerId INT, @OrderStr NVARCHAR(MAX) = NULL, @OrderDate DATETIME, @ChangeDate DATETIME, @OrderState INT, @VehicleId INT, @Comments NVARCHAR(MAX) = NULL, @EmployeeId INT, @Milage INT
AS
UPDATE Orders SET CustomerId = @CustomerId, OrderStr = @OrderStr, OrderDate = @OrderDate, ChangeDate = @ChangeDate, OrderState = @OrderState, VehicleId = @VehicleId, Comments = @Comments, EmployeeId = @EmployeeId, Milage = @Milage WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spman_OrdersSelectByOrderState @OrderState INT
AS
SELECT * FROM Orders WHERE OrderState = @OrderState
GO
CREATE PROCEDURE spnet_OrdersDeleteCommand @Original_OrderId INT, @Original_ChangeDate DATETIME, @Original_Comments NVARCHAR(MAX), @Original_CustomerId INT, @Original_EmployeeId INT, @Original_Milage INT, @Original_OrderDate DATETIME, @Original_OrderState INT, @Original_OrderStr NVARCHAR(MAX), @Original_VehicleId INT
AS
DELETE FROM Orders WHERE OrderId = @Original_OrderId
GO
CREATE PROCEDURE spnet_OrdersInsertCommand @CustomerId INT, @OrderStr NVARCHAR(MAX), @OrderDate DATETIME, @ChangeDate DATETIME, @OrderState INT, @VehicleId INT, @Comments NVARCHAR(MAX), @EmployeeId INT, @Milage INT, @Milage2 INT, @VehicleId2 INT
AS
INSERT INTO Orders (CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2) VALUES (@CustomerId, @OrderStr, @OrderDate, @ChangeDate, @OrderState, @VehicleId, @Comments, @EmployeeId, @Milage, @Milage2, @VehicleId2)
SELECT * FROM Orders WHERE OrderId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_OrdersSelectByOrderIdCommand @OrderId INT
AS
SELECT * FROM Orders WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spnet_OrdersSelectCommand
AS
SELECT * FROM Orders
GO
CREATE PROCEDURE spnet_OrdersUpdateCommand @CustomerId INT, @OrderStr NVARCHAR(MAX), @OrderDate DATETIME, @ChangeDate DATETIME, @OrderState INT, @VehicleId INT, @Comments NVARCHAR(MAX), @EmployeeId INT, @Milage INT, @Original_OrderId INT, @Original_ChangeDate DATETIME, @Original_Comments NVARCHAR(MAX), @Original_CustomerId INT, @Original_EmployeeId INT, @Original_Milage INT, @Original_OrderDate DATETIME, @Original_OrderState INT, @Original_OrderStr NVARCHAR(MAX), @Original_VehicleId INT, @OrderId INT
AS
UPDATE Orders SET CustomerId = @CustomerId, OrderStr = @OrderStr, OrderDate = @OrderDate, ChangeDate = @ChangeDate, OrderState = @OrderState, VehicleId = @VehicleId, Comments = @Comments, EmployeeId = @EmployeeId, Milage = @Milage WHERE OrderId = @Original_OrderId
GO
CREATE PROCEDURE spgen_OrderDetailsDelete @OrderDetailId INT
AS
DELETE FROM OrderDetails WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_OrderDetailsDeleteAllByEmployeeId @EmployeeId INT
AS
DELETE FROM OrderDetails WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_OrderDetailsDeleteAllByOrderId @OrderId INT
AS
DELETE FROM OrderDetails WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spgen_OrderDetailsDeleteAllByPriorityId @PriorityId INT
AS
DELETE FROM OrderDetails WHERE PriorityId = @PriorityId
GO
CREATE PROCEDURE spgen_OrderDetailsDeleteAllByWorkType @WorkType INT
AS
DELETE FROM OrderDetails WHERE WorkType = @WorkType
GO
CREATE PROCEDURE spgen_OrderDetailsInsert @OrderId INT, @Price MONEY, @WorkType INT, @Status INT, @VehicleCriteriaId INT, @EmployeeId INT, @StartDate DATETIME, @EndDate DATETIME, @Comment NVARCHAR(MAX) = NULL, @Title NVARCHAR(MAX) = NULL, @PriorityId INT
AS
INSERT INTO OrderDetails (OrderId, Price, WorkType, Status, VehicleCriteriaId, EmployeeId, StartDate, EndDate, Comment, Title, PriorityId) VALUES (@OrderId, @Price, @WorkType, @Status, @VehicleCriteriaId, @EmployeeId, @StartDate, @EndDate, @Comment, @Title, @PriorityId)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_OrderDetailsSelect @OrderDetailId INT
AS
SELECT * FROM OrderDetails WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_OrderDetailsSelectAll
AS
SELECT * FROM OrderDetails
GO
CREATE PROCEDURE spgen_OrderDetailsSelectByEmployeeId @EmployeeId INT
AS
SELECT * FROM OrderDetails WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_OrderDetailsSelectByOrderId @OrderId INT
AS
SELECT * FROM OrderDetails WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spgen_OrderDetailsSelectByPriorityId @PriorityId INT
AS
SELECT * FROM OrderDetails WHERE PriorityId = @PriorityId
GO
CREATE PROCEDURE spgen_OrderDetailsSelectByWorkType @WorkType INT
AS
SELECT * FROM OrderDetails WHERE WorkType = @WorkType
GO
CREATE PROCEDURE spgen_OrderDetailsUpdate @OrderDetailId INT, @OrderId INT, @Price MONEY, @WorkType INT, @Status INT, @VehicleCriteriaId INT, @EmployeeId INT, @StartDate DATETIME, @EndDate DATETIME, @Comment NVARCHAR(MAX) = NULL, @Title NVARCHAR(MAX) = NULL, @PriorityId INT
AS
UPDATE OrderDetails SET OrderId = @OrderId, Price = @Price, WorkType = @WorkType, Status = @Status, VehicleCriteriaId = @VehicleCriteriaId, EmployeeId = @EmployeeId, StartDate = @StartDate, EndDate = @EndDate, Comment = @Comment, Title = @Title, PriorityId = @PriorityId WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_CustomersDelete @CustomerId INT
AS
DELETE FROM Customers WHERE CustomerId = @CustomerId
GO
CREATE PROCEDURE spgen_CustomersInsert @CompanyName NVARCHAR(MAX) = NULL, @FirstName NVARCHAR(MAX) = NULL, @LastName NVARCHAR(MAX) = NULL, @ContactTitle NVARCHAR(MAX) = NULL, @Address NVARCHAR(MAX) = NULL, @City NVARCHAR(MAX) = NULL, @Region NVARCHAR(MAX) = NULL, @PostalCode NVARCHAR(MAX) = NULL, @Country NVARCHAR(MAX) = NULL, @Phone NVARCHAR(MAX) = NULL, @Fax NVARCHAR(MAX) = NULL, @Email NVARCHAR(MAX) = NULL, @PasswordHash NVARCHAR(MAX) = NULL, @Salt NVARCHAR(MAX) = NULL
AS
INSERT INTO Customers (CompanyName, FirstName, LastName, ContactTitle, Address, City, Region, PostalCode, Country, Phone, Fax, Email, PasswordHash, Salt) VALUES (@CompanyName, @FirstName, @LastName, @ContactTitle, @Address, @City, @Region, @PostalCode, @Country, @Phone, @Fax, @Email, @PasswordHash, @Salt)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_CustomersSelect @CustomerId INT
AS
SELECT * FROM Customers WHERE CustomerId = @CustomerId
GO
CREATE PROCEDURE spgen_CustomersSelectAll
AS
SELECT * FROM Customers
GO
CREATE PROCEDURE spgen_CustomersUpdate @CustomerId INT, @CompanyName NVARCHAR(MAX) = NULL, @FirstName NVARCHAR(MAX) = NULL, @LastName NVARCHAR(MAX) = NULL, @ContactTitle NVARCHAR(MAX) = NULL, @Address NVARCHAR(MAX) = NULL, @City NVARCHAR(MAX) = NULL, @Region NVARCHAR(MAX) = NULL, @PostalCode NVARCHAR(MAX) = NULL, @Country NVARCHAR(MAX) = NULL, @Phone NVARCHAR(MAX) = NULL, @Fax NVARCHAR(MAX) = NULL, @Email NVARCHAR(MAX) = NULL, @PasswordHash NVARCHAR(MAX) = NULL, @Salt NVARCHAR(MAX) = NULL
AS
UPDATE Customers SET CompanyName = @CompanyName, FirstName = @FirstName, LastName = @LastName, ContactTitle = @ContactTitle, Address = @Address, City = @City, Region = @Region, PostalCode = @PostalCode, Country = @Country, Phone = @Phone, Fax = @Fax, Email = @Email, PasswordHash = @PasswordHash, Salt = @Salt WHERE CustomerId = @CustomerId
GO
CREATE PROCEDURE spgen_EmployeesDelete @EmployeeId INT
AS
DELETE FROM Employees WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_EmployeesInsert @LastName NVARCHAR(MAX) = NULL, @FirstName NVARCHAR(MAX) = NULL, @EmployeeNumber INT, @Password NVARCHAR(MAX) = NULL, @Salt NVARCHAR(MAX) = NULL, @IsAdmin BIT
AS
INSERT INTO Employees (LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin) VALUES (@LastName, @FirstName, @EmployeeNumber, @Password, @Salt, @IsAdmin)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_EmployeesSelect @EmployeeId INT
AS
SELECT * FROM Employees WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_EmployeesSelectAll
AS
SELECT * FROM Employees
GO
CREATE PROCEDURE spgen_EmployeesUpdate @EmployeeId INT, @LastName NVARCHAR(MAX) = NULL, @FirstName NVARCHAR(MAX) = NULL, @EmployeeNumber INT, @Password NVARCHAR(MAX) = NULL, @Salt NVARCHAR(MAX) = NULL, @IsAdmin BIT
AS
UPDATE Employees SET LastName = @LastName, FirstName = @FirstName, EmployeeNumber = @EmployeeNumber, Password = @Password, Salt = @Salt, IsAdmin = @IsAdmin WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE spgen_VehiclesDelete @VehicleId INT
AS
DELETE FROM Vehicles WHERE VehicleId = @VehicleId
GO
CREATE PROCEDURE spgen_VehiclesDeleteAllByVehicleCriteriaId @VehicleCriteriaId INT
AS
DELETE FROM Vehicles WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_VehiclesInsert @VehicleType INT, @RegNumber NVARCHAR(MAX) = NULL, @OwnerId INT, @ChassiNumber NVARCHAR(MAX) = NULL, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @ModelYear DATETIME, @VehicleCriteriaId INT, @VIN NVARCHAR(MAX) = NULL
AS
INSERT INTO Vehicles (VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN) VALUES (@VehicleType, @RegNumber, @OwnerId, @ChassiNumber, @RightHandDrive, @Manufacturer, @Model, @ModelYear, @VehicleCriteriaId, @VIN)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_VehiclesSelect @VehicleId INT
AS
SELECT * FROM Vehicles WHERE VehicleId = @VehicleId
GO
CREATE PROCEDURE spgen_VehiclesSelectAll
AS
SELECT * FROM Vehicles
GO
CREATE PROCEDURE spgen_VehiclesSelectByVehicleCriteriaId @VehicleCriteriaId INT
AS
SELECT * FROM Vehicles WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_VehiclesUpdate @VehicleId INT, @VehicleType INT, @RegNumber NVARCHAR(MAX) = NULL, @OwnerId INT, @ChassiNumber NVARCHAR(MAX) = NULL, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @ModelYear DATETIME, @VehicleCriteriaId INT, @VIN NVARCHAR(MAX) = NULL
AS
UPDATE Vehicles SET VehicleType = @VehicleType, RegNumber = @RegNumber, OwnerId = @OwnerId, ChassiNumber = @ChassiNumber, RightHandDrive = @RightHandDrive, Manufacturer = @Manufacturer, Model = @Model, ModelYear = @ModelYear, VehicleCriteriaId = @VehicleCriteriaId, VIN = @VIN WHERE VehicleId = @VehicleId
GO
CREATE PROCEDURE spman_VehiclesCount
AS
SELECT COUNT(*) FROM Vehicles
GO
CREATE PROCEDURE spnet_VehiclesDeleteCommand @Original_VehicleId INT, @Original_ChassiNumber NVARCHAR(MAX), @Original_Manufacturer NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_ModelYear DATETIME, @Original_OwnerId INT, @Original_RegNumber NVARCHAR(MAX), @Original_RightHandDrive BIT, @Original_VIN NVARCHAR(MAX), @Original_VehicleCriteriaId INT, @Original_VehicleType INT
AS
DELETE FROM Vehicles WHERE VehicleId = @Original_VehicleId
GO
CREATE PROCEDURE spnet_VehiclesInsertCommand @VehicleType INT, @RegNumber NVARCHAR(MAX), @OwnerId INT, @ChassiNumber NVARCHAR(MAX), @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @ModelYear DATETIME, @VehicleCriteriaId INT, @VIN NVARCHAR(MAX)
AS
INSERT INTO Vehicles (VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN) VALUES (@VehicleType, @RegNumber, @OwnerId, @ChassiNumber, @RightHandDrive, @Manufacturer, @Model, @ModelYear, @VehicleCriteriaId, @VIN)
SELECT * FROM Vehicles WHERE VehicleId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_VehiclesSelectCommand
AS
SELECT * FROM Vehicles
GO
CREATE PROCEDURE spnet_VehiclesUpdateCommand @VehicleType INT, @RegNumber NVARCHAR(MAX), @OwnerId INT, @ChassiNumber NVARCHAR(MAX), @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @ModelYear DATETIME, @VehicleCriteriaId INT, @VIN NVARCHAR(MAX), @Original_VehicleId INT, @Original_ChassiNumber NVARCHAR(MAX), @Original_Manufacturer NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_ModelYear DATETIME, @Original_OwnerId INT, @Original_RegNumber NVARCHAR(MAX), @Original_RightHandDrive BIT, @Original_VIN NVARCHAR(MAX), @Original_VehicleCriteriaId INT, @Original_VehicleType INT, @VehicleId INT
AS
UPDATE Vehicles SET VehicleType = @VehicleType, RegNumber = @RegNumber, OwnerId = @OwnerId, ChassiNumber = @ChassiNumber, RightHandDrive = @RightHandDrive, Manufacturer = @Manufacturer, Model = @Model, ModelYear = @ModelYear, VehicleCriteriaId = @VehicleCriteriaId, VIN = @VIN WHERE VehicleId = @Original_VehicleId
GO
CREATE PROCEDURE spgen_VehiclesCriteriaDelete @VehicleCriteriaId INT
AS
DELETE FROM VehiclesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_VehiclesCriteriaInsert @Status INT, @VehicleType INT, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @Length FLOAT, @UseCriteria BIT, @LoadType INT, @RoadType INT, @CountriesIsoCode3 NVARCHAR(MAX) = NULL, @FrameType INT, @CabTowerLength FLOAT, @ThroatLength FLOAT
AS
INSERT INTO VehiclesCriteria (Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength) VALUES (@Status, @VehicleType, @RightHandDrive, @Manufacturer, @Model, @Name, @Comment, @Length, @UseCriteria, @LoadType, @RoadType, @CountriesIsoCode3, @FrameType, @CabTowerLength, @ThroatLength)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_VehiclesCriteriaSelect @VehicleCriteriaId INT
AS
SELECT * FROM VehiclesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_VehiclesCriteriaSelectAll
AS
SELECT * FROM VehiclesCriteria
GO
CREATE PROCEDURE spgen_VehiclesCriteriaUpdate @VehicleCriteriaId INT, @Status INT, @VehicleType INT, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @Length FLOAT, @UseCriteria BIT, @LoadType INT, @RoadType INT, @CountriesIsoCode3 NVARCHAR(MAX) = NULL, @FrameType INT, @CabTowerLength FLOAT, @ThroatLength FLOAT
AS
UPDATE VehiclesCriteria SET Status = @Status, VehicleType = @VehicleType, RightHandDrive = @RightHandDrive, Manufacturer = @Manufacturer, Model = @Model, Name = @Name, Comment = @Comment, Length = @Length, UseCriteria = @UseCriteria, LoadType = @LoadType, RoadType = @RoadType, CountriesIsoCode3 = @CountriesIsoCode3, FrameType = @FrameType, CabTowerLength = @CabTowerLength, ThroatLength = @ThroatLength WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spnet_VehiclesCriteriaDeleteCommand @Original_VehicleCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_CountriesIsoCode3 NVARCHAR(MAX), @Original_Length FLOAT, @Original_LoadType INT, @Original_Manufacturer NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_Name NVARCHAR(MAX), @Original_RightHandDrive BIT, @Original_RoadType INT, @Original_Status INT, @Original_UseCriteria BIT, @Original_VehicleType INT, @Original_FrameType INT, @Original_CabTowerLength FLOAT, @Original_ThroatLength FLOAT
AS
DELETE FROM VehiclesCriteria WHERE VehicleCriteriaId = @Original_VehicleCriteriaId
GO
CREATE PROCEDURE spnet_VehiclesCriteriaInsertCommand @Status INT, @VehicleType INT, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX), @Length FLOAT, @UseCriteria BIT, @LoadType INT, @RoadType INT, @CountriesIsoCode3 NVARCHAR(MAX), @FrameType INT, @CabTowerLength FLOAT, @ThroatLength FLOAT
AS
INSERT INTO VehiclesCriteria (Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength) VALUES (@Status, @VehicleType, @RightHandDrive, @Manufacturer, @Model, @Name, @Comment, @Length, @UseCriteria, @LoadType, @RoadType, @CountriesIsoCode3, @FrameType, @CabTowerLength, @ThroatLength)
SELECT * FROM VehiclesCriteria WHERE VehicleCriteriaId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_VehiclesCriteriaSelectCommand
AS
SELECT * FROM VehiclesCriteria
GO
CREATE PROCEDURE spnet_VehiclesCriteriaUpdateCommand @Status INT, @VehicleType INT, @RightHandDrive BIT, @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX), @Length FLOAT, @UseCriteria BIT, @LoadType INT, @RoadType INT, @CountriesIsoCode3 NVARCHAR(MAX), @FrameType INT, @CabTowerLength FLOAT, @ThroatLength FLOAT, @Original_VehicleCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_CountriesIsoCode3 NVARCHAR(MAX), @Original_Length FLOAT, @Original_LoadType INT, @Original_Manufacturer NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_Name NVARCHAR(MAX), @Original_RightHandDrive BIT, @Original_RoadType INT, @Original_Status INT, @Original_UseCriteria BIT, @Original_VehicleType INT, @Original_FrameType INT, @Original_CabTowerLength FLOAT, @Original_ThroatLength FLOAT, @VehicleCriteriaId INT
AS
UPDATE VehiclesCriteria SET Status = @Status, VehicleType = @VehicleType, RightHandDrive = @RightHandDrive, Manufacturer = @Manufacturer, Model = @Model, Name = @Name, Comment = @Comment, Length = @Length, UseCriteria = @UseCriteria, LoadType = @LoadType, RoadType = @RoadType, CountriesIsoCode3 = @CountriesIsoCode3, FrameType = @FrameType, CabTowerLength = @CabTowerLength, ThroatLength = @ThroatLength WHERE VehicleCriteriaId = @Original_VehicleCriteriaId
GO
CREATE PROCEDURE spgen_FramesCriteriaDelete @FrameCriteriaId INT
AS
DELETE FROM FramesCriteria WHERE FrameCriteriaId = @FrameCriteriaId
GO
CREATE PROCEDURE spgen_FramesCriteriaDeleteAllByVehicleCriteriaId @VehicleCriteriaId INT
AS
DELETE FROM FramesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_FramesCriteriaInsert @VehicleCriteriaId INT, @FrameNumber INT, @MaxParallelism FLOAT, @MinParallelism FLOAT, @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL
AS
INSERT INTO FramesCriteria (VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name, Comment) VALUES (@VehicleCriteriaId, @FrameNumber, @MaxParallelism, @MinParallelism, @Name, @Comment)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_FramesCriteriaSelect @FrameCriteriaId INT
AS
SELECT * FROM FramesCriteria WHERE FrameCriteriaId = @FrameCriteriaId
GO
CREATE PROCEDURE spgen_FramesCriteriaSelectAll
AS
SELECT * FROM FramesCriteria
GO
CREATE PROCEDURE spgen_FramesCriteriaSelectByVehicleCriteriaId @VehicleCriteriaId INT
AS
SELECT * FROM FramesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_FramesCriteriaUpdate @FrameCriteriaId INT, @VehicleCriteriaId INT, @FrameNumber INT, @MaxParallelism FLOAT, @MinParallelism FLOAT, @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL
AS
UPDATE FramesCriteria SET VehicleCriteriaId = @VehicleCriteriaId, FrameNumber = @FrameNumber, MaxParallelism = @MaxParallelism, MinParallelism = @MinParallelism, Name = @Name, Comment = @Comment WHERE FrameCriteriaId = @FrameCriteriaId
GO
CREATE PROCEDURE spnet_FramesCriteriaDeleteCommand @Original_FrameCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_FrameNumber INT, @Original_MaxParallelism FLOAT, @Original_MinParallelism FLOAT, @Original_Name NVARCHAR(MAX), @Original_VehicleCriteriaId INT
AS
DELETE FROM FramesCriteria WHERE FrameCriteriaId = @Original_FrameCriteriaId
GO
CREATE PROCEDURE spnet_FramesCriteriaInsertCommand @VehicleCriteriaId INT, @FrameNumber INT, @MaxParallelism FLOAT, @MinParallelism FLOAT, @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX)
AS
INSERT INTO FramesCriteria (VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name, Comment) VALUES (@VehicleCriteriaId, @FrameNumber, @MaxParallelism, @MinParallelism, @Name, @Comment)
SELECT * FROM FramesCriteria WHERE FrameCriteriaId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_FramesCriteriaSelectCommand
AS
SELECT * FROM FramesCriteria
GO
CREATE PROCEDURE spnet_FramesCriteriaUpdateCommand @VehicleCriteriaId INT, @FrameNumber INT, @MaxParallelism FLOAT, @MinParallelism FLOAT, @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX), @Original_FrameCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_FrameNumber INT, @Original_MaxParallelism FLOAT, @Original_MinParallelism FLOAT, @Original_Name NVARCHAR(MAX), @Original_VehicleCriteriaId INT, @FrameCriteriaId INT
AS
UPDATE FramesCriteria SET VehicleCriteriaId = @VehicleCriteriaId, FrameNumber = @FrameNumber, MaxParallelism = @MaxParallelism, MinParallelism = @MinParallelism, Name = @Name, Comment = @Comment WHERE FrameCriteriaId = @Original_FrameCriteriaId
GO
CREATE PROCEDURE spgen_AxlesCriteriaDelete @AxleCriteriaId INT
AS
DELETE FROM AxlesCriteria WHERE AxleCriteriaId = @AxleCriteriaId
GO
CREATE PROCEDURE spgen_AxlesCriteriaDeleteAllByFrameCriteriaId @FrameCriteriaId INT
AS
DELETE FROM AxlesCriteria WHERE FrameCriteriaId = @FrameCriteriaId
GO
CREATE PROCEDURE spgen_AxlesCriteriaInsert @FrameCriteriaId INT, @MaxTwinsteerPlay FLOAT, @MinTwinsteerPlay FLOAT, @MaxAxlePlay FLOAT, @MinAxlePlay FLOAT, @Driven BIT, @MaxToeCentrePoint FLOAT, @MinToeCentrePoint FLOAT, @Name NVARCHAR(MAX) = NULL, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @AxleType INT, @AxleNumber INT, @DoMeasure BIT, @FrontDistance FLOAT, @MaxTotalToe FLOAT, @MinTotalToe FLOAT, @MaxToot20Left FLOAT, @MinToot20Left FLOAT, @MaxToot20Right FLOAT, @MinToot20Right FLOAT, @MaxTootMaxLeft FLOAT, @MinTootMaxLeft FLOAT, @MaxTootMaxRight FLOAT, @MinTootMaxRight FLOAT, @MaxOutOfSquare FLOAT, @MinOutOfSquare FLOAT, @MaxRatio FLOAT, @MinRatio FLOAT, @MaxTwinSteerParallelism FLOAT, @MinTwinSteerParallelism FLOAT
AS
INSERT INTO AxlesCriteria (FrameCriteriaId, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism) VALUES (@FrameCriteriaId, @MaxTwinsteerPlay, @MinTwinsteerPlay, @MaxAxlePlay, @MinAxlePlay, @Driven, @MaxToeCentrePoint, @MinToeCentrePoint, @Name, @Manufacturer, @Model, @Comment, @AxleType, @AxleNumber, @DoMeasure, @FrontDistance, @MaxTotalToe, @MinTotalToe, @MaxToot20Left, @MinToot20Left, @MaxToot20Right, @MinToot20Right, @MaxTootMaxLeft, @MinTootMaxLeft, @MaxTootMaxRight, @MinTootMaxRight, @MaxOutOfSquare, @MinOutOfSquare, @MaxRatio, @MinRatio, @MaxTwinSteerParallelism, @MinTwinSteerParallelism)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_AxlesCriteriaSelect @AxleCriteriaId INT
AS
SELECT AxleCriteriaId, FrameCriteriaId, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism FROM AxlesCriteria WHERE AxleCriteriaId = @AxleCriteriaId
GO
CREATE PROCEDURE spgen_AxlesCriteriaSelectAll
AS
SELECT AxleCriteriaId, FrameCriteriaId, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism FROM AxlesCriteria
GO
CREATE PROCEDURE spgen_AxlesCriteriaSelectByFrameCriteriaId @FrameCriteriaId INT
AS
SELECT AxleCriteriaId, FrameCriteriaId, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism FROM AxlesCriteria WHERE FrameCriteriaId = @FrameCriteriaId
GO
CREATE PROCEDURE spgen_AxlesCriteriaUpdate @AxleCriteriaId INT, @FrameCriteriaId INT, @MaxTwinsteerPlay FLOAT, @MinTwinsteerPlay FLOAT, @MaxAxlePlay FLOAT, @MinAxlePlay FLOAT, @Driven BIT, @MaxToeCentrePoint FLOAT, @MinToeCentrePoint FLOAT, @Name NVARCHAR(MAX) = NULL, @Manufacturer NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @AxleType INT, @AxleNumber INT, @DoMeasure BIT, @FrontDistance FLOAT, @MaxTotalToe FLOAT, @MinTotalToe FLOAT, @MaxToot20Left FLOAT, @MinToot20Left FLOAT, @MaxToot20Right FLOAT, @MinToot20Right FLOAT, @MaxTootMaxLeft FLOAT, @MinTootMaxLeft FLOAT, @MaxTootMaxRight FLOAT, @MinTootMaxRight FLOAT, @MaxOutOfSquare FLOAT, @MinOutOfSquare FLOAT, @MaxRatio FLOAT, @MinRatio FLOAT, @MaxTwinSteerParallelism FLOAT, @MinTwinSteerParallelism FLOAT
AS
UPDATE AxlesCriteria SET FrameCriteriaId = @FrameCriteriaId, MaxTwinsteerPlay = @MaxTwinsteerPlay, MinTwinsteerPlay = @MinTwinsteerPlay, MaxAxlePlay = @MaxAxlePlay, MinAxlePlay = @MinAxlePlay, Driven = @Driven, MaxToeCentrePoint = @MaxToeCentrePoint, MinToeCentrePoint = @MinToeCentrePoint, Name = @Name, Manufacturer = @Manufacturer, Model = @Model, Comment = @Comment, AxleType = @AxleType, AxleNumber = @AxleNumber, DoMeasure = @DoMeasure, FrontDistance = @FrontDistance, MaxTotalToe = @MaxTotalToe, MinTotalToe = @MinTotalToe, MaxToot20Left = @MaxToot20Left, MinToot20Left = @MinToot20Left, MaxToot20Right = @MaxToot20Right, MinToot20Right = @MinToot20Right, MaxTootMaxLeft = @MaxTootMaxLeft, MinTootMaxLeft = @MinTootMaxLeft, MaxTootMaxRight = @MaxTootMaxRight, MinTootMaxRight = @MinTootMaxRight, MaxOutOfSquare = @MaxOutOfSquare, MinOutOfSquare = @MinOutOfSquare, MaxRatio = @MaxRatio, MinRatio = @MinRatio, MaxTwinSteerParallelism = @MaxTwinSteerParallelism, MinTwinSteerParallelism = @MinTwinSteerParallelism WHERE AxleCriteriaId = @AxleCriteriaId
GO
CREATE PROCEDURE spnet_AxlesCriteriaDeleteCommand @Original_AxleCriteriaId INT, @Original_AxleNumber INT, @Original_AxleType INT, @Original_Comment NVARCHAR(MAX), @Original_DoMeasure BIT, @Original_Driven BIT, @Original_FrameCriteriaId INT, @Original_FrontDistance FLOAT, @Original_Manufacturer NVARCHAR(MAX), @Original_MaxAxlePlay FLOAT, @Original_MaxOutOfSquare FLOAT, @Original_MaxRatio FLOAT, @Original_MaxToeCentrePoint FLOAT, @Original_MaxToot20Left FLOAT, @Original_MaxToot20Right FLOAT, @Original_MaxTootMaxLeft FLOAT, @Original_MaxTootMaxRight FLOAT, @Original_MaxTotalToe FLOAT, @Original_MaxTwinSteerParallelism FLOAT, @Original_MaxTwinsteerPlay FLOAT, @Original_MinAxlePlay FLOAT, @Original_MinOutOfSquare FLOAT, @Original_MinRatio FLOAT, @Original_MinToeCentrePoint FLOAT, @Original_MinToot20Left FLOAT, @Original_MinToot20Right FLOAT, @Original_MinTootMaxLeft FLOAT, @Original_MinTootMaxRight FLOAT, @Original_MinTotalToe FLOAT, @Original_MinTwinSteerParallelism FLOAT, @Original_MinTwinsteerPlay FLOAT, @Original_Model NVARCHAR(MAX), @Original_Name NVARCHAR(MAX)
AS
DELETE FROM AxlesCriteria WHERE AxleCriteriaId = @Original_AxleCriteriaId
GO
CREATE PROCEDURE spnet_AxlesCriteriaInsertCommand @FrameCriteriaId INT, @Name NVARCHAR(MAX), @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @Comment NVARCHAR(MAX), @AxleType INT, @AxleNumber INT, @DoMeasure BIT, @FrontDistance FLOAT, @MaxTotalToe FLOAT, @MinTotalToe FLOAT, @MaxToot20Left FLOAT, @MinToot20Left FLOAT, @MaxToot20Right FLOAT, @MinToot20Right FLOAT, @MaxTootMaxLeft FLOAT, @MinTootMaxLeft FLOAT, @MaxTootMaxRight FLOAT, @MinTootMaxRight FLOAT, @MaxOutOfSquare FLOAT, @MinOutOfSquare FLOAT, @MaxRatio FLOAT, @MinRatio FLOAT, @MaxTwinSteerParallelism FLOAT, @MinTwinSteerParallelism FLOAT, @MaxTwinsteerPlay FLOAT, @MinTwinsteerPlay FLOAT, @MaxAxlePlay FLOAT, @MinAxlePlay FLOAT, @Driven BIT, @MaxToeCentrePoint FLOAT, @MinToeCentrePoint FLOAT
AS
INSERT INTO AxlesCriteria (FrameCriteriaId, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint) VALUES (@FrameCriteriaId, @Name, @Manufacturer, @Model, @Comment, @AxleType, @AxleNumber, @DoMeasure, @FrontDistance, @MaxTotalToe, @MinTotalToe, @MaxToot20Left, @MinToot20Left, @MaxToot20Right, @MinToot20Right, @MaxTootMaxLeft, @MinTootMaxLeft, @MaxTootMaxRight, @MinTootMaxRight, @MaxOutOfSquare, @MinOutOfSquare, @MaxRatio, @MinRatio, @MaxTwinSteerParallelism, @MinTwinSteerParallelism, @MaxTwinsteerPlay, @MinTwinsteerPlay, @MaxAxlePlay, @MinAxlePlay, @Driven, @MaxToeCentrePoint, @MinToeCentrePoint)
SELECT * FROM AxlesCriteria WHERE AxleCriteriaId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_AxlesCriteriaSelectCommand
AS
SELECT * FROM AxlesCriteria
GO
CREATE PROCEDURE spnet_AxlesCriteriaUpdateCommand @FrameCriteriaId INT, @Name NVARCHAR(MAX), @Manufacturer NVARCHAR(MAX), @Model NVARCHAR(MAX), @Comment NVARCHAR(MAX), @AxleType INT, @AxleNumber INT, @DoMeasure BIT, @FrontDistance FLOAT, @MaxTotalToe FLOAT, @MinTotalToe FLOAT, @MaxToot20Left FLOAT, @MinToot20Left FLOAT, @MaxToot20Right FLOAT, @MinToot20Right FLOAT, @MaxTootMaxLeft FLOAT, @MinTootMaxLeft FLOAT, @MaxTootMaxRight FLOAT, @MinTootMaxRight FLOAT, @MaxOutOfSquare FLOAT, @MinOutOfSquare FLOAT, @MaxRatio FLOAT, @MinRatio FLOAT, @MaxTwinSteerParallelism FLOAT, @MinTwinSteerParallelism FLOAT, @MaxTwinsteerPlay FLOAT, @MinTwinsteerPlay FLOAT, @MaxAxlePlay FLOAT, @MinAxlePlay FLOAT, @Driven BIT, @MaxToeCentrePoint FLOAT, @MinToeCentrePoint FLOAT, @Original_AxleCriteriaId INT, @Original_AxleNumber INT, @Original_AxleType INT, @Original_Comment NVARCHAR(MAX), @Original_DoMeasure BIT, @Original_Driven BIT, @Original_FrameCriteriaId INT, @Original_FrontDistance FLOAT, @Original_Manufacturer NVARCHAR(MAX), @Original_MaxAxlePlay FLOAT, @Original_MaxOutOfSquare FLOAT, @Original_MaxRatio FLOAT, @Original_MaxToeCentrePoint FLOAT, @Original_MaxToot20Left FLOAT, @Original_MaxToot20Right FLOAT, @Original_MaxTootMaxLeft FLOAT, @Original_MaxTootMaxRight FLOAT, @Original_MaxTotalToe FLOAT, @Original_MaxTwinSteerParallelism FLOAT, @Original_MaxTwinsteerPlay FLOAT, @Original_MinAxlePlay FLOAT, @Original_MinOutOfSquare FLOAT, @Original_MinRatio FLOAT, @Original_MinToeCentrePoint FLOAT, @Original_MinToot20Left FLOAT, @Original_MinToot20Right FLOAT, @Original_MinTootMaxLeft FLOAT, @Original_MinTootMaxRight FLOAT, @Original_MinTotalToe FLOAT, @Original_MinTwinSteerParallelism FLOAT, @Original_MinTwinsteerPlay FLOAT, @Original_Model NVARCHAR(MAX), @Original_Name NVARCHAR(MAX), @AxleCriteriaId INT
AS
UPDATE AxlesCriteria SET FrameCriteriaId = @FrameCriteriaId, Name = @Name, Manufacturer = @Manufacturer, Model = @Model, Comment = @Comment, AxleType = @AxleType, AxleNumber = @AxleNumber, DoMeasure = @DoMeasure, FrontDistance = @FrontDistance, MaxTotalToe = @MaxTotalToe, MinTotalToe = @MinTotalToe, MaxToot20Left = @MaxToot20Left, MinToot20Left = @MinToot20Left, MaxToot20Right = @MaxToot20Right, MinToot20Right = @MinToot20Right, MaxTootMaxLeft = @MaxTootMaxLeft, MinTootMaxLeft = @MinTootMaxLeft, MaxTootMaxRight = @MaxTootMaxRight, MinTootMaxRight = @MinTootMaxRight, MaxOutOfSquare = @MaxOutOfSquare, MinOutOfSquare = @MinOutOfSquare, MaxRatio = @MaxRatio, MinRatio = @MinRatio, MaxTwinSteerParallelism = @MaxTwinSteerParallelism, MinTwinSteerParallelism = @MinTwinSteerParallelism, MaxTwinsteerPlay = @MaxTwinsteerPlay, MinTwinsteerPlay = @MinTwinsteerPlay, MaxAxlePlay = @MaxAxlePlay, MinAxlePlay = @MinAxlePlay, Driven = @Driven, MaxToeCentrePoint = @MaxToeCentrePoint, MinToeCentrePoint = @MinToeCentrePoint WHERE AxleCriteriaId = @Original_AxleCriteriaId
GO
CREATE PROCEDURE spgen_WheelsCriteriaDelete @WheelCriteriaId INT
AS
DELETE FROM WheelsCriteria WHERE WheelCriteriaId = @WheelCriteriaId
GO
CREATE PROCEDURE spgen_WheelsCriteriaDeleteAllByAxleCriteriaId @AxleCriteriaId INT
AS
DELETE FROM WheelsCriteria WHERE AxleCriteriaId = @AxleCriteriaId
GO
CREATE PROCEDURE spgen_WheelsCriteriaInsert @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @AxleCriteriaId INT, @RightWheel BIT, @MaxToe FLOAT, @MinToe FLOAT, @MaxMaxTurnRight FLOAT, @MaxMaxTurnLeft FLOAT, @MinMaxTurnRight FLOAT, @MinMaxTurnLeft FLOAT, @MaxCamber FLOAT, @MinCamber FLOAT, @MaxKPI FLOAT, @MinKPI FLOAT, @MaxCaster FLOAT, @MinCaster FLOAT, @MaxTOOTLeft FLOAT, @MaxTOOTRight FLOAT, @MinTOOTLeft FLOAT, @MinTOOTRight FLOAT
AS
INSERT INTO WheelsCriteria (Name, Comment, AxleCriteriaId, RightWheel, MaxToe, MinToe, MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, MaxCamber, MinCamber, MaxKPI, MinKPI, MaxCaster, MinCaster, MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight) VALUES (@Name, @Comment, @AxleCriteriaId, @RightWheel, @MaxToe, @MinToe, @MaxMaxTurnRight, @MaxMaxTurnLeft, @MinMaxTurnRight, @MinMaxTurnLeft, @MaxCamber, @MinCamber, @MaxKPI, @MinKPI, @MaxCaster, @MinCaster, @MaxTOOTLeft, @MaxTOOTRight, @MinTOOTLeft, @MinTOOTRight)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_WheelsCriteriaSelect @WheelCriteriaId INT
AS
SELECT * FROM WheelsCriteria WHERE WheelCriteriaId = @WheelCriteriaId
GO
CREATE PROCEDURE spgen_WheelsCriteriaSelectAll
AS
SELECT * FROM WheelsCriteria
GO
CREATE PROCEDURE spgen_WheelsCriteriaSelectByAxleCriteriaId @AxleCriteriaId INT
AS
SELECT * FROM WheelsCriteria WHERE AxleCriteriaId = @AxleCriteriaId
GO
CREATE PROCEDURE spgen_WheelsCriteriaUpdate @WheelCriteriaId INT, @Name NVARCHAR(MAX) = NULL, @Comment NVARCHAR(MAX) = NULL, @AxleCriteriaId INT, @RightWheel BIT, @MaxToe FLOAT, @MinToe FLOAT, @MaxMaxTurnRight FLOAT, @MaxMaxTurnLeft FLOAT, @MinMaxTurnRight FLOAT, @MinMaxTurnLeft FLOAT, @MaxCamber FLOAT, @MinCamber FLOAT, @MaxKPI FLOAT, @MinKPI FLOAT, @MaxCaster FLOAT, @MinCaster FLOAT, @MaxTOOTLeft FLOAT, @MaxTOOTRight FLOAT, @MinTOOTLeft FLOAT, @MinTOOTRight FLOAT
AS
UPDATE WheelsCriteria SET Name = @Name, Comment = @Comment, AxleCriteriaId = @AxleCriteriaId, RightWheel = @RightWheel, MaxToe = @MaxToe, MinToe = @MinToe, MaxMaxTurnRight = @MaxMaxTurnRight, MaxMaxTurnLeft = @MaxMaxTurnLeft, MinMaxTurnRight = @MinMaxTurnRight, MinMaxTurnLeft = @MinMaxTurnLeft, MaxCamber = @MaxCamber, MinCamber = @MinCamber, MaxKPI = @MaxKPI, MinKPI = @MinKPI, MaxCaster = @MaxCaster, MinCaster = @MinCaster, MaxTOOTLeft = @MaxTOOTLeft, MaxTOOTRight = @MaxTOOTRight, MinTOOTLeft = @MinTOOTLeft, MinTOOTRight = @MinTOOTRight WHERE WheelCriteriaId = @WheelCriteriaId
GO
CREATE PROCEDURE spnet_WheelsCriteriaDeleteCommand @Original_WheelCriteriaId INT, @Original_AxleCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_MaxCamber FLOAT, @Original_MaxCaster FLOAT, @Original_MaxKPI FLOAT, @Original_MaxMaxTurnLeft FLOAT, @Original_MaxMaxTurnRight FLOAT, @Original_MaxTOOTLeft FLOAT, @Original_MaxTOOTRight FLOAT, @Original_MaxToe FLOAT, @Original_MinCamber FLOAT, @Original_MinCaster FLOAT, @Original_MinKPI FLOAT, @Original_MinMaxTurnLeft FLOAT, @Original_MinMaxTurnRight FLOAT, @Original_MinTOOTLeft FLOAT, @Original_MinTOOTRight FLOAT, @Original_MinToe FLOAT, @Original_Name NVARCHAR(MAX), @Original_RightWheel BIT
AS
DELETE FROM WheelsCriteria WHERE WheelCriteriaId = @Original_WheelCriteriaId
GO
CREATE PROCEDURE spnet_WheelsCriteriaInsertCommand @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX), @AxleCriteriaId INT, @RightWheel BIT, @MaxToe FLOAT, @MinToe FLOAT, @MaxMaxTurnRight FLOAT, @MaxMaxTurnLeft FLOAT, @MinMaxTurnRight FLOAT, @MinMaxTurnLeft FLOAT, @MaxCamber FLOAT, @MinCamber FLOAT, @MaxKPI FLOAT, @MinKPI FLOAT, @MaxCaster FLOAT, @MinCaster FLOAT, @MaxTOOTLeft FLOAT, @MaxTOOTRight FLOAT, @MinTOOTLeft FLOAT, @MinTOOTRight FLOAT
AS
INSERT INTO WheelsCriteria (Name, Comment, AxleCriteriaId, RightWheel, MaxToe, MinToe, MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, MaxCamber, MinCamber, MaxKPI, MinKPI, MaxCaster, MinCaster, MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight) VALUES (@Name, @Comment, @AxleCriteriaId, @RightWheel, @MaxToe, @MinToe, @MaxMaxTurnRight, @MaxMaxTurnLeft, @MinMaxTurnRight, @MinMaxTurnLeft, @MaxCamber, @MinCamber, @MaxKPI, @MinKPI, @MaxCaster, @MinCaster, @MaxTOOTLeft, @MaxTOOTRight, @MinTOOTLeft, @MinTOOTRight)
SELECT * FROM WheelsCriteria WHERE WheelCriteriaId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_WheelsCriteriaSelectCommand
AS
SELECT * FROM WheelsCriteria
GO
CREATE PROCEDURE spnet_WheelsCriteriaUpdateCommand @Name NVARCHAR(MAX), @Comment NVARCHAR(MAX), @AxleCriteriaId INT, @RightWheel BIT, @MaxToe FLOAT, @MinToe FLOAT, @MaxMaxTurnRight FLOAT, @MaxMaxTurnLeft FLOAT, @MinMaxTurnRight FLOAT, @MinMaxTurnLeft FLOAT, @MaxCamber FLOAT, @MinCamber FLOAT, @MaxKPI FLOAT, @MinKPI FLOAT, @MaxCaster FLOAT, @MinCaster FLOAT, @MaxTOOTLeft FLOAT, @MaxTOOTRight FLOAT, @MinTOOTLeft FLOAT, @MinTOOTRight FLOAT, @Original_WheelCriteriaId INT, @Original_AxleCriteriaId INT, @Original_Comment NVARCHAR(MAX), @Original_MaxCamber FLOAT, @Original_MaxCaster FLOAT, @Original_MaxKPI FLOAT, @Original_MaxMaxTurnLeft FLOAT, @Original_MaxMaxTurnRight FLOAT, @Original_MaxTOOTLeft FLOAT, @Original_MaxTOOTRight FLOAT, @Original_MaxToe FLOAT, @Original_MinCamber FLOAT, @Original_MinCaster FLOAT, @Original_MinKPI FLOAT, @Original_MinMaxTurnLeft FLOAT, @Original_MinMaxTurnRight FLOAT, @Original_MinTOOTLeft FLOAT, @Original_MinTOOTRight FLOAT, @Original_MinToe FLOAT, @Original_Name NVARCHAR(MAX), @Original_RightWheel BIT, @WheelCriteriaId INT
AS
UPDATE WheelsCriteria SET Name = @Name, Comment = @Comment, AxleCriteriaId = @AxleCriteriaId, RightWheel = @RightWheel, MaxToe = @MaxToe, MinToe = @MinToe, MaxMaxTurnRight = @MaxMaxTurnRight, MaxMaxTurnLeft = @MaxMaxTurnLeft, MinMaxTurnRight = @MinMaxTurnRight, MinMaxTurnLeft = @MinMaxTurnLeft, MaxCamber = @MaxCamber, MinCamber = @MinCamber, MaxKPI = @MaxKPI, MinKPI = @MinKPI, MaxCaster = @MaxCaster, MinCaster = @MinCaster, MaxTOOTLeft = @MaxTOOTLeft, MaxTOOTRight = @MaxTOOTRight, MinTOOTLeft = @MinTOOTLeft, MinTOOTRight = @MinTOOTRight WHERE WheelCriteriaId = @Original_WheelCriteriaId
GO
CREATE PROCEDURE spgen_FramesDelete @FrameId INT
AS
DELETE FROM Frames WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spgen_FramesDeleteAllByOrderDetailId @OrderDetailId INT
AS
DELETE FROM Frames WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_FramesInsert @OrderDetailId INT, @Adjustment INT, @FrameNumber INT, @FrameType INT, @ScaleDist FLOAT, @HorsiontalRef INT, @VerticalRef INT, @Parallelism FLOAT, @TwistLeft INT, @TwistRight INT, @DrvPosFrLeft INT, @DrvPosFrRight INT, @DrvPosBkLeft INT, @DrvPosBkRight INT, @Calibrated BIT, @HightCheck BIT
AS
INSERT INTO Frames (OrderDetailId, Adjustment, FrameNumber, FrameType, ScaleDist, HorsiontalRef, VerticalRef, Parallelism, TwistLeft, TwistRight, DrvPosFrLeft, DrvPosFrRight, DrvPosBkLeft, DrvPosBkRight, Calibrated, HightCheck) VALUES (@OrderDetailId, @Adjustment, @FrameNumber, @FrameType, @ScaleDist, @HorsiontalRef, @VerticalRef, @Parallelism, @TwistLeft, @TwistRight, @DrvPosFrLeft, @DrvPosFrRight, @DrvPosBkLeft, @DrvPosBkRight, @Calibrated, @HightCheck)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_FramesSelect @FrameId INT
AS
SELECT * FROM Frames WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spgen_FramesSelectAll
AS
SELECT * FROM Frames
GO
CREATE PROCEDURE spgen_FramesSelectByOrderDetailId @OrderDetailId INT
AS
SELECT * FROM Frames WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_FramesUpdate @FrameId INT, @OrderDetailId INT, @Adjustment INT, @FrameNumber INT, @FrameType INT, @ScaleDist FLOAT, @HorsiontalRef INT, @VerticalRef INT, @Parallelism FLOAT, @TwistLeft INT, @TwistRight INT, @DrvPosFrLeft INT, @DrvPosFrRight INT, @DrvPosBkLeft INT, @DrvPosBkRight INT, @Calibrated BIT, @HightCheck BIT
AS
UPDATE Frames SET OrderDetailId = @OrderDetailId, Adjustment = @Adjustment, FrameNumber = @FrameNumber, FrameType = @FrameType, ScaleDist = @ScaleDist, HorsiontalRef = @HorsiontalRef, VerticalRef = @VerticalRef, Parallelism = @Parallelism, TwistLeft = @TwistLeft, TwistRight = @TwistRight, DrvPosFrLeft = @DrvPosFrLeft, DrvPosFrRight = @DrvPosFrRight, DrvPosBkLeft = @DrvPosBkLeft, DrvPosBkRight = @DrvPosBkRight, Calibrated = @Calibrated, HightCheck = @HightCheck WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spman_FramesSelectByOrderDetailAndAjustment @OrderDetailId INT, @Adjustment INT
AS
SELECT * FROM Frames WHERE OrderDetailId = @OrderDetailId AND Adjustment = @Adjustment
GO
CREATE PROCEDURE spnet_FrameByOrderDetailSelectCommand @OrderDetailId INT
AS
SELECT * FROM Frames WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spnet_FramesDeleteCommand @Original_FrameId INT, @Original_Adjustment INT, @Original_Calibrated BIT, @Original_DrvPosBkLeft INT, @Original_DrvPosBkRight INT, @Original_DrvPosFrLeft INT, @Original_DrvPosFrRight INT, @Original_FrameNumber INT, @Original_FrameType INT, @Original_HightCheck BIT, @Original_HorsiontalRef INT, @Original_OrderDetailId INT, @Original_Parallelism FLOAT, @Original_ScaleDist FLOAT, @Original_TwistLeft INT, @Original_TwistRight INT, @Original_VerticalRef INT
AS
DELETE FROM Frames WHERE FrameId = @Original_FrameId
GO
CREATE PROCEDURE spnet_FramesInsertCommand @OrderDetailId INT, @Adjustment INT, @FrameNumber INT, @FrameType INT, @ScaleDist FLOAT, @HorsiontalRef INT, @VerticalRef INT, @Parallelism FLOAT, @TwistLeft INT, @TwistRight INT, @DrvPosFrLeft INT, @DrvPosFrRight INT, @DrvPosBkLeft INT, @DrvPosBkRight INT, @Calibrated BIT, @HightCheck BIT
AS
INSERT INTO Frames (OrderDetailId, Adjustment, FrameNumber, FrameType, ScaleDist, HorsiontalRef, VerticalRef, Parallelism, TwistLeft, TwistRight, DrvPosFrLeft, DrvPosFrRight, DrvPosBkLeft, DrvPosBkRight, Calibrated, HightCheck) VALUES (@OrderDetailId, @Adjustment, @FrameNumber, @FrameType, @ScaleDist, @HorsiontalRef, @VerticalRef, @Parallelism, @TwistLeft, @TwistRight, @DrvPosFrLeft, @DrvPosFrRight, @DrvPosBkLeft, @DrvPosBkRight, @Calibrated, @HightCheck)
SELECT * FROM Frames WHERE FrameId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_FramesSelectCommand
AS
SELECT * FROM Frames
GO
CREATE PROCEDURE spnet_FramesUpdateCommand @OrderDetailId INT, @Adjustment INT, @FrameNumber INT, @FrameType INT, @ScaleDist FLOAT, @HorsiontalRef INT, @VerticalRef INT, @Parallelism FLOAT, @TwistLeft INT, @TwistRight INT, @DrvPosFrLeft INT, @DrvPosFrRight INT, @DrvPosBkLeft INT, @DrvPosBkRight INT, @Calibrated BIT, @HightCheck BIT, @Original_FrameId INT, @Original_Adjustment INT, @Original_Calibrated BIT, @Original_DrvPosBkLeft INT, @Original_DrvPosBkRight INT, @Original_DrvPosFrLeft INT, @Original_DrvPosFrRight INT, @Original_FrameNumber INT, @Original_FrameType INT, @Original_HightCheck BIT, @Original_HorsiontalRef INT, @Original_OrderDetailId INT, @Original_Parallelism FLOAT, @Original_ScaleDist FLOAT, @Original_TwistLeft INT, @Original_TwistRight INT, @Original_VerticalRef INT, @FrameId INT
AS
UPDATE Frames SET OrderDetailId = @OrderDetailId, Adjustment = @Adjustment, FrameNumber = @FrameNumber, FrameType = @FrameType, ScaleDist = @ScaleDist, HorsiontalRef = @HorsiontalRef, VerticalRef = @VerticalRef, Parallelism = @Parallelism, TwistLeft = @TwistLeft, TwistRight = @TwistRight, DrvPosFrLeft = @DrvPosFrLeft, DrvPosFrRight = @DrvPosFrRight, DrvPosBkLeft = @DrvPosBkLeft, DrvPosBkRight = @DrvPosBkRight, Calibrated = @Calibrated, HightCheck = @HightCheck WHERE FrameId = @Original_FrameId
GO
CREATE PROCEDURE spgen_AxlesDelete @AxleId INT
AS
DELETE FROM Axles WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spgen_AxlesDeleteAllByFrameId @FrameId INT
AS
DELETE FROM Axles WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spgen_AxlesInsert @FrameId INT, @AxleNumber INT, @AxleType INT, @TotalToe FLOAT, @Toot20Left FLOAT, @Toot20Right FLOAT, @TootMaxLeft FLOAT, @TootMaxRight FLOAT, @OutOfSquare FLOAT, @ParallelGroup INT, @Ratio FLOAT, @TwinSteer FLOAT, @TwinsteerPlay FLOAT, @AxlePlay FLOAT, @Driven BIT, @SteeringWheel FLOAT, @Parallelism FLOAT
AS
INSERT INTO Axles (FrameId, AxleNumber, AxleType, TotalToe, Toot20Left, Toot20Right, TootMaxLeft, TootMaxRight, OutOfSquare, ParallelGroup, Ratio, TwinSteer, TwinsteerPlay, AxlePlay, Driven, SteeringWheel, Parallelism) VALUES (@FrameId, @AxleNumber, @AxleType, @TotalToe, @Toot20Left, @Toot20Right, @TootMaxLeft, @TootMaxRight, @OutOfSquare, @ParallelGroup, @Ratio, @TwinSteer, @TwinsteerPlay, @AxlePlay, @Driven, @SteeringWheel, @Parallelism)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_AxlesSelect @AxleId INT
AS
SELECT * FROM Axles WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spgen_AxlesSelectAll
AS
SELECT * FROM Axles
GO
CREATE PROCEDURE spgen_AxlesSelectByFrameId @FrameId INT
AS
SELECT * FROM Axles WHERE FrameId = @FrameId ORDER BY AxleNumber
GO
CREATE PROCEDURE spgen_AxlesUpdate @AxleId INT, @FrameId INT, @AxleNumber INT, @AxleType INT, @TotalToe FLOAT, @Toot20Left FLOAT, @Toot20Right FLOAT, @TootMaxLeft FLOAT, @TootMaxRight FLOAT, @OutOfSquare FLOAT, @ParallelGroup INT, @Ratio FLOAT, @TwinSteer FLOAT, @TwinsteerPlay FLOAT, @AxlePlay FLOAT, @Driven BIT, @SteeringWheel FLOAT, @Parallelism FLOAT
AS
UPDATE Axles SET FrameId = @FrameId, AxleNumber = @AxleNumber, AxleType = @AxleType, TotalToe = @TotalToe, Toot20Left = @Toot20Left, Toot20Right = @Toot20Right, TootMaxLeft = @TootMaxLeft, TootMaxRight = @TootMaxRight, OutOfSquare = @OutOfSquare, ParallelGroup = @ParallelGroup, Ratio = @Ratio, TwinSteer = @TwinSteer, TwinsteerPlay = @TwinsteerPlay, AxlePlay = @AxlePlay, Driven = @Driven, SteeringWheel = @SteeringWheel, Parallelism = @Parallelism WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spnet_AxlesbyFrameSelectCommand @FrameId INT
AS
SELECT * FROM Axles WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spnet_AxlesDeleteCommand @Original_AxleId INT, @Original_AxleNumber INT, @Original_AxlePlay FLOAT, @Original_AxleType INT, @Original_Driven BIT, @Original_FrameId INT, @Original_OutOfSquare FLOAT, @Original_ParallelGroup INT, @Original_Ratio FLOAT, @Original_Toot20Left FLOAT, @Original_Toot20Right FLOAT, @Original_TootMaxLeft FLOAT, @Original_TootMaxRight FLOAT, @Original_TotalToe FLOAT, @Original_TwinSteer FLOAT, @Original_TwinsteerPlay FLOAT, @Original_SteeringWheel FLOAT, @Original_Parallelism FLOAT
AS
DELETE FROM Axles WHERE AxleId = @Original_AxleId
GO
CREATE PROCEDURE spnet_AxlesInsertCommand @FrameId INT, @AxleNumber INT, @AxleType INT, @TotalToe FLOAT, @Toot20Left FLOAT, @Toot20Right FLOAT, @TootMaxLeft FLOAT, @TootMaxRight FLOAT, @OutOfSquare FLOAT, @ParallelGroup INT, @Ratio FLOAT, @TwinSteer FLOAT, @TwinsteerPlay FLOAT, @AxlePlay FLOAT, @Driven BIT, @SteeringWheel FLOAT, @Parallelism FLOAT
AS
INSERT INTO Axles (FrameId, AxleNumber, AxleType, TotalToe, Toot20Left, Toot20Right, TootMaxLeft, TootMaxRight, OutOfSquare, ParallelGroup, Ratio, TwinSteer, TwinsteerPlay, AxlePlay, Driven, SteeringWheel, Parallelism) VALUES (@FrameId, @AxleNumber, @AxleType, @TotalToe, @Toot20Left, @Toot20Right, @TootMaxLeft, @TootMaxRight, @OutOfSquare, @ParallelGroup, @Ratio, @TwinSteer, @TwinsteerPlay, @AxlePlay, @Driven, @SteeringWheel, @Parallelism)
SELECT * FROM Axles WHERE AxleId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_AxlesSelectCommand
AS
SELECT * FROM Axles
GO
CREATE PROCEDURE spnet_AxlesUpdateCommand @FrameId INT, @AxleNumber INT, @AxleType INT, @TotalToe FLOAT, @Toot20Left FLOAT, @Toot20Right FLOAT, @TootMaxLeft FLOAT, @TootMaxRight FLOAT, @OutOfSquare FLOAT, @ParallelGroup INT, @Ratio FLOAT, @TwinSteer FLOAT, @TwinsteerPlay FLOAT, @AxlePlay FLOAT, @Driven BIT, @SteeringWheel FLOAT, @Parallelism FLOAT, @Original_AxleId INT, @Original_AxleNumber INT, @Original_AxlePlay FLOAT, @Original_AxleType INT, @Original_Driven BIT, @Original_SteeringWheel FLOAT, @Original_Parallelism FLOAT, @Original_FrameId INT, @Original_OutOfSquare FLOAT, @Original_ParallelGroup INT, @Original_Ratio FLOAT, @Original_Toot20Left FLOAT, @Original_Toot20Right FLOAT, @Original_TootMaxLeft FLOAT, @Original_TootMaxRight FLOAT, @Original_TotalToe FLOAT, @Original_TwinSteer FLOAT, @Original_TwinsteerPlay FLOAT, @AxleId INT
AS
UPDATE Axles SET FrameId = @FrameId, AxleNumber = @AxleNumber, AxleType = @AxleType, TotalToe = @TotalToe, Toot20Left = @Toot20Left, Toot20Right = @Toot20Right, TootMaxLeft = @TootMaxLeft, TootMaxRight = @TootMaxRight, OutOfSquare = @OutOfSquare, ParallelGroup = @ParallelGroup, Ratio = @Ratio, TwinSteer = @TwinSteer, TwinsteerPlay = @TwinsteerPlay, AxlePlay = @AxlePlay, Driven = @Driven, SteeringWheel = @SteeringWheel, Parallelism = @Parallelism WHERE AxleId = @Original_AxleId
GO
CREATE PROCEDURE spgen_WheelsDelete @WheelId INT
AS
DELETE FROM Wheels WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spgen_WheelsDeleteAllByAxleId @AxleId INT
AS
DELETE FROM Wheels WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spgen_WheelsInsert @AxleId INT, @TOOTRight FLOAT, @MaxTurnRight FLOAT, @MaxTurnLeft FLOAT, @RimDiameter FLOAT, @RightWheel BIT, @Toe FLOAT, @Toe0Turn FLOAT, @Toe20LeftTurn FLOAT, @Toe20RightTurn FLOAT, @ToeCentrePoint FLOAT, @ToeMaxTurn FLOAT, @Camber FLOAT, @Camber0Turn FLOAT, @Camber20LeftTurn FLOAT, @Camber20RightTurn FLOAT, @CamberMaxTurn FLOAT, @KPI FLOAT, @Caster FLOAT, @FrontDistance FLOAT, @BackDistance FLOAT, @Toe_RTZ FLOAT, @Toe_LTZ FLOAT, @Weight FLOAT, @LinkDistance FLOAT, @LinkType INT, @FrontScale INT, @RearScale INT, @TOOTLeft FLOAT, @ToeRunout FLOAT, @CamberRunout FLOAT
AS
INSERT INTO Wheels (AxleId, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, ToeRunout, CamberRunout) VALUES (@AxleId, @TOOTRight, @MaxTurnRight, @MaxTurnLeft, @RimDiameter, @RightWheel, @Toe, @Toe0Turn, @Toe20LeftTurn, @Toe20RightTurn, @ToeCentrePoint, @ToeMaxTurn, @Camber, @Camber0Turn, @Camber20LeftTurn, @Camber20RightTurn, @CamberMaxTurn, @KPI, @Caster, @FrontDistance, @BackDistance, @Toe_RTZ, @Toe_LTZ, @Weight, @LinkDistance, @LinkType, @FrontScale, @RearScale, @TOOTLeft, @ToeRunout, @CamberRunout)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_WheelsSelect @WheelId INT
AS
SELECT WheelId, AxleId, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, ToeRunout, CamberRunout FROM Wheels WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spgen_WheelsSelectAll
AS
SELECT WheelId, AxleId, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, ToeRunout, CamberRunout FROM Wheels
GO
CREATE PROCEDURE spgen_WheelsSelectByAxleId @AxleId INT
AS
SELECT WheelId, AxleId, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, ToeRunout, CamberRunout FROM Wheels WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spgen_WheelsUpdate @WheelId INT, @AxleId INT, @TOOTRight FLOAT, @MaxTurnRight FLOAT, @MaxTurnLeft FLOAT, @RimDiameter FLOAT, @RightWheel BIT, @Toe FLOAT, @Toe0Turn FLOAT, @Toe20LeftTurn FLOAT, @Toe20RightTurn FLOAT, @ToeCentrePoint FLOAT, @ToeMaxTurn FLOAT, @Camber FLOAT, @Camber0Turn FLOAT, @Camber20LeftTurn FLOAT, @Camber20RightTurn FLOAT, @CamberMaxTurn FLOAT, @KPI FLOAT, @Caster FLOAT, @FrontDistance FLOAT, @BackDistance FLOAT, @Toe_RTZ FLOAT, @Toe_LTZ FLOAT, @Weight FLOAT, @LinkDistance FLOAT, @LinkType INT, @FrontScale INT, @RearScale INT, @TOOTLeft FLOAT, @ToeRunout FLOAT, @CamberRunout FLOAT
AS
UPDATE Wheels SET AxleId = @AxleId, TOOTRight = @TOOTRight, MaxTurnRight = @MaxTurnRight, MaxTurnLeft = @MaxTurnLeft, RimDiameter = @RimDiameter, RightWheel = @RightWheel, Toe = @Toe, Toe0Turn = @Toe0Turn, Toe20LeftTurn = @Toe20LeftTurn, Toe20RightTurn = @Toe20RightTurn, ToeCentrePoint = @ToeCentrePoint, ToeMaxTurn = @ToeMaxTurn, Camber = @Camber, Camber0Turn = @Camber0Turn, Camber20LeftTurn = @Camber20LeftTurn, Camber20RightTurn = @Camber20RightTurn, CamberMaxTurn = @CamberMaxTurn, KPI = @KPI, Caster = @Caster, FrontDistance = @FrontDistance, BackDistance = @BackDistance, Toe_RTZ = @Toe_RTZ, Toe_LTZ = @Toe_LTZ, Weight = @Weight, LinkDistance = @LinkDistance, LinkType = @LinkType, FrontScale = @FrontScale, RearScale = @RearScale, TOOTLeft = @TOOTLeft, ToeRunout = @ToeRunout, CamberRunout = @CamberRunout WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spman_WheelsByAxleSelectCommand @AxleId INT
AS
SELECT * FROM Wheels WHERE AxleId = @AxleId
GO
CREATE PROCEDURE spman_WheelsSelectByAxleAndSide @AxleId INT, @RightWheel BIT
AS
SELECT * FROM Wheels WHERE AxleId = @AxleId AND RightWheel = @RightWheel
GO
CREATE PROCEDURE spnet_WheelsDeleteCommand @Original_WheelId INT, @Original_AxleId INT, @Original_BackDistance FLOAT, @Original_Camber FLOAT, @Original_Camber0Turn FLOAT, @Original_Camber20LeftTurn FLOAT, @Original_Camber20RightTurn FLOAT, @Original_CamberMaxTurn FLOAT, @Original_Caster FLOAT, @Original_FrontDistance FLOAT, @Original_FrontScale INT, @Original_KPI FLOAT, @Original_LinkDistance FLOAT, @Original_LinkType INT, @Original_MaxTurnLeft FLOAT, @Original_MaxTurnRight FLOAT, @Original_RearScale INT, @Original_RightWheel BIT, @Original_RimDiameter FLOAT, @Original_TOOTLeft FLOAT, @Original_TOOTRight FLOAT, @Original_Toe FLOAT, @Original_Toe0Turn FLOAT, @Original_Toe20LeftTurn FLOAT, @Original_Toe20RightTurn FLOAT, @Original_ToeCentrePoint FLOAT, @Original_ToeMaxTurn FLOAT, @Original_Toe_LTZ FLOAT, @Original_Toe_RTZ FLOAT, @Original_Weight FLOAT, @Original_ToeRunout FLOAT, @Original_CamberRunout FLOAT
AS
DELETE FROM Wheels WHERE WheelId = @Original_WheelId
GO
CREATE PROCEDURE spnet_WheelsInsertCommand @AxleId INT, @RightWheel BIT, @Toe FLOAT, @Toe0Turn FLOAT, @Toe20LeftTurn FLOAT, @Toe20RightTurn FLOAT, @ToeCentrePoint FLOAT, @ToeMaxTurn FLOAT, @Camber FLOAT, @Camber0Turn FLOAT, @Camber20LeftTurn FLOAT, @Camber20RightTurn FLOAT, @CamberMaxTurn FLOAT, @KPI FLOAT, @Caster FLOAT, @FrontDistance FLOAT, @BackDistance FLOAT, @Toe_RTZ FLOAT, @Toe_LTZ FLOAT, @Weight FLOAT, @LinkDistance FLOAT, @LinkType INT, @FrontScale INT, @RearScale INT, @TOOTLeft FLOAT, @TOOTRight FLOAT, @MaxTurnRight FLOAT, @MaxTurnLeft FLOAT, @RimDiameter FLOAT, @ToeRunout FLOAT, @CamberRunout FLOAT
AS
INSERT INTO Wheels (AxleId, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, ToeRunout, CamberRunout) VALUES (@AxleId, @RightWheel, @Toe, @Toe0Turn, @Toe20LeftTurn, @Toe20RightTurn, @ToeCentrePoint, @ToeMaxTurn, @Camber, @Camber0Turn, @Camber20LeftTurn, @Camber20RightTurn, @CamberMaxTurn, @KPI, @Caster, @FrontDistance, @BackDistance, @Toe_RTZ, @Toe_LTZ, @Weight, @LinkDistance, @LinkType, @FrontScale, @RearScale, @TOOTLeft, @TOOTRight, @MaxTurnRight, @MaxTurnLeft, @RimDiameter, @ToeRunout, @CamberRunout)
SELECT * FROM Wheels WHERE WheelId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_WheelsSelectCommand
AS
SELECT * FROM Wheels
GO
CREATE PROCEDURE spnet_WheelsUpdateCommand @AxleId INT, @RightWheel BIT, @Toe FLOAT, @Toe0Turn FLOAT, @Toe20LeftTurn FLOAT, @Toe20RightTurn FLOAT, @ToeCentrePoint FLOAT, @ToeMaxTurn FLOAT, @Camber FLOAT, @Camber0Turn FLOAT, @Camber20LeftTurn FLOAT, @Camber20RightTurn FLOAT, @CamberMaxTurn FLOAT, @KPI FLOAT, @Caster FLOAT, @FrontDistance FLOAT, @BackDistance FLOAT, @Toe_RTZ FLOAT, @Toe_LTZ FLOAT, @Weight FLOAT, @LinkDistance FLOAT, @LinkType INT, @FrontScale INT, @RearScale INT, @TOOTLeft FLOAT, @TOOTRight FLOAT, @MaxTurnRight FLOAT, @MaxTurnLeft FLOAT, @RimDiameter FLOAT, @ToeRunout FLOAT, @CamberRunout FLOAT, @Original_WheelId INT, @Original_AxleId INT, @Original_BackDistance FLOAT, @Original_Camber FLOAT, @Original_Camber0Turn FLOAT, @Original_Camber20LeftTurn FLOAT, @Original_Camber20RightTurn FLOAT, @Original_CamberMaxTurn FLOAT, @Original_Caster FLOAT, @Original_FrontDistance FLOAT, @Original_FrontScale INT, @Original_KPI FLOAT, @Original_LinkDistance FLOAT, @Original_LinkType INT, @Original_MaxTurnLeft FLOAT, @Original_MaxTurnRight FLOAT, @Original_RearScale INT, @Original_RightWheel BIT, @Original_RimDiameter FLOAT, @Original_TOOTLeft FLOAT, @Original_TOOTRight FLOAT, @Original_Toe FLOAT, @Original_Toe0Turn FLOAT, @Original_Toe20LeftTurn FLOAT, @Original_Toe20RightTurn FLOAT, @Original_ToeCentrePoint FLOAT, @Original_ToeMaxTurn FLOAT, @Original_Toe_LTZ FLOAT, @Original_Toe_RTZ FLOAT, @Original_Weight FLOAT, @Original_ToeRunout FLOAT, @Original_CamberRunout FLOAT, @WheelId INT
AS
UPDATE Wheels SET AxleId = @AxleId, RightWheel = @RightWheel, Toe = @Toe, Toe0Turn = @Toe0Turn, Toe20LeftTurn = @Toe20LeftTurn, Toe20RightTurn = @Toe20RightTurn, ToeCentrePoint = @ToeCentrePoint, ToeMaxTurn = @ToeMaxTurn, Camber = @Camber, Camber0Turn = @Camber0Turn, Camber20LeftTurn = @Camber20LeftTurn, Camber20RightTurn = @Camber20RightTurn, CamberMaxTurn = @CamberMaxTurn, KPI = @KPI, Caster = @Caster, FrontDistance = @FrontDistance, BackDistance = @BackDistance, Toe_RTZ = @Toe_RTZ, Toe_LTZ = @Toe_LTZ, Weight = @Weight, LinkDistance = @LinkDistance, LinkType = @LinkType, FrontScale = @FrontScale, RearScale = @RearScale, TOOTLeft = @TOOTLeft, TOOTRight = @TOOTRight, MaxTurnRight = @MaxTurnRight, MaxTurnLeft = @MaxTurnLeft, RimDiameter = @RimDiameter, ToeRunout = @ToeRunout, CamberRunout = @CamberRunout WHERE WheelId = @Original_WheelId
GO
CREATE PROCEDURE spgen_TiresDelete @TireId INT
AS
DELETE FROM Tires WHERE TireId = @TireId
GO
CREATE PROCEDURE spgen_TiresDeleteAllByWheelId @WheelId INT
AS
DELETE FROM Tires WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spgen_TiresInsert @WheelId INT, @TireNumber INT, @Size FLOAT, @LifeTime FLOAT, @Pressure FLOAT, @BalanceInOvality FLOAT, @RimDeviation FLOAT, @Manufacture NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @PatternInnerMost FLOAT, @PatternInner FLOAT, @PatternInnerCenter FLOAT, @PatternCenter FLOAT, @PatternOuter FLOAT, @PatternOuterMost FLOAT, @Height FLOAT, @Width FLOAT, @AspectRatio FLOAT, @RadialConstructionType INT, @PatternImage VARBINARY(MAX) = NULL, @TireType SMALLINT, @DiagnosticIssue INT
AS
INSERT INTO Tires (WheelId, TireNumber, Size, LifeTime, Pressure, BalanceInOvality, RimDeviation, Manufacture, Model, PatternInnerMost, PatternInner, PatternInnerCenter, PatternCenter, PatternOuter, PatternOuterMost, Height, Width, AspectRatio, RadialConstructionType, PatternImage, TireType, DiagnosticIssue) VALUES (@WheelId, @TireNumber, @Size, @LifeTime, @Pressure, @BalanceInOvality, @RimDeviation, @Manufacture, @Model, @PatternInnerMost, @PatternInner, @PatternInnerCenter, @PatternCenter, @PatternOuter, @PatternOuterMost, @Height, @Width, @AspectRatio, @RadialConstructionType, @PatternImage, @TireType, @DiagnosticIssue)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_TiresSelect @TireId INT
AS
SELECT * FROM Tires WHERE TireId = @TireId
GO
CREATE PROCEDURE spgen_TiresSelectAll
AS
SELECT * FROM Tires
GO
CREATE PROCEDURE spgen_TiresSelectByWheelId @WheelId INT
AS
SELECT * FROM Tires WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spgen_TiresUpdate @TireId INT, @WheelId INT, @TireNumber INT, @Size FLOAT, @LifeTime FLOAT, @Pressure FLOAT, @BalanceInOvality FLOAT, @RimDeviation FLOAT, @Manufacture NVARCHAR(MAX) = NULL, @Model NVARCHAR(MAX) = NULL, @PatternInnerMost FLOAT, @PatternInner FLOAT, @PatternInnerCenter FLOAT, @PatternCenter FLOAT, @PatternOuter FLOAT, @PatternOuterMost FLOAT, @Height FLOAT, @Width FLOAT, @AspectRatio FLOAT, @RadialConstructionType INT, @PatternImage VARBINARY(MAX) = NULL, @TireType SMALLINT, @DiagnosticIssue INT
AS
UPDATE Tires SET WheelId = @WheelId, TireNumber = @TireNumber, Size = @Size, LifeTime = @LifeTime, Pressure = @Pressure, BalanceInOvality = @BalanceInOvality, RimDeviation = @RimDeviation, Manufacture = @Manufacture, Model = @Model, PatternInnerMost = @PatternInnerMost, PatternInner = @PatternInner, PatternInnerCenter = @PatternInnerCenter, PatternCenter = @PatternCenter, PatternOuter = @PatternOuter, PatternOuterMost = @PatternOuterMost, Height = @Height, Width = @Width, AspectRatio = @AspectRatio, RadialConstructionType = @RadialConstructionType, PatternImage = @PatternImage, TireType = @TireType, DiagnosticIssue = @DiagnosticIssue WHERE TireId = @TireId
GO
CREATE PROCEDURE spnet_TiresByWheelSelectCommand @WheelId INT
AS
SELECT * FROM Tires WHERE WheelId = @WheelId
GO
CREATE PROCEDURE spnet_TiresDeleteCommand @Original_TireId INT, @Original_BalanceInOvality FLOAT, @Original_Height FLOAT, @Original_LifeTime FLOAT, @Original_Manufacture NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_PatternCenter FLOAT, @Original_PatternInner FLOAT, @Original_PatternInnerMost FLOAT, @Original_PatternOuter FLOAT, @Original_PatternOuterMost FLOAT, @Original_Pressure FLOAT, @Original_RimDeviation FLOAT, @Original_Size FLOAT, @Original_TireNumber INT, @Original_WheelId INT, @Original_Width FLOAT, @Original_AspectRatio FLOAT, @Original_RadialConstructionType INT, @Original_PatternImage VARBINARY(MAX), @Original_PatternInnerCenter FLOAT, @Original_TireType SMALLINT, @Original_DiagnosticIssue INT
AS
DELETE FROM Tires WHERE TireId = @Original_TireId
GO
CREATE PROCEDURE spnet_TiresInsertCommand @WheelId INT, @TireNumber INT, @Size FLOAT, @LifeTime FLOAT, @Pressure FLOAT, @BalanceInOvality FLOAT, @RimDeviation FLOAT, @Manufacture NVARCHAR(MAX), @Model NVARCHAR(MAX), @PatternInnerMost FLOAT, @PatternInner FLOAT, @PatternCenter FLOAT, @PatternOuter FLOAT, @PatternOuterMost FLOAT, @Height FLOAT, @Width FLOAT, @AspectRatio FLOAT, @RadialConstructionType INT, @PatternImage VARBINARY(MAX), @PatternInnerCenter FLOAT, @TireType SMALLINT, @DiagnosticIssue INT
AS
INSERT INTO Tires (WheelId, TireNumber, Size, LifeTime, Pressure, BalanceInOvality, RimDeviation, Manufacture, Model, PatternInnerMost, PatternInner, PatternCenter, PatternOuter, PatternOuterMost, Height, Width, AspectRatio, RadialConstructionType, PatternImage, PatternInnerCenter, TireType, DiagnosticIssue) VALUES (@WheelId, @TireNumber, @Size, @LifeTime, @Pressure, @BalanceInOvality, @RimDeviation, @Manufacture, @Model, @PatternInnerMost, @PatternInner, @PatternCenter, @PatternOuter, @PatternOuterMost, @Height, @Width, @AspectRatio, @RadialConstructionType, @PatternImage, @PatternInnerCenter, @TireType, @DiagnosticIssue)
SELECT * FROM Tires WHERE TireId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_TiresSelectCommand
AS
SELECT * FROM Tires
GO
CREATE PROCEDURE spnet_TiresUpdateCommand @WheelId INT, @TireNumber INT, @Size FLOAT, @LifeTime FLOAT, @Pressure FLOAT, @BalanceInOvality FLOAT, @RimDeviation FLOAT, @Manufacture NVARCHAR(MAX), @Model NVARCHAR(MAX), @PatternInnerMost FLOAT, @PatternInner FLOAT, @PatternCenter FLOAT, @PatternOuter FLOAT, @PatternOuterMost FLOAT, @Height FLOAT, @Width FLOAT, @AspectRatio FLOAT, @RadialConstructionType INT, @PatternImage VARBINARY(MAX), @PatternInnerCenter FLOAT, @TireType SMALLINT, @DiagnosticIssue INT, @Original_TireId INT, @Original_BalanceInOvality FLOAT, @Original_Height FLOAT, @Original_LifeTime FLOAT, @Original_Manufacture NVARCHAR(MAX), @Original_Model NVARCHAR(MAX), @Original_PatternCenter FLOAT, @Original_PatternInnerMost FLOAT, @Original_PatternInner FLOAT, @Original_PatternOuter FLOAT, @Original_PatternOuterMost FLOAT, @Original_Pressure FLOAT, @Original_RimDeviation FLOAT, @Original_Size FLOAT, @Original_TireNumber INT, @Original_WheelId INT, @Original_Width FLOAT, @Original_AspectRatio FLOAT, @Original_RadialConstructionType INT, @Original_PatternImage VARBINARY(MAX), @Original_PatternInnerCenter FLOAT, @Original_TireType SMALLINT, @Original_DiagnosticIssue INT, @TireId INT
AS
UPDATE Tires SET WheelId = @WheelId, TireNumber = @TireNumber, Size = @Size, LifeTime = @LifeTime, Pressure = @Pressure, BalanceInOvality = @BalanceInOvality, RimDeviation = @RimDeviation, Manufacture = @Manufacture, Model = @Model, PatternInnerMost = @PatternInnerMost, PatternInner = @PatternInner, PatternCenter = @PatternCenter, PatternOuter = @PatternOuter, PatternOuterMost = @PatternOuterMost, Height = @Height, Width = @Width, AspectRatio = @AspectRatio, RadialConstructionType = @RadialConstructionType, PatternImage = @PatternImage, PatternInnerCenter = @PatternInnerCenter, TireType = @TireType, DiagnosticIssue = @DiagnosticIssue WHERE TireId = @Original_TireId
GO
CREATE PROCEDURE spgen_FramePointsDelete @FramePointId INT
AS
DELETE FROM FramePoints WHERE FramePointId = @FramePointId
GO
CREATE PROCEDURE spgen_FramePointsDeleteAllByFrameId @FrameId INT
AS
DELETE FROM FramePoints WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spgen_FramePointsInsert @FrameId INT, @Angle FLOAT, @PointGroup INT, @PointNumber INT, @Distance FLOAT, @ScaleValue FLOAT
AS
INSERT INTO FramePoints (FrameId, Angle, PointGroup, PointNumber, Distance, ScaleValue) VALUES (@FrameId, @Angle, @PointGroup, @PointNumber, @Distance, @ScaleValue)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_FramePointsSelect @FramePointId INT
AS
SELECT * FROM FramePoints WHERE FramePointId = @FramePointId
GO
CREATE PROCEDURE spgen_FramePointsSelectAll
AS
SELECT * FROM FramePoints
GO
CREATE PROCEDURE spgen_FramePointsSelectByFrameId @FrameId INT
AS
SELECT * FROM FramePoints WHERE FrameId = @FrameId
GO
CREATE PROCEDURE spgen_FramePointsUpdate @FramePointId INT, @FrameId INT, @Angle FLOAT, @PointGroup INT, @PointNumber INT, @Distance FLOAT, @ScaleValue FLOAT
AS
UPDATE FramePoints SET FrameId = @FrameId, Angle = @Angle, PointGroup = @PointGroup, PointNumber = @PointNumber, Distance = @Distance, ScaleValue = @ScaleValue WHERE FramePointId = @FramePointId
GO
CREATE PROCEDURE spnet_FramePointsDeleteCommand @Original_FramePointId INT, @Original_Angle FLOAT, @Original_Distance FLOAT, @Original_FrameId INT, @Original_PointGroup INT, @Original_PointNumber INT, @Original_ScaleValue FLOAT
AS
DELETE FROM FramePoints WHERE FramePointId = @Original_FramePointId
GO
CREATE PROCEDURE spnet_FramePointsInsertCommand @FrameId INT, @Angle FLOAT, @PointGroup INT, @PointNumber INT, @Distance FLOAT, @ScaleValue FLOAT
AS
INSERT INTO FramePoints (FrameId, Angle, PointGroup, PointNumber, Distance, ScaleValue) VALUES (@FrameId, @Angle, @PointGroup, @PointNumber, @Distance, @ScaleValue)
SELECT * FROM FramePoints WHERE FramePointId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_FramePointsSelectCommand
AS
SELECT * FROM FramePoints
GO
CREATE PROCEDURE spnet_FramePointsUpdateCommand @FrameId INT, @Angle FLOAT, @PointGroup INT, @PointNumber INT, @Distance FLOAT, @ScaleValue FLOAT, @Original_FramePointId INT, @Original_Angle FLOAT, @Original_Distance FLOAT, @Original_FrameId INT, @Original_PointGroup INT, @Original_PointNumber INT, @Original_ScaleValue FLOAT, @FramePointId INT
AS
UPDATE FramePoints SET FrameId = @FrameId, Angle = @Angle, PointGroup = @PointGroup, PointNumber = @PointNumber, Distance = @Distance, ScaleValue = @ScaleValue WHERE FramePointId = @Original_FramePointId
GO
CREATE PROCEDURE spgen_FrameMembersDelete @FrameMemberId INT
AS
DELETE FROM FrameMembers WHERE FrameMemberId = @FrameMemberId
GO
CREATE PROCEDURE spgen_FrameMembersInsert @VehicleCriteriaId INT, @Distance FLOAT
AS
INSERT INTO FrameMembers (VehicleCriteriaId, Distance) VALUES (@VehicleCriteriaId, @Distance)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_FrameMembersSelect @FrameMemberId INT
AS
SELECT * FROM FrameMembers WHERE FrameMemberId = @FrameMemberId
GO
CREATE PROCEDURE spgen_FrameMembersSelectAll
AS
SELECT * FROM FrameMembers
GO
CREATE PROCEDURE spgen_FrameMembersSelectByVehicleCriteriaId @VehicleCriteriaId INT
AS
SELECT * FROM FrameMembers WHERE VehicleCriteriaId = @VehicleCriteriaId
GO
CREATE PROCEDURE spgen_FrameMembersUpdate @FrameMemberId INT, @VehicleCriteriaId INT, @Distance FLOAT
AS
UPDATE FrameMembers SET VehicleCriteriaId = @VehicleCriteriaId, Distance = @Distance WHERE FrameMemberId = @FrameMemberId
GO
CREATE PROCEDURE spgen_CountriesDelete @CountriesId INT
AS
DELETE FROM Countries WHERE CountriesId = @CountriesId
GO
CREATE PROCEDURE spgen_CountriesInsert @CountriesName NVARCHAR(MAX) = NULL, @CountriesIsoCode2 NVARCHAR(MAX) = NULL, @CountriesIsoCode3 NVARCHAR(MAX) = NULL, @AddressFormatId INT
AS
INSERT INTO Countries (CountriesName, CountriesIsoCode2, CountriesIsoCode3, AddressFormatId) VALUES (@CountriesName, @CountriesIsoCode2, @CountriesIsoCode3, @AddressFormatId)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_CountriesSelect @CountriesId INT
AS
SELECT * FROM Countries WHERE CountriesId = @CountriesId
GO
CREATE PROCEDURE spgen_CountriesSelectAll
AS
SELECT * FROM Countries
GO
CREATE PROCEDURE spgen_CountriesUpdate @CountriesId INT, @CountriesName NVARCHAR(MAX) = NULL, @CountriesIsoCode2 NVARCHAR(MAX) = NULL, @CountriesIsoCode3 NVARCHAR(MAX) = NULL, @AddressFormatId INT
AS
UPDATE Countries SET CountriesName = @CountriesName, CountriesIsoCode2 = @CountriesIsoCode2, CountriesIsoCode3 = @CountriesIsoCode3, AddressFormatId = @AddressFormatId WHERE CountriesId = @CountriesId
GO
CREATE PROCEDURE spnet_CountriesDeleteCommand @Original_CountriesId INT, @Original_AddressFormatId INT, @Original_CountriesIsoCode2 NVARCHAR(MAX), @Original_CountriesIsoCode3 NVARCHAR(MAX), @Original_CountriesName NVARCHAR(MAX)
AS
DELETE FROM Countries WHERE CountriesId = @Original_CountriesId
GO
CREATE PROCEDURE spnet_CountriesInsertCommand @CountriesName NVARCHAR(MAX), @CountriesIsoCode2 NVARCHAR(MAX), @CountriesIsoCode3 NVARCHAR(MAX), @AddressFormatId INT
AS
INSERT INTO Countries (CountriesName, CountriesIsoCode2, CountriesIsoCode3, AddressFormatId) VALUES (@CountriesName, @CountriesIsoCode2, @CountriesIsoCode3, @AddressFormatId)
SELECT * FROM Countries WHERE CountriesId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_CountriesSelectCommand
AS
SELECT * FROM Countries
GO
CREATE PROCEDURE spnet_CountriesUpdateCommand @CountriesName NVARCHAR(MAX), @CountriesIsoCode2 NVARCHAR(MAX), @CountriesIsoCode3 NVARCHAR(MAX), @AddressFormatId INT, @Original_CountriesId INT, @Original_AddressFormatId INT, @Original_CountriesIsoCode2 NVARCHAR(MAX), @Original_CountriesIsoCode3 NVARCHAR(MAX), @Original_CountriesName NVARCHAR(MAX), @CountriesId INT
AS
UPDATE Countries SET CountriesName = @CountriesName, CountriesIsoCode2 = @CountriesIsoCode2, CountriesIsoCode3 = @CountriesIsoCode3, AddressFormatId = @AddressFormatId WHERE CountriesId = @Original_CountriesId
GO
CREATE PROCEDURE spgen_RegionsDelete @RegionId INT
AS
DELETE FROM Regions WHERE RegionId = @RegionId
GO
CREATE PROCEDURE spgen_RegionsDeleteAllByCountriesId @CountriesId INT
AS
DELETE FROM Regions WHERE CountriesId = @CountriesId
GO
CREATE PROCEDURE spgen_RegionsInsert @CountriesId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
INSERT INTO Regions (CountriesId, Name, Description) VALUES (@CountriesId, @Name, @Description)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_RegionsSelect @RegionId INT
AS
SELECT * FROM Regions WHERE RegionId = @RegionId
GO
CREATE PROCEDURE spgen_RegionsSelectAll
AS
SELECT * FROM Regions
GO
CREATE PROCEDURE spgen_RegionsSelectByCountriesId @CountriesId INT
AS
SELECT * FROM Regions WHERE CountriesId = @CountriesId
GO
CREATE PROCEDURE spgen_RegionsUpdate @RegionId INT, @CountriesId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
UPDATE Regions SET CountriesId = @CountriesId, Name = @Name, Description = @Description WHERE RegionId = @RegionId
GO
CREATE PROCEDURE spgen_PrioritysDelete @PriorityId INT
AS
DELETE FROM Prioritys WHERE PriorityId = @PriorityId
GO
CREATE PROCEDURE spgen_PrioritysInsert @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
INSERT INTO Prioritys (Name, Description) VALUES (@Name, @Description)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_PrioritysSelect @PriorityId INT
AS
SELECT * FROM Prioritys WHERE PriorityId = @PriorityId
GO
CREATE PROCEDURE spgen_PrioritysSelectAll
AS
SELECT * FROM Prioritys
GO
CREATE PROCEDURE spgen_PrioritysUpdate @PriorityId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
UPDATE Prioritys SET Name = @Name, Description = @Description WHERE PriorityId = @PriorityId
GO
CREATE PROCEDURE spgen_ManufacturersDelete @ManufacturerId INT
AS
DELETE FROM Manufacturers WHERE ManufacturerId = @ManufacturerId
GO
CREATE PROCEDURE spgen_ManufacturersInsert @ManufacturerName NVARCHAR(MAX) = NULL
AS
INSERT INTO Manufacturers (ManufacturerName) VALUES (@ManufacturerName)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_ManufacturersSelect @ManufacturerId INT
AS
SELECT * FROM Manufacturers WHERE ManufacturerId = @ManufacturerId
GO
CREATE PROCEDURE spgen_ManufacturersSelectAll
AS
SELECT * FROM Manufacturers
GO
CREATE PROCEDURE spgen_ManufacturersUpdate @ManufacturerId INT, @ManufacturerName NVARCHAR(MAX) = NULL
AS
UPDATE Manufacturers SET ManufacturerName = @ManufacturerName WHERE ManufacturerId = @ManufacturerId
GO
CREATE PROCEDURE spnet_ManufacturersDeleteCommand @Original_ManufacturerId INT, @Original_ManufacturerName NVARCHAR(MAX)
AS
DELETE FROM Manufacturers WHERE ManufacturerId = @Original_ManufacturerId
GO
CREATE PROCEDURE spnet_ManufacturersInsertCommand @ManufacturerName NVARCHAR(MAX)
AS
INSERT INTO Manufacturers (ManufacturerName) VALUES (@ManufacturerName)
SELECT * FROM Manufacturers WHERE ManufacturerId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_ManufacturersSelectCommand
AS
SELECT * FROM Manufacturers
GO
CREATE PROCEDURE spnet_ManufacturersUpdateCommand @ManufacturerName NVARCHAR(MAX), @Original_ManufacturerId INT, @Original_ManufacturerName NVARCHAR(MAX), @ManufacturerId INT
AS
UPDATE Manufacturers SET ManufacturerName = @ManufacturerName WHERE ManufacturerId = @Original_ManufacturerId
GO
CREATE PROCEDURE spgen_ModelsDelete @ModelsId INT
AS
DELETE FROM Models WHERE ModelsId = @ModelsId
GO
CREATE PROCEDURE spgen_ModelsDeleteAllByManufacturerId @ManufacturerId INT
AS
DELETE FROM Models WHERE ManufacturerId = @ManufacturerId
GO
CREATE PROCEDURE spgen_ModelsInsert @ManufacturerId INT, @ModelsName NVARCHAR(MAX) = NULL
AS
INSERT INTO Models (ManufacturerId, ModelsName) VALUES (@ManufacturerId, @ModelsName)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_ModelsSelect @ModelsId INT
AS
SELECT * FROM Models WHERE ModelsId = @ModelsId
GO
CREATE PROCEDURE spgen_ModelsSelectAll
AS
SELECT * FROM Models
GO
CREATE PROCEDURE spgen_ModelsSelectByManufacturerId @ManufacturerId INT
AS
SELECT * FROM Models WHERE ManufacturerId = @ManufacturerId
GO
CREATE PROCEDURE spgen_ModelsUpdate @ModelsId INT, @ManufacturerId INT, @ModelsName NVARCHAR(MAX) = NULL
AS
UPDATE Models SET ManufacturerId = @ManufacturerId, ModelsName = @ModelsName WHERE ModelsId = @ModelsId
GO
CREATE PROCEDURE spnet_ModelsDeleteCommand @Original_ModelsId INT, @Original_ManufacturerId INT, @Original_ModelsName NVARCHAR(MAX)
AS
DELETE FROM Models WHERE ModelsId = @Original_ModelsId
GO
CREATE PROCEDURE spnet_ModelsInsertCommand @ManufacturerId INT, @ModelsName NVARCHAR(MAX)
AS
INSERT INTO Models (ManufacturerId, ModelsName) VALUES (@ManufacturerId, @ModelsName)
SELECT * FROM Models WHERE ModelsId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_ModelsSelectCommand
AS
SELECT * FROM Models
GO
CREATE PROCEDURE spnet_ModelsUpdateCommand @ManufacturerId INT, @ModelsName NVARCHAR(MAX), @Original_ModelsId INT, @Original_ManufacturerId INT, @Original_ModelsName NVARCHAR(MAX), @ModelsId INT
AS
UPDATE Models SET ManufacturerId = @ManufacturerId, ModelsName = @ModelsName WHERE ModelsId = @Original_ModelsId
GO
CREATE PROCEDURE spgen_WorkTypesDelete @WorkTypeId INT
AS
DELETE FROM WorkTypes WHERE WorkTypeId = @WorkTypeId
GO
CREATE PROCEDURE spgen_WorkTypesDeleteAllBySystemTypeId @SystemTypeId INT
AS
DELETE FROM WorkTypes WHERE SystemTypeId = @SystemTypeId
GO
CREATE PROCEDURE spgen_WorkTypesInsert @SystemTypeId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
INSERT INTO WorkTypes (SystemTypeId, Name, Description) VALUES (@SystemTypeId, @Name, @Description)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_WorkTypesSelect @WorkTypeId INT
AS
SELECT * FROM WorkTypes WHERE WorkTypeId = @WorkTypeId
GO
CREATE PROCEDURE spgen_WorkTypesSelectAll
AS
SELECT * FROM WorkTypes
GO
CREATE PROCEDURE spgen_WorkTypesSelectBySystemTypeId @SystemTypeId INT
AS
SELECT * FROM WorkTypes WHERE SystemTypeId = @SystemTypeId
GO
CREATE PROCEDURE spgen_WorkTypesUpdate @WorkTypeId INT, @SystemTypeId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL
AS
UPDATE WorkTypes SET SystemTypeId = @SystemTypeId, Name = @Name, Description = @Description WHERE WorkTypeId = @WorkTypeId
GO
CREATE PROCEDURE spnet_WorkTypesDeleteCommand @Original_WorkTypeId INT, @Original_Description NVARCHAR(MAX), @Original_Name NVARCHAR(MAX), @Original_SystemTypeId INT
AS
DELETE FROM WorkTypes WHERE WorkTypeId = @Original_WorkTypeId
GO
CREATE PROCEDURE spnet_WorkTypesInsertCommand @SystemTypeId INT, @Name NVARCHAR(MAX), @Description NVARCHAR(MAX)
AS
INSERT INTO WorkTypes (SystemTypeId, Name, Description) VALUES (@SystemTypeId, @Name, @Description)
SELECT * FROM WorkTypes WHERE WorkTypeId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_WorkTypesSelectCommand
AS
SELECT * FROM WorkTypes
GO
CREATE PROCEDURE spnet_WorkTypesUpdateCommand @SystemTypeId INT, @Name NVARCHAR(MAX), @Description NVARCHAR(MAX), @Original_WorkTypeId INT, @Original_Description NVARCHAR(MAX), @Original_Name NVARCHAR(MAX), @Original_SystemTypeId INT, @WorkTypeId INT
AS
UPDATE WorkTypes SET SystemTypeId = @SystemTypeId, Name = @Name, Description = @Description WHERE WorkTypeId = @Original_WorkTypeId
GO
CREATE PROCEDURE spgen_SystemTypesDelete @SystemTypeId INT
AS
DELETE FROM SystemTypes WHERE SystemTypeId = @SystemTypeId
GO
CREATE PROCEDURE spgen_SystemTypesInsert @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL, @SystemValue INT
AS
INSERT INTO SystemTypes (Name, Description, SystemValue) VALUES (@Name, @Description, @SystemValue)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_SystemTypesSelect @SystemTypeId INT
AS
SELECT * FROM SystemTypes WHERE SystemTypeId = @SystemTypeId
GO
CREATE PROCEDURE spgen_SystemTypesSelectAll
AS
SELECT * FROM SystemTypes
GO
CREATE PROCEDURE spgen_SystemTypesUpdate @SystemTypeId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL, @SystemValue INT
AS
UPDATE SystemTypes SET Name = @Name, Description = @Description, SystemValue = @SystemValue WHERE SystemTypeId = @SystemTypeId
GO
CREATE PROCEDURE spgen_SynchronizationsDelete @SynchronizationId INT
AS
DELETE FROM Synchronizations WHERE SynchronizationId = @SynchronizationId
GO
CREATE PROCEDURE spgen_SynchronizationsInsert @OrderId INT, @OrderDetailId INT, @Cockie INT, @Status INT, @Action INT, @Created DATETIME, @Updated DATETIME, @PCName NVARCHAR(MAX) = NULL, @DeviceName NVARCHAR(MAX) = NULL, @Result INT, @SessionId INT
AS
INSERT INTO Synchronizations (OrderId, OrderDetailId, Cockie, Status, Action, Created, Updated, PCName, DeviceName, Result, SessionId) VALUES (@OrderId, @OrderDetailId, @Cockie, @Status, @Action, @Created, @Updated, @PCName, @DeviceName, @Result, @SessionId)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_SynchronizationsSelect @SynchronizationId INT
AS
SELECT * FROM Synchronizations WHERE SynchronizationId = @SynchronizationId
GO
CREATE PROCEDURE spgen_SynchronizationsSelectAll
AS
SELECT * FROM Synchronizations
GO
CREATE PROCEDURE spgen_SynchronizationsUpdate @SynchronizationId INT, @OrderId INT, @OrderDetailId INT, @Cockie INT, @Status INT, @Action INT, @Created DATETIME, @Updated DATETIME, @PCName NVARCHAR(MAX) = NULL, @DeviceName NVARCHAR(MAX) = NULL, @Result INT, @SessionId INT
AS
UPDATE Synchronizations SET OrderId = @OrderId, OrderDetailId = @OrderDetailId, Cockie = @Cockie, Status = @Status, Action = @Action, Created = @Created, Updated = @Updated, PCName = @PCName, DeviceName = @DeviceName, Result = @Result, SessionId = @SessionId WHERE SynchronizationId = @SynchronizationId
GO
CREATE PROCEDURE spman_SynchronizationDeviceAndOrderAndOrderDetailId @PCName NVARCHAR(MAX) = NULL, @DeviceName NVARCHAR(MAX) = NULL, @OrderId INT, @OrderDetailId INT
AS
SELECT * FROM Synchronizations WHERE PCName = @PCName AND DeviceName = @DeviceName AND OrderId = @OrderId AND OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spman_SynchronizationPCAndOrderAndOrderDetailId @PCName NVARCHAR(MAX) = NULL, @OrderId INT, @OrderDetailId INT
AS
SELECT * FROM Synchronizations WHERE PCName = @PCName AND OrderId = @OrderId AND OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spman_SynchronizationsSelectByCockie @cockie INT
AS
SELECT * FROM Synchronizations WHERE Cockie = @cockie
GO
CREATE PROCEDURE spman_SynchronizationsSelectByOrderId @OrderId INT
AS
SELECT * FROM Synchronizations WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spman_SynchronizationsSelectBySessionId @SessionId INT
AS
SELECT * FROM Synchronizations WHERE SessionId = @SessionId
GO
CREATE PROCEDURE spnet_SynchronizationsDeleteCommand @Original_SynchronizationId INT, @Original_Action INT, @Original_Cockie INT, @Original_Created DATETIME, @Original_DeviceName NVARCHAR(MAX), @Original_OrderDetailId INT, @Original_OrderId INT, @Original_PCName NVARCHAR(MAX), @Original_Result INT, @Original_SessionId INT, @Original_Status INT, @Original_Updated DATETIME
AS
DELETE FROM Synchronizations WHERE SynchronizationId = @Original_SynchronizationId
GO
CREATE PROCEDURE spnet_SynchronizationsInsertCommand @OrderId INT, @OrderDetailId INT, @Cockie INT, @Status INT, @Action INT, @Created DATETIME, @Updated DATETIME, @PCName NVARCHAR(MAX), @DeviceName NVARCHAR(MAX), @Result INT, @SessionId INT
AS
INSERT INTO Synchronizations (OrderId, OrderDetailId, Cockie, Status, Action, Created, Updated, PCName, DeviceName, Result, SessionId) VALUES (@OrderId, @OrderDetailId, @Cockie, @Status, @Action, @Created, @Updated, @PCName, @DeviceName, @Result, @SessionId)
SELECT * FROM Synchronizations WHERE SynchronizationId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_SynchronizationsSelectCommand
AS
SELECT * FROM Synchronizations
GO
CREATE PROCEDURE spnet_SynchronizationsUpdateCommand @OrderId INT, @OrderDetailId INT, @Cockie INT, @Status INT, @Action INT, @Created DATETIME, @Updated DATETIME, @PCName NVARCHAR(MAX), @DeviceName NVARCHAR(MAX), @Result INT, @SessionId INT, @Original_SynchronizationId INT, @Original_Action INT, @Original_Cockie INT, @Original_Created DATETIME, @Original_DeviceName NVARCHAR(MAX), @Original_OrderDetailId INT, @Original_OrderId INT, @Original_PCName NVARCHAR(MAX), @Original_Result INT, @Original_SessionId INT, @Original_Status INT, @Original_Updated DATETIME, @SynchronizationId INT
AS
UPDATE Synchronizations SET OrderId = @OrderId, OrderDetailId = @OrderDetailId, Cockie = @Cockie, Status = @Status, Action = @Action, Created = @Created, Updated = @Updated, PCName = @PCName, DeviceName = @DeviceName, Result = @Result, SessionId = @SessionId WHERE SynchronizationId = @Original_SynchronizationId
GO
CREATE PROCEDURE spnet_UpdatesDeleteCommand @Original_UpdateId INT, @Original_Build INT, @Original_DateOfUpdate DATETIME, @Original_Major INT, @Original_Minor INT, @Original_ModuleName NVARCHAR(50), @Original_Release INT
AS
DELETE FROM Updates WHERE UpdateId = @Original_UpdateId
GO
CREATE PROCEDURE spnet_UpdatesInsertCommand @ModuleName NVARCHAR(50), @Major INT, @Minor INT, @Release INT, @Build INT, @DateOfUpdate DATETIME
AS
INSERT INTO Updates (ModuleName, Major, Minor, Release, Build, DateOfUpdate) VALUES (@ModuleName, @Major, @Minor, @Release, @Build, @DateOfUpdate)
SELECT * FROM Updates WHERE UpdateId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_UpdatesSelectCommand
AS
SELECT * FROM Updates
GO
CREATE PROCEDURE spnet_UpdatesUpdateCommand @ModuleName NVARCHAR(50), @Major INT, @Minor INT, @Release INT, @Build INT, @DateOfUpdate DATETIME, @Original_UpdateId INT, @Original_Build INT, @Original_DateOfUpdate DATETIME, @Original_Major INT, @Original_Minor INT, @Original_ModuleName NVARCHAR(50), @Original_Release INT, @UpdateId INT
AS
UPDATE Updates SET ModuleName = @ModuleName, Major = @Major, Minor = @Minor, Release = @Release, Build = @Build, DateOfUpdate = @DateOfUpdate WHERE UpdateId = @Original_UpdateId
GO
CREATE PROCEDURE spgen_OrderDetailImagesDelete @OrderDetailImageId INT
AS
DELETE FROM OrderDetailImages WHERE OrderDetailImageId = @OrderDetailImageId
GO
CREATE PROCEDURE spgen_OrderDetailImagesDeleteAllByOrderDetailId @OrderDetailId INT
AS
DELETE FROM OrderDetailImages WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_OrderDetailImagesInsert @OrderDetailId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL, @Picture VARBINARY(MAX) = NULL, @PosX INT, @PosY INT
AS
INSERT INTO OrderDetailImages (OrderDetailId, Name, Description, Picture, PosX, PosY) VALUES (@OrderDetailId, @Name, @Description, @Picture, @PosX, @PosY)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_OrderDetailImagesSelect @OrderDetailImageId INT
AS
SELECT * FROM OrderDetailImages WHERE OrderDetailImageId = @OrderDetailImageId
GO
CREATE PROCEDURE spgen_OrderDetailImagesSelectAll
AS
SELECT * FROM OrderDetailImages
GO
CREATE PROCEDURE spgen_OrderDetailImagesSelectByOrderDetailId @OrderDetailId INT
AS
SELECT * FROM OrderDetailImages WHERE OrderDetailId = @OrderDetailId
GO
CREATE PROCEDURE spgen_OrderDetailImagesUpdate @OrderDetailImageId INT, @OrderDetailId INT, @Name NVARCHAR(MAX) = NULL, @Description NVARCHAR(MAX) = NULL, @Picture VARBINARY(MAX) = NULL, @PosX INT, @PosY INT
AS
UPDATE OrderDetailImages SET OrderDetailId = @OrderDetailId, Name = @Name, Description = @Description, Picture = @Picture, PosX = @PosX, PosY = @PosY WHERE OrderDetailImageId = @OrderDetailImageId
GO
CREATE PROCEDURE spgen_AdasTypesSelect @adasTypeId INT
AS
SELECT * FROM AdasTypes WHERE AdasTypeId = @adasTypeId
GO
CREATE PROCEDURE spnet_AdasTypesByAdasTypesIdSelectCommand @AdasTypeId INT
AS
SELECT * FROM AdasTypes WHERE AdasTypeId = @AdasTypeId
GO
CREATE PROCEDURE spnet_AdasTypesSelectCommand
AS
SELECT * FROM AdasTypes
GO
CREATE PROCEDURE spgen_AdasMeasurementTypesSelect @adasMeasurementTypeId INT
AS
SELECT * FROM AdasMeasurementTypes WHERE AdasMeasurementTypeId = @adasMeasurementTypeId
GO
CREATE PROCEDURE spgen_AdasMeasurementTypesSelectAll
AS
SELECT * FROM AdasMeasurementTypes
GO
CREATE PROCEDURE spgen_AdasMeasurementsDelete @AdasMeasurementId INT
AS
DELETE FROM AdasMeasurements WHERE AdasMeasurementId = @AdasMeasurementId
GO
CREATE PROCEDURE spgen_AdasMeasurementsInsert @OrderId INT
AS
INSERT INTO AdasMeasurements (OrderId) VALUES (@OrderId)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_AdasMeasurementsSelectByOrderId @OrderId INT
AS
SELECT * FROM AdasMeasurements WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spnet_AdasMeasurementByOrderIdSelectCommand @OrderId INT
AS
SELECT * FROM AdasMeasurements WHERE OrderId = @OrderId
GO
CREATE PROCEDURE spnet_AdasMeasurementsDeleteCommand @Original_AdasMeasurementId INT, @Original_OrderId INT
AS
DELETE FROM AdasMeasurements WHERE AdasMeasurementId = @Original_AdasMeasurementId
GO
CREATE PROCEDURE spnet_AdasMeasurementsInsertCommand @OrderId INT
AS
INSERT INTO AdasMeasurements (OrderId) VALUES (@OrderId)
SELECT * FROM AdasMeasurements WHERE AdasMeasurementId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_AdasMeasurementsSelectCommand
AS
SELECT * FROM AdasMeasurements
GO
CREATE PROCEDURE spnet_AdasMeasurementsUpdateCommand @OrderId INT, @Original_AdasMeasurementId INT, @Original_OrderId INT, @AdasMeasurementId INT
AS
UPDATE AdasMeasurements SET OrderId = @OrderId WHERE AdasMeasurementId = @Original_AdasMeasurementId
GO
CREATE PROCEDURE spgen_AdasMeasurementValuesDelete @AdasMeasurementValueId INT
AS
DELETE FROM AdasMeasurementValues WHERE AdasMeasurementValueId = @AdasMeasurementValueId
GO
CREATE PROCEDURE spgen_AdasMeasurementValuesInsert @AdasMeasurementId INT, @AdasMeasurementTypeId INT, @Value FLOAT
AS
INSERT INTO AdasMeasurementValues (AdasMeasurementId, AdasMeasurementTypeId, Value) VALUES (@AdasMeasurementId, @AdasMeasurementTypeId, @Value)
SELECT CAST(SCOPE_IDENTITY() AS INT)
GO
CREATE PROCEDURE spgen_AdasMeasurementValuesSelectByAdasMeasurementId @AdasMeasurementId INT
AS
SELECT * FROM AdasMeasurementValues WHERE AdasMeasurementId = @AdasMeasurementId
GO
CREATE PROCEDURE spgen_AdasMeasurementValuesUpdate @AdasMeasurementValueId INT, @AdasMeasurementTypeId INT, @Value FLOAT
AS
UPDATE AdasMeasurementValues SET AdasMeasurementTypeId = @AdasMeasurementTypeId, Value = @Value WHERE AdasMeasurementValueId = @AdasMeasurementValueId
GO
CREATE PROCEDURE spnet_AdasMeasurementValuesByAdasMeasurementIdSelectCommand @AdasMeasurementId INT
AS
SELECT * FROM AdasMeasurementValues WHERE AdasMeasurementId = @AdasMeasurementId
GO
CREATE PROCEDURE spnet_AdasMeasurementValuesDeleteCommand @Original_AdasMeasurementValueId INT, @Original_AdasMeasurementId INT, @Original_AdasMeasurementTypeId INT, @Original_Value FLOAT
AS
DELETE FROM AdasMeasurementValues WHERE AdasMeasurementValueId = @Original_AdasMeasurementValueId
GO
CREATE PROCEDURE spnet_AdasMeasurementValuesInsertCommand @AdasMeasurementId INT, @AdasMeasurementTypeId INT, @Value FLOAT
AS
INSERT INTO AdasMeasurementValues (AdasMeasurementId, AdasMeasurementTypeId, Value) VALUES (@AdasMeasurementId, @AdasMeasurementTypeId, @Value)
SELECT * FROM AdasMeasurementValues WHERE AdasMeasurementValueId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE spnet_AdasMeasurementValuesSelectCommand
AS
SELECT * FROM AdasMeasurementValues
GO
CREATE PROCEDURE spnet_AdasMeasurementValuesUpdateCommand @AdasMeasurementId INT, @AdasMeasurementTypeId INT, @Value FLOAT, @Original_AdasMeasurementValueId INT, @Original_AdasMeasurementId INT, @Original_AdasMeasurementTypeId INT, @Original_Value FLOAT, @AdasMeasurementValueId INT
AS
UPDATE AdasMeasurementValues SET AdasMeasurementId = @AdasMeasurementId, AdasMeasurementTypeId = @AdasMeasurementTypeId, Value = @Value WHERE AdasMeasurementValueId = @Original_AdasMeasurementValueId
GO
CREATE PROCEDURE spman_CopyVehicleCriteria @VehicleCriteriaId INT
AS
-- Copies the template with its frame, axle and wheel criteria, each copy pointing at the copy of its parent.
SET XACT_ABORT ON
DECLARE @NewId INT
DECLARE @Frames TABLE (OldId INT, NewId INT)
DECLARE @Axles TABLE (OldId INT, NewId INT)
IF NOT EXISTS (SELECT 1 FROM VehiclesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId)
BEGIN
    SELECT -1
    RETURN
END
BEGIN TRANSACTION
INSERT INTO VehiclesCriteria (Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength) SELECT Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength FROM VehiclesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId
SET @NewId = SCOPE_IDENTITY()
MERGE FramesCriteria USING (SELECT * FROM FramesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId) s ON 1 = 0
WHEN NOT MATCHED THEN INSERT (VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name, Comment) VALUES (@NewId, s.FrameNumber, s.MaxParallelism, s.MinParallelism, s.Name, s.Comment)
OUTPUT s.FrameCriteriaId, inserted.FrameCriteriaId INTO @Frames;
MERGE AxlesCriteria USING (SELECT a.*, f.NewId FROM AxlesCriteria a JOIN @Frames f ON a.FrameCriteriaId = f.OldId) s ON 1 = 0
WHEN NOT MATCHED THEN INSERT (FrameCriteriaId, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint) VALUES (s.NewId, s.Name, s.Manufacturer, s.Model, s.Comment, s.AxleType, s.AxleNumber, s.DoMeasure, s.FrontDistance, s.MaxTotalToe, s.MinTotalToe, s.MaxToot20Left, s.MinToot20Left, s.MaxToot20Right, s.MinToot20Right, s.MaxTootMaxLeft, s.MinTootMaxLeft, s.MaxTootMaxRight, s.MinTootMaxRight, s.MaxOutOfSquare, s.MinOutOfSquare, s.MaxRatio, s.MinRatio, s.MaxTwinSteerParallelism, s.MinTwinSteerParallelism, s.MaxTwinsteerPlay, s.MinTwinsteerPlay, s.MaxAxlePlay, s.MinAxlePlay, s.Driven, s.MaxToeCentrePoint, s.MinToeCentrePoint)
OUTPUT s.AxleCriteriaId, inserted.AxleCriteriaId INTO @Axles;
INSERT INTO WheelsCriteria (Name, Comment, AxleCriteriaId, RightWheel, MaxToe, MinToe, MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, MaxCamber, MinCamber, MaxKPI, MinKPI, MaxCaster, MinCaster, MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight) SELECT w.Name, w.Comment, a.NewId, w.RightWheel, w.MaxToe, w.MinToe, w.MaxMaxTurnRight, w.MaxMaxTurnLeft, w.MinMaxTurnRight, w.MinMaxTurnLeft, w.MaxCamber, w.MinCamber, w.MaxKPI, w.MinKPI, w.MaxCaster, w.MinCaster, w.MaxTOOTLeft, w.MaxTOOTRight, w.MinTOOTLeft, w.MinTOOTRight FROM WheelsCriteria w JOIN @Axles a ON w.AxleCriteriaId = a.OldId
COMMIT TRANSACTION
SELECT @NewId
GO
