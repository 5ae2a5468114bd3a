-- A small organisation to try the program on. Runs after schema.sql.

-- ==== shared ====

-- Two periods in the one database: 1404 closed, 1405 current.
INSERT INTO tPeriod (xName, xYear, xStartDate, xEndDate, xDbName, xIsClosed) VALUES
    (N'سال مالی ۱۴۰۴', 1404, N'1404/01/01', N'1404/12/29', N'_Accounting', 1),
    (N'سال مالی ۱۴۰۵', 1405, N'1405/01/01', N'1405/12/29', N'_Accounting', 0)
GO
INSERT INTO SecUser (xUserName, xFullName, xIsActive) VALUES
    (N'admin', N'مدیر سیستم', 1),
    (N'user', N'کاربر حسابداری', 1)
GO
-- Accounts (the overhead accounts under 8200) and persons: contractors, a supplier, buyers.
-- The employees are added by the payroll section.
INSERT INTO tCode (xCode, xName, xParent_, xIsPerson, xIsActive) VALUES
    (N'1101', N'صندوق', NULL, 0, 1),
    (N'1102', N'بانک ملت', NULL, 0, 1),
    (N'4101', N'فروش محصولات', NULL, 0, 1),
    (N'8200', N'هزینه های سربار تولید', NULL, 0, 1),
    (N'5001', N'صنایع فلزی البرز', NULL, 1, 1),
    (N'5002', N'کارگاه ریخته گری پارس', NULL, 1, 1),
    (N'5003', N'بازرگانی آریا', NULL, 1, 1),
    (N'6001', N'فروشگاه ستاره', NULL, 1, 1),
    (N'6002', N'شرکت پخش کیمیا', NULL, 1, 1)
GO
INSERT INTO tCode (xCode, xName, xParent_, xIsPerson, xIsActive)
SELECT a.xCode, a.xName, p.x_, 0, 1
FROM (
    SELECT N'8201' AS xCode, N'اجاره کارگاه' AS xName
    UNION ALL SELECT N'8202', N'برق و انرژی'
    UNION ALL SELECT N'8203', N'دستمزد غیر مستقیم'
) a INNER JOIN tCode p ON p.xCode = N'8200'
ORDER BY a.xCode
GO
INSERT INTO tCostCenter (xName) VALUES (N'کارگاه تولید'), (N'دفتر مرکزی')
GO
INSERT INTO tUnit (xName) VALUES (N'عدد'), (N'کیلوگرم'), (N'متر'), (N'لیتر')
GO
-- Three matter groups, each with its matters: finished products (one stopped), raw materials
-- and parts. The office chair has a second barcode.
INSERT INTO tMatter (xMatterCode, xMatterName, xIsHeader, xIsStop) VALUES
    (N'10', N'محصولات', 1, 0),
    (N'20', N'مواد اولیه', 1, 0),
    (N'30', N'قطعات', 1, 0)
GO
INSERT INTO tMatter (xMatterCode, xMatterName, xBarCode, xUnit_, xMatterHeader_, xIsHeader, xIsStop)
SELECT m.xMatterCode, m.xMatterName, m.xBarCode, u.x_, h.x_, 0, m.xIsStop
FROM (
    SELECT N'1001' AS xMatterCode, N'میز اداری' AS xMatterName, N'6260000010015' AS xBarCode, N'عدد' AS xUnit, N'10' AS xGroup, 0 AS xIsStop
    UNION ALL SELECT N'1002', N'صندلی اداری', N'6260000010022', N'عدد', N'10', 0
    UNION ALL SELECT N'1003', N'کمد بایگانی', N'6260000010039', N'عدد', N'10', 0
    UNION ALL SELECT N'1004', N'میز کنفرانس', N'6260000010046', N'عدد', N'10', 1
    UNION ALL SELECT N'2001', N'ورق فولادی ۱ میلیمتر', N'6260000020014', N'کیلوگرم', N'20', 0
    UNION ALL SELECT N'2002', N'لوله فلزی ۲۰', N'6260000020021', N'متر', N'20', 0
    UNION ALL SELECT N'2003', N'رنگ پودری', N'6260000020038', N'کیلوگرم', N'20', 0
    UNION ALL SELECT N'2004', N'تینر', N'6260000020045', N'لیتر', N'20', 0
    UNION ALL SELECT N'3001', N'پایه میز', N'6260000030013', N'عدد', N'30', 0
    UNION ALL SELECT N'3002', N'چرخ صندلی', N'6260000030020', N'عدد', N'30', 0
    UNION ALL SELECT N'3003', N'دستگیره کمد', N'6260000030037', N'عدد', N'30', 0
) m INNER JOIN tUnit u ON u.xName = m.xUnit
    INNER JOIN tMatter h ON h.xMatterCode = m.xGroup AND h.xIsHeader = 1
ORDER BY m.xMatterCode
GO
INSERT INTO tMatterBarcode (xMatter_, xBarcode)
SELECT x_, N'6260000019995' FROM tMatter WHERE xMatterCode = N'1002'
GO
-- Settings the forms read. The cost-sharing report starts with all groups and the three
-- overhead accounts.
INSERT INTO tSystemRecord (xKey, xValue) VALUES
    (N'AccessToChangeYear', N'0'),
    (N'OtaqeAzadForKarmandan', N'240000000'),
    (N'ShowInsurance_20_Percent', N'1'),
    (N'TimeIsDecimal', N'0'),
    (N'PrdEstimationAndDetails_MatterIsBestSellerPeriod', N'3'),
    (N'PrdEstimationAndDetails_MatterIsBestSellerRate', N'20'),
    (N'PrdEstimationAndDetails_MatterOrderPointIncRate', N'10'),
    (N'PrdEstimationAndDetails_MatterProductionIncRate', N'10'),
    (N'PrdEstimationAndDetails_BestSellerProductionIncRate2', N'20'),
    (N'PrdEstimationAndDetails_xGroup', N'-2'),
    (N'آخرین_گروه_مشخص_شده_در_گزارش_تسهیم', N'-2')
GO
INSERT INTO tSystemRecord (xKey, xValue)
SELECT N'آخرین_کد_مشخص_شده_در_گزارش_تسهیم', CAST(a.x_ AS nvarchar(10)) + N';' + CAST(b.x_ AS nvarchar(10)) + N';' + CAST(c.x_ AS nvarchar(10))
FROM tCode a, tCode b, tCode c
WHERE a.xCode = N'8201' AND b.xCode = N'8202' AND c.xCode = N'8203'
GO

-- ==== ProductPro: factors, stock, contractor inquiries, cost sharing ====

-- Factors of both periods (xFactorType_: 1 purchase, 2 sale, 3 purchase order, 4 production,
-- 6 sale order), numbered per period and type; the person is looked up by code.
INSERT INTO tFactor (xPeriod_, xFactorType_, xNo, xDate, xCode_)
SELECT p.x_, f.xType, f.xNo, f.xDate, c.x_
FROM (
    SELECT 1404 AS xYear, 1 AS xType, 1 AS xNo, N'1404/02/10' AS xDate, N'5003' AS xCode
    UNION ALL SELECT 1404, 1, 2, N'1404/05/20', N'5001'
    UNION ALL SELECT 1404, 1, 3, N'1404/08/12', N'5002'
    UNION ALL SELECT 1404, 1, 4, N'1404/11/05', N'5003'
    UNION ALL SELECT 1404, 4, 1, N'1404/03/01', NULL
    UNION ALL SELECT 1404, 4, 2, N'1404/06/01', NULL
    UNION ALL SELECT 1404, 4, 3, N'1404/09/01', NULL
    UNION ALL SELECT 1404, 4, 4, N'1404/12/01', NULL
    UNION ALL SELECT 1404, 6, 1, N'1404/03/01', N'6001'
    UNION ALL SELECT 1404, 6, 2, N'1404/06/01', N'6001'
    UNION ALL SELECT 1404, 6, 3, N'1404/07/10', N'6002'
    UNION ALL SELECT 1404, 6, 4, N'1404/09/05', N'6001'
    UNION ALL SELECT 1404, 6, 5, N'1404/12/01', N'6001'
    UNION ALL SELECT 1404, 2, 1, N'1404/03/15', N'6001'
    UNION ALL SELECT 1404, 2, 2, N'1404/04/20', N'6002'
    UNION ALL SELECT 1404, 2, 3, N'1404/06/10', N'6001'
    UNION ALL SELECT 1404, 2, 4, N'1404/07/25', N'6002'
    UNION ALL SELECT 1404, 2, 5, N'1404/09/18', N'6001'
    UNION ALL SELECT 1404, 2, 6, N'1404/10/22', N'6002'
    UNION ALL SELECT 1404, 2, 7, N'1404/12/10', N'6001'
    UNION ALL SELECT 1405, 3, 1, N'1405/01/20', N'5003'
    UNION ALL SELECT 1405, 3, 2, N'1405/04/10', N'5001'
    UNION ALL SELECT 1405, 3, 3, N'1405/08/25', N'5002'
    UNION ALL SELECT 1405, 3, 4, N'1405/09/10', N'5003'
    UNION ALL SELECT 1405, 1, 1, N'1405/02/05', N'5003'
    UNION ALL SELECT 1405, 1, 2, N'1405/04/25', N'5001'
    UNION ALL SELECT 1405, 1, 3, N'1405/07/15', N'5002'
    UNION ALL SELECT 1405, 4, 1, N'1405/02/20', NULL
    UNION ALL SELECT 1405, 4, 2, N'1405/05/15', NULL
    UNION ALL SELECT 1405, 4, 3, N'1405/08/01', NULL
    UNION ALL SELECT 1405, 6, 1, N'1405/02/15', N'6001'
    UNION ALL SELECT 1405, 6, 2, N'1405/04/05', N'6002'
    UNION ALL SELECT 1405, 6, 3, N'1405/05/20', N'6001'
    UNION ALL SELECT 1405, 6, 4, N'1405/07/01', N'6002'
    UNION ALL SELECT 1405, 6, 5, N'1405/08/15', N'6001'
    UNION ALL SELECT 1405, 6, 6, N'1405/09/15', N'6002'
    UNION ALL SELECT 1405, 2, 1, N'1405/02/28', N'6001'
    UNION ALL SELECT 1405, 2, 2, N'1405/04/12', N'6002'
    UNION ALL SELECT 1405, 2, 3, N'1405/05/30', N'6001'
    UNION ALL SELECT 1405, 2, 4, N'1405/07/08', N'6002'
    UNION ALL SELECT 1405, 2, 5, N'1405/08/20', N'6001'
    UNION ALL SELECT 1405, 2, 6, N'1405/09/12', N'6002'
) f INNER JOIN tPeriod p ON p.xYear = f.xYear
    LEFT JOIN tCode c ON c.xCode = f.xCode
ORDER BY f.xDate, f.xType
GO
INSERT INTO tFactorDetails (xFactor_, xMatter_, xAmount, xPrice, xPriceSum, xDiscountPrice)
SELECT f.x_, m.x_, d.xAmount, d.xPrice, d.xAmount * d.xPrice, d.xDiscountPrice
FROM (
    SELECT 1404 AS xYear, 1 AS xType, 1 AS xNo, N'2001' AS xMatterCode, 6000 AS xAmount, 420000 AS xPrice, 0 AS xDiscountPrice
    UNION ALL SELECT 1404, 1, 1, N'2002', 1500, 230000, 0
    UNION ALL SELECT 1404, 1, 1, N'2003', 500, 1100000, 0
    UNION ALL SELECT 1404, 1, 1, N'2004', 200, 280000, 0
    UNION ALL SELECT 1404, 1, 2, N'3001', 400, 750000, 0
    UNION ALL SELECT 1404, 1, 2, N'3002', 1000, 140000, 0
    UNION ALL SELECT 1404, 1, 3, N'3003', 600, 110000, 0
    UNION ALL SELECT 1404, 1, 3, N'3001', 200, 760000, 0
    UNION ALL SELECT 1404, 1, 4, N'2001', 5000, 440000, 0
    UNION ALL SELECT 1404, 1, 4, N'2002', 1000, 240000, 0
    UNION ALL SELECT 1404, 1, 4, N'2003', 300, 1150000, 0
    UNION ALL SELECT 1404, 4, 1, N'1001', 60, 23500000, 0
    UNION ALL SELECT 1404, 4, 1, N'1002', 150, 8500000, 0
    UNION ALL SELECT 1404, 4, 2, N'1003', 50, 17000000, 0
    UNION ALL SELECT 1404, 4, 2, N'1004', 10, 42000000, 0
    UNION ALL SELECT 1404, 4, 3, N'1001', 50, 24000000, 0
    UNION ALL SELECT 1404, 4, 3, N'1002', 120, 8700000, 0
    UNION ALL SELECT 1404, 4, 4, N'1003', 40, 17500000, 0
    UNION ALL SELECT 1404, 6, 1, N'1001', 25, 36000000, 0
    UNION ALL SELECT 1404, 6, 1, N'1002', 45, 13500000, 0
    UNION ALL SELECT 1404, 6, 2, N'1001', 15, 36000000, 0
    UNION ALL SELECT 1404, 6, 2, N'1003', 20, 25500000, 0
    UNION ALL SELECT 1404, 6, 2, N'1004', 5, 62000000, 0
    UNION ALL SELECT 1404, 6, 3, N'1002', 90, 13800000, 0
    UNION ALL SELECT 1404, 6, 3, N'1003', 10, 25500000, 0
    UNION ALL SELECT 1404, 6, 4, N'1001', 25, 36500000, 0
    UNION ALL SELECT 1404, 6, 4, N'1002', 35, 13800000, 0
    UNION ALL SELECT 1404, 6, 4, N'1003', 12, 26000000, 0
    UNION ALL SELECT 1404, 6, 5, N'1001', 25, 37000000, 0
    UNION ALL SELECT 1404, 6, 5, N'1003', 20, 26000000, 0
    UNION ALL SELECT 1404, 6, 5, N'1004', 3, 62000000, 0
    UNION ALL SELECT 1404, 2, 1, N'1001', 20, 36000000, 0
    UNION ALL SELECT 1404, 2, 1, N'1002', 40, 13500000, 0
    UNION ALL SELECT 1404, 2, 2, N'1002', 30, 13500000, 0
    UNION ALL SELECT 1404, 2, 2, N'1003', 10, 25500000, 0
    UNION ALL SELECT 1404, 2, 3, N'1001', 15, 36000000, 0
    UNION ALL SELECT 1404, 2, 3, N'1003', 15, 25500000, 0
    UNION ALL SELECT 1404, 2, 3, N'1004', 4, 62000000, 5000000
    UNION ALL SELECT 1404, 2, 4, N'1002', 50, 13800000, 0
    UNION ALL SELECT 1404, 2, 5, N'1001', 25, 36500000, 0
    UNION ALL SELECT 1404, 2, 5, N'1002', 35, 13800000, 0
    UNION ALL SELECT 1404, 2, 5, N'1003', 12, 26000000, 0
    UNION ALL SELECT 1404, 2, 6, N'1004', 3, 62000000, 0
    UNION ALL SELECT 1404, 2, 6, N'1002', 40, 14000000, 0
    UNION ALL SELECT 1404, 2, 7, N'1001', 20, 37000000, 0
    UNION ALL SELECT 1404, 2, 7, N'1003', 20, 26000000, 10000000
    UNION ALL SELECT 1405, 3, 1, N'2001', 6000, 450000, 0
    UNION ALL SELECT 1405, 3, 1, N'2002', 1500, 250000, 0
    UNION ALL SELECT 1405, 3, 1, N'2003', 400, 1200000, 0
    UNION ALL SELECT 1405, 3, 1, N'2004', 100, 300000, 0
    UNION ALL SELECT 1405, 3, 2, N'3001', 400, 800000, 0
    UNION ALL SELECT 1405, 3, 2, N'3002', 1200, 150000, 0
    UNION ALL SELECT 1405, 3, 3, N'3003', 500, 120000, 0
    UNION ALL SELECT 1405, 3, 3, N'3001', 300, 820000, 0
    UNION ALL SELECT 1405, 3, 4, N'2001', 4000, 460000, 0
    UNION ALL SELECT 1405, 3, 4, N'2003', 150, 1250000, 0
    UNION ALL SELECT 1405, 1, 1, N'2001', 6000, 450000, 0
    UNION ALL SELECT 1405, 1, 1, N'2002', 1500, 250000, 0
    UNION ALL SELECT 1405, 1, 1, N'2003', 400, 1200000, 0
    UNION ALL SELECT 1405, 1, 1, N'2004', 100, 300000, 0
    UNION ALL SELECT 1405, 1, 2, N'3001', 400, 800000, 0
    UNION ALL SELECT 1405, 1, 2, N'3002', 1000, 150000, 0
    UNION ALL SELECT 1405, 1, 3, N'3003', 300, 118000, 0
    UNION ALL SELECT 1405, 4, 1, N'1001', 60, 25000000, 0
    UNION ALL SELECT 1405, 4, 1, N'1002', 160, 9000000, 0
    UNION ALL SELECT 1405, 4, 2, N'1003', 50, 18000000, 0
    UNION ALL SELECT 1405, 4, 2, N'1001', 40, 25500000, 0
    UNION ALL SELECT 1405, 4, 3, N'1002', 100, 9200000, 0
    UNION ALL SELECT 1405, 4, 3, N'1003', 30, 18200000, 0
    UNION ALL SELECT 1405, 6, 1, N'1001', 30, 38000000, 0
    UNION ALL SELECT 1405, 6, 1, N'1002', 50, 14500000, 0
    UNION ALL SELECT 1405, 6, 2, N'1002', 40, 14500000, 0
    UNION ALL SELECT 1405, 6, 2, N'1003', 20, 27000000, 0
    UNION ALL SELECT 1405, 6, 3, N'1001', 30, 38000000, 0
    UNION ALL SELECT 1405, 6, 3, N'1003', 25, 27000000, 0
    UNION ALL SELECT 1405, 6, 3, N'1004', 2, 65000000, 0
    UNION ALL SELECT 1405, 6, 4, N'1002', 60, 14800000, 0
    UNION ALL SELECT 1405, 6, 4, N'1001', 20, 38500000, 0
    UNION ALL SELECT 1405, 6, 5, N'1003', 20, 27500000, 0
    UNION ALL SELECT 1405, 6, 5, N'1002', 45, 14800000, 0
    UNION ALL SELECT 1405, 6, 6, N'1001', 35, 39000000, 0
    UNION ALL SELECT 1405, 6, 6, N'1002', 40, 15000000, 0
    UNION ALL SELECT 1405, 6, 6, N'1003', 15, 27500000, 0
    UNION ALL SELECT 1405, 2, 1, N'1001', 25, 38000000, 0
    UNION ALL SELECT 1405, 2, 1, N'1002', 45, 14500000, 0
    UNION ALL SELECT 1405, 2, 2, N'1002', 40, 14500000, 0
    UNION ALL SELECT 1405, 2, 2, N'1003', 15, 27000000, 0
    UNION ALL SELECT 1405, 2, 3, N'1001', 30, 38000000, 0
    UNION ALL SELECT 1405, 2, 3, N'1003', 20, 27000000, 0
    UNION ALL SELECT 1405, 2, 3, N'1004', 2, 65000000, 0
    UNION ALL SELECT 1405, 2, 4, N'1002', 55, 14800000, 0
    UNION ALL SELECT 1405, 2, 4, N'1001', 15, 38500000, 5000000
    UNION ALL SELECT 1405, 2, 5, N'1003', 18, 27500000, 0
    UNION ALL SELECT 1405, 2, 5, N'1002', 40, 14800000, 0
    UNION ALL SELECT 1405, 2, 6, N'1001', 20, 39000000, 0
    UNION ALL SELECT 1405, 2, 6, N'1002', 30, 15000000, 0
) d INNER JOIN tPeriod p ON p.xYear = d.xYear
    INNER JOIN tFactor f ON f.xPeriod_ = p.x_ AND f.xFactorType_ = d.xType AND f.xNo = d.xNo
    INNER JOIN tMatter m ON m.xMatterCode = d.xMatterCode AND m.xIsHeader = 0
ORDER BY f.x_, m.xMatterCode
GO
-- Overhead articles: workshop rent, energy and indirect wages paid from the bank, quarterly.
INSERT INTO tArticle (xPeriod_, xNo, xDate, xComments, xUser_Creator_)
SELECT p.x_, a.xNo, a.xDate, a.xComments, u.x_
FROM (
    SELECT 1404 AS xYear, 1 AS xNo, N'1404/06/31' AS xDate, N'هزینه های سربار شش ماهه اول' AS xComments
    UNION ALL SELECT 1404, 2, N'1404/12/29', N'هزینه های سربار شش ماهه دوم'
    UNION ALL SELECT 1405, 1, N'1405/03/31', N'هزینه های سربار فصل اول'
    UNION ALL SELECT 1405, 2, N'1405/06/31', N'هزینه های سربار فصل دوم'
    UNION ALL SELECT 1405, 3, N'1405/09/15', N'هزینه های سربار فصل سوم'
) a INNER JOIN tPeriod p ON p.xYear = a.xYear
    INNER JOIN SecUser u ON u.xUserName = N'admin'
ORDER BY a.xDate
GO
INSERT INTO tArticleDetails (xArticle_, xRow, xCode_, xDebit, xCredit, xComments)
SELECT a.x_, d.xRow, c.x_, d.xDebit, d.xCredit, a.xComments
FROM (
    SELECT 1404 AS xYear, 1 AS xNo, 1 AS xRow, N'8201' AS xCode, 800000000 AS xDebit, 0 AS xCredit
    UNION ALL SELECT 1404, 1, 2, N'8202', 210000000, 0
    UNION ALL SELECT 1404, 1, 3, N'8203', 560000000, 0
    UNION ALL SELECT 1404, 1, 4, N'1102', 0, 1570000000
    UNION ALL SELECT 1404, 2, 1, N'8201', 800000000, 0
    UNION ALL SELECT 1404, 2, 2, N'8202', 250000000, 0
    UNION ALL SELECT 1404, 2, 3, N'8203', 580000000, 0
    UNION ALL SELECT 1404, 2, 4, N'1102', 0, 1630000000
    UNION ALL SELECT 1405, 1, 1, N'8201', 450000000, 0
    UNION ALL SELECT 1405, 1, 2, N'8202', 120000000, 0
    UNION ALL SELECT 1405, 1, 3, N'8203', 300000000, 0
    UNION ALL SELECT 1405, 1, 4, N'1102', 0, 870000000
    UNION ALL SELECT 1405, 2, 1, N'8201', 450000000, 0
    UNION ALL SELECT 1405, 2, 2, N'8202', 135000000, 0
    UNION ALL SELECT 1405, 2, 3, N'8203', 310000000, 0
    UNION ALL SELECT 1405, 2, 4, N'1102', 0, 895000000
    UNION ALL SELECT 1405, 3, 1, N'8201', 450000000, 0
    UNION ALL SELECT 1405, 3, 2, N'8202', 110000000, 0
    UNION ALL SELECT 1405, 3, 3, N'8203', 320000000, 0
    UNION ALL SELECT 1405, 3, 4, N'1102', 0, 880000000
) d INNER JOIN tPeriod p ON p.xYear = d.xYear
    INNER JOIN tArticle a ON a.xPeriod_ = p.x_ AND a.xNo = d.xNo
    INNER JOIN tCode c ON c.xCode = d.xCode
ORDER BY a.x_, d.xRow
GO
-- Contractor inquiries; each row keeps the matter's last inquiry and last purchase as they were.
INSERT INTO tContractorBuyPrice (xDate, xContractor_)
SELECT i.xDate, c.x_
FROM (
    SELECT N'1404/11/20' AS xDate, N'5001' AS xCode
    UNION ALL SELECT N'1405/03/05', N'5001'
    UNION ALL SELECT N'1405/06/20', N'5002'
) i INNER JOIN tCode c ON c.xCode = i.xCode
ORDER BY i.xDate
GO
INSERT INTO tContractorBuyPriceDetails (xContractorBuyPrice_, xMatter_, xBuyPrice, xOldPrice, xOldDate, xContractorName,
    xLastBuyPrice, xLastBuyDate, xBuyerName)
SELECT p.x_, m.x_, d.xBuyPrice, d.xOldPrice, d.xOldDate, o.xName, d.xLastBuyPrice, d.xLastBuyDate, b.xName
FROM (
    SELECT N'1404/11/20' AS xDate, N'3001' AS xMatterCode, 740000 AS xBuyPrice, NULL AS xOldPrice, NULL AS xOldDate, NULL AS xOldCode,
        760000 AS xLastBuyPrice, N'1404/08/12' AS xLastBuyDate, N'5002' AS xBuyerCode
    UNION ALL SELECT N'1405/03/05', N'3001', 790000, 740000, N'1404/11/20', N'5001', 760000, N'1404/08/12', N'5002'
    UNION ALL SELECT N'1405/03/05', N'3002', 145000, NULL, NULL, NULL, 140000, N'1404/05/20', N'5001'
    UNION ALL SELECT N'1405/06/20', N'3001', 810000, 790000, N'1405/03/05', N'5001', 800000, N'1405/04/25', N'5001'
    UNION ALL SELECT N'1405/06/20', N'3003', 115000, NULL, NULL, NULL, 110000, N'1404/08/12', N'5002'
) d INNER JOIN tContractorBuyPrice p ON p.xDate = d.xDate
    INNER JOIN tMatter m ON m.xMatterCode = d.xMatterCode AND m.xIsHeader = 0
    LEFT JOIN tCode o ON o.xCode = d.xOldCode
    LEFT JOIN tCode b ON b.xCode = d.xBuyerCode
ORDER BY p.x_, m.xMatterCode
GO

-- ==== ProductPro: production estimate ====

-- Bills of materials of the four products (amount of each material in one unit).
INSERT INTO tMatterBom (xMatter_, xMaterial_, xAmount)
SELECT p.x_, m.x_, b.xAmount
FROM (
    SELECT N'1001' AS xProduct, N'2001' AS xMaterial, 30 AS xAmount
    UNION ALL SELECT N'1001', N'2003', 1.5
    UNION ALL SELECT N'1001', N'3001', 4
    UNION ALL SELECT N'1002', N'2002', 7.5
    UNION ALL SELECT N'1002', N'2003', 0.6
    UNION ALL SELECT N'1002', N'2004', 0.2
    UNION ALL SELECT N'1002', N'3002', 3.75
    UNION ALL SELECT N'1003', N'2001', 55
    UNION ALL SELECT N'1003', N'2003', 2
    UNION ALL SELECT N'1003', N'2004', 1
    UNION ALL SELECT N'1003', N'3003', 5
    UNION ALL SELECT N'1004', N'2001', 80
    UNION ALL SELECT N'1004', N'2003', 3
    UNION ALL SELECT N'1004', N'2004', 2
    UNION ALL SELECT N'1004', N'3001', 6
) b INNER JOIN tMatter p ON p.xMatterCode = b.xProduct AND p.xIsHeader = 0
    INNER JOIN tMatter m ON m.xMatterCode = b.xMaterial AND m.xIsHeader = 0
ORDER BY b.xProduct, b.xMaterial
GO
-- A large sale order late in 1405, still open, so that the estimate asks for production.
INSERT INTO tFactor (xPeriod_, xFactorType_, xNo, xDate, xCode_)
SELECT p.x_, 6, 7, N'1405/09/20', c.x_
FROM tPeriod p, tCode c
WHERE p.xYear = 1405 AND c.xCode = N'6002'
GO
INSERT INTO tFactorDetails (xFactor_, xMatter_, xAmount, xPrice, xPriceSum, xDiscountPrice)
SELECT f.x_, m.x_, d.xAmount, d.xPrice, d.xAmount * d.xPrice, 0
FROM (
    SELECT N'1001' AS xMatterCode, 40 AS xAmount, 39000000 AS xPrice
    UNION ALL SELECT N'1002', 110, 15000000
    UNION ALL SELECT N'1003', 45, 27500000
    UNION ALL SELECT N'1004', 5, 65000000
) d INNER JOIN tMatter m ON m.xMatterCode = d.xMatterCode AND m.xIsHeader = 0
    INNER JOIN tFactor f ON f.xFactorType_ = 6 AND f.xNo = 7 AND f.xDate = N'1405/09/20'
ORDER BY m.xMatterCode
GO

-- ==== SalaryPro ====

-- Five employees with their payroll data; the fifth has no contract before 1405/10/01. The payroll
-- accounts of the list's article (tSystemRecord keys below name them by code).
INSERT INTO tCode (xCode, xName, xParent_, xIsPerson, xIsActive) VALUES
    (N'7001', N'علی رضایی', NULL, 1, 1),
    (N'7002', N'مریم احمدی', NULL, 1, 1),
    (N'7003', N'حسن کریمی', NULL, 1, 1),
    (N'7004', N'زهرا محمدی', NULL, 1, 1),
    (N'7005', N'رضا نوری', NULL, 1, 1),
    (N'8101', N'هزینه حقوق و دستمزد', NULL, 0, 1),
    (N'8102', N'هزینه بیمه سهم کارفرما', NULL, 0, 1),
    (N'3101', N'حق بیمه پرداختنی', NULL, 0, 1),
    (N'3102', N'مالیات حقوق پرداختنی', NULL, 0, 1),
    (N'3103', N'کسور حقوق پرداختنی', NULL, 0, 1)
GO
INSERT INTO tPersonel (xCode_, xPersonelNo, xTaxable, xInsuranceAble, xHasUnemployment, xCostCenter_)
SELECT c.x_, p.xPersonelNo, p.xTaxable, p.xInsuranceAble, p.xHasUnemployment, (SELECT min(x_) FROM tCostCenter)
FROM tCode c INNER JOIN (
    SELECT N'7001' AS xCode, N'101' AS xPersonelNo, 1 AS xTaxable, 1 AS xInsuranceAble, 1 AS xHasUnemployment
    UNION ALL SELECT N'7002', N'102', 1, 1, 1
    UNION ALL SELECT N'7003', N'103', 1, 1, 1
    UNION ALL SELECT N'7004', N'104', 0, 1, 0
    UNION ALL SELECT N'7005', N'105', 1, 1, 1
) p ON p.xCode = c.xCode
GO
-- Salary items of each type and class; xSalaryPrice is derived (days and overtime hours from the
-- contract's monthly salary), xEidPrice is the holiday bonus, xContractSalary only a contract amount.
INSERT INTO tSalaryItem (xItemName, xENName, xType, xClass, xSort, xCalculateType, xIsIncrement, xIsDecrement,
    xInsuranceCalculateType, xTaxCalculateType, xIsTaxableEidSalary, xCalculateForMinBase, xDenominatorsType, xDenominator, xCoefficient, xFixPoint) VALUES
    (N'کارکرد (روز)', N'xActivityDays', -1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'اضافه کار (ساعت)', N'xOverTimeHours', -2, 1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'نوبت کاری (درصد)', N'xShiftPercent', 0, 1, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'حقوق و اضافه کار', N'xSalaryPrice', 1, 2, 1, 2, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0),
    (N'حق مسکن', N'xHousingPrice', 3, 2, 2, 0, 1, 0, 1, 1, 0, 0, 0, 0, 1, 0),
    (N'حق اولاد', N'xChildPrice', 3, 2, 3, 0, 1, 0, 0, 1, 0, 0, 0, 0, 1, 0),
    (N'پاداش', N'xBonusPrice', 2, 2, 4, 0, 1, 0, 1, 1, 0, 0, 0, 0, 1, 0),
    (N'مساعده', N'xAdvancePrice', 3, 3, 1, 0, 0, 1, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'قسط وام', N'xLoanPrice', 3, 3, 2, 0, 0, 1, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'روز عیدی', N'xEidDays', -1, 4, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'عیدی', N'xEidPrice', 1, 4, 2, 10, 1, 0, 0, 0, 1, 0, 0, 0, 1, 0),
    (N'سنوات', N'xYearsPrice', 1, 4, 3, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0),
    (N'بازخرید مرخصی', N'BuyBackLeave', 1, 4, 4, 0, 1, 0, 0, 1, 0, 0, 0, 0, 1, 0),
    (N'حقوق ماهانه قرارداد', N'xContractSalary', 4, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0)
GO
-- xSalaryPrice = monthly salary × (days + overtime hours × 1.4 ÷ 7.33) ÷ the month's days; housing
-- and child allowances come from the contract as they are.
INSERT INTO tSalaryItemFormula (xSalaryItem_, xRate, xPersonalType)
SELECT i.x_, f.xRate, f.xPersonalType
FROM tSalaryItem i INNER JOIN (
    SELECT N'xActivityDays' AS xENName, 1 AS xRate, 1 AS xPersonalType
    UNION ALL SELECT N'xOverTimeHours', 1.4, 2
    UNION ALL SELECT N'xContractSalary', 1, 4
    UNION ALL SELECT N'xHousingPrice', 1, 5
    UNION ALL SELECT N'xChildPrice', 1, 5
) f ON f.xENName = i.xENName
GO
INSERT INTO tSalaryContract (xPersonel_, xDate, xComments)
SELECT c.x_, k.xDate, k.xComments
FROM tCode c INNER JOIN (
    SELECT N'7001' AS xCode, N'1405/01/01' AS xDate, N'قرارداد ۱۴۰۵' AS xComments
    UNION ALL SELECT N'7002', N'1404/07/01', N'قرارداد ۱۴۰۴'
    UNION ALL SELECT N'7002', N'1405/07/01', N'قرارداد ۱۴۰۵ (افزایش)'
    UNION ALL SELECT N'7003', N'1405/01/01', N'قرارداد ۱۴۰۵'
    UNION ALL SELECT N'7004', N'1405/01/01', N'قرارداد ۱۴۰۵'
    UNION ALL SELECT N'7005', N'1405/10/01', N'قرارداد از دی ۱۴۰۵'
) k ON k.xCode = c.xCode
GO
INSERT INTO tSalaryContractItems (xSalaryContract_, xPayItem_, xPrice)
SELECT k.x_, i.x_, a.xPrice
FROM tSalaryContract k INNER JOIN tCode c ON c.x_ = k.xPersonel_
    INNER JOIN (
        SELECT N'7001' AS xCode, N'1405/01/01' AS xDate, N'xContractSalary' AS xENName, 150000000 AS xPrice
        UNION ALL SELECT N'7001', N'1405/01/01', N'xHousingPrice', 9000000
        UNION ALL SELECT N'7001', N'1405/01/01', N'xChildPrice', 7000000
        UNION ALL SELECT N'7002', N'1404/07/01', N'xContractSalary', 100000000
        UNION ALL SELECT N'7002', N'1404/07/01', N'xHousingPrice', 9000000
        UNION ALL SELECT N'7002', N'1405/07/01', N'xContractSalary', 120000000
        UNION ALL SELECT N'7002', N'1405/07/01', N'xHousingPrice', 9000000
        UNION ALL SELECT N'7003', N'1405/01/01', N'xContractSalary', 800000000
        UNION ALL SELECT N'7003', N'1405/01/01', N'xHousingPrice', 9000000
        UNION ALL SELECT N'7003', N'1405/01/01', N'xChildPrice', 14000000
        UNION ALL SELECT N'7004', N'1405/01/01', N'xContractSalary', 104000000
        UNION ALL SELECT N'7004', N'1405/01/01', N'xHousingPrice', 9000000
        UNION ALL SELECT N'7005', N'1405/10/01', N'xContractSalary', 110000000
        UNION ALL SELECT N'7005', N'1405/10/01', N'xHousingPrice', 9000000
    ) a ON a.xCode = c.xCode AND a.xDate = k.xDate
    INNER JOIN tSalaryItem i ON i.xENName = a.xENName
GO
-- Monthly tax of 1405: 240,000,000 exempt, then 10, 15, 20, 25 and 30 %.
INSERT INTO tSalaryTax (IsOFF, IsOFFWF, xOFF, xOFFWF, xFromPrice, xToPrice, xTaxRate) VALUES
    (1, 0, 240000000, 0, 0, 240000000, 0),
    (1, 1, 240000000, 1, 240000000, 300000000, 10),
    (1, 1, 240000000, 2, 300000000, 380000000, 15),
    (1, 1, 240000000, 3, 380000000, 500000000, 20),
    (1, 1, 240000000, 4, 500000000, 666670000, 25),
    (1, 1, 240000000, 5, 666670000, 999999999999, 30)
GO
-- Settings CalcPrice reads (insurable pay cap, holiday bonus cap and its tax exemption) and the
-- accounts of the article.
INSERT INTO tSystemRecord (xKey, xValue) VALUES
    (N'DefaultEid', N'700000000'),
    (N'DefaultEidPrice', N'208000000'),
    (N'DefaultEidTax', N'240000000'),
    (N'EidPriceIsLimited', N'0'),
    (N'SalaryExpenseCode', N'8101'),
    (N'SalaryInsuranceExpenseCode', N'8102'),
    (N'SalaryInsurancePayableCode', N'3101'),
    (N'SalaryTaxPayableCode', N'3102'),
    (N'SalaryDecrementPayableCode', N'3103')
GO
INSERT INTO tSearchTitle (xType, xUser_, xTitle) VALUES (17, NULL, N'حقوق و دستمزد'), (17, NULL, N'عیدی و پاداش')
GO
-- List 1 of 1405: Aban's salaries of the four persons with a contract (figures as CalcPrice gives
-- them), then its employer insurance exemption and its article.
DECLARE @xList int
INSERT INTO tSalaryCreditPro (xPeriod_, xDocNo, xDate, xMonth, xYear, xComments, xCostCenter_, xSumPrice, xIsCredit, xUser_Creator_, xUser_Editor_)
SELECT x_, 1, N'1405/08/30', 8, 1405, N'حقوق آبان ۱۴۰۵', NULL, 999705542, 1,
    (SELECT min(x_) FROM SecUser), (SELECT min(x_) FROM SecUser)
FROM tPeriod WHERE xYear = 1405
SET @xList = SCOPE_IDENTITY()
INSERT INTO tSalaryCreditDetailsPro (xSalaryCreditPro_, xRow, xPersonel_, xSalaryContract_, xTaxable, xInsuranceAble, xHasUnemployment,
    xSumIncrement, xSumDecrement, xDutyWithInsurance, xDutyWithTax, xInsurancePrice, xMasterInsurancePrice,
    xMasterInsurance20PercentPrice, xFinalMasterInsurance20PercentPrice, xUnemploymentPrice, xTaxPrice, xTaxEidPrice, xCreditPrice)
SELECT @xList, d.xRow, p.xCode_,
    (SELECT max(k.x_) FROM tSalaryContract k WHERE k.xPersonel_ = p.xCode_ AND k.xDate <= N'1405/08/01'),
    p.xTaxable, p.xInsuranceAble, p.xHasUnemployment, d.xSumIncrement, d.xSumDecrement, d.xDutyWithInsurance, d.xDutyWithTax,
    d.xInsurancePrice, d.xMasterInsurancePrice, d.xMaster20, d.xMaster20, d.xUnemploymentPrice, d.xTaxPrice, 0, d.xCreditPrice
FROM tPersonel p INNER JOIN (
    SELECT N'101' AS xPersonelNo, 1 AS xRow, 176027285 AS xSumIncrement, 5000000 AS xSumDecrement, 169027285 AS xDutyWithInsurance,
        176027285 AS xDutyWithTax, 11831910 AS xInsurancePrice, 38876276 AS xMasterInsurancePrice, 33805457 AS xMaster20,
        5070819 AS xUnemploymentPrice, 0 AS xTaxPrice, 159195375 AS xCreditPrice
    UNION ALL SELECT N'102', 2, 129000000, 10000000, 129000000, 129000000, 9030000, 29670000, 25800000, 3870000, 0, 109970000
    UNION ALL SELECT N'103', 3, 769666667, 0, 700000000, 769666667, 49000000, 161000000, 140000000, 21000000, 99866500, 620800167
    UNION ALL SELECT N'104', 4, 118000000, 0, 118000000, 0, 8260000, 23600000, 23600000, 0, 0, 109740000
) d ON d.xPersonelNo = p.xPersonelNo
INSERT INTO tSalaryCreditDetailsProItems (xItem_, xSCDP_, xTimeValue, xPrice, xDecimalValue)
SELECT i.x_, d.x_, v.xTimeValue, v.xPrice, v.xDecimalValue
FROM tSalaryCreditDetailsPro d INNER JOIN (
    SELECT 1 AS xRow, N'xActivityDays' AS xENName, N'' AS xTimeValue, 0 AS xPrice, 30 AS xDecimalValue
    UNION ALL SELECT 1, N'xOverTimeHours', N'10.30', 0, 0
    UNION ALL SELECT 1, N'xSalaryPrice', N'', 160027285, 0
    UNION ALL SELECT 1, N'xHousingPrice', N'', 9000000, 0
    UNION ALL SELECT 1, N'xChildPrice', N'', 7000000, 0
    UNION ALL SELECT 1, N'xLoanPrice', N'', 5000000, 0
    UNION ALL SELECT 2, N'xActivityDays', N'', 0, 30
    UNION ALL SELECT 2, N'xSalaryPrice', N'', 120000000, 0
    UNION ALL SELECT 2, N'xHousingPrice', N'', 9000000, 0
    UNION ALL SELECT 2, N'xAdvancePrice', N'', 10000000, 0
    UNION ALL SELECT 3, N'xActivityDays', N'', 0, 28
    UNION ALL SELECT 3, N'xSalaryPrice', N'', 746666667, 0
    UNION ALL SELECT 3, N'xHousingPrice', N'', 9000000, 0
    UNION ALL SELECT 3, N'xChildPrice', N'', 14000000, 0
    UNION ALL SELECT 4, N'xActivityDays', N'', 0, 30
    UNION ALL SELECT 4, N'xSalaryPrice', N'', 104000000, 0
    UNION ALL SELECT 4, N'xHousingPrice', N'', 9000000, 0
    UNION ALL SELECT 4, N'xBonusPrice', N'', 5000000, 0
) v ON v.xRow = d.xRow
    INNER JOIN tSalaryItem i ON i.xENName = v.xENName
WHERE d.xSalaryCreditPro_ = @xList
EXEC spSalaryExmptionOfEmployersInsu_Calc @x_ = @xList
EXEC spSalaryCreditPro_RegArticle @x_ = @xList, @xNewNo = 0
GO
