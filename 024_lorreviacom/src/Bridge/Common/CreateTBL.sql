// Tables of the database {0}, created by the owner login {5} (run after CreateDB.sql and CreateUser.sql).
// Texts are varchar (other characters are stored Base64Extension-encoded), times are 17-character UTC strings
// (yyyyMMddHHmmssfff), flags are bit (written 1/0); ...000 is the key, ...901/902/903 creation time, update time, update count.
USE [{0}]
// A01T (AzureCertificate)
CREATE TABLE [dbo].[A01T] (
    A01000 varchar(100) NOT NULL PRIMARY KEY,
    A01101 varbinary(max) NOT NULL,
    A01102 varbinary(max) NOT NULL,
    A01201 varchar(max) NOT NULL,
    A01301 varchar(max) NOT NULL,
    A01901 char(17) NOT NULL,
    A01902 char(17) NOT NULL,
    A01903 int NOT NULL
)
// B01T (AmazonCertificate)
CREATE TABLE [dbo].[B01T] (
    B01000 varchar(100) NOT NULL PRIMARY KEY,
    B01001 varchar(max) NOT NULL,
    B01002 varchar(max) NOT NULL,
    B01101 varchar(max) NOT NULL,
    B01801 varchar(max) NULL,
    B01901 char(17) NOT NULL,
    B01902 char(17) NOT NULL,
    B01903 int NOT NULL
)
// B02T (AzureApplication)
CREATE TABLE [dbo].[B02T] (
    B02000 varchar(100) NOT NULL PRIMARY KEY,
    B02001 varchar(max) NOT NULL,
    B02101 varchar(max) NOT NULL,
    B02801 varchar(max) NOT NULL,
    B02901 char(17) NOT NULL,
    B02902 char(17) NOT NULL,
    B02903 int NOT NULL
)
// D00T (StoreOwner)
CREATE TABLE [dbo].[D00T] (
    D00000 varchar(100) NOT NULL PRIMARY KEY,
    D00011 varchar(max) NOT NULL,
    D00012 varchar(max) NOT NULL,
    D00021 varchar(max) NOT NULL,
    D00022 varchar(max) NOT NULL,
    D00101 varchar(max) NOT NULL,
    D00901 char(17) NOT NULL,
    D00902 char(17) NOT NULL,
    D00903 int NOT NULL
)
// D01T (INIStore)
CREATE TABLE [dbo].[D01T] (
    D01000 varchar(100) NOT NULL PRIMARY KEY,
    D01001 varchar(max) NOT NULL,
    D01101 varchar(max) NOT NULL,
    D01201 varchar(max) NOT NULL,
    D01301 int NOT NULL,
    D01302 varchar(max) NOT NULL,
    D01901 char(17) NOT NULL,
    D01902 char(17) NOT NULL,
    D01903 int NOT NULL
)
// D02T (INIData)
CREATE TABLE [dbo].[D02T] (
    D02000 varchar(100) NOT NULL PRIMARY KEY,
    D02001 varchar(max) NOT NULL,
    D02101 varchar(max) NOT NULL,
    D02201 varchar(max) NULL,
    D02202 char(17) NOT NULL,
    D02301 varchar(max) NULL,
    D02901 char(17) NOT NULL,
    D02902 char(17) NOT NULL,
    D02903 int NOT NULL
)
// D11T (MemoStore)
CREATE TABLE [dbo].[D11T] (
    D11000 varchar(100) NOT NULL PRIMARY KEY,
    D11001 varchar(max) NOT NULL,
    D11101 int NOT NULL,
    D11201 char(17) NOT NULL,
    D11301 varchar(max) NOT NULL,
    D11901 char(17) NOT NULL,
    D11902 char(17) NOT NULL,
    D11903 int NOT NULL
)
// T01T (Calendar)
CREATE TABLE [dbo].[T01T] (
    T01000 varchar(100) NOT NULL PRIMARY KEY,
    T01001 varchar(max) NOT NULL,
    T01002 varchar(max) NOT NULL,
    T01100 varchar(max) NOT NULL,
    T01901 char(17) NOT NULL,
    T01902 char(17) NOT NULL,
    T01903 int NOT NULL
)
// T02T (Holiday)
CREATE TABLE [dbo].[T02T] (
    T02000 varchar(100) NOT NULL PRIMARY KEY,
    T02002 varchar(max) NOT NULL,
    T02003 varchar(max) NOT NULL,
    T02004 varchar(max) NOT NULL,
    T02901 char(17) NOT NULL,
    T02902 char(17) NOT NULL,
    T02903 int NOT NULL
)
