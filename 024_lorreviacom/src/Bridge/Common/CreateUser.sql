// Login {5} with password {6}, owner of the database {0} (run on master after CreateDB.sql).
CREATE LOGIN [{5}] WITH PASSWORD = N'{6}', DEFAULT_DATABASE = [{0}], CHECK_POLICY = OFF
USE [{0}]
CREATE USER [{5}] FOR LOGIN [{5}]
EXEC sp_addrolemember N'db_owner', N'{5}'
