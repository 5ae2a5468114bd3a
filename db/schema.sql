-- The program's database (T-SQL for Microsoft SQL Server): every table, view, function and
-- procedure that a job uses. Batches are separated by lines holding only GO.

-- ==== shared: periods, users, settings, codes and persons, matters, articles ====

-- Financial periods; each names the database that holds its documents.
CREATE TABLE tPeriod (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xName nvarchar(50) NOT NULL,
    xYear int NOT NULL,
    xStartDate nvarchar(10) NOT NULL,
    xEndDate nvarchar(10) NOT NULL,
    xDbName nvarchar(50) NOT NULL,
    xIsClosed bit NOT NULL DEFAULT 0
)
GO

CREATE TABLE SecUser (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xUserName nvarchar(50) NOT NULL,
    xFullName nvarchar(100) NULL,
    xIsActive bit NOT NULL DEFAULT 1
)
GO

-- Users for the creator and editor combos: every user (@xType 0) or the active ones, all of
-- them (@xUser_ 0) or the one given.
CREATE PROCEDURE SecUser_Combo @xType int, @xUser_ int
AS
    SELECT x_, xUserName, xFullName FROM SecUser
    WHERE (@xType = 0 OR xIsActive = 1) AND (@xUser_ = 0 OR x_ = @xUser_)
    ORDER BY xUserName
GO

-- Settings of the whole system and of each computer (Lib.Registery), keyed by name.
CREATE TABLE tSystemRecord (
    xKey nvarchar(200) NOT NULL PRIMARY KEY,
    xValue nvarchar(4000) NULL
)
GO
CREATE TABLE tStationRecord (
    xStation nvarchar(100) NOT NULL,
    xKey nvarchar(200) NOT NULL,
    xValue nvarchar(4000) NULL
)
GO

-- Account codes and persons (contractors, suppliers, buyers and employees are persons); a code
-- with children is a parent account.
CREATE TABLE tCode (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xCode nvarchar(20) NOT NULL,
    xName nvarchar(200) NOT NULL,
    xParent_ int NULL,
    xIsPerson bit NOT NULL DEFAULT 0,
    xIsActive bit NOT NULL DEFAULT 1
)
GO

CREATE TABLE tCostCenter (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xName nvarchar(100) NOT NULL
)
GO

CREATE TABLE tUnit (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xName nvarchar(50) NOT NULL
)
GO

-- Matters (goods, products, materials); a group is a header matter (xIsHeader = 1) and a
-- matter's group is xMatterHeader_. Extra barcodes of a matter are in tMatterBarcode.
CREATE TABLE tMatter (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xMatterCode nvarchar(50) NOT NULL,
    xMatterName nvarchar(200) NOT NULL,
    xBarCode nvarchar(50) NULL,
    xUnit_ int NULL,
    xMatterHeader_ int NULL,
    xIsHeader bit NOT NULL DEFAULT 0,
    xIsStop bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tMatterBarcode (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xMatter_ int NOT NULL,
    xBarcode nvarchar(50) NOT NULL
)
GO

-- Matters with the names of their unit and group.
CREATE VIEW vMatterExp
AS
    SELECT m.x_, m.xMatterCode, m.xMatterName, m.xBarCode, m.xUnit_, u.xName AS xUnit_Name,
           m.xMatterHeader_, h.xMatterName AS xMatterHeaderName, m.xIsHeader
    FROM tMatter AS m
    LEFT JOIN tUnit AS u ON u.x_ = m.xUnit_
    LEFT JOIN tMatter AS h ON h.x_ = m.xMatterHeader_
GO

-- Every barcode of every matter: the matter's own and the extra ones.
CREATE VIEW vMatterBarcode
AS
    SELECT x_ AS xMatter_, xBarCode AS xBarcode FROM tMatter WHERE isnull(xBarCode, '') <> ''
    UNION ALL
    SELECT xMatter_, xBarcode FROM tMatterBarcode
GO

-- Accounting articles (vouchers) and their lines.
CREATE TABLE tArticle (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPeriod_ int NOT NULL,
    xNo int NOT NULL,
    xDate nvarchar(10) NOT NULL,
    xComments nvarchar(500) NULL,
    xUser_Creator_ int NULL
)
GO
CREATE TABLE tArticleDetails (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xArticle_ int NOT NULL,
    xRow int NOT NULL,
    xCode_ int NOT NULL,
    xDebit bigint NOT NULL DEFAULT 0,
    xCredit bigint NOT NULL DEFAULT 0,
    xComments nvarchar(500) NULL
)
GO

-- The items of a list such as '3;4' (separator @sep, one character long), one row each in
-- column items; '' gives one empty item.
CREATE FUNCTION dbo.Split(@list nvarchar(4000), @sep nvarchar(10))
RETURNS TABLE
AS
RETURN
(
    WITH parts (item, rest) AS
    (
        SELECT SUBSTRING(@list, 1, CASE WHEN CHARINDEX(@sep, @list) > 0 THEN CHARINDEX(@sep, @list) - 1 ELSE LEN(@list) END),
               CASE WHEN CHARINDEX(@sep, @list) > 0 THEN SUBSTRING(@list, CHARINDEX(@sep, @list) + 1, 4000) ELSE NULL END
        UNION ALL
        SELECT SUBSTRING(rest, 1, CASE WHEN CHARINDEX(@sep, rest) > 0 THEN CHARINDEX(@sep, rest) - 1 ELSE LEN(rest) END),
               CASE WHEN CHARINDEX(@sep, rest) > 0 THEN SUBSTRING(rest, CHARINDEX(@sep, rest) + 1, 4000) ELSE NULL END
        FROM parts
        WHERE rest IS NOT NULL
    )
    SELECT item AS items FROM parts
)
GO

-- ==== ProductPro: factors, stock, contractor inquiries, cost sharing ====

-- Factors by type (xFactorType_): 1 purchase, 2 sale, 3 purchase order, 4 production, 6 sale order.
-- xCode_ is the person of the factor: supplier, buyer or contractor.
CREATE TABLE tFactor (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPeriod_ int NOT NULL,
    xFactorType_ int NOT NULL,
    xNo int NOT NULL,
    xDate nvarchar(10) NOT NULL,
    xCode_ int NULL
)
GO
CREATE TABLE tFactorDetails (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xFactor_ int NOT NULL,
    xMatter_ int NOT NULL,
    xAmount decimal(24,10) NOT NULL,
    xPrice bigint NOT NULL,
    xPriceSum bigint NOT NULL,
    xDiscountPrice bigint NULL
)
GO

-- Matters for the pickers: rows of vMatterExp, the one given (@xMatter_, -1 all), in a group
-- (@xMatterHeader_, -2 all), group headers only with @xWithHeaders. The forms pass 0 for the
-- store, factor type and person, which then filter nothing.
CREATE PROCEDURE spMatter_Combo
    @xPeriod_ int, @xStore_ int, @xFactorType_ int, @xCode_ int, @xMatterHeader_ int, @xWithHeaders bit, @xMatter_ int
AS
    SELECT * FROM vMatterExp
    WHERE (@xMatter_ = -1 OR x_ = @xMatter_)
      AND (@xMatterHeader_ = -2 OR isnull(xMatterHeader_, 0) = @xMatterHeader_)
      AND (@xWithHeaders = 1 OR isnull(xIsHeader, 0) = 0)
GO

-- Contractor buy-price inquiries. Each row keeps the comparison figures shown when it was
-- entered: the matter's last inquiry (xOld..., xContractorName) and last purchase (xLastBuy...).
CREATE TABLE tContractorBuyPrice (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xDate nvarchar(10) NOT NULL,
    xContractor_ int NULL
)
GO
CREATE TABLE tContractorBuyPriceDetails (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xContractorBuyPrice_ int NOT NULL REFERENCES tContractorBuyPrice (x_) ON DELETE CASCADE,
    xMatter_ int NOT NULL,
    xBuyPrice bigint NULL,
    xOldPrice bigint NULL,
    xOldDate nvarchar(10) NULL,
    xContractorName nvarchar(200) NULL,
    xLastBuyPrice bigint NULL,
    xLastBuyDate nvarchar(10) NULL,
    xBuyerName nvarchar(200) NULL
)
GO
CREATE PROCEDURE spContractorBuyPrice_Select @x_ int
AS
    SELECT b.x_, b.xDate, b.xContractor_, c.xName AS xContractorName
    FROM tContractorBuyPrice b LEFT JOIN tCode c ON c.x_ = b.xContractor_ WHERE b.x_ = @x_
GO
CREATE PROCEDURE spContractorBuyPriceDetails_Select @x_ int
AS
    SELECT d.x_, d.xContractorBuyPrice_, d.xMatter_, m.xMatterCode, m.xMatterName, u.xName AS xUnit_Name, d.xBuyPrice,
        d.xOldPrice, d.xOldDate, d.xContractorName, d.xLastBuyPrice, d.xLastBuyDate, d.xBuyerName
    FROM tContractorBuyPriceDetails d
        LEFT JOIN tMatter m ON m.x_ = d.xMatter_
        LEFT JOIN tUnit u ON u.x_ = m.xUnit_
    WHERE d.xContractorBuyPrice_ = @x_
    ORDER BY d.x_
GO
-- One row: a matter's last purchase (date, price, supplier) and its last inquiry (date, price,
-- contractor); empty columns where there is none.
CREATE PROCEDURE LastBuyAndContractorBuyPrice @xMatter_ int
AS
BEGIN
    DECLARE @xBuy_ int
    DECLARE @xInquiry_ int
    SET @xBuy_ = (SELECT TOP 1 fd.x_ FROM tFactorDetails fd INNER JOIN tFactor f ON f.x_ = fd.xFactor_
        WHERE f.xFactorType_ = 1 AND fd.xMatter_ = @xMatter_ ORDER BY f.xDate DESC, f.x_ DESC, fd.x_ DESC)
    SET @xInquiry_ = (SELECT TOP 1 d.x_ FROM tContractorBuyPriceDetails d INNER JOIN tContractorBuyPrice p ON p.x_ = d.xContractorBuyPrice_
        WHERE d.xMatter_ = @xMatter_ ORDER BY p.xDate DESC, p.x_ DESC, d.x_ DESC)
    SELECT f.xDate AS xLastBuyDate, fd.xPrice AS xLastBuyPrice, b.xName AS xLastBuyerName,
        p.xDate AS xEstelamDate, d.xBuyPrice AS xEstelamPrice, c.xName AS xContractorName
    FROM (SELECT @xMatter_ AS xMatter_) z
        LEFT JOIN tFactorDetails fd ON fd.x_ = @xBuy_
        LEFT JOIN tFactor f ON f.x_ = fd.xFactor_
        LEFT JOIN tCode b ON b.x_ = f.xCode_
        LEFT JOIN tContractorBuyPriceDetails d ON d.x_ = @xInquiry_
        LEFT JOIN tContractorBuyPrice p ON p.x_ = d.xContractorBuyPrice_
        LEFT JOIN tCode c ON c.x_ = p.xContractor_
END
GO

-- Product cost sharing: a stored calculation and its rows, one per matter.
CREATE TABLE tProductCostSharing (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPeriod_ int NULL,
    xFromDate nvarchar(10) NULL,
    xToDate nvarchar(10) NULL,
    xGroups nvarchar(4000) NULL,
    xCodes nvarchar(4000) NULL,
    xUser_Creator_ int NULL,
    xUser_Editor_ int NULL,
    xRegistrationDate datetime NULL,
    xModifyDate datetime NULL
)
GO
CREATE TABLE tProductCostSharingDetails (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xProductCostSharing_ int NOT NULL,
    xMatter_ int NOT NULL,
    xLastDateIn nvarchar(10) NULL,
    xAmount decimal(24,10) NOT NULL,
    xTotalAmount decimal(24,10) NULL,
    xFinishedPrice bigint NULL,
    xCostSharedUnit bigint NULL,
    xFinalPriceUnit bigint NULL,
    xSellPrice1 bigint NULL,
    xBenefitPrice bigint NULL,
    xBenefitPercent decimal(18,2) NULL,
    xTotalFinishedPrice bigint NULL,
    xTotalCostShared bigint NULL,
    xTotalFinalPrice bigint NULL
)
GO
-- Computes a calculation and stores it under @x_ (> 0: that one, its rows replaced; else a new
-- one), then returns its x_. Each matter of the chosen groups ('-2' all) bought (type 1) or
-- produced (type 4) from @xFromDate to @xToDate gets: that amount, the period's amount up to
-- @xToDate, its last purchase or production in the range (date, price), its total price (amount
-- x last price), a share of the overhead (debit minus credit of the accounts in @xCodes in the
-- range) in proportion to that total price, unit and total final price, its last sale price and
-- the benefit per unit and its percent.
CREATE PROCEDURE spProductCostSharing_Reg
    @xFromDate nvarchar(10), @xToDate nvarchar(10), @xGroups nvarchar(4000), @xPeriod_ int,
    @xCodes nvarchar(4000), @x_ int, @xUser_ int
AS
BEGIN
    IF @x_ > 0
    BEGIN
        UPDATE tProductCostSharing SET xFromDate = @xFromDate, xToDate = @xToDate, xGroups = @xGroups, xCodes = @xCodes,
            xUser_Editor_ = @xUser_, xModifyDate = getdate()
        WHERE x_ = @x_
        DELETE FROM tProductCostSharingDetails WHERE xProductCostSharing_ = @x_
    END
    ELSE
    BEGIN
        INSERT INTO tProductCostSharing (xPeriod_, xFromDate, xToDate, xGroups, xCodes, xUser_Creator_, xUser_Editor_, xRegistrationDate, xModifyDate)
        VALUES (@xPeriod_, @xFromDate, @xToDate, @xGroups, @xCodes, @xUser_, @xUser_, getdate(), getdate())
        SET @x_ = scope_identity()
    END

    INSERT INTO tProductCostSharingDetails (xProductCostSharing_, xMatter_, xAmount, xTotalAmount)
    SELECT @x_, fd.xMatter_, sum(CASE WHEN f.xDate >= @xFromDate THEN fd.xAmount ELSE 0 END), sum(fd.xAmount)
    FROM tFactor f
        INNER JOIN tFactorDetails fd ON fd.xFactor_ = f.x_
        INNER JOIN tMatter m ON m.x_ = fd.xMatter_
        INNER JOIN dbo.Split(@xGroups, ';') g ON @xGroups = '-2' OR cast(g.items AS int) = isnull(m.xMatterHeader_, 0)
    WHERE f.xPeriod_ = @xPeriod_ AND f.xFactorType_ IN (1, 4) AND f.xDate <= @xToDate
    GROUP BY fd.xMatter_
    HAVING sum(CASE WHEN f.xDate >= @xFromDate THEN fd.xAmount ELSE 0 END) > 0

    UPDATE d SET xLastDateIn = l.xDate, xFinishedPrice = l.xPrice, xTotalFinishedPrice = cast(round(d.xAmount * l.xPrice, 0) AS bigint)
    FROM tProductCostSharingDetails d
        INNER JOIN (SELECT fd.xMatter_, f.xDate, fd.xPrice, row_number() OVER (PARTITION BY fd.xMatter_ ORDER BY f.xDate DESC, f.x_ DESC, fd.x_ DESC) AS xRn
            FROM tFactor f INNER JOIN tFactorDetails fd ON fd.xFactor_ = f.x_
            WHERE f.xPeriod_ = @xPeriod_ AND f.xFactorType_ IN (1, 4) AND f.xDate BETWEEN @xFromDate AND @xToDate) l ON l.xMatter_ = d.xMatter_ AND l.xRn = 1
    WHERE d.xProductCostSharing_ = @x_
    UPDATE tProductCostSharingDetails SET
        xSellPrice1 = isnull((SELECT TOP 1 fd.xPrice FROM tFactor f INNER JOIN tFactorDetails fd ON fd.xFactor_ = f.x_
            WHERE fd.xMatter_ = tProductCostSharingDetails.xMatter_ AND f.xPeriod_ = @xPeriod_ AND f.xFactorType_ = 2
                AND f.xDate <= @xToDate ORDER BY f.xDate DESC, f.x_ DESC, fd.x_ DESC), 0)
    WHERE xProductCostSharing_ = @x_

    DECLARE @xCost bigint
    DECLARE @xTotal bigint
    SET @xCost = (SELECT isnull(sum(ad.xDebit - ad.xCredit), 0) FROM tArticle a
        INNER JOIN tArticleDetails ad ON ad.xArticle_ = a.x_
        INNER JOIN dbo.Split(@xCodes, ';') c ON cast(c.items AS int) = ad.xCode_
        WHERE a.xPeriod_ = @xPeriod_ AND a.xDate BETWEEN @xFromDate AND @xToDate)
    SET @xTotal = (SELECT isnull(sum(xTotalFinishedPrice), 0) FROM tProductCostSharingDetails WHERE xProductCostSharing_ = @x_)
    IF @xTotal > 0
    BEGIN
        UPDATE tProductCostSharingDetails SET xTotalCostShared = cast(round(@xCost * 1.0 * xTotalFinishedPrice / @xTotal, 0) AS bigint)
        WHERE xProductCostSharing_ = @x_
        -- The rounding remainder goes to the largest row, so the shares add up to the overhead.
        UPDATE tProductCostSharingDetails SET xTotalCostShared = xTotalCostShared + @xCost
            - (SELECT sum(xTotalCostShared) FROM tProductCostSharingDetails WHERE xProductCostSharing_ = @x_)
        WHERE x_ = (SELECT TOP 1 x_ FROM tProductCostSharingDetails WHERE xProductCostSharing_ = @x_ ORDER BY xTotalFinishedPrice DESC, x_)
    END
    ELSE
        UPDATE tProductCostSharingDetails SET xTotalCostShared = 0 WHERE xProductCostSharing_ = @x_

    UPDATE tProductCostSharingDetails SET
        xCostSharedUnit = cast(round(xTotalCostShared * 1.0 / xAmount, 0) AS bigint),
        xTotalFinalPrice = xTotalFinishedPrice + xTotalCostShared
    WHERE xProductCostSharing_ = @x_
    UPDATE tProductCostSharingDetails SET xFinalPriceUnit = xFinishedPrice + xCostSharedUnit
    WHERE xProductCostSharing_ = @x_
    UPDATE tProductCostSharingDetails SET
        xBenefitPrice = CASE WHEN xSellPrice1 > 0 THEN xSellPrice1 - xFinalPriceUnit ELSE 0 END,
        xBenefitPercent = CASE WHEN xSellPrice1 > 0 AND xFinalPriceUnit > 0 THEN round((xSellPrice1 - xFinalPriceUnit) * 100.0 / xFinalPriceUnit, 2) ELSE 0 END
    WHERE xProductCostSharing_ = @x_

    SELECT @x_ AS x_
END
GO
CREATE PROCEDURE spProductCostSharing_Select @x_ int
AS
    SELECT x_, xPeriod_, xFromDate, xToDate, xGroups, xCodes, xUser_Creator_, xUser_Editor_, xRegistrationDate, xModifyDate
    FROM tProductCostSharing WHERE x_ = @x_
GO
CREATE PROCEDURE spProductCostSharing_Report @x_ int
AS
    SELECT d.x_, d.xProductCostSharing_, d.xMatter_, m.xMatterCode, m.xMatterName, d.xLastDateIn, d.xAmount, d.xFinishedPrice,
        d.xCostSharedUnit, d.xFinalPriceUnit, d.xSellPrice1, d.xBenefitPrice, d.xBenefitPercent, d.xTotalAmount,
        d.xTotalFinishedPrice, d.xTotalCostShared, d.xTotalFinalPrice
    FROM tProductCostSharingDetails d
        INNER JOIN tMatter m ON m.x_ = d.xMatter_
    WHERE d.xProductCostSharing_ = @x_
    ORDER BY m.xMatterCode
GO

-- ==== ProductPro: production estimate ====

-- Bills of materials: xAmount of the material xMaterial_ goes into one unit of the product xMatter_.
CREATE TABLE tMatterBom (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xMatter_ int NOT NULL,
    xMaterial_ int NOT NULL,
    xAmount decimal(24,10) NOT NULL
)
GO
-- Stock of each matter over all factors: purchases and production come in, sales go out, and
-- production uses up the materials of its products' bills of materials.
CREATE VIEW vMatterRemain AS
SELECT xMatter_, sum(xIn) AS xRemain
FROM (
    SELECT fd.xMatter_, CASE WHEN f.xFactorType_ = 2 THEN -fd.xAmount ELSE fd.xAmount END AS xIn
    FROM tFactor f INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
    WHERE f.xFactorType_ IN (1, 2, 4)
    UNION ALL
    SELECT b.xMaterial_, -fd.xAmount * b.xAmount
    FROM tFactor f INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
        INNER JOIN tMatterBom b ON b.xMatter_ = fd.xMatter_
    WHERE f.xFactorType_ = 4
) s
GROUP BY xMatter_
GO
-- Estimates (the navigator's MaintblName), their products and their materials to order.
CREATE TABLE PrdEstimationAndDetailsShortage (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPeriod_ int NULL,
    xDate nvarchar(10) NULL,
    xGroups nvarchar(3000) NULL,
    xMatterIsBestSellerPeriod int NULL,
    xMatterIsBestSellerRate int NULL,
    xMatterOrderPointIncRate int NULL,
    xMatterProductionIncRate int NULL,
    xBestSellerProductionIncRate2 int NULL,
    xCalcBySellOrder bit NULL,
    xUser_Creator_ int NULL,
    xUser_Editor_ int NULL,
    xRegistrationDate datetime NULL,
    xModifyDate datetime NULL
)
GO
CREATE TABLE PrdEstimationAndDetailsShortageMaster (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPrdEstimationAndDetailsShortage_ int NOT NULL,
    xMatter_ int NOT NULL,
    xSumAmount decimal(24,10) NULL,
    xSumSellPrice bigint NULL,
    xAvgAmount decimal(24,10) NULL,
    xAvgPrice bigint NULL,
    xIsBest bit NULL,
    xOrderPoint decimal(24,10) NULL,
    xProductCount decimal(24,10) NULL,
    xOrderRem decimal(24,10) NULL,
    xRemain decimal(24,10) NULL,
    xNeededCount decimal(24,10) NULL,
    xStopProduct bit NULL
)
GO
CREATE TABLE PrdEstimationAndDetailsShortageDetails (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPrdEstimationAndDetailsShortage_ int NOT NULL,
    xMatter_ int NOT NULL,
    xProductionNeed decimal(24,10) NULL,
    xRemain decimal(24,10) NULL,
    xOrderRemain decimal(24,10) NULL,
    xMustOrder decimal(24,10) NULL,
    xODate nvarchar(10) NULL,
    xOAmount decimal(24,10) NULL,
    xOCode_ int NULL
)
GO
-- Matters left out of the estimate. The form bulk-copies a single column xMatter_ into it by
-- ordinal, so xMatter_ is the table's first and only column.
CREATE TABLE PrdEstimationException (
    xMatter_ int NOT NULL PRIMARY KEY
)
GO
CREATE PROCEDURE spPrdEstimationException_Select
AS
SELECT m.x_, CAST(CASE WHEN e.xMatter_ IS NULL THEN 0 ELSE 1 END AS bit) AS xIsSelected, m.xMatterCode, m.xMatterName
FROM tMatter m LEFT JOIN PrdEstimationException e ON e.xMatter_ = m.x_
WHERE isnull(m.xIsHeader, 0) = 0
ORDER BY m.xMatterCode
GO
-- Computes an estimate and stores it under @x_ (its rows replaced) or, when @x_ is no stored
-- estimate, under a new one; returns its x_. Sales (factor type 2), or sale orders (type 6) when
-- @xCalcBySellOrder, come from zPrdMatterSellStatistic (earlier periods, built by the form) and
-- from the period up to @xDate. Per product: totals, monthly averages over the months since the
-- first sale, best sellers (the top @xMatterIsBestSellerRate percent of the products by amount in
-- the last @xMatterIsBestSellerPeriod months), order point (average raised by
-- @xMatterOrderPointIncRate %), production count (order point raised by @xMatterProductionIncRate
-- %, best sellers again by @xBestSellerProductionIncRate2 %), stock, open sale orders and the
-- count to produce when stock less open orders is at or under the order point (none for stopped
-- products). Per material of those products' bills of materials: the need, stock, open purchase
-- orders (type 3 less purchases in the period), the amount to order and its last purchase order.
CREATE PROCEDURE spPrdEstimationAndDetailsShortage_Reg
    @xPeriod_ int,
    @xDate nvarchar(10),
    @xGroups nvarchar(3000),
    @x_ int,
    @xMatterIsBestSellerPeriod int,
    @xMatterIsBestSellerRate int,
    @xMatterOrderPointIncRate int,
    @xMatterProductionIncRate int,
    @xBestSellerProductionIncRate2 int,
    @xCalcBySellOrder bit,
    @xUser_ int
AS
BEGIN
    DECLARE @xFt_ int
    SET @xFt_ = 2
    IF @xCalcBySellOrder = 1
        SET @xFt_ = 6

    SELECT x_ AS xMatter_, xAmount, xPurePriceSum, xDate INTO #s FROM zPrdMatterSellStatistic
    INSERT INTO #s (xMatter_, xAmount, xPurePriceSum, xDate)
    SELECT fd.xMatter_, fd.xAmount, isnull(fd.xPriceSum, 0) - isnull(fd.xDiscountPrice, 0), f.xDate
    FROM tFactor f
        INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
        INNER JOIN tMatter m ON fd.xMatter_ = m.x_
        INNER JOIN dbo.Split(@xGroups, ';') c ON @xGroups = '-2' OR CAST(c.items AS int) = isnull(m.xMatterHeader_, 0)
    WHERE f.xPeriod_ = @xPeriod_ AND f.xFactorType_ = @xFt_ AND f.xDate <= @xDate
    DELETE FROM #s WHERE xMatter_ IN (SELECT xMatter_ FROM PrdEstimationException)

    -- months are counted as year * 12 + month of the Persian dates
    DECLARE @xMonth int, @xMonths int
    SET @xMonth = CAST(substring(@xDate, 1, 4) AS int) * 12 + CAST(substring(@xDate, 6, 2) AS int)
    SET @xMonths = @xMonth + 1 - (SELECT min(CAST(substring(xDate, 1, 4) AS int) * 12 + CAST(substring(xDate, 6, 2) AS int)) FROM #s)
    IF isnull(@xMonths, 0) < 1
        SET @xMonths = 1

    SELECT xMatter_, sum(xAmount) AS xSumAmount, sum(xPurePriceSum) AS xSumSellPrice,
        sum(CASE WHEN CAST(substring(xDate, 1, 4) AS int) * 12 + CAST(substring(xDate, 6, 2) AS int) > @xMonth - @xMatterIsBestSellerPeriod THEN xAmount ELSE 0 END) AS xRecentAmount
    INTO #a
    FROM #s
    GROUP BY xMatter_

    DECLARE @xCount int
    SET @xCount = (SELECT count(*) FROM #a WHERE xRecentAmount > 0)
    SELECT xMatter_, row_number() OVER (ORDER BY xRecentAmount DESC, xMatter_) AS xRank INTO #r FROM #a WHERE xRecentAmount > 0

    -- open sale orders: the period's sale orders less its sales
    SELECT fd.xMatter_, sum(CASE WHEN f.xFactorType_ = 6 THEN fd.xAmount ELSE -fd.xAmount END) AS xOrderRem
    INTO #so
    FROM tFactor f INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
    WHERE f.xPeriod_ = @xPeriod_ AND f.xFactorType_ IN (2, 6) AND f.xDate <= @xDate
    GROUP BY fd.xMatter_

    IF @x_ > 0 AND EXISTS (SELECT * FROM PrdEstimationAndDetailsShortage WHERE x_ = @x_)
    BEGIN
        UPDATE PrdEstimationAndDetailsShortage
        SET xDate = @xDate, xGroups = @xGroups, xMatterIsBestSellerPeriod = @xMatterIsBestSellerPeriod,
            xMatterIsBestSellerRate = @xMatterIsBestSellerRate, xMatterOrderPointIncRate = @xMatterOrderPointIncRate,
            xMatterProductionIncRate = @xMatterProductionIncRate, xBestSellerProductionIncRate2 = @xBestSellerProductionIncRate2,
            xCalcBySellOrder = @xCalcBySellOrder, xUser_Editor_ = @xUser_, xModifyDate = getdate()
        WHERE x_ = @x_
        DELETE FROM PrdEstimationAndDetailsShortageMaster WHERE xPrdEstimationAndDetailsShortage_ = @x_
        DELETE FROM PrdEstimationAndDetailsShortageDetails WHERE xPrdEstimationAndDetailsShortage_ = @x_
    END
    ELSE
    BEGIN
        INSERT INTO PrdEstimationAndDetailsShortage (xPeriod_, xDate, xGroups, xMatterIsBestSellerPeriod, xMatterIsBestSellerRate,
            xMatterOrderPointIncRate, xMatterProductionIncRate, xBestSellerProductionIncRate2, xCalcBySellOrder, xUser_Creator_, xRegistrationDate)
        VALUES (@xPeriod_, @xDate, @xGroups, @xMatterIsBestSellerPeriod, @xMatterIsBestSellerRate,
            @xMatterOrderPointIncRate, @xMatterProductionIncRate, @xBestSellerProductionIncRate2, @xCalcBySellOrder, @xUser_, getdate())
        SET @x_ = scope_identity()
    END

    INSERT INTO PrdEstimationAndDetailsShortageMaster (xPrdEstimationAndDetailsShortage_, xMatter_, xSumAmount, xSumSellPrice,
        xAvgAmount, xAvgPrice, xIsBest, xOrderRem, xRemain, xStopProduct)
    SELECT @x_, a.xMatter_, a.xSumAmount, a.xSumSellPrice, round(a.xSumAmount * 1.0 / @xMonths, 2), a.xSumSellPrice / @xMonths,
        CASE WHEN r.xRank IS NOT NULL AND (r.xRank - 1) * 100 < @xCount * @xMatterIsBestSellerRate THEN 1 ELSE 0 END,
        CASE WHEN so.xOrderRem > 0 THEN so.xOrderRem ELSE 0 END, isnull(st.xRemain, 0), isnull(m.xIsStop, 0)
    FROM #a a
        INNER JOIN tMatter m ON m.x_ = a.xMatter_
        LEFT JOIN #r r ON r.xMatter_ = a.xMatter_
        LEFT JOIN #so so ON so.xMatter_ = a.xMatter_
        LEFT JOIN vMatterRemain st ON st.xMatter_ = a.xMatter_

    UPDATE PrdEstimationAndDetailsShortageMaster
    SET xOrderPoint = round(xAvgAmount * (100 + @xMatterOrderPointIncRate) / 100.0, 0)
    WHERE xPrdEstimationAndDetailsShortage_ = @x_
    UPDATE PrdEstimationAndDetailsShortageMaster
    SET xProductCount = round(xOrderPoint * (100 + @xMatterProductionIncRate) / 100.0
        * CASE WHEN xIsBest = 1 THEN (100 + @xBestSellerProductionIncRate2) / 100.0 ELSE 1 END, 0)
    WHERE xPrdEstimationAndDetailsShortage_ = @x_
    UPDATE PrdEstimationAndDetailsShortageMaster
    SET xNeededCount = CASE WHEN xStopProduct = 1 OR xRemain - xOrderRem > xOrderPoint OR xProductCount + xOrderRem - xRemain < 0 THEN 0
        ELSE xProductCount + xOrderRem - xRemain END
    WHERE xPrdEstimationAndDetailsShortage_ = @x_

    SELECT b.xMaterial_ AS xMatter_, sum(p.xNeededCount * b.xAmount) AS xProductionNeed
    INTO #n
    FROM PrdEstimationAndDetailsShortageMaster p INNER JOIN tMatterBom b ON b.xMatter_ = p.xMatter_
    WHERE p.xPrdEstimationAndDetailsShortage_ = @x_ AND p.xNeededCount > 0
    GROUP BY b.xMaterial_

    -- open purchase orders: the period's purchase orders less its purchases
    SELECT fd.xMatter_, sum(CASE WHEN f.xFactorType_ = 3 THEN fd.xAmount ELSE -fd.xAmount END) AS xOrderRemain
    INTO #po
    FROM tFactor f INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
    WHERE f.xPeriod_ = @xPeriod_ AND f.xFactorType_ IN (1, 3) AND f.xDate <= @xDate
    GROUP BY fd.xMatter_

    SELECT fd.xMatter_, f.xDate, fd.xAmount, f.xCode_, row_number() OVER (PARTITION BY fd.xMatter_ ORDER BY f.xDate DESC, f.x_ DESC) AS xRow
    INTO #lo
    FROM tFactor f INNER JOIN tFactorDetails fd ON f.x_ = fd.xFactor_
    WHERE f.xFactorType_ = 3 AND f.xDate <= @xDate

    INSERT INTO PrdEstimationAndDetailsShortageDetails (xPrdEstimationAndDetailsShortage_, xMatter_, xProductionNeed, xRemain,
        xOrderRemain, xODate, xOAmount, xOCode_)
    SELECT @x_, n.xMatter_, n.xProductionNeed, isnull(st.xRemain, 0), CASE WHEN po.xOrderRemain > 0 THEN po.xOrderRemain ELSE 0 END,
        lo.xDate, lo.xAmount, lo.xCode_
    FROM #n n
        LEFT JOIN vMatterRemain st ON st.xMatter_ = n.xMatter_
        LEFT JOIN #po po ON po.xMatter_ = n.xMatter_
        LEFT JOIN #lo lo ON lo.xMatter_ = n.xMatter_ AND lo.xRow = 1

    UPDATE PrdEstimationAndDetailsShortageDetails
    SET xMustOrder = CASE WHEN xProductionNeed - xRemain - xOrderRemain > 0 THEN xProductionNeed - xRemain - xOrderRemain ELSE 0 END
    WHERE xPrdEstimationAndDetailsShortage_ = @x_

    -- the settings become the defaults of the next new estimate
    DELETE FROM tSystemRecord WHERE xKey IN ('PrdEstimationAndDetails_MatterIsBestSellerPeriod', 'PrdEstimationAndDetails_MatterIsBestSellerRate',
        'PrdEstimationAndDetails_MatterOrderPointIncRate', 'PrdEstimationAndDetails_MatterProductionIncRate', 'PrdEstimationAndDetails_BestSellerProductionIncRate2')
    INSERT INTO tSystemRecord (xKey, xValue) VALUES ('PrdEstimationAndDetails_MatterIsBestSellerPeriod', CAST(@xMatterIsBestSellerPeriod AS nvarchar(20)))
    INSERT INTO tSystemRecord (xKey, xValue) VALUES ('PrdEstimationAndDetails_MatterIsBestSellerRate', CAST(@xMatterIsBestSellerRate AS nvarchar(20)))
    INSERT INTO tSystemRecord (xKey, xValue) VALUES ('PrdEstimationAndDetails_MatterOrderPointIncRate', CAST(@xMatterOrderPointIncRate AS nvarchar(20)))
    INSERT INTO tSystemRecord (xKey, xValue) VALUES ('PrdEstimationAndDetails_MatterProductionIncRate', CAST(@xMatterProductionIncRate AS nvarchar(20)))
    INSERT INTO tSystemRecord (xKey, xValue) VALUES ('PrdEstimationAndDetails_BestSellerProductionIncRate2', CAST(@xBestSellerProductionIncRate2 AS nvarchar(20)))

    SELECT @x_ AS x_
END
GO
CREATE PROCEDURE spPrdEstimationAndDetailsShortage_Select
    @x_ int
AS
SELECT x_, xPeriod_, xDate, xGroups, xMatterIsBestSellerPeriod, xMatterIsBestSellerRate, xMatterOrderPointIncRate,
    xMatterProductionIncRate, xBestSellerProductionIncRate2, xCalcBySellOrder, xUser_Creator_, xUser_Editor_, xRegistrationDate, xModifyDate
FROM PrdEstimationAndDetailsShortage
WHERE x_ = @x_
GO
CREATE PROCEDURE spPrdEstimationAndDetailsShortageMaster_Select
    @x_ int
AS
SELECT p.x_, p.xMatter_, m.xMatterCode, m.xMatterName, m.xUnit_Name, p.xSumAmount, p.xSumSellPrice, p.xAvgAmount, p.xAvgPrice,
    p.xIsBest, p.xOrderPoint, p.xProductCount, p.xOrderRem, p.xRemain, p.xNeededCount, p.xStopProduct
FROM PrdEstimationAndDetailsShortageMaster p LEFT JOIN vMatterExp m ON m.x_ = p.xMatter_
WHERE p.xPrdEstimationAndDetailsShortage_ = @x_
ORDER BY m.xMatterCode
GO
CREATE PROCEDURE spPrdEstimationAndDetailsShortageDetails_Select
    @x_ int
AS
SELECT d.x_, d.xMatter_, m.xMatterCode, m.xMatterName, m.xUnit_Name, d.xProductionNeed, d.xRemain, d.xOrderRemain, d.xMustOrder,
    d.xODate, d.xOAmount, c.xName AS xOFullName
FROM PrdEstimationAndDetailsShortageDetails d LEFT JOIN vMatterExp m ON m.x_ = d.xMatter_ LEFT JOIN tCode c ON c.x_ = d.xOCode_
WHERE d.xPrdEstimationAndDetailsShortage_ = @x_
ORDER BY m.xMatterCode
GO

-- ==== SalaryPro ====

-- Payroll data of the persons (a person is a tCode row with xIsPerson = 1). xCode_ here, and every
-- xPersonel_ of the payroll tables, holds the person's tCode.x_.
CREATE TABLE tPersonel (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xCode_ int NOT NULL,
    xPersonelNo nvarchar(20) NULL,
    xTaxable bit NULL,
    xInsuranceAble bit NULL,
    xHasUnemployment bit NULL,
    xCostCenter_ int NULL
)
GO
CREATE VIEW vShowPersons AS
SELECT c.x_ AS xPersonel_, c.x_ AS xCode_, c.xCode, c.xName AS xFullName, p.xPersonelNo,
    p.xTaxable, p.xInsuranceAble, p.xHasUnemployment, p.xCostCenter_
FROM tCode c LEFT JOIN tPersonel p ON p.xCode_ = c.x_
WHERE c.xIsPerson = 1
GO
-- Salary items, the columns of a payroll list. xType: -2 time text (hours.minutes), -1 and 0
-- decimal, 1 to 3 money (3: a change recalculates the row), other types have no list column (a
-- contract's amounts only). xClass: 1 work, 2 benefits, 3 deductions, 4 bonus, years and leave.
-- xCalculateType: 2 derived through tSalaryItemFormula, 10 the holiday bonus. xInsuranceCalculateType
-- 1 and xTaxCalculateType 1 put the item into the insurable and taxable pay (xTaxCalculateType 3:
-- taxed at the flat 10 %). A derived item's base is in days (xCalculateForMinBase 1), in hours
-- (other values) or 1 (3); it is divided by xDenominator (xDenominatorsType 1) or by the month's
-- days, times xCoefficient, plus xFixPoint.
CREATE TABLE tSalaryItem (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xItemName nvarchar(100) NOT NULL,
    xENName nvarchar(50) NOT NULL,
    xType int NOT NULL DEFAULT 1,
    xClass int NOT NULL DEFAULT 2,
    xSort int NOT NULL DEFAULT 0,
    xCalculateType int NOT NULL DEFAULT 0,
    xIsIncrement bit NOT NULL DEFAULT 0,
    xIsDecrement bit NOT NULL DEFAULT 0,
    xInsuranceCalculateType int NOT NULL DEFAULT 0,
    xTaxCalculateType int NOT NULL DEFAULT 0,
    xIsTaxableEidSalary bit NOT NULL DEFAULT 0,
    xCalculateForMinBase int NOT NULL DEFAULT 0,
    xDenominatorsType int NOT NULL DEFAULT 0,
    xDenominator decimal(18,3) NOT NULL DEFAULT 0,
    xCoefficient decimal(18,3) NOT NULL DEFAULT 1,
    xFixPoint decimal(18,3) NOT NULL DEFAULT 0
)
GO
-- The formulas of the derived items, by xPersonalType: 1 a day quantity (the row's item) times
-- xRate, 2 a time quantity times xRate, 4 a contract amount of the item (pay item) added, 5 a
-- contract amount copied into the item's column, 6 a contract amount subtracted.
CREATE TABLE tSalaryItemFormula (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xSalaryItem_ int NOT NULL,
    xRate decimal(18,3) NOT NULL DEFAULT 1,
    xPersonalType int NOT NULL
)
GO
-- Contracts: the one in force at a date is the person's latest with xDate on or before it.
CREATE TABLE tSalaryContract (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPersonel_ int NOT NULL,
    xDate nvarchar(10) NOT NULL,
    xComments nvarchar(500) NULL
)
GO
CREATE TABLE tSalaryContractItems (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xSalaryContract_ int NOT NULL,
    xPayItem_ int NOT NULL,
    xPrice bigint NOT NULL DEFAULT 0
)
GO
-- Monthly income tax: the exemption (IsOFF, xOFF) and the progressive brackets (IsOFF and IsOFFWF,
-- in the order of xOFFWF) from xFromPrice to xToPrice at xTaxRate percent.
CREATE TABLE tSalaryTax (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    IsOFF bit NOT NULL DEFAULT 0,
    IsOFFWF bit NOT NULL DEFAULT 0,
    xOFF bigint NOT NULL DEFAULT 0,
    xOFFWF int NOT NULL DEFAULT 0,
    xFromPrice bigint NOT NULL DEFAULT 0,
    xToPrice bigint NOT NULL DEFAULT 0,
    xTaxRate decimal(18,3) NOT NULL DEFAULT 0
)
GO
CREATE PROCEDURE spSalaryTax_Select
AS
SELECT x_, IsOFF, IsOFFWF, xOFF, xOFFWF, xFromPrice, xToPrice, xTaxRate FROM tSalaryTax ORDER BY xOFFWF, x_
GO
-- Payroll lists (the navigator's MaintblName), their rows and the rows' item values.
CREATE TABLE tSalaryCreditPro (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xPeriod_ int NOT NULL,
    xDocNo int NULL,
    xDate nvarchar(10) NULL,
    xMonth int NULL,
    xYear int NULL,
    xComments nvarchar(500) NULL,
    xCostCenter_ int NULL,
    xArticle_ int NULL,
    xSumPrice bigint NULL,
    xIsCredit bit NULL,
    xUser_Creator_ int NULL,
    xUser_Editor_ int NULL
)
GO
CREATE TABLE tSalaryCreditDetailsPro (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xSalaryCreditPro_ int NOT NULL,
    xRow int NULL,
    xPersonel_ int NULL,
    xSalaryContract_ int NULL,
    xTaxable bit NULL,
    xInsuranceAble bit NULL,
    xHasUnemployment bit NULL,
    xSumIncrement bigint NULL,
    xSumDecrement bigint NULL,
    xDutyWithInsurance bigint NULL,
    xDutyWithTax bigint NULL,
    xInsurancePrice bigint NULL,
    xMasterInsurancePrice bigint NULL,
    xMasterInsurance20PercentPrice bigint NULL,
    xFinalMasterInsurance20PercentPrice bigint NULL,
    xUnemploymentPrice bigint NULL,
    xTaxPrice bigint NULL,
    xTaxEidPrice bigint NULL,
    xCreditPrice bigint NULL
)
GO
CREATE TABLE tSalaryCreditDetailsProItems (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xItem_ int NOT NULL,
    xSCDP_ int NOT NULL,
    xTimeValue nvarchar(20) NULL,
    xPrice bigint NULL,
    xDecimalValue decimal(18,3) NULL
)
GO
-- The form's bulk copies land here: the rows of a list being saved (x_ the row's key), and item
-- values (columns in this order, x_ only carried along).
CREATE TABLE tSalaryCreditDetailsProTmp (
    x_ int NOT NULL,
    xSalaryCreditPro_ int NULL,
    xRow int NULL,
    xPersonel_ int NULL,
    xSalaryContract_ int NULL,
    xTaxable bit NULL,
    xInsuranceAble bit NULL,
    xHasUnemployment bit NULL,
    xSumIncrement bigint NULL,
    xSumDecrement bigint NULL,
    xDutyWithInsurance bigint NULL,
    xDutyWithTax bigint NULL,
    xInsurancePrice bigint NULL,
    xMasterInsurancePrice bigint NULL,
    xMasterInsurance20PercentPrice bigint NULL,
    xFinalMasterInsurance20PercentPrice bigint NULL,
    xUnemploymentPrice bigint NULL,
    xTaxPrice bigint NULL,
    xTaxEidPrice bigint NULL,
    xCreditPrice bigint NULL
)
GO
CREATE TABLE tSalaryCreditDetailsProItemsTmp (
    x_ int NULL,
    xItem_ int NOT NULL,
    xSCDP_ int NOT NULL,
    xTimeValue nvarchar(20) NULL,
    xPrice bigint NULL,
    xDecimalValue decimal(18,3) NULL
)
GO
-- Item values copied in for a list row replace that row's stored items.
CREATE TRIGGER trSalaryCreditDetailsProItemsTmp_Insert ON tSalaryCreditDetailsProItemsTmp AFTER INSERT
AS
BEGIN
    DELETE FROM tSalaryCreditDetailsProItems WHERE xSCDP_ IN (SELECT xSCDP_ FROM inserted)
    INSERT INTO tSalaryCreditDetailsProItems (xItem_, xSCDP_, xTimeValue, xPrice, xDecimalValue)
    SELECT xItem_, xSCDP_, xTimeValue, xPrice, xDecimalValue FROM inserted
    DELETE FROM tSalaryCreditDetailsProItemsTmp WHERE xSCDP_ IN (SELECT xSCDP_ FROM inserted)
END
GO
-- The next list number of the current (latest open) period.
CREATE FUNCTION dbo.fGetDocNo()
RETURNS int
AS
BEGIN
    RETURN (SELECT isnull(max(xDocNo), 0) + 1 FROM tSalaryCreditPro
        WHERE xPeriod_ = (SELECT TOP 1 x_ FROM tPeriod WHERE isnull(xIsClosed, 0) = 0 ORDER BY xStartDate DESC))
END
GO
CREATE PROCEDURE spSalaryCreditPro_Select
    @x_ int
AS
SELECT s.x_, s.xPeriod_, s.xDocNo, s.xDate, s.xMonth, s.xYear, s.xComments, s.xCostCenter_, s.xArticle_,
    a.xNo AS xArticleNo, s.xSumPrice, s.xIsCredit, s.xUser_Creator_, s.xUser_Editor_
FROM tSalaryCreditPro s LEFT JOIN tArticle a ON a.x_ = s.xArticle_
WHERE s.x_ = @x_
GO
-- A list's rows (@xPersonel_ -2: every person's). xUnemploymentPrice is left out: the form computes it.
CREATE PROCEDURE spSalaryCreditDetailsPro_Select
    @x_ int,
    @xPersonel_ int
AS
SELECT d.x_, d.xSalaryCreditPro_, isnull(d.xRow, 0) AS xRow, d.xPersonel_, c.xCode, c.xName AS xCode_Name, p.xPersonelNo,
    d.xSalaryContract_, d.xTaxable, d.xInsuranceAble, d.xHasUnemployment, d.xSumIncrement, d.xSumDecrement,
    d.xDutyWithInsurance, d.xDutyWithTax, d.xInsurancePrice, d.xMasterInsurancePrice, d.xMasterInsurance20PercentPrice,
    d.xFinalMasterInsurance20PercentPrice, d.xTaxPrice, d.xTaxEidPrice, d.xCreditPrice
FROM tSalaryCreditDetailsPro d INNER JOIN tCode c ON c.x_ = d.xPersonel_
    LEFT JOIN tPersonel p ON p.xCode_ = d.xPersonel_
WHERE d.xSalaryCreditPro_ = @x_ AND (@xPersonel_ = -2 OR d.xPersonel_ = @xPersonel_)
ORDER BY d.xRow, d.x_
GO
CREATE PROCEDURE spSalaryCreditDetailsProItems_Select
    @x_ int
AS
SELECT i.x_, i.xItem_, i.xSCDP_, isnull(i.xTimeValue, N'') AS xTimeValue, isnull(i.xPrice, 0) AS xPrice,
    isnull(i.xDecimalValue, 0) AS xDecimalValue, d.xSalaryCreditPro_, s.xENName, s.xType
FROM tSalaryCreditDetailsProItems i INNER JOIN tSalaryCreditDetailsPro d ON d.x_ = i.xSCDP_
    INNER JOIN tSalaryItem s ON s.x_ = i.xItem_
WHERE d.xSalaryCreditPro_ = @x_
GO
-- Each payroll person (@xPersonel_ -1: all) of the cost centre (@xCostCenter_ -1: all) with the
-- contract in force at @xDate, xContract_ empty when there is none.
CREATE PROCEDURE spSalaryContract_LastForPersons
    @xPersonel_ int,
    @xDate nvarchar(10),
    @xCostCenter_ int
AS
SELECT p.xCode_ AS xPersonel_,
    (SELECT max(k.x_) FROM tSalaryContract k WHERE k.xPersonel_ = p.xCode_ AND k.xDate =
        (SELECT max(k2.xDate) FROM tSalaryContract k2 WHERE k2.xPersonel_ = p.xCode_ AND k2.xDate <= @xDate)) AS xContract_,
    c.xCode, c.xName AS xFullName, p.xPersonelNo, p.xCostCenter_
FROM tPersonel p INNER JOIN tCode c ON c.x_ = p.xCode_
WHERE isnull(c.xIsActive, 1) = 1 AND (@xPersonel_ = -1 OR p.xCode_ = @xPersonel_)
    AND (@xCostCenter_ = -1 OR p.xCostCenter_ = @xCostCenter_)
ORDER BY p.xPersonelNo
GO
-- Applies the rows copied into tSalaryCreditDetailsProTmp to the list's stored rows.
CREATE PROCEDURE SaveSalaryCreditDetailsPro
    @xSalaryCreditPro_ int
AS
BEGIN
    UPDATE d SET xRow = t.xRow, xPersonel_ = t.xPersonel_, xSalaryContract_ = t.xSalaryContract_, xTaxable = t.xTaxable,
        xInsuranceAble = t.xInsuranceAble, xHasUnemployment = t.xHasUnemployment, xSumIncrement = t.xSumIncrement,
        xSumDecrement = t.xSumDecrement, xDutyWithInsurance = t.xDutyWithInsurance, xDutyWithTax = t.xDutyWithTax,
        xInsurancePrice = t.xInsurancePrice, xMasterInsurancePrice = t.xMasterInsurancePrice,
        xMasterInsurance20PercentPrice = t.xMasterInsurance20PercentPrice,
        xFinalMasterInsurance20PercentPrice = t.xFinalMasterInsurance20PercentPrice, xUnemploymentPrice = t.xUnemploymentPrice,
        xTaxPrice = t.xTaxPrice, xTaxEidPrice = t.xTaxEidPrice, xCreditPrice = t.xCreditPrice
    FROM tSalaryCreditDetailsPro d INNER JOIN tSalaryCreditDetailsProTmp t ON t.x_ = d.x_
    WHERE d.xSalaryCreditPro_ = @xSalaryCreditPro_
    DELETE FROM tSalaryCreditDetailsProTmp
END
GO
-- The employer's 20 % share with the exemption of small workshops: the first five insured rows of
-- a list are exempt (their final share is 0), the others pay it in full.
CREATE PROCEDURE spSalaryExmptionOfEmployersInsu_Calc
    @x_ int
AS
BEGIN
    UPDATE tSalaryCreditDetailsPro SET xFinalMasterInsurance20PercentPrice =
        CASE WHEN isnull(xDutyWithInsurance, 0) > 0 AND (SELECT count(*) FROM tSalaryCreditDetailsPro d
                WHERE d.xSalaryCreditPro_ = tSalaryCreditDetailsPro.xSalaryCreditPro_ AND isnull(d.xDutyWithInsurance, 0) > 0
                AND (d.xRow < tSalaryCreditDetailsPro.xRow OR d.xRow = tSalaryCreditDetailsPro.xRow AND d.x_ <= tSalaryCreditDetailsPro.x_)) <= 5
            THEN 0 ELSE isnull(xMasterInsurance20PercentPrice, 0) END
    WHERE xSalaryCreditPro_ = @x_
    SELECT x_, xMasterInsurance20PercentPrice, xFinalMasterInsurance20PercentPrice
    FROM tSalaryCreditDetailsPro WHERE xSalaryCreditPro_ = @x_ ORDER BY xRow
END
GO
-- Writes the list's accounting article: salary expense and the employer's insurance debit; the
-- insurance, tax and deductions payable and each person's net pay credit. The accounts are the
-- tCode codes kept in tSystemRecord (SalaryExpenseCode, SalaryInsuranceExpenseCode,
-- SalaryInsurancePayableCode, SalaryTaxPayableCode, SalaryDecrementPayableCode). An article the list
-- already has is rewritten under its number, or replaced by a new number when @xNewNo is 1.
CREATE PROCEDURE spSalaryCreditPro_RegArticle
    @x_ int,
    @xNewNo bit
AS
BEGIN
    DECLARE @xPeriod_ int, @xDate nvarchar(10), @xMonth int, @xArticle_ int, @xUser_ int, @xNo int, @xComments nvarchar(500)
    DECLARE @cExpense int, @cInsuranceExpense int, @cInsurance int, @cTax int, @cDecrement int
    DECLARE @sIncrement bigint, @sDecrement bigint, @sInsurance bigint, @sMaster bigint, @sTax bigint, @xRow int
    -- A deleted list has nothing to register: its article went with it.
    IF NOT EXISTS (SELECT x_ FROM tSalaryCreditPro WHERE x_ = @x_)
        RETURN
    SELECT @xPeriod_ = xPeriod_, @xDate = xDate, @xMonth = xMonth, @xArticle_ = xArticle_, @xUser_ = xUser_Creator_
    FROM tSalaryCreditPro WHERE x_ = @x_
    IF NOT EXISTS (SELECT x_ FROM tSalaryCreditDetailsPro WHERE xSalaryCreditPro_ = @x_)
    BEGIN
        SELECT N'لیست حقوق ردیفی ندارد؛ سند حسابداری ثبت نشد.' AS xMessage
        RETURN
    END
    SELECT @cExpense = x_ FROM tCode WHERE xCode = (SELECT xValue FROM tSystemRecord WHERE xKey = N'SalaryExpenseCode')
    SELECT @cInsuranceExpense = x_ FROM tCode WHERE xCode = (SELECT xValue FROM tSystemRecord WHERE xKey = N'SalaryInsuranceExpenseCode')
    SELECT @cInsurance = x_ FROM tCode WHERE xCode = (SELECT xValue FROM tSystemRecord WHERE xKey = N'SalaryInsurancePayableCode')
    SELECT @cTax = x_ FROM tCode WHERE xCode = (SELECT xValue FROM tSystemRecord WHERE xKey = N'SalaryTaxPayableCode')
    SELECT @cDecrement = x_ FROM tCode WHERE xCode = (SELECT xValue FROM tSystemRecord WHERE xKey = N'SalaryDecrementPayableCode')
    IF @cExpense IS NULL OR @cInsuranceExpense IS NULL OR @cInsurance IS NULL OR @cTax IS NULL OR @cDecrement IS NULL
    BEGIN
        SELECT N'حساب‌های سند حقوق تعریف نشده است؛ سند حسابداری ثبت نشد.' AS xMessage
        RETURN
    END
    SELECT @sIncrement = sum(isnull(xSumIncrement, 0)), @sDecrement = sum(isnull(xSumDecrement, 0)),
        @sInsurance = sum(isnull(xInsurancePrice, 0)),
        @sMaster = sum(isnull(xFinalMasterInsurance20PercentPrice, 0) + isnull(xUnemploymentPrice, 0)), @sTax = sum(isnull(xTaxPrice, 0))
    FROM tSalaryCreditDetailsPro WHERE xSalaryCreditPro_ = @x_
    SET @xComments = N'سند حقوق ماه ' + cast(@xMonth AS nvarchar(2))
    DELETE FROM tArticleDetails WHERE xArticle_ = @xArticle_
    IF @xArticle_ IS NOT NULL AND (@xNewNo = 1 OR NOT EXISTS (SELECT x_ FROM tArticle WHERE x_ = @xArticle_))
    BEGIN
        DELETE FROM tArticle WHERE x_ = @xArticle_
        SET @xArticle_ = NULL
    END
    IF @xArticle_ IS NULL
    BEGIN
        SELECT @xNo = isnull(max(xNo), 0) + 1 FROM tArticle WHERE xPeriod_ = @xPeriod_
        INSERT INTO tArticle (xPeriod_, xNo, xDate, xComments, xUser_Creator_) VALUES (@xPeriod_, @xNo, @xDate, @xComments, @xUser_)
        SET @xArticle_ = SCOPE_IDENTITY()
        UPDATE tSalaryCreditPro SET xArticle_ = @xArticle_ WHERE x_ = @x_
    END
    ELSE
    BEGIN
        SELECT @xNo = xNo FROM tArticle WHERE x_ = @xArticle_
        UPDATE tArticle SET xDate = @xDate, xComments = @xComments WHERE x_ = @xArticle_
    END
    INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
    VALUES (@xArticle_, 1, @cExpense, @sIncrement, 0, N'حقوق و مزایا')
    SET @xRow = 1
    IF @sMaster <> 0
    BEGIN
        SET @xRow = @xRow + 1
        INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
        VALUES (@xArticle_, @xRow, @cInsuranceExpense, @sMaster, 0, N'بیمه سهم کارفرما')
    END
    IF @sInsurance + @sMaster <> 0
    BEGIN
        SET @xRow = @xRow + 1
        INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
        VALUES (@xArticle_, @xRow, @cInsurance, 0, @sInsurance + @sMaster, N'بیمه پرداختنی')
    END
    IF @sTax <> 0
    BEGIN
        SET @xRow = @xRow + 1
        INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
        VALUES (@xArticle_, @xRow, @cTax, 0, @sTax, N'مالیات حقوق پرداختنی')
    END
    IF @sDecrement <> 0
    BEGIN
        SET @xRow = @xRow + 1
        INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
        VALUES (@xArticle_, @xRow, @cDecrement, 0, @sDecrement, N'کسور حقوق')
    END
    INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
    SELECT @xArticle_, @xRow + d.xRow, d.xPersonel_,
        CASE WHEN d.xCreditPrice < 0 THEN -d.xCreditPrice ELSE 0 END, CASE WHEN d.xCreditPrice > 0 THEN d.xCreditPrice ELSE 0 END,
        N'خالص حقوق'
    FROM tSalaryCreditDetailsPro d
    WHERE d.xSalaryCreditPro_ = @x_ AND isnull(d.xCreditPrice, 0) <> 0
    SELECT N'سند حسابداری به شماره ' + cast(@xNo AS nvarchar(10)) + N' ثبت شد.' AS xMessage
END
GO
-- Copies a list with its rows and item values under the next number of its period; returns the
-- new list and its number, or -1 when there is no such list.
CREATE PROCEDURE spSalaryCreditPro_Duplicate
    @x_ int,
    @xUser_ int
AS
BEGIN
    DECLARE @xPeriod_ int, @xNew int, @xDocNo int
    SELECT @xPeriod_ = xPeriod_ FROM tSalaryCreditPro WHERE x_ = @x_
    IF @xPeriod_ IS NULL
    BEGIN
        SELECT -1 AS xSalaryCreditPro_, 0 AS xDocNo
        RETURN
    END
    SELECT @xDocNo = isnull(max(xDocNo), 0) + 1 FROM tSalaryCreditPro WHERE xPeriod_ = @xPeriod_
    INSERT INTO tSalaryCreditPro (xPeriod_, xDocNo, xDate, xMonth, xYear, xComments, xCostCenter_, xSumPrice, xIsCredit, xUser_Creator_, xUser_Editor_)
    SELECT xPeriod_, @xDocNo, xDate, xMonth, xYear, xComments, xCostCenter_, xSumPrice, xIsCredit, @xUser_, @xUser_
    FROM tSalaryCreditPro WHERE x_ = @x_
    SET @xNew = SCOPE_IDENTITY()
    INSERT INTO tSalaryCreditDetailsPro (xSalaryCreditPro_, xRow, xPersonel_, xSalaryContract_, xTaxable, xInsuranceAble,
        xHasUnemployment, xSumIncrement, xSumDecrement, xDutyWithInsurance, xDutyWithTax, xInsurancePrice, xMasterInsurancePrice,
        xMasterInsurance20PercentPrice, xFinalMasterInsurance20PercentPrice, xUnemploymentPrice, xTaxPrice, xTaxEidPrice, xCreditPrice)
    SELECT @xNew, xRow, xPersonel_, xSalaryContract_, xTaxable, xInsuranceAble,
        xHasUnemployment, xSumIncrement, xSumDecrement, xDutyWithInsurance, xDutyWithTax, xInsurancePrice, xMasterInsurancePrice,
        xMasterInsurance20PercentPrice, xFinalMasterInsurance20PercentPrice, xUnemploymentPrice, xTaxPrice, xTaxEidPrice, xCreditPrice
    FROM tSalaryCreditDetailsPro WHERE xSalaryCreditPro_ = @x_ ORDER BY xRow
    INSERT INTO tSalaryCreditDetailsProItems (xItem_, xSCDP_, xTimeValue, xPrice, xDecimalValue)
    SELECT i.xItem_, n.x_, i.xTimeValue, i.xPrice, i.xDecimalValue
    FROM tSalaryCreditDetailsProItems i INNER JOIN tSalaryCreditDetailsPro o ON o.x_ = i.xSCDP_
        INNER JOIN tSalaryCreditDetailsPro n ON n.xSalaryCreditPro_ = @xNew AND n.xRow = o.xRow AND n.xPersonel_ = o.xPersonel_
    WHERE o.xSalaryCreditPro_ = @x_
    SELECT @xNew AS xSalaryCreditPro_, @xDocNo AS xDocNo
END
GO
-- Removes the list's accounting article and the link to it.
CREATE PROCEDURE spSalaryCreditPro_ResetArticle
    @x_ int
AS
BEGIN
    DECLARE @xArticle_ int
    SELECT @xArticle_ = xArticle_ FROM tSalaryCreditPro WHERE x_ = @x_
    DELETE FROM tArticleDetails WHERE xArticle_ = @xArticle_
    DELETE FROM tArticle WHERE x_ = @xArticle_
    UPDATE tSalaryCreditPro SET xArticle_ = NULL WHERE x_ = @x_
END
GO
-- Titles kept for a form (xType; 17 the payroll list), the user's own (xUser_) and common ones.
CREATE TABLE tSearchTitle (
    x_ int IDENTITY(1,1) PRIMARY KEY,
    xType int NOT NULL,
    xUser_ int NULL,
    xTitle nvarchar(200) NOT NULL
)
GO
CREATE PROCEDURE _SearchTitle_Select
    @xUser_ int,
    @xType int
AS
SELECT x_, xTitle FROM tSearchTitle
WHERE xType = @xType AND (@xUser_ = 0 OR xUser_ IS NULL OR xUser_ = @xUser_)
ORDER BY xTitle
GO
