-- The homebase database on SQL Server: the tables of DatasetOrderSubject and the procedure that
-- reports the schema version. An existing homebase database is replaced.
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
