-- Removes the homebase database from the server.
USE master
GO
IF DB_ID('homebase') IS NOT NULL
BEGIN
    ALTER DATABASE homebase SET SINGLE_USER WITH ROLLBACK IMMEDIATE
    DROP DATABASE homebase
END
GO
