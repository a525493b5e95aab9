-- Tables of one owner's UCS database (the owner DB of Z01T). In a database shared by several owners each table
-- but D99T, V12T, V22T and V23T is named <OwnerCD>_<table> instead (TBLBaseOwner.SQLQualification).
-- Plain T-SQL (run in the database itself). Texts are varchar (other characters are stored Base64Extension-encoded),
-- times are 17-character UTC strings (yyyyMMddHHmmssfff), flags are bit (written 1/0); ...000 is the key,
-- ...901/902/903 creation time, update time, update count.
-- A01T (Node)
CREATE TABLE [dbo].[A01T] (
    A01000 varchar(100) NOT NULL PRIMARY KEY,
    A01001 varchar(max) NOT NULL,
    A01002 bit NOT NULL,
    A01101 varchar(max) NOT NULL,
    A01202 int NOT NULL,
    A01203 int NOT NULL,
    A01801 char(17) NOT NULL,
    A01802 char(17) NOT NULL,
    A01851 varchar(max) NULL,
    A01901 char(17) NOT NULL,
    A01902 char(17) NOT NULL,
    A01903 int NOT NULL
)
-- A03T (Endpoint)
CREATE TABLE [dbo].[A03T] (
    A03000 varchar(100) NOT NULL PRIMARY KEY,
    A03001 varchar(max) NOT NULL,
    A03002 bit NOT NULL,
    A03101 int NOT NULL,
    A03110 int NOT NULL,
    A03201 varchar(max) NOT NULL,
    A03901 char(17) NOT NULL,
    A03902 char(17) NOT NULL,
    A03903 int NOT NULL
)
-- A11T (ErrorCondition)
CREATE TABLE [dbo].[A11T] (
    A11000 varchar(100) NOT NULL PRIMARY KEY,
    A11001 varchar(max) NOT NULL,
    A11002 bit NOT NULL,
    A11101 int NOT NULL,
    A11201 varchar(max) NOT NULL,
    A11301 bit NOT NULL,
    A11802 char(17) NOT NULL,
    A11803 char(17) NULL,
    A11851 varchar(max) NULL,
    A11901 char(17) NOT NULL,
    A11902 char(17) NOT NULL,
    A11903 int NOT NULL
)
-- A21T (ErrorExcept)
CREATE TABLE [dbo].[A21T] (
    A21000 varchar(100) NOT NULL PRIMARY KEY,
    A21001 varchar(max) NOT NULL,
    A21002 bit NOT NULL,
    A21101 int NOT NULL,
    A21102 varchar(max) NOT NULL,
    A21802 char(17) NOT NULL,
    A21803 char(17) NULL,
    A21851 varchar(max) NULL,
    A21901 char(17) NOT NULL,
    A21902 char(17) NOT NULL,
    A21903 int NOT NULL
)
-- A22T (NotificationExcept)
CREATE TABLE [dbo].[A22T] (
    A22000 varchar(100) NOT NULL PRIMARY KEY,
    A22001 varchar(max) NOT NULL,
    A22002 bit NOT NULL,
    A22101 varchar(max) NOT NULL,
    A22801 bit NOT NULL,
    A22802 char(17) NOT NULL,
    A22803 char(17) NOT NULL,
    A22851 varchar(max) NULL,
    A22901 char(17) NOT NULL,
    A22902 char(17) NOT NULL,
    A22903 int NOT NULL
)
-- A31T (NodeINIFile)
CREATE TABLE [dbo].[A31T] (
    A31000 varchar(100) NOT NULL PRIMARY KEY,
    A31201 varchar(max) NOT NULL,
    A31202 char(17) NOT NULL,
    A31203 int NOT NULL,
    A31901 char(17) NOT NULL,
    A31902 char(17) NOT NULL,
    A31903 int NOT NULL
)
-- A99T (DefineUp)
CREATE TABLE [dbo].[A99T] (
    A99000 varchar(100) NOT NULL PRIMARY KEY,
    A99101 varchar(max) NOT NULL,
    A99901 char(17) NOT NULL,
    A99902 char(17) NOT NULL,
    A99903 int NOT NULL
)
-- B01T (MonitorStatus)
CREATE TABLE [dbo].[B01T] (
    B01000 varchar(100) NOT NULL PRIMARY KEY,
    B01101 varchar(max) NOT NULL,
    B01102 int NOT NULL,
    B01103 varchar(max) NOT NULL,
    B01201 int NOT NULL,
    B01210 varchar(max) NOT NULL,
    B01301 char(17) NOT NULL,
    B01311 char(17) NOT NULL,
    B01321 char(17) NOT NULL,
    B01331 char(17) NOT NULL,
    B01702 int NOT NULL,
    B01703 varchar(max) NOT NULL,
    B01801 varchar(max) NULL,
    B01901 char(17) NOT NULL,
    B01902 char(17) NOT NULL,
    B01903 int NOT NULL
)
-- B02T (MonitorNode)
CREATE TABLE [dbo].[B02T] (
    B02000 varchar(100) NOT NULL PRIMARY KEY,
    B02101 int NOT NULL,
    B02201 char(17) NOT NULL,
    B02202 char(17) NOT NULL,
    B02203 char(17) NOT NULL,
    B02204 char(17) NULL,
    B02301 varchar(max) NOT NULL,
    B02302 varchar(max) NOT NULL,
    B02800 varchar(max) NULL,
    B02901 char(17) NOT NULL,
    B02902 char(17) NOT NULL,
    B02903 int NOT NULL
)
-- B03T (MonitorInstance)
CREATE TABLE [dbo].[B03T] (
    B03000 varchar(100) NOT NULL PRIMARY KEY,
    B03001 varchar(max) NOT NULL,
    B03101 int NOT NULL,
    B03201 char(17) NOT NULL,
    B03301 varchar(max) NOT NULL,
    B03302 varchar(max) NOT NULL,
    B03401 int NULL,
    B03402 varchar(max) NOT NULL,
    B03800 varchar(max) NULL,
    B03802 varchar(max) NOT NULL,
    B03901 char(17) NOT NULL,
    B03902 char(17) NOT NULL,
    B03903 int NOT NULL
)
-- B04T (PrimaryInstance)
CREATE TABLE [dbo].[B04T] (
    B04000 varchar(100) NOT NULL PRIMARY KEY,
    B04001 varchar(max) NOT NULL,
    B04101 char(17) NOT NULL,
    B04901 char(17) NOT NULL,
    B04902 char(17) NOT NULL,
    B04903 int NOT NULL
)
-- C01T (ConsoleInfo)
CREATE TABLE [dbo].[C01T] (
    C01000 varchar(100) NOT NULL PRIMARY KEY,
    C01001 varchar(max) NOT NULL,
    C01002 int NOT NULL,
    C01003 int NOT NULL,
    C01004 char(17) NOT NULL,
    C01005 int NULL,
    C01006 int NULL,
    C01007 varchar(max) NOT NULL,
    C01100 varchar(max) NOT NULL,
    C01101 varchar(max) NOT NULL,
    C01102 bit NOT NULL,
    C01111 varchar(max) NOT NULL,
    C01112 bit NOT NULL,
    C01201 varchar(max) NOT NULL,
    C01202 bit NOT NULL,
    C01301 varchar(max) NULL,
    C01701 char(17) NULL,
    C01702 int NULL,
    C01801 varchar(max) NULL,
    C01901 char(17) NOT NULL,
    C01902 char(17) NOT NULL,
    C01903 int NOT NULL
)
-- C02T (ConsoleNotification)
CREATE TABLE [dbo].[C02T] (
    C02000 varchar(100) NOT NULL PRIMARY KEY,
    C02001 varchar(max) NOT NULL,
    C02002 varchar(max) NOT NULL,
    C02003 varchar(max) NOT NULL,
    C02100 varchar(max) NOT NULL,
    C02101 varchar(max) NOT NULL,
    C02200 varchar(max) NOT NULL,
    C02201 varchar(max) NOT NULL,
    C02202 bit NOT NULL,
    C02300 varchar(max) NOT NULL,
    C02301 varchar(max) NOT NULL,
    C02302 int NOT NULL,
    C02303 varchar(max) NOT NULL,
    C02800 varchar(max) NOT NULL,
    C02901 char(17) NOT NULL,
    C02902 char(17) NOT NULL,
    C02903 int NOT NULL
)
-- C11T (MailNotification)
CREATE TABLE [dbo].[C11T] (
    C11000 varchar(100) NOT NULL PRIMARY KEY,
    C11001 varchar(max) NOT NULL,
    C11002 bit NOT NULL,
    C11101 varchar(max) NOT NULL,
    C11901 char(17) NOT NULL,
    C11902 char(17) NOT NULL,
    C11903 int NOT NULL
)
-- C12T (MailNotificationLink)
CREATE TABLE [dbo].[C12T] (
    C12000 varchar(100) NOT NULL PRIMARY KEY,
    C12001 varchar(max) NOT NULL,
    C12002 varchar(max) NOT NULL,
    C12101 int NOT NULL,
    C12901 char(17) NOT NULL,
    C12902 char(17) NOT NULL,
    C12903 int NOT NULL
)
-- C13T (MailNotificationOnDemand)
CREATE TABLE [dbo].[C13T] (
    C13000 varchar(100) NOT NULL PRIMARY KEY,
    C13001 varchar(max) NOT NULL,
    C13002 bit NOT NULL,
    C13101 varchar(max) NOT NULL,
    C13901 char(17) NOT NULL,
    C13902 char(17) NOT NULL,
    C13903 int NOT NULL
)
-- C21T (PhoneNotification)
CREATE TABLE [dbo].[C21T] (
    C21000 varchar(100) NOT NULL PRIMARY KEY,
    C21001 varchar(max) NOT NULL,
    C21002 bit NOT NULL,
    C21003 int NOT NULL,
    C21101 varchar(max) NOT NULL,
    C21901 char(17) NOT NULL,
    C21902 char(17) NOT NULL,
    C21903 int NOT NULL
)
-- C22T (PhoneNotificationLink)
CREATE TABLE [dbo].[C22T] (
    C22000 varchar(100) NOT NULL PRIMARY KEY,
    C22001 varchar(max) NOT NULL,
    C22002 varchar(max) NOT NULL,
    C22101 int NOT NULL,
    C22901 char(17) NOT NULL,
    C22902 char(17) NOT NULL,
    C22903 int NOT NULL
)
-- C31T (NotificationRoute)
CREATE TABLE [dbo].[C31T] (
    C31000 varchar(100) NOT NULL PRIMARY KEY,
    C31001 varchar(max) NOT NULL,
    C31002 bit NOT NULL,
    C31003 int NOT NULL,
    C31101 varchar(max) NOT NULL,
    C31201 varchar(max) NOT NULL,
    C31202 varchar(max) NOT NULL,
    C31801 bit NOT NULL,
    C31802 char(17) NOT NULL,
    C31803 char(17) NOT NULL,
    C31851 varchar(max) NULL,
    C31901 char(17) NOT NULL,
    C31902 char(17) NOT NULL,
    C31903 int NOT NULL
)
-- C99T (MessageCustomize)
CREATE TABLE [dbo].[C99T] (
    C99000 varchar(100) NOT NULL PRIMARY KEY,
    C99001 varchar(max) NOT NULL,
    C99002 bit NOT NULL,
    C99301 varchar(max) NOT NULL,
    C99901 char(17) NOT NULL,
    C99902 char(17) NOT NULL,
    C99903 int NOT NULL
)
-- D01T (PhoneIncident)
CREATE TABLE [dbo].[D01T] (
    D01000 varchar(100) NOT NULL PRIMARY KEY,
    D01001 varchar(max) NOT NULL,
    D01002 int NOT NULL,
    D01003 int NOT NULL,
    D01004 int NOT NULL,
    D01005 varchar(max) NOT NULL,
    D01101 varchar(max) NOT NULL,
    D01201 char(17) NOT NULL,
    D01202 char(17) NOT NULL,
    D01901 char(17) NOT NULL,
    D01902 char(17) NOT NULL,
    D01903 int NOT NULL
)
-- D02T (PhoneHistory)
CREATE TABLE [dbo].[D02T] (
    D02000 varchar(100) NOT NULL PRIMARY KEY,
    D02001 varchar(max) NOT NULL,
    D02002 int NOT NULL,
    D02003 char(17) NOT NULL,
    D02101 varchar(max) NOT NULL,
    D02201 varchar(max) NOT NULL,
    D02901 char(17) NOT NULL,
    D02902 char(17) NOT NULL,
    D02903 int NOT NULL
)
-- D99T (PhoneMonitor)
CREATE TABLE [dbo].[D99T] (
    D99000 varchar(100) NOT NULL PRIMARY KEY,
    D99001 varchar(max) NOT NULL,
    D99002 varchar(max) NOT NULL,
    D99101 int NOT NULL,
    D99102 char(17) NULL,
    D99201 bit NOT NULL,
    D99901 char(17) NOT NULL,
    D99902 char(17) NOT NULL,
    D99903 int NOT NULL
)
-- E01T (DTSDataset)
CREATE TABLE [dbo].[E01T] (
    E01000 varchar(100) NOT NULL PRIMARY KEY,
    E01001 varchar(max) NOT NULL,
    E01002 bit NOT NULL,
    E01003 int NOT NULL,
    E01100 int NOT NULL,
    E01110 varchar(max) NULL,
    E01900 varchar(max) NOT NULL,
    E01901 char(17) NOT NULL,
    E01902 char(17) NOT NULL,
    E01903 int NOT NULL
)
-- E02T (DTSUpload)
CREATE TABLE [dbo].[E02T] (
    E02000 varchar(100) NOT NULL PRIMARY KEY,
    E02001 varchar(max) NOT NULL,
    E02002 int NOT NULL,
    E02003 int NOT NULL,
    E02004 varchar(max) NOT NULL,
    E02100 varchar(max) NOT NULL,
    E02110 bigint NOT NULL,
    E02111 varchar(max) NOT NULL,
    E02112 varchar(max) NOT NULL,
    E02113 char(17) NOT NULL,
    E02114 char(17) NOT NULL,
    E02115 bigint NOT NULL,
    E02116 bigint NOT NULL,
    E02200 int NOT NULL,
    E02201 char(17) NOT NULL,
    E02202 varchar(max) NOT NULL,
    E02203 bit NOT NULL,
    E02210 char(17) NOT NULL,
    E02211 char(17) NOT NULL,
    E02212 char(17) NOT NULL,
    E02220 int NOT NULL,
    E02221 char(17) NOT NULL,
    E02222 varchar(max) NULL,
    E02300 bit NOT NULL,
    E02310 char(17) NOT NULL,
    E02311 char(17) NOT NULL,
    E02400 int NOT NULL,
    E02410 char(17) NOT NULL,
    E02420 char(17) NOT NULL,
    E02421 char(17) NOT NULL,
    E02430 bit NULL,
    E02900 varchar(max) NOT NULL,
    E02901 char(17) NOT NULL,
    E02902 char(17) NOT NULL,
    E02903 int NOT NULL
)
-- E03T (DTSDownload)
CREATE TABLE [dbo].[E03T] (
    E03000 varchar(100) NOT NULL PRIMARY KEY,
    E03001 varchar(max) NOT NULL,
    E03002 varchar(max) NOT NULL,
    E03003 int NOT NULL,
    E03004 int NOT NULL,
    E03005 varchar(max) NOT NULL,
    E03100 varchar(max) NOT NULL,
    E03110 bigint NOT NULL,
    E03200 int NOT NULL,
    E03201 char(17) NOT NULL,
    E03202 varchar(max) NOT NULL,
    E03210 char(17) NOT NULL,
    E03211 char(17) NOT NULL,
    E03212 char(17) NOT NULL,
    E03220 int NOT NULL,
    E03221 char(17) NOT NULL,
    E03222 varchar(max) NULL,
    E03900 varchar(max) NOT NULL,
    E03901 char(17) NOT NULL,
    E03902 char(17) NOT NULL,
    E03903 int NOT NULL
)
-- E04T (DTSLinkUser)
CREATE TABLE [dbo].[E04T] (
    E04001 varchar(100) NOT NULL,
    E04002 varchar(100) NOT NULL,
    E04100 bit NOT NULL,
    E04110 bit NOT NULL,
    E04900 varchar(max) NOT NULL,
    E04901 char(17) NOT NULL,
    E04902 char(17) NOT NULL,
    E04903 int NOT NULL,
    PRIMARY KEY (E04001, E04002)
)
-- J01T (StatisticsMonitor)
CREATE TABLE [dbo].[J01T] (
    J01000 varchar(100) NOT NULL PRIMARY KEY,
    J01001 varchar(max) NOT NULL,
    J01101 char(17) NOT NULL,
    J01102 int NOT NULL,
    J01201 varchar(max) NOT NULL,
    J01801 varchar(max) NULL,
    J01901 char(17) NOT NULL,
    J01902 char(17) NOT NULL,
    J01903 int NOT NULL
)
-- J11T (StatisticsSum, hour)
CREATE TABLE [dbo].[J11T] (
    J11000 varchar(100) NOT NULL PRIMARY KEY,
    J11001 varchar(max) NOT NULL,
    J11002 varchar(max) NOT NULL,
    J11101 char(17) NOT NULL,
    J11102 int NOT NULL,
    J11201 varchar(max) NOT NULL,
    J11401 int NOT NULL,
    J11402 varchar(max) NULL,
    J11403 varchar(max) NULL,
    J11404 varchar(max) NULL,
    J11405 varchar(max) NOT NULL,
    J11901 char(17) NOT NULL,
    J11902 char(17) NOT NULL,
    J11903 int NOT NULL
)
-- J13T (StatisticsSum, date)
CREATE TABLE [dbo].[J13T] (
    J13000 varchar(100) NOT NULL PRIMARY KEY,
    J13001 varchar(max) NOT NULL,
    J13002 varchar(max) NOT NULL,
    J13101 char(17) NOT NULL,
    J13102 int NOT NULL,
    J13201 varchar(max) NOT NULL,
    J13401 int NOT NULL,
    J13402 varchar(max) NULL,
    J13403 varchar(max) NULL,
    J13404 varchar(max) NULL,
    J13405 varchar(max) NOT NULL,
    J13901 char(17) NOT NULL,
    J13902 char(17) NOT NULL,
    J13903 int NOT NULL
)
-- J97T (CustomActive)
CREATE TABLE [dbo].[J97T] (
    J97000 varchar(100) NOT NULL PRIMARY KEY,
    J97001 varchar(max) NOT NULL,
    J97002 varchar(max) NOT NULL,
    J97101 int NOT NULL,
    J97102 int NOT NULL,
    J97103 int NULL,
    J97151 varchar(max) NOT NULL,
    J97152 varchar(max) NOT NULL,
    J97153 varchar(max) NOT NULL,
    J97154 varchar(max) NOT NULL,
    J97155 varchar(max) NOT NULL,
    J97161 varchar(max) NOT NULL,
    J97162 varchar(max) NOT NULL,
    J97201 varbinary(max) NOT NULL,
    J97901 char(17) NOT NULL,
    J97902 char(17) NOT NULL,
    J97903 int NOT NULL
)
-- J98T (Counter)
CREATE TABLE [dbo].[J98T] (
    J98000 varchar(100) NOT NULL,
    J98001 varchar(100) NOT NULL,
    J98002 varchar(100) NOT NULL,
    J98100 int NOT NULL,
    J98101 int NOT NULL,
    J98102 int NOT NULL,
    J98103 int NOT NULL,
    J98104 int NOT NULL,
    J98105 int NOT NULL,
    J98106 int NOT NULL,
    J98107 int NOT NULL,
    J98108 int NOT NULL,
    J98109 int NOT NULL,
    J98199 int NOT NULL,
    J98200 int NOT NULL,
    J98201 int NOT NULL,
    J98202 int NOT NULL,
    J98203 int NOT NULL,
    J98204 int NOT NULL,
    J98205 int NOT NULL,
    J98206 int NOT NULL,
    J98207 int NOT NULL,
    J98208 int NOT NULL,
    J98209 int NOT NULL,
    J98901 char(17) NOT NULL,
    J98902 char(17) NOT NULL,
    J98903 int NOT NULL,
    PRIMARY KEY (J98000, J98001, J98002)
)
-- J99T (NodeActive)
CREATE TABLE [dbo].[J99T] (
    J99000 varchar(100) NOT NULL PRIMARY KEY,
    J99001 varchar(max) NOT NULL,
    J99002 varchar(max) NOT NULL,
    J99101 int NOT NULL,
    J99102 int NOT NULL,
    J99201 varbinary(max) NOT NULL,
    J99901 char(17) NOT NULL,
    J99902 char(17) NOT NULL,
    J99903 int NOT NULL
)
-- K01T (Extension)
CREATE TABLE [dbo].[K01T] (
    K01000 varchar(100) NOT NULL PRIMARY KEY,
    K01001 varchar(max) NOT NULL,
    K01002 char(17) NOT NULL,
    K01003 int NOT NULL,
    K01050 varchar(max) NOT NULL,
    K01100 varchar(max) NOT NULL,
    K01200 varchar(max) NOT NULL,
    K01901 char(17) NOT NULL,
    K01902 char(17) NOT NULL,
    K01903 int NOT NULL
)
-- S21T (NodePriceJunction)
CREATE TABLE [dbo].[S21T] (
    S21000 varchar(100) NOT NULL PRIMARY KEY,
    S21001 varchar(max) NOT NULL,
    S21003 varchar(max) NOT NULL,
    S21101 char(17) NOT NULL,
    S21102 char(17) NOT NULL,
    S21901 char(17) NOT NULL,
    S21902 char(17) NOT NULL,
    S21903 int NOT NULL
)
-- S33T (NodePayment)
CREATE TABLE [dbo].[S33T] (
    S33000 varchar(100) NOT NULL PRIMARY KEY,
    S33001 int NOT NULL,
    S33002 varchar(max) NOT NULL,
    S33003 char(17) NOT NULL,
    S33004 char(17) NOT NULL,
    S33101 varchar(max) NOT NULL,
    S33901 char(17) NOT NULL,
    S33902 char(17) NOT NULL,
    S33903 int NOT NULL
)
-- V01T (deleted from with its node; one column known)
CREATE TABLE [dbo].[V01T] (
    V01000 varchar(100) NOT NULL
)
-- V12T (deleted from with its node; one column known)
CREATE TABLE [dbo].[V12T] (
    V12002 varchar(100) NOT NULL
)
-- V22T (deleted from with its node; one column known)
CREATE TABLE [dbo].[V22T] (
    V22002 varchar(100) NOT NULL
)
-- V23T (deleted from with its node; one column known)
CREATE TABLE [dbo].[V23T] (
    V23004 varchar(100) NOT NULL
)
