/*
 * Reads and writes shortage estimates: a header table, its master and detail rows, lookup lists,
 * and a procedure that computes an estimate from its settings. The header adapter's Update first
 * clears the child rows of deleted headers. It then stamps added and modified rows with period,
 * user and time. Only after that does it hand the table to UpdateTable, so the stamps are part of
 * what gets written.
 */
using System;
using System.Data;
using System.Linq;

namespace ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters
{
    // TableAdapters of dsProductDetailsInventory: the members frmPrdEstimationAndDetailsShortage calls.

    public class spPrdEstimationAndDetailsShortage_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_SelectDataTable t, int x_)
            => FillByProcedure(t, "spPrdEstimationAndDetailsShortage_Select", "@x_", x_);

        /// <summary>Writes the estimate headers; a new one takes the current period and user, a deleted one its products and materials with it.</summary>
        public int Update(dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_SelectDataTable t)
        {
            // Both statements run with a deleted header's x_ as @x_, clearing its master and
            // detail rows before UpdateTable writes the header delete.
            DeleteWithRows(t, "delete from PrdEstimationAndDetailsShortageMaster where xPrdEstimationAndDetailsShortage_ = @x_; delete from PrdEstimationAndDetailsShortageDetails where xPrdEstimationAndDetailsShortage_ = @x_");
            // Period and creator are filled only when empty, so values the form has already set
            // are kept; the registration time is overwritten on every added row.
            foreach (var r in t.Where(r => r.RowState == DataRowState.Added))
            {
                if (r.IsxPeriod_Null()) r.xPeriod_ = Lib.Util.xCurPeriod_;
                if (r.IsxUser_Creator_Null()) r.xUser_Creator_ = Lib.Util.xCurUser_;
                r.xRegistrationDate = DateTime.Now;
            }
            // Rows stamped in the loop above are still Added, so this loop never restamps them.
            // Each save of a changed row moves the editor and modify time forward.
            foreach (var r in t.Where(r => r.RowState == DataRowState.Modified))
            {
                r.xUser_Editor_ = Lib.Util.xCurUser_;
                r.xModifyDate = DateTime.Now;
            }
            // The stamp columns set above are all in this list, next to the estimate's settings.
            return UpdateTable(t, "PrdEstimationAndDetailsShortage", "x_", "xPeriod_", "xDate", "xGroups", "xMatterIsBestSellerPeriod",
                "xMatterIsBestSellerRate", "xMatterOrderPointIncRate", "xMatterProductionIncRate", "xBestSellerProductionIncRate2",
                "xCalcBySellOrder", "xUser_Creator_", "xUser_Editor_", "xRegistrationDate", "xModifyDate");
        }
    }

    public class spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortageMaster_SelectDataTable t, int x_)
            => FillByProcedure(t, "spPrdEstimationAndDetailsShortageMaster_Select", "@x_", x_);
    }

    public class spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortageDetails_SelectDataTable t, int x_)
            => FillByProcedure(t, "spPrdEstimationAndDetailsShortageDetails_Select", "@x_", x_);
    }

    public class spPrdEstimationAndDetailsShortage_RegTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// Passes every estimate setting that the header Update also writes, plus x_ and xUser_, to
        /// the procedure; the table receives whatever rows the procedure returns.
        /// </summary>
        public int Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_RegDataTable t, int xPeriod_, string xDate, string xGroups, int x_,
            int xMatterIsBestSellerPeriod, int xMatterIsBestSellerRate, int xMatterOrderPointIncRate, int xMatterProductionIncRate,
            int xBestSellerProductionIncRate2, bool xCalcBySellOrder, int xUser_)
            => FillByProcedure(t, "spPrdEstimationAndDetailsShortage_Reg", "@xPeriod_", xPeriod_, "@xDate", xDate, "@xGroups", xGroups, "@x_", x_,
                "@xMatterIsBestSellerPeriod", xMatterIsBestSellerPeriod, "@xMatterIsBestSellerRate", xMatterIsBestSellerRate,
                "@xMatterOrderPointIncRate", xMatterOrderPointIncRate, "@xMatterProductionIncRate", xMatterProductionIncRate,
                "@xBestSellerProductionIncRate2", xBestSellerProductionIncRate2, "@xCalcBySellOrder", xCalcBySellOrder, "@xUser_", xUser_);
    }

    public class spPrdEstimationException_SelectTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>
        /// Takes no arguments, so the procedure returns its whole list.
        /// </summary>
        public int Fill(dsProductDetailsInventory.spPrdEstimationException_SelectDataTable t)
            => FillByProcedure(t, "spPrdEstimationException_Select");
    }

    public class SecUser_ComboTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductDetailsInventory.SecUser_ComboDataTable t, int xType, int xUser_)
            => FillByProcedure(t, "SecUser_Combo", "@xType", xType, "@xUser_", xUser_);
    }
}
