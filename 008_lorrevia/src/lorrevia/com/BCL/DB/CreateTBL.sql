// Tables of the database {0}, created by the owner login {5} (run after CreateDB.sql and CreateUser.sql).
// Texts are varchar (other characters are stored Base64Extension-encoded), times are 17-character UTC strings
// (yyyyMMddHHmmssfff), flags are bit (written 1/0); ...000 is the key, ...901/902/903 creation time, update time, update count.
USE [{0}]
// U01T (UniversalOwner)
CREATE TABLE [dbo].[U01T] (
    U01000 varchar(100) NOT NULL PRIMARY KEY,
    U01001 varchar(max) NOT NULL,
    U01002 varchar(max) NOT NULL,
    U01201 int NOT NULL,
    U01202 varchar(max) NOT NULL,
    U01203 varchar(max) NOT NULL,
    U01301 char(17) NOT NULL,
    U01302 char(17) NOT NULL,
    U01800 varchar(max) NULL,
    U01801 bit NULL,
    U01901 char(17) NOT NULL,
    U01902 char(17) NOT NULL,
    U01903 int NOT NULL
)
// U02T (OwnerApp)
CREATE TABLE [dbo].[U02T] (
    U02000 varchar(100) NOT NULL PRIMARY KEY,
    U02001 varchar(max) NOT NULL,
    U02002 int NOT NULL,
    U02003 varchar(max) NOT NULL,
    U02004 varchar(max) NOT NULL,
    U02301 char(17) NOT NULL,
    U02302 char(17) NOT NULL,
    U02901 char(17) NOT NULL,
    U02902 char(17) NOT NULL,
    U02903 int NOT NULL
)
// U03T (Department)
CREATE TABLE [dbo].[U03T] (
    U03000 varchar(100) NOT NULL PRIMARY KEY,
    U03001 varchar(max) NOT NULL,
    U03101 varchar(max) NOT NULL,
    U03102 varchar(max) NOT NULL,
    U03103 varchar(max) NOT NULL,
    U03901 char(17) NOT NULL,
    U03902 char(17) NOT NULL,
    U03903 int NOT NULL
)
// U11T (MonthlyOwnerBilling)
CREATE TABLE [dbo].[U11T] (
    U11000 varchar(100) NOT NULL PRIMARY KEY,
    U11001 varchar(max) NOT NULL,
    U11002 varchar(max) NOT NULL,
    U11101 int NOT NULL,
    U11102 varchar(max) NOT NULL,
    U11151 varchar(max) NOT NULL,
    U11201 varchar(max) NOT NULL,
    U11202 int NOT NULL,
    U11301 int NOT NULL,
    U11901 char(17) NOT NULL,
    U11902 char(17) NOT NULL,
    U11903 int NOT NULL
)
// U12T (MonthlyBillingDetail)
CREATE TABLE [dbo].[U12T] (
    U12000 varchar(100) NOT NULL PRIMARY KEY,
    U12001 varchar(max) NOT NULL,
    U12010 varchar(max) NOT NULL,
    U12011 int NOT NULL,
    U12012 varchar(max) NULL,
    U12051 int NOT NULL,
    U12101 int NOT NULL,
    U12102 varchar(max) NOT NULL,
    U12104 varchar(max) NOT NULL,
    U12200 varchar(max) NULL,
    U12901 char(17) NOT NULL,
    U12902 char(17) NOT NULL,
    U12903 int NOT NULL
)
// U13T (MonthlyBillingNode)
CREATE TABLE [dbo].[U13T] (
    U13000 varchar(100) NOT NULL PRIMARY KEY,
    U13001 varchar(max) NOT NULL,
    U13011 int NOT NULL,
    U13101 int NOT NULL,
    U13200 varchar(max) NOT NULL,
    U13300 varchar(max) NULL,
    U13901 char(17) NOT NULL,
    U13902 char(17) NOT NULL,
    U13903 int NOT NULL
)
// U14T (MonthlyBillingOther)
CREATE TABLE [dbo].[U14T] (
    U14000 varchar(100) NOT NULL PRIMARY KEY,
    U14001 varchar(max) NOT NULL,
    U14100 int NOT NULL,
    U14200 varchar(max) NOT NULL,
    U14300 varchar(max) NULL,
    U14901 char(17) NOT NULL,
    U14902 char(17) NOT NULL,
    U14903 int NOT NULL
)
// U20T (User)
CREATE TABLE [dbo].[U20T] (
    U20000 varchar(100) NOT NULL PRIMARY KEY,
    U20001 int NOT NULL,
    U20010 bit NOT NULL,
    U20100 varchar(max) NOT NULL,
    U20200 varchar(max) NOT NULL,
    U20800 varchar(max) NOT NULL,
    U20901 char(17) NOT NULL,
    U20902 char(17) NOT NULL,
    U20903 int NOT NULL
)
// U21T (UserJunction)
CREATE TABLE [dbo].[U21T] (
    U21000 varchar(100) NOT NULL PRIMARY KEY,
    U21001 varchar(max) NOT NULL,
    U21002 varchar(max) NOT NULL,
    U21901 char(17) NOT NULL,
    U21902 char(17) NOT NULL,
    U21903 int NOT NULL
)
// U22T (HookUser)
CREATE TABLE [dbo].[U22T] (
    U22000 varchar(100) NOT NULL PRIMARY KEY,
    U22100 varchar(max) NOT NULL,
    U22110 varchar(max) NOT NULL,
    U22120 varchar(max) NOT NULL,
    U22130 varchar(max) NOT NULL,
    U22900 varchar(max) NOT NULL,
    U22901 char(17) NOT NULL,
    U22902 char(17) NOT NULL,
    U22903 int NOT NULL
)
