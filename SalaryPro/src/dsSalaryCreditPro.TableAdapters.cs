/*
 * Gives the salary list form its data: list headers with their per-person rows and items, each
 * person's contract in force, and the tax and salary-item tables. It also holds the procedures
 * that register a list's article and compute the employer insurance exemption. Header and row
 * saves both clear the dependents of deleted rows before UpdateTable writes the change. Rows are
 * saved from an array the caller picks rather than from the whole table. Several lookups read
 * tables and views through FillBySelect with plain select text instead of procedures.
 */
using System.Data;

namespace SalaryPro.dsSalaryCreditProTableAdapters
{
    // TableAdapters of dsSalaryCreditPro: the members frmSalaryCreditPro calls.

    public class spSalaryCreditPro_SelectTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// x_ is nullable and goes to the procedure as given.
        /// </summary>
        public int Fill(dsSalaryCreditPro.spSalaryCreditPro_SelectDataTable t, int? x_)
            => FillByProcedure(t, "spSalaryCreditPro_Select", "@x_", x_);

        /// <summary>Writes the list headers; the article link (xArticle_) is kept by its procedures. A deleted list takes its article with it.</summary>
        public int Update(dsSalaryCreditPro.spSalaryCreditPro_SelectDataTable t)
        {
            // Runs the reset procedure with a deleted list's x_ as @x_, before UpdateTable writes
            // that list's delete.
            DeleteWithRows(t, "exec spSalaryCreditPro_ResetArticle @x_ = @x_");
            // The column list carries xSumPrice and xIsCredit but neither xArticle_ nor
            // xArticleNo.
            return UpdateTable(t, "tSalaryCreditPro", "x_", "xPeriod_", "xDocNo", "xDate", "xMonth", "xYear", "xComments", "xCostCenter_",
                "xSumPrice", "xIsCredit", "xUser_Creator_", "xUser_Editor_");
        }
    }

    public class spSalaryCreditDetailsPro_SelectTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>The rows of list x_; xPersonel_ -2 gives every person's row.</summary>
        public int Fill(dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectDataTable t, int? x_, int xPersonel_)
            => FillByProcedure(t, "spSalaryCreditDetailsPro_Select", "@x_", x_, "@xPersonel_", xPersonel_);

        /// <summary>Writes the rows, a deleted one with its items; xUnemploymentPrice, computed in the form, goes in through SaveSalaryCreditDetailsPro.</summary>
        public int Update(DataRow[] rows)
        {
            // The caller passes the rows to save, so rows it leaves out are neither deleted nor
            // written here; a deleted row's items are removed ahead of the row itself.
            DeleteWithRows(rows, "delete from tSalaryCreditDetailsProItems where xSCDP_ = @x_");
            return UpdateTable(rows, "tSalaryCreditDetailsPro", "x_", "xSalaryCreditPro_", "xRow", "xPersonel_", "xSalaryContract_", "xTaxable",
                "xInsuranceAble", "xHasUnemployment", "xSumIncrement", "xSumDecrement", "xDutyWithInsurance", "xDutyWithTax", "xInsurancePrice",
                "xMasterInsurancePrice", "xMasterInsurance20PercentPrice", "xFinalMasterInsurance20PercentPrice",
                "xTaxPrice", "xTaxEidPrice", "xCreditPrice");
        }
    }

    public class spSalaryCreditDetailsProItems_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsSalaryCreditPro.spSalaryCreditDetailsProItems_SelectDataTable t, int x_)
            => FillByProcedure(t, "spSalaryCreditDetailsProItems_Select", "@x_", x_);
    }

    public class spSalaryContract_LastForPersonsTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>Each person (xPersonel_ -1: all) of the cost centre (-1: all) with the contract in force at xDate.</summary>
        public int Fill(dsSalaryCreditPro.spSalaryContract_LastForPersonsDataTable t, int xPersonel_, string xDate, int xCostCenter_)
            => FillByProcedure(t, "spSalaryContract_LastForPersons", "@xPersonel_", xPersonel_, "@xDate", xDate, "@xCostCenter_", xCostCenter_);
    }

    public class spSalaryCreditPro_RegArticleTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>Registers the list's article; xNewNo gives an existing article a new number.</summary>
        public int Fill(dsSalaryCreditPro.spSalaryCreditPro_RegArticleDataTable t, int x_, bool xNewNo)
            => FillByProcedure(t, "spSalaryCreditPro_RegArticle", "@x_", x_, "@xNewNo", xNewNo);
    }

    public class spSalaryExmptionOfEmployersInsu_CalcTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsSalaryCreditPro.spSalaryExmptionOfEmployersInsu_CalcDataTable t, int? x_)
            => FillByProcedure(t, "spSalaryExmptionOfEmployersInsu_Calc", "@x_", x_);
    }

    public class spSalaryTax_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsSalaryCreditPro.spSalaryTax_SelectDataTable t)
            => FillByProcedure(t, "spSalaryTax_Select");
    }

    public class _SearchTitle_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsSalaryCreditPro._SearchTitle_SelectDataTable t, int xUser_, int xType)
            => FillByProcedure(t, "_SearchTitle_Select", "@xUser_", xUser_, "@xType", xType);
    }

    public class tSalaryContractItemsTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// FillBySelect takes the query text and then parameter-name/value pairs, as
        /// FillByProcedure does; only the items of the given contract are read.
        /// </summary>
        public int Fill(dsSalaryCreditPro.tSalaryContractItemsDataTable t, int xSalaryContract_)
            => FillBySelect(t, "select x_, xSalaryContract_, xPayItem_, xPrice from tSalaryContractItems where xSalaryContract_ = @xSalaryContract_",
                "@xSalaryContract_", xSalaryContract_);
    }

    public class tSalaryItemTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// Rows arrive ordered by xClass, then by xSort within each class.
        /// </summary>
        public int Fill(dsSalaryCreditPro.tSalaryItemDataTable t)
            => FillBySelect(t, "select * from tSalaryItem order by xClass, xSort");
    }

    public class tSalaryItemFormulaTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// x_ here is the formula's salary item key, not a formula key. The inner join drops
        /// formulas whose item is missing from tSalaryItem, and an item with several formulas
        /// yields several rows that share one x_.
        /// </summary>
        public int Fill(dsSalaryCreditPro.tSalaryItemFormulaDataTable t)
            => FillBySelect(t, "select f.xSalaryItem_ as x_, i.xENName, f.xRate, f.xPersonalType from tSalaryItemFormula f join tSalaryItem i on i.x_ = f.xSalaryItem_");
    }

    public class vShowPersonsTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// Reads the whole view with no filter.
        /// </summary>
        public int Fill(dsSalaryCreditPro.vShowPersonsDataTable t)
            => FillBySelect(t, "select * from vShowPersons");
    }
}
