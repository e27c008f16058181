-- ManagerDB: the manager database, read by the admin tool for dealer look-ups.
-- Run inside the database.

-- A dealer's group is the dealer whose sDealerCode equals its sGroupCode.
CREATE TABLE tbl_DealerMaster (
    sDealerId varchar(20) NOT NULL,
    sGroupCode varchar(20) NOT NULL,
    sDealerCode varchar(20) NOT NULL PRIMARY KEY,
    sDealerName varchar(100) NOT NULL DEFAULT '',
    nStatus int NOT NULL DEFAULT 0
)
GO

-- The dealers under @sDealerId (those whose group is that dealer), as UserId, GroupId and
-- DealerCode; optionally only one group code or dealer code, and at most @nMaxCount rows
-- when it is above 0. @nFlag is passed as 0 and not used.
CREATE PROCEDURE stp_GetDealerMaster_OC_New
    @sDealerId varchar(20),
    @nFlag int,
    @sGroupCode varchar(20) = '',
    @sDealerCode varchar(20) = '',
    @nMaxCount int = 0
AS
SELECT TOP (CASE WHEN @nMaxCount > 0 THEN @nMaxCount ELSE 2147483647 END)
       d.sDealerId AS UserId, g.sDealerId AS GroupId, d.sDealerCode AS DealerCode
FROM tbl_DealerMaster d
INNER JOIN tbl_DealerMaster g ON d.sGroupCode = g.sDealerCode
WHERE g.sDealerId = @sDealerId AND d.sDealerCode <> g.sDealerCode
  AND (@sGroupCode = '' OR d.sGroupCode = @sGroupCode)
  AND (@sDealerCode = '' OR d.sDealerCode = @sDealerCode)
ORDER BY d.sDealerId
GO
