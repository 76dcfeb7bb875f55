-- Records version 7.4 of the homebase schema; 001's schema creates the tables in their current form.
INSERT INTO Updates (ModuleName, Major, Minor, Release, Build, DateOfUpdate) VALUES ('HOMEBASEDB', 7, 4, 0, 0, datetime('now'));
