/*
 * Fills the product dataset's tables from stored procedures through FillByProcedure and writes
 * buy-price inquiries back through UpdateTable. An inquiry is a header in tContractorBuyPrice with
 * detail rows in tContractorBuyPriceDetails. The header adapter clears the details of deleted
 * headers before it writes, and the detail adapter hands over only rows that carry a matter.
 */
using System.Data;
using System.Linq;

namespace ProductPro.def.ds.dsProductTableAdapters
{
    public class spMatter_ComboTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>Matters of vMatterExp: all, or the one given (xMatter_ -1 for all).</summary>
        public int Fill(dsProduct.spMatter_ComboDataTable t, int xPeriod_, int xStore_, int xFactorType_, int xCode_, int xMatterHeader_, bool xWithHeaders, int xMatter_)
        {
            // After the procedure name come parameter-name/value pairs, one pair for each
            // procedure parameter.
            return FillByProcedure(t, "spMatter_Combo", "@xPeriod_", xPeriod_, "@xStore_", xStore_, "@xFactorType_", xFactorType_, "@xCode_", xCode_,
                "@xMatterHeader_", xMatterHeader_, "@xWithHeaders", xWithHeaders, "@xMatter_", xMatter_);
        }
    }

    public class spContractorBuyPrice_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProduct.spContractorBuyPrice_SelectDataTable t, int x_)
        {
            return FillByProcedure(t, "spContractorBuyPrice_Select", "@x_", x_);
        }

        /// <summary>A deleted inquiry takes its rows with it.</summary>
        public int Update(dsProduct.spContractorBuyPrice_SelectDataTable t)
        {
            // Runs before UpdateTable, so the details whose xContractorBuyPrice_ equals a deleted
            // header's x_ are removed ahead of that header's own delete.
            DeleteWithRows(t, "delete from tContractorBuyPriceDetails where xContractorBuyPrice_ = @x_");
            return UpdateTable(t, "tContractorBuyPrice", "x_", "xDate", "xContractor_");
        }
    }

    public class spContractorBuyPriceDetails_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProduct.spContractorBuyPriceDetails_SelectDataTable t, int xContractorBuyPrice_)
        {
            return FillByProcedure(t, "spContractorBuyPriceDetails_Select", "@x_", xContractorBuyPrice_);
        }

        /// <summary>A row without a matter (the empty row kept to type into) is not written.</summary>
        public int Update(dsProduct.spContractorBuyPriceDetails_SelectDataTable t)
        {
            // Unchanged rows never reach UpdateTable. The RowState test comes first, so IsNull is
            // never asked of a deleted row, whose current values can't be read. Example: an
            // unchanged row, an added row with matter 12 and an added empty row yield only the
            // matter-12 row.
            DataRow[] rows = t.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)
                .Where(r => r.RowState == DataRowState.Deleted || !r.IsNull("xMatter_")).ToArray();
            return UpdateTable(rows, "tContractorBuyPriceDetails", "x_", "xContractorBuyPrice_", "xMatter_", "xBuyPrice",
                "xOldPrice", "xOldDate", "xContractorName", "xLastBuyPrice", "xLastBuyDate", "xBuyerName");
        }
    }

    public class LastBuyAndContractorBuyPriceTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProduct.LastBuyAndContractorBuyPriceDataTable t, int xMatter_)
        {
            return FillByProcedure(t, "LastBuyAndContractorBuyPrice", "@xMatter_", xMatter_);
        }
    }
}
