/*
 * Reads and writes product cost-sharing calculations. One procedure computes and stores a
 * calculation, another reports its rows, and the header adapter writes edits back. Deleting a
 * header through Update first removes its detail rows and then writes the header change.
 */
namespace ProductPro.Input.ds.dsProductFactorTableAdapters
{
    public class spProductCostSharing_SelectTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductFactor.spProductCostSharing_SelectDataTable t, int x_)
        {
            return FillByProcedure(t, "spProductCostSharing_Select", "@x_", x_);
        }

        /// <summary>A deleted calculation takes its rows with it.</summary>
        public int Update(dsProductFactor.spProductCostSharing_SelectDataTable t)
        {
            // Runs before UpdateTable, so each deleted calculation's detail rows, found by its x_,
            // go first.
            DeleteWithRows(t, "delete from tProductCostSharingDetails where xProductCostSharing_ = @x_");
            // xPeriod_, the date range, groups and codes here are the same values that
            // spProductCostSharing_Reg receives.
            return UpdateTable(t, "tProductCostSharing", "x_", "xPeriod_", "xFromDate", "xToDate", "xGroups", "xCodes", "xUser_Creator_", "xUser_Editor_");
        }
    }

    public class spProductCostSharing_ReportTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductFactor.spProductCostSharing_ReportDataTable t, int xProductCostSharing_)
        {
            // The calculation key is sent under the name @x_, not the argument's own name.
            return FillByProcedure(t, "spProductCostSharing_Report", "@x_", xProductCostSharing_);
        }
    }

    /// <summary>The form holds one but never fills it.</summary>
    public class spProductCostSharingPrices_SelectTableAdapter : Lib.TableAdapterBase
    {
    }

    public class spProductCostSharing_RegTableAdapter : Lib.TableAdapterBase
    {
        /// <summary>Computes and stores a calculation (x_ > 0 replaces that one's rows); the table gets its x_.</summary>
        public int Fill(dsProductFactor.spProductCostSharing_RegDataTable t, string xFromDate, string xToDate, string xGroups, int xPeriod_, string xCodes, int x_, int xUser_)
        {
            return FillByProcedure(t, "spProductCostSharing_Reg", "@xFromDate", xFromDate, "@xToDate", xToDate, "@xGroups", xGroups, "@xPeriod_", xPeriod_,
                "@xCodes", xCodes, "@x_", x_, "@xUser_", xUser_);
        }
    }

    public class SecUser_ComboTableAdapter : Lib.TableAdapterBase
    {
        public int Fill(dsProductFactor.SecUser_ComboDataTable t, int xType, int xUser_)
        {
            return FillByProcedure(t, "SecUser_Combo", "@xType", xType, "@xUser_", xUser_);
        }
    }
}
