-- Tables of the UCS common database (UCSCommonDB_DBName of BRGCommonDB.ini, CommonDBName of UCSCentralENV.ini).
-- Plain T-SQL (run in the database itself). Texts are varchar (other characters are stored Base64Extension-encoded),
-- times are 17-character UTC strings (yyyyMMddHHmmssfff), flags are bit (written 1/0); ...000 is the key,
-- ...901/902/903 creation time, update time, update count.
-- Z01T (Owner)
CREATE TABLE [dbo].[Z01T] (
    Z01000 varchar(100) NOT NULL PRIMARY KEY,
    Z01001 varchar(max) NOT NULL,
    Z01002 bit NOT NULL,
    Z01101 varchar(max) NOT NULL,
    Z01201 varchar(max) NULL,
    Z01301 bit NULL,
    Z01801 char(17) NOT NULL,
    Z01802 char(17) NOT NULL,
    Z01901 char(17) NOT NULL,
    Z01902 char(17) NOT NULL,
    Z01903 int NOT NULL
)
-- Z21T (Another)
CREATE TABLE [dbo].[Z21T] (
    Z21000 varchar(100) NOT NULL PRIMARY KEY,
    Z21001 varchar(max) NOT NULL,
    Z21101 varchar(max) NOT NULL,
    Z21102 int NOT NULL,
    Z21901 char(17) NOT NULL,
    Z21902 char(17) NOT NULL,
    Z21903 int NOT NULL
)
-- Z22T (AnotherJunction)
CREATE TABLE [dbo].[Z22T] (
    Z22000 varchar(100) NOT NULL PRIMARY KEY,
    Z22001 varchar(max) NOT NULL,
    Z22002 varchar(max) NOT NULL,
    Z22101 int NOT NULL,
    Z22901 char(17) NOT NULL,
    Z22902 char(17) NOT NULL,
    Z22903 int NOT NULL
)
-- Z31T (SharedDB)
CREATE TABLE [dbo].[Z31T] (
    Z31000 varchar(100) NOT NULL PRIMARY KEY,
    Z31001 varchar(max) NOT NULL,
    Z31101 varchar(max) NOT NULL,
    Z31102 int NOT NULL,
    Z31201 varchar(max) NOT NULL,
    Z31202 varchar(max) NOT NULL,
    Z31203 varchar(max) NOT NULL,
    Z31301 bit NOT NULL,
    Z31401 varchar(max) NULL,
    Z31901 char(17) NOT NULL,
    Z31902 char(17) NOT NULL,
    Z31903 int NOT NULL
)
-- Z41T (MORelay)
CREATE TABLE [dbo].[Z41T] (
    Z41000 varchar(100) NOT NULL PRIMARY KEY,
    Z41101 varchar(max) NOT NULL,
    Z41201 varchar(max) NOT NULL,
    Z41901 char(17) NOT NULL,
    Z41902 char(17) NOT NULL,
    Z41903 int NOT NULL
)
