-- HomeBase SQLite schema: the tables of DatasetOrderSubject with their columns, and the rows the program expects.
CREATE TABLE Orders (
    OrderId INTEGER PRIMARY KEY,
    CustomerId INT,
    OrderStr TEXT,
    OrderDate DATETIME,
    ChangeDate DATETIME,
    OrderState INT,
    VehicleId INT,
    Comments TEXT,
    EmployeeId INT,
    Milage INT,
    Milage2 INT,
    VehicleId2 INT
);
CREATE TABLE OrderDetails (
    OrderDetailId INTEGER PRIMARY KEY,
    OrderId INT,
    Price MONEY,
    WorkType INT,
    Status INT,
    VehicleCriteriaId INT,
    EmployeeId INT,
    StartDate DATETIME,
    EndDate DATETIME,
    Comment TEXT,
    Title TEXT,
    PriorityId INT
);
CREATE TABLE Customers (
    CustomerId INTEGER PRIMARY KEY,
    CompanyName TEXT,
    FirstName TEXT,
    LastName TEXT,
    ContactTitle TEXT,
    Address TEXT,
    City TEXT,
    Region TEXT,
    PostalCode TEXT,
    Country TEXT,
    Phone TEXT,
    Fax TEXT,
    Email TEXT,
    PasswordHash TEXT,
    Salt TEXT
);
CREATE TABLE Employees (
    EmployeeId INTEGER PRIMARY KEY,
    LastName TEXT,
    FirstName TEXT,
    EmployeeNumber INT,
    Password TEXT,
    Salt TEXT,
    IsAdmin BIT
);
CREATE TABLE Vehicles (
    VehicleId INTEGER PRIMARY KEY,
    VehicleType INT,
    RegNumber TEXT,
    OwnerId INT,
    ChassiNumber TEXT,
    RightHandDrive BIT,
    Manufacturer TEXT,
    Model TEXT,
    ModelYear DATETIME,
    VehicleCriteriaId INT,
    VIN TEXT
);
CREATE TABLE VehiclesCriteria (
    VehicleCriteriaId INTEGER PRIMARY KEY,
    Status INT,
    VehicleType INT,
    RightHandDrive BIT,
    Manufacturer TEXT,
    Model TEXT,
    Name TEXT,
    Comment TEXT,
    Length FLOAT,
    UseCriteria BIT,
    LoadType INT,
    RoadType INT,
    CountriesIsoCode3 TEXT,
    FrameType INT,
    CabTowerLength FLOAT,
    ThroatLength FLOAT
);
CREATE TABLE FramesCriteria (
    FrameCriteriaId INTEGER PRIMARY KEY,
    VehicleCriteriaId INT,
    FrameNumber INT,
    MaxParallelism FLOAT,
    MinParallelism FLOAT,
    Name TEXT,
    Comment TEXT
);
CREATE TABLE AxlesCriteria (
    AxleCriteriaId INTEGER PRIMARY KEY,
    FrameCriteriaId INT,
    Name TEXT,
    Manufacturer TEXT,
    Model TEXT,
    Comment TEXT,
    AxleType INT,
    AxleNumber INT,
    DoMeasure BIT,
    FrontDistance FLOAT,
    MaxTotalToe FLOAT,
    MinTotalToe FLOAT,
    MaxToot20Left FLOAT,
    MinToot20Left FLOAT,
    MaxToot20Right FLOAT,
    MinToot20Right FLOAT,
    MaxTootMaxLeft FLOAT,
    MinTootMaxLeft FLOAT,
    MaxTootMaxRight FLOAT,
    MinTootMaxRight FLOAT,
    MaxOutOfSquare FLOAT,
    MinOutOfSquare FLOAT,
    MaxRatio FLOAT,
    MinRatio FLOAT,
    MaxTwinSteerParallelism FLOAT,
    MinTwinSteerParallelism FLOAT,
    MaxTwinsteerPlay FLOAT,
    MinTwinsteerPlay FLOAT,
    MaxAxlePlay FLOAT,
    MinAxlePlay FLOAT,
    Driven BIT,
    MaxToeCentrePoint FLOAT,
    MinToeCentrePoint FLOAT
);
CREATE TABLE WheelsCriteria (
    WheelCriteriaId INTEGER PRIMARY KEY,
    Name TEXT,
    Comment TEXT,
    AxleCriteriaId INT,
    RightWheel BIT,
    MaxToe FLOAT,
    MinToe FLOAT,
    MaxMaxTurnRight FLOAT,
    MaxMaxTurnLeft FLOAT,
    MinMaxTurnRight FLOAT,
    MinMaxTurnLeft FLOAT,
    MaxCamber FLOAT,
    MinCamber FLOAT,
    MaxKPI FLOAT,
    MinKPI FLOAT,
    MaxCaster FLOAT,
    MinCaster FLOAT,
    MaxTOOTLeft FLOAT,
    MaxTOOTRight FLOAT,
    MinTOOTLeft FLOAT,
    MinTOOTRight FLOAT
);
CREATE TABLE Frames (
    FrameId INTEGER PRIMARY KEY,
    OrderDetailId INT,
    Adjustment INT,
    FrameNumber INT,
    FrameType INT,
    ScaleDist FLOAT,
    HorsiontalRef INT,
    VerticalRef INT,
    Parallelism FLOAT,
    TwistLeft INT,
    TwistRight INT,
    DrvPosFrLeft INT,
    DrvPosFrRight INT,
    DrvPosBkLeft INT,
    DrvPosBkRight INT,
    Calibrated BIT,
    HightCheck BIT
);
CREATE TABLE Axles (
    AxleId INTEGER PRIMARY KEY,
    FrameId INT,
    AxleNumber INT,
    AxleType INT,
    TotalToe FLOAT,
    Toot20Left FLOAT,
    Toot20Right FLOAT,
    TootMaxLeft FLOAT,
    TootMaxRight FLOAT,
    OutOfSquare FLOAT,
    ParallelGroup INT,
    Ratio FLOAT,
    TwinSteer FLOAT,
    TwinsteerPlay FLOAT,
    AxlePlay FLOAT,
    Driven BIT,
    SteeringWheel FLOAT,
    Parallelism FLOAT
);
CREATE TABLE Wheels (
    WheelId INTEGER PRIMARY KEY,
    AxleId INT,
    RightWheel BIT,
    Toe FLOAT,
    Toe0Turn FLOAT,
    Toe20LeftTurn FLOAT,
    Toe20RightTurn FLOAT,
    ToeCentrePoint FLOAT,
    ToeMaxTurn FLOAT,
    Camber FLOAT,
    Camber0Turn FLOAT,
    Camber20LeftTurn FLOAT,
    Camber20RightTurn FLOAT,
    CamberMaxTurn FLOAT,
    KPI FLOAT,
    Caster FLOAT,
    FrontDistance FLOAT,
    BackDistance FLOAT,
    Toe_RTZ FLOAT,
    Toe_LTZ FLOAT,
    Weight FLOAT,
    LinkDistance FLOAT,
    LinkType INT,
    FrontScale INT,
    RearScale INT,
    TOOTLeft FLOAT,
    TOOTRight FLOAT,
    MaxTurnRight FLOAT,
    MaxTurnLeft FLOAT,
    RimDiameter FLOAT,
    ToeRunout FLOAT,
    CamberRunout FLOAT
);
CREATE TABLE Tires (
    TireId INTEGER PRIMARY KEY,
    WheelId INT,
    TireNumber INT,
    Size FLOAT,
    LifeTime FLOAT,
    Pressure FLOAT,
    BalanceInOvality FLOAT,
    RimDeviation FLOAT,
    Manufacture TEXT,
    Model TEXT,
    PatternInner FLOAT,
    PatternCenter FLOAT,
    PatternOuter FLOAT,
    Height FLOAT,
    Width FLOAT,
    AspectRatio FLOAT,
    RadialConstructionType INT,
    PatternImage BLOB,
    PatternInnerCenter FLOAT,
    TireType SMALLINT,
    DiagnosticIssue INT,
    PatternInnerMost FLOAT,
    PatternOuterMost FLOAT
);
CREATE TABLE FramePoints (
    FramePointId INTEGER PRIMARY KEY,
    FrameId INT,
    Angle FLOAT,
    PointGroup INT,
    PointNumber INT,
    Distance FLOAT,
    ScaleValue FLOAT
);
CREATE TABLE FrameMembers (
    FrameMemberId INTEGER PRIMARY KEY,
    VehicleCriteriaId INT,
    Distance FLOAT
);
CREATE TABLE Countries (
    CountriesId INTEGER PRIMARY KEY,
    CountriesName TEXT,
    CountriesIsoCode2 TEXT,
    CountriesIsoCode3 TEXT,
    AddressFormatId INT
);
CREATE TABLE Regions (
    RegionId INTEGER PRIMARY KEY,
    CountriesId INT,
    Name TEXT,
    Description TEXT
);
CREATE TABLE Prioritys (
    PriorityId INTEGER PRIMARY KEY,
    Name TEXT,
    Description TEXT
);
CREATE TABLE Manufacturers (
    ManufacturerId INTEGER PRIMARY KEY,
    ManufacturerName TEXT
);
CREATE TABLE Models (
    ModelsId INTEGER PRIMARY KEY,
    ManufacturerId INT,
    ModelsName TEXT
);
CREATE TABLE WorkTypes (
    WorkTypeId INTEGER PRIMARY KEY,
    SystemTypeId INT,
    Name TEXT,
    Description TEXT
);
CREATE TABLE SystemTypes (
    SystemTypeId INTEGER PRIMARY KEY,
    Name TEXT,
    Description TEXT,
    SystemValue INT
);
CREATE TABLE Synchronizations (
    SynchronizationId INTEGER PRIMARY KEY,
    OrderId INT,
    OrderDetailId INT,
    Cockie INT,
    Status INT,
    Action INT,
    Created DATETIME,
    Updated DATETIME,
    PCName TEXT,
    DeviceName TEXT,
    Result INT,
    SessionId INT
);
CREATE TABLE Updates (
    UpdateId INTEGER PRIMARY KEY,
    ModuleName TEXT,
    Major INT,
    Minor INT,
    Release INT,
    Build INT,
    DateOfUpdate DATETIME
);
CREATE TABLE OrderDetailImages (
    OrderDetailImageId INTEGER PRIMARY KEY,
    OrderDetailId INT,
    Name TEXT,
    Description TEXT,
    Picture BLOB,
    PosX INT,
    PosY INT
);
CREATE TABLE ExternalFactors (
    ExternalFactorsId INTEGER PRIMARY KEY,
    OrderDetailId INT,
    DriftBetweenScales FLOAT,
    VehiclePositionBetweenScales FLOAT
);
CREATE TABLE AdasTypes (
    AdasTypeId INTEGER PRIMARY KEY,
    Description TEXT
);
CREATE TABLE AdasMeasurementTypes (
    AdasMeasurementTypeId INTEGER PRIMARY KEY,
    AdasTypeId INT,
    Description TEXT
);
CREATE TABLE AdasMeasurements (
    AdasMeasurementId INTEGER PRIMARY KEY,
    OrderId INT
);
CREATE TABLE AdasMeasurementValues (
    AdasMeasurementValueId INTEGER PRIMARY KEY,
    AdasMeasurementId INT,
    AdasMeasurementTypeId INT,
    Value FLOAT
);

INSERT INTO Updates (ModuleName, Major, Minor, Release, Build, DateOfUpdate) VALUES ('HOMEBASEDB', 7, 6, 0, 0, '2020-01-01 00:00:00');

INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (0, 'UnknownSystem', '', 0);
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (1, 'TruckAlignerSystem', '', 1);
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (2, 'LaserAMSystem', '', 2);
INSERT INTO SystemTypes (SystemTypeId, Name, Description, SystemValue) VALUES (3, 'SpeedAlignerSystem', '', 3);

INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (0, 0, 'RepairWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (1, 0, 'ModificationWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (2, 1, 'TruckAlignerWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (3, 3, 'SpeedAlignerWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (4, 2, 'LaserAMWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (5, 0, 'FrameWork', '');
INSERT INTO WorkTypes (WorkTypeId, SystemTypeId, Name, Description) VALUES (6, 0, 'TireWork', '');

INSERT INTO Prioritys (PriorityId, Name, Description) VALUES (1, 'Normal', '');

INSERT INTO AdasTypes (AdasTypeId, Description) VALUES (0, 'MANSideRadar');
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (1, 0, 'HorizontalBefore');
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (2, 0, 'HorizontalAfter');
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (3, 0, 'VerticalBefore');
INSERT INTO AdasMeasurementTypes (AdasMeasurementTypeId, AdasTypeId, Description) VALUES (4, 0, 'VerticalAfter');

-- Id 1 of customers, employees, vehicles and vehicle criteria is the "?" entry that stands for none.
INSERT INTO Customers (CustomerId, CompanyName, FirstName, LastName, ContactTitle, Address, City, Region, PostalCode, Country, Phone, Fax, Email, PasswordHash, Salt) VALUES (1, '?', '?', '?', '', '', '', '', '', '', '', '', '', '', '');
INSERT INTO Employees (EmployeeId, LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin) VALUES (1, '?', '?', 0, '', '', 0);
INSERT INTO VehiclesCriteria (VehicleCriteriaId, Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength) VALUES (1, 0, 1, 0, '?', '?', '?', '', 0, 0, 0, 0, '', 0, 0, 0);
INSERT INTO Vehicles (VehicleId, VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN) VALUES (1, 1, '?', 1, '', 0, '?', '?', '1901-01-01 00:00:00', 1, '');
