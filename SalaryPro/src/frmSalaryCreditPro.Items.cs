/*
 * Flattens each employee row of the wide salary-credit grid into one row per salary item,
 * bulk-copies those rows into a server staging table, and then reloads the employer insurance
 * exemption figures. SetVisible switches the grid between the salary, Eid, years and
 * buy-back-leave views, chosen by radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : Lib.frmBase
    {


        private void UpdateSalaryCreditDetailsProItems(vshNavigator.CommandKind cmx)
        {
            // Commits pending edits on the detail rows so they read as unchanged before the item
            // rows are rebuilt from them.
            dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.AcceptChanges();
            decimal decimalValue = 0;
            long timeValue = 0;
            // Clone copies only the schema, so the new table starts empty while the bound items
            // table is cleared.
            var table = (dsSalaryCreditPro.spSalaryCreditDetailsProItems_SelectDataTable)dsSalaryCreditPro1.spSalaryCreditDetailsProItems_Select.Clone();
            dsSalaryCreditPro1.spSalaryCreditDetailsProItems_Select.Clear();
            // Only salary items whose xENName matches a column of the detail table are unpivoted.
            foreach (dsSalaryCreditPro.tSalaryItemRow item in dsSalaryCreditPro1.tSalaryItem.Where(x => dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Contains(x.xENName)))
            {
                foreach (var row in dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select)
                {
                    // The item's xType picks the target field: -2 keeps the cell as text, 1, 2 or
                    // 3 parse it as a long time value, 0 or -1 parse it as a decimal. A cell that
                    // fails to parse, e.g. "abc" for type 0, becomes 0.
                    table.AddspSalaryCreditDetailsProItems_SelectRow(item.x_, row.x_, item.xType == -2 ? row[item.xENName].ToString() : "", "1,2,3".Contains(item.xType.ToString()) ? long.TryParse(row[item.xENName].ToString(), out timeValue) ? timeValue : 0 : 0, (item.xType == 0 || item.xType == -1) ? decimal.TryParse(row[item.xENName].ToString(), out decimalValue) ? decimalValue : 0 : 0, 0, item.xENName, item.xType);
                }
            }
            // Drops, one at a time, every column whose name does not appear in the listed text, so
            // the bulk copy sends only those columns.
            while (table.Columns.Cast<DataColumn>().Any(x => !"x_,xItem_,xSCDP_,xTimeValue,xPrice,xDecimalValue".Contains(x.ColumnName)))
                table.Columns.Remove(table.Columns.Cast<DataColumn>().First(x => !"x_,xItem_,xSCDP_,xTimeValue,xPrice,xDecimalValue".Contains(x.ColumnName)).ColumnName);

            using (var con = new System.Data.SqlClient.SqlConnection(Lib.Datum.Organ.GetConnectionStr()))
            {
                con.Open();
                // FireTriggers makes insert triggers on the staging table run for the copied rows.
                using (var dataCopy = new System.Data.SqlClient.SqlBulkCopy(Lib.Datum.Organ.GetConnectionStr(), System.Data.SqlClient.SqlBulkCopyOptions.FireTriggers))
                {
                    dataCopy.DestinationTableName = "dbo.tSalaryCreditDetailsProItemsTmp";
                    // A failed copy is reported through Error.Handle and not rethrown, so the
                    // refill below still runs.
                    try { dataCopy.WriteToServer(table); }
                    catch (Exception ex) { Error.Handle("اشکال در انتقال اطلاعات به سرور", ex); }
                }
            }

            // A zero command kind skips the refill; otherwise the exemption table reloads for the
            // navigator's current x_.
            if ((int)cmx != 0)
                this.spSalaryExmptionOfEmployersInsu_CalcTableAdapter.Fill(this.dsSalaryCreditPro1.spSalaryExmptionOfEmployersInsu_Calc, (int?)Navigator["x_"]);
        }

        private void SetVisible()
        {
            foreach (System.Windows.Forms.DataGridViewColumn col in dg.Columns)
            {
                // Grid columns that match no salary item are left alone by this loop.
                if (!dsSalaryCreditPro1.tSalaryItem.Any(x => x.xENName == col.Name)) continue;
                if (col.Name == "xEidDays" || col.Name == "xEidPrice")
                    col.Visible = this.rbShowEadi.Checked;
                else if (col.Name == "xYearsDays" || col.Name == "xYearsPrice")
                    col.Visible = this.rbShowYears.Checked;
                else if (col.Name == "BuyBackLeave" || col.Name == "xLeaveDayRem" || col.Name == "xLeaveHourRem")
                    col.Visible = this.rbShowBuyBackLeave.Checked;
                else
                    col.Visible = col.GetIsVisible() && this.rbShowSalary.Checked;
            }
            xMasterInsurancePrice.Visible = xUnemploymentPrice.Visible = xMasterInsurance20PercentPrice.Visible = xInsurancePrice.Visible = xDutyWithInsurance.Visible = xSumIncrement.Visible = SumDecrement.Visible = xDutyWithTax.Visible = this.rbShowSalary.Checked;
            if (this.rbShowSalary.Checked)
            {
                // In the salary view, any column whose GetIsVisible is false is hidden, including
                // columns that match no item.
                foreach (System.Windows.Forms.DataGridViewColumn col in dg.Columns) { col.Visible &= col.GetIsVisible(); }
            }
            if (this.rbShowEadi.Checked)
            {
                // In the Eid view, the insurance columns show only when the system record holds
                // "1".
                xMasterInsurancePrice.Visible = xUnemploymentPrice.Visible = xMasterInsurance20PercentPrice.Visible = xInsurancePrice.Visible = xDutyWithInsurance.Visible = Registery.SystemRecord[Registery.SR.ShowInsurance_20_Percent] == "1";
            }

            xTaxPrice.Visible = (this.rbShowSalary.Checked || this.rbShowEadi.Checked);

        }
        private void SetColsTag()
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
