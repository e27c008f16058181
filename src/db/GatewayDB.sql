-- GatewayDB: the gateway database used by the admin tool.
-- Run inside the database: tables, then the stored procedures (one per GO batch), then the
-- rows the program expects to find.

CREATE TABLE tbl_UserSettings (
    MaxDaysAllowedForPasswordExpiry int NOT NULL,
    DaysForPwdExpiryWarning int NOT NULL,
    MaxFailedAttemptAllowed int NOT NULL,
    NoOfLastPasswordsNotAllowToSet int NOT NULL,
    UserKeepAliveTime int NOT NULL
)

CREATE TABLE tbl_GatewayCommonSettings (
    FieldName varchar(50) NOT NULL PRIMARY KEY,
    FieldValue varchar(50) NOT NULL DEFAULT ''
)

-- LastLogonTime and ExpiryDate are seconds since 01/01/1980; ExpiryDate -1 means no expiry.
CREATE TABLE UserMaster (
    UserId varchar(20) NOT NULL,
    UserCode varchar(20) NOT NULL PRIMARY KEY,
    UserPassword varchar(100) NOT NULL DEFAULT '',
    Name varchar(100) NOT NULL DEFAULT '',
    Status int NOT NULL DEFAULT 0,
    LastLogonTime int NOT NULL DEFAULT 0,
    SessionId varchar(100) NOT NULL DEFAULT '',
    BcastTimeInterval int NOT NULL DEFAULT 0,
    MobileNoValidation int NOT NULL DEFAULT 0,
    Mobile varchar(20) NOT NULL DEFAULT '',
    ExpiryDate int NOT NULL DEFAULT -1
)

CREATE TABLE SessionMaster (
    SrNo int IDENTITY(1,1) PRIMARY KEY,
    sSessionId varchar(100) NOT NULL DEFAULT '',
    sUserId varchar(20) NOT NULL,
    sUserCode varchar(20) NOT NULL,
    sIPAddress varchar(50) NOT NULL DEFAULT '',
    bInteractiveSocketStatus bit NOT NULL DEFAULT 0,
    nStatus int NOT NULL DEFAULT 0,
    nLogonStatusCode int NOT NULL DEFAULT 0,
    nLastLogonTime datetime NOT NULL DEFAULT getdate()
)

CREATE TABLE tbl_UserFailedLoginAttempt (
    UserCode varchar(20) NOT NULL,
    dAttemptTime datetime NOT NULL DEFAULT getdate()
)

CREATE TABLE tbl_FIXThresholdLimit (
    sUserId varchar(20) NOT NULL,
    nBytesCount bigint NOT NULL,
    dUpdatedTime datetime NOT NULL
)

CREATE TABLE tbl_FIXSysConfiguration (
    nSerialNo int NOT NULL PRIMARY KEY,
    sDescription varchar(100) NOT NULL DEFAULT '',
    sData varchar(100) NOT NULL DEFAULT ''
)

CREATE TABLE ScripMaster (
    nMarketSegmentId int NOT NULL,
    nToken int NOT NULL,
    sSymbol varchar(50) NOT NULL,
    PRIMARY KEY (nMarketSegmentId, nToken)
)

CREATE TABLE tbl_UnitConversion (
    ConversionClass varchar(50) NOT NULL PRIMARY KEY,
    ConversionUnit varchar(50) NOT NULL,
    ConversionFactor numeric(18,4) NOT NULL
)

CREATE TABLE tbl_UnitConversionSymbolMapping (
    ConversionClass varchar(50) NOT NULL,
    nMarketSegmentId int NOT NULL,
    nToken int NOT NULL,
    sSymbol varchar(50) NOT NULL,
    PRIMARY KEY (nMarketSegmentId, nToken)
)

-- The first line of an uploaded warehouse file (three fields, in file order).
CREATE TABLE tbl_WarehouseLocInfo (
    sField1 varchar(100) NOT NULL PRIMARY KEY,
    sField2 varchar(100) NOT NULL DEFAULT '',
    sField3 varchar(100) NOT NULL DEFAULT ''
)

-- The detail lines of an uploaded warehouse file (five fields, in file order).
CREATE TABLE tbl_WarehouseLocDetails (
    nMarketSegmentId int NOT NULL,
    sField1 varchar(100) NOT NULL,
    sField2 varchar(100) NOT NULL DEFAULT '',
    sField3 varchar(100) NOT NULL DEFAULT '',
    sField4 varchar(100) NOT NULL DEFAULT '',
    sField5 varchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY (nMarketSegmentId, sField1)
)

-- nAllowValue 1: DMA, 0: One Touch.
CREATE TABLE tbl_IWinMarketDetails (
    nMktSegmentId int NOT NULL PRIMARY KEY,
    nAllowValue bit NOT NULL DEFAULT 0
)
GO

CREATE PROCEDURE stp_InsertRecordGatewyCommonSettings
    @ForceDownload varchar(50),
    @iWinVersion varchar(50)
AS
UPDATE tbl_GatewayCommonSettings SET FieldValue = @ForceDownload WHERE FieldName = 'ForceDownload'
INSERT INTO tbl_GatewayCommonSettings (FieldName, FieldValue)
    SELECT 'ForceDownload', @ForceDownload
    WHERE NOT EXISTS (SELECT 1 FROM tbl_GatewayCommonSettings WHERE FieldName = 'ForceDownload')
UPDATE tbl_GatewayCommonSettings SET FieldValue = @iWinVersion WHERE FieldName = 'iWinVersion'
INSERT INTO tbl_GatewayCommonSettings (FieldName, FieldValue)
    SELECT 'iWinVersion', @iWinVersion
    WHERE NOT EXISTS (SELECT 1 FROM tbl_GatewayCommonSettings WHERE FieldName = 'iWinVersion')
GO

CREATE PROCEDURE stp_SetForcefulDownload
    @nForceDownload int
AS
UPDATE tbl_GatewayCommonSettings SET FieldValue = CONVERT(varchar(50), @nForceDownload)
    WHERE FieldName = 'ForceDownload'
GO

CREATE PROCEDURE stp_UpdateUserBcastTimeInterval
    @UserCode varchar(20),
    @nBcastTimeInterval int
AS
UPDATE UserMaster SET BcastTimeInterval = @nBcastTimeInterval WHERE UserCode = @UserCode
GO

CREATE PROCEDURE stp_ResetPassword
    @UserCode varchar(20),
    @Password varchar(100)
AS
UPDATE UserMaster SET UserPassword = @Password WHERE UserCode = @UserCode
GO

CREATE PROCEDURE stp_GetUserSessionInfo
    @sUserCode varchar(20)
AS
SELECT SrNo, sSessionId, sUserId, sUserCode, sIPAddress, nLastLogonTime, nStatus,
       nLogonStatusCode, bInteractiveSocketStatus
FROM SessionMaster
WHERE sUserCode = @sUserCode
ORDER BY SrNo DESC
GO

CREATE PROCEDURE stp_GetIWinMarketDetails
AS
SELECT nMktSegmentId, nAllowValue FROM tbl_IWinMarketDetails ORDER BY nMktSegmentId
GO

-- One bit per segment, in segment order 1, 2, 3, 4, 5, 7, 11.
CREATE PROCEDURE stp_UpdateIWinMarketDetails
    @bSegment1 bit,
    @bSegment2 bit,
    @bSegment3 bit,
    @bSegment4 bit,
    @bSegment5 bit,
    @bSegment7 bit,
    @bSegment11 bit
AS
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment1 WHERE nMktSegmentId = 1
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment2 WHERE nMktSegmentId = 2
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment3 WHERE nMktSegmentId = 3
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment4 WHERE nMktSegmentId = 4
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment5 WHERE nMktSegmentId = 5
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment7 WHERE nMktSegmentId = 7
UPDATE tbl_IWinMarketDetails SET nAllowValue = @bSegment11 WHERE nMktSegmentId = 11
GO

-- Maps a scrip to a conversion class: updates the scrip's mapping, or adds it.
CREATE PROCEDURE stp_UpdateUnitConvSymbolMapping
    @ConversionClass varchar(50),
    @nMarketSegmentId int,
    @nToken int,
    @sSymbol varchar(50)
AS
UPDATE tbl_UnitConversionSymbolMapping SET ConversionClass = @ConversionClass, sSymbol = @sSymbol
    WHERE nMarketSegmentId = @nMarketSegmentId AND nToken = @nToken
INSERT INTO tbl_UnitConversionSymbolMapping (ConversionClass, nMarketSegmentId, nToken, sSymbol)
    SELECT @ConversionClass, @nMarketSegmentId, @nToken, @sSymbol
    WHERE NOT EXISTS (SELECT 1 FROM tbl_UnitConversionSymbolMapping
                      WHERE nMarketSegmentId = @nMarketSegmentId AND nToken = @nToken)
GO

CREATE PROCEDURE stp_DeleteUnitConvSymbolMapping
    @ConversionClass varchar(50),
    @nMarketSegmentId int,
    @nToken int,
    @sSymbol varchar(50)
AS
DELETE FROM tbl_UnitConversionSymbolMapping
    WHERE ConversionClass = @ConversionClass AND nMarketSegmentId = @nMarketSegmentId
      AND nToken = @nToken AND sSymbol = @sSymbol
GO

CREATE PROCEDURE stp_InsertUpdateWarehouseLocInfo
    @sField1 varchar(100),
    @sField2 varchar(100),
    @sField3 varchar(100)
AS
UPDATE tbl_WarehouseLocInfo SET sField2 = @sField2, sField3 = @sField3 WHERE sField1 = @sField1
INSERT INTO tbl_WarehouseLocInfo (sField1, sField2, sField3)
    SELECT @sField1, @sField2, @sField3
    WHERE NOT EXISTS (SELECT 1 FROM tbl_WarehouseLocInfo WHERE sField1 = @sField1)
GO

CREATE PROCEDURE stp_InsertUpdateWarehouseLocDetails
    @sField1 varchar(100),
    @sField2 varchar(100),
    @sField3 varchar(100),
    @sField4 varchar(100),
    @sField5 varchar(100),
    @nMarketSegmentId int
AS
UPDATE tbl_WarehouseLocDetails
    SET sField2 = @sField2, sField3 = @sField3, sField4 = @sField4, sField5 = @sField5
    WHERE nMarketSegmentId = @nMarketSegmentId AND sField1 = @sField1
INSERT INTO tbl_WarehouseLocDetails (nMarketSegmentId, sField1, sField2, sField3, sField4, sField5)
    SELECT @nMarketSegmentId, @sField1, @sField2, @sField3, @sField4, @sField5
    WHERE NOT EXISTS (SELECT 1 FROM tbl_WarehouseLocDetails
                      WHERE nMarketSegmentId = @nMarketSegmentId AND sField1 = @sField1)
GO

INSERT INTO tbl_UserSettings (MaxDaysAllowedForPasswordExpiry, DaysForPwdExpiryWarning,
    MaxFailedAttemptAllowed, NoOfLastPasswordsNotAllowToSet, UserKeepAliveTime)
    VALUES (30, 5, 3, 3, 60)
INSERT INTO tbl_GatewayCommonSettings (FieldName, FieldValue) VALUES ('ForceDownload', '0')
INSERT INTO tbl_GatewayCommonSettings (FieldName, FieldValue) VALUES ('iWinVersion', '0')
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (1, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (2, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (3, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (4, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (5, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (7, 0)
INSERT INTO tbl_IWinMarketDetails (nMktSegmentId, nAllowValue) VALUES (11, 0)
-- sData: the most dealers sent by one all-user download; 0 for no limit.
INSERT INTO tbl_FIXSysConfiguration (nSerialNo, sDescription, sData)
    VALUES (10017, 'Max users per all-user download', '0')
GO
