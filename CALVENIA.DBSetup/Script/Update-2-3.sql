-- Records version 3.0 of the homebase schema; Install.sql creates the tables in their current form.
USE homebase
GO
INSERT INTO Updates (ModuleName, Major, Minor, Release, Build, DateOfUpdate) VALUES ('HOMEBASEDB', 3, 0, 0, 0, GETDATE())
GO
