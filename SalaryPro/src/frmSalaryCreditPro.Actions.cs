/*
 * Loads, saves, duplicates and prints salary-credit lists, and builds the detail grid's item
 * columns from the salary item definitions in dsSalaryCreditPro1. A save runs through
 * UpdateAction: it ends pending grid edits, drops rows with an empty code, and writes header and
 * detail rows through table adapters in an order that depends on whether the header is new.
 * UpdateDetailsAction then uploads the details to a temp table and runs a stored procedure on
 * them. SetColumns adds one data column and one grid column per salary item, and
 * FillSalaryCreditDetailsProItems copies each detail row's item values into those columns by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using FastReport;
using Lib;
using static Lib.vshNavigator;
using DataTable = System.Data.DataTable;
using Timer = System.Threading.Timer;
namespace SalaryPro
{
    public partial class frmSalaryCreditPro : Lib.frmBase
    {
        /// <summary>
        /// The Insert key in the detail grid starts an insert on vshNavigator2 only while
        /// vshNavigator1, the header navigator, is in edit mode.
        /// </summary>
        private void dataGridView1_OnKeyInsertPress(object sender, KeyPressEventArgs e)
        {
            if (vshNavigator1.Editable)
                vshNavigator2.btnInsert_Click(sender, e);
        }

        /// <summary>
        /// The test reads the key code from msg.WParam and the modifier state from ModifierKeys,
        /// not from keyData.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+F2 clicks btnInsert, and the key still passes on to the base handler.
            if (msg.WParam.ToInt32() == (int)Keys.F2 && ModifierKeys == Keys.Control)
                btnInsert.PerformClick();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Picks the position handed to Navigator.GetX. It is 0 by default. It is the numeric value
        /// of xOpenState when _xSalaryCreditPro is negative. It is forced back to 0 in Edit state
        /// with inserts enabled; for example, _xSalaryCreditPro = -1 in Edit with EnableInsert true
        /// still gives 0.
        /// </summary>
        protected override void SetPositionWithKey()
        {
            int x = 0;
            if (_xSalaryCreditPro < 0)
                x = (int)xOpenState;
            if (xOpenState == OpenState.Edit && Navigator.EnableInsert)
                x = 0;
            Navigator.GetX(x);
        }
        public override bool FillAction()
        {
            // All six adapters are pointed at the organisation's connection string before any of
            // them is filled.
            spSalaryExmptionOfEmployersInsu_CalcTableAdapter.Connection.ConnectionString = spSalaryTax_SelectTableAdapter.Connection.ConnectionString = vShowPersonsTableAdapter.Connection.ConnectionString = tSalaryItemFormulaTableAdapter.Connection.ConnectionString = tSalaryContractItemsTableAdapter.Connection.ConnectionString = _SearchTitle_SelectTableAdapter.Connection.ConnectionString = Datum.Organ.GetConnectionStr();
            // The search titles are filled with the fixed arguments 0 and 17; the formula and tax
            // tables are filled without arguments.
            _SearchTitle_SelectTableAdapter.Fill(dsSalaryCreditPro1._SearchTitle_Select, 0, 17);
            tSalaryItemFormulaTableAdapter.Fill(dsSalaryCreditPro1.tSalaryItemFormula);
            spSalaryTax_SelectTableAdapter.Fill(dsSalaryCreditPro1.spSalaryTax_Select);
            return true;
        }
        private void UpdateDetailsAction()
        {
            using (SqlConnection con = new SqlConnection(Lib.Datum.Organ.ConnectionStr))
            {
                con.Open();
                // The temp table is emptied completely before each upload.
                // SaveSalaryCreditDetailsPro then applies its content to the list given by the
                // navigator's x_. All three steps run in one transaction on this connection, so
                // another station's save waits until this one is done.
                SqlTransaction tr = con.BeginTransaction();
                SqlCommand cmd = new SqlCommand("delete from tSalaryCreditDetailsProTmp", con, tr);
                cmd.ExecuteNonQuery();
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(con, SqlBulkCopyOptions.Default, tr))
                {
                    // The local temp table is cleared so that rows copied for an earlier save are
                    // not uploaded a second time.
                    dsSalaryCreditPro1.tSalaryCreditDetailsProTmp.Clear();
                    bulkCopy.DestinationTableName = "tSalaryCreditDetailsProTmp";
                    // AcceptChanges removes rows marked Deleted from the detail table, so they are
                    // not part of the copy that follows.
                    dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.AcceptChanges();
                    // TableCopyContentPro is given the temp table first and the detail table
                    // second; WriteToServer then uploads whatever the temp table holds at that
                    // point.
                    Datum.Transmit.TableCopyContentPro(dsSalaryCreditPro1.tSalaryCreditDetailsProTmp,dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select);
                    bulkCopy.WriteToServer(dsSalaryCreditPro1.tSalaryCreditDetailsProTmp);
                    // The procedure receives the header key, read from navigator["x_"] and
                    // converted to int, as @xSalaryCreditPro_.
                    new SqlCommand("exec dbo.SaveSalaryCreditDetailsPro @xSalaryCreditPro_ = " + Convert.ToInt32(navigator["x_"]),
                        con, tr).ExecuteNonQuery();
                    // If any earlier step throws, Commit is never reached, and disposing the
                    // connection rolls the transaction back, so the delete and the upload are
                    // undone.
                    tr.Commit();
                    dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.AcceptChanges();
                }
            }
        }
        public override bool UpdateAction(vshNavigator.CommandKind cmx)
        {
            // Rows with an empty code are removed before anything is written, so blank grid lines
            // never reach the adapters.
            RemoveEmptyRow();
            dg.EndEdit();
            // Moving focus to tbDate takes it out of the grid, so a cell still being edited is
            // committed before the binding sources end their edits.
            tbDate.Focus();
            bsSalaryCreditPro.EndEdit();
            bsSalaryCreditDetailsPro.EndEdit();
            // First() reads the single header row. A new header is written before its details, so
            // the detail rows refer to a header that already exists; in this branch only Added or
            // Detached detail rows are sent.
            if (dsSalaryCreditPro1.spSalaryCreditPro_Select.First().RowState == DataRowState.Added ||
                dsSalaryCreditPro1.spSalaryCreditPro_Select.First().RowState == DataRowState.Detached)
            {

                spSalaryCreditPro_SelectTableAdapter.Update(dsSalaryCreditPro1.spSalaryCreditPro_Select);

                spSalaryCreditDetailsPro_SelectTableAdapter.Update(
                   dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState == DataRowState.Added || x.RowState == DataRowState.Detached).ToArray());
                UpdateDetailsAction();
            }
            else
            {
                 // For an existing header, detail rows including Deleted ones are written first.
                 // The temp-table step is skipped for CommandKind.Save, and the header row is
                 // updated last.
                 spSalaryCreditDetailsPro_SelectTableAdapter.Update(
                    dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState == DataRowState.Added || x.RowState == DataRowState.Detached || x.RowState == DataRowState.Deleted).ToArray());
                if (cmx != CommandKind.Save)
                    UpdateDetailsAction();
                spSalaryCreditPro_SelectTableAdapter.Update(dsSalaryCreditPro1.spSalaryCreditPro_Select);
            }
            // Runs after either branch with the same command kind.
            UpdateSalaryCreditDetailsProItems(cmx);
            if (cmx != CommandKind.Save)
            {
                // For commands other than Save, the RegArticle result for the current header key
                // is loaded with the flag false, and the first row's xMessage, if any, is shown as
                // an alarm.
                spSalaryCreditPro_RegArticleTableAdapter.Fill(dsSalaryCreditPro1.spSalaryCreditPro_RegArticle, (int)Navigator["x_"], false);
                if (dsSalaryCreditPro1.spSalaryCreditPro_RegArticle.Count > 0)
                    Lib.MsgLib.Alarm(dsSalaryCreditPro1.spSalaryCreditPro_RegArticle.First().xMessage);
            }
            return true;
              
        } 
         

        /// <summary>
        /// Removes grid rows whose code cell is empty.
        /// </summary>
        void RemoveEmptyRow()
        {
            // Matching rows are gathered first and removed afterwards, because removing inside the
            // index loop would shift the remaining rows and skip some of them.
            ArrayList rows = new ArrayList();
            for (int i = 0; i < dg.Rows.Count; i++)
            {
				if (dg[this.xCodeDataGridViewTextBoxColumn1.Index, i].Value.ToString() == "")
					rows.Add(dg.Rows[i]);
			}
            foreach (DataGridViewRow row in rows)
            {
                // Only rows that still have a position in the grid are removed.
                if (row.Index > -1 )
                    dg.Rows.Remove(row);
            }
        }
        

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void xMonthTextBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the default xRow for the next detail row to one more than the highest xRow among
        /// rows that are not deleted, or 1 if there are none. For example, rows 1, 2 and 5 plus a
        /// deleted row 6 give a default of 6.
        /// </summary>
        private void vshNavigator2_BeforeInsert(object sender, CancelEventArgs e)
        {

            if (
                dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Any(x => x.RowState != DataRowState.Deleted))
                dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xRowColumn.DefaultValue =
                    dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState != DataRowState.Deleted).Max(x => x.xRow) + 1;
            else
                dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xRowColumn.DefaultValue = 1;
        }

        private void vshNavigator1_OnRepeat(object sender, EventArgs e)
        {
            // Nothing is duplicated while the current period is closed.
            if (Lib.Util.xIsClosedPeriod) return;
            // Edit mode is switched off first. If the navigator is still editable afterwards, the
            // duplication is abandoned, as it is when no header is current.
            if (Navigator.Editable)
                Navigator.Editable = false;
            if (Navigator.Editable)
                return;
            if (bsSalaryCreditPro.Current == null)
                return;


            // The user must confirm the repeat; any answer other than Yes stops here.
            if (MsgLib.Question("آیا لیست حقوق فعلی، تکرار شود؟") !=
                DialogResult.Yes) return;
            // The stored procedure receives the current header key and the current user, and
            // returns one row holding the new key and a document number.
            string sqlCommand = "EXEC spSalaryCreditPro_Duplicate " + Convert.ToInt32(Navigator["x_"]) + "," + Util.xCurUser_;
            DataTable dt = DataTier.GetTableData(sqlCommand, System.Data.CommandType.Text);
            DataRow a = dt.Rows[0];
            // A returned key of -1 means no document was recorded, and the user is told so.
            if (dt.Rows[0]["xSalaryCreditPro_"].ToString() == "-1")
                MsgLib.Note("هیچ سندی ثبت نشد.");
            else
            {
                // On success the navigator moves to the new key, reloads it, enters edit mode, and
                // recalculates salaries before the new document number is shown.
                Navigator.Curx_ = (int) a["xSalaryCreditPro_"];
                Navigator.GetX(0);
                Navigator.Editable = true;
                
                ReCalcSalary();
                MsgLib.Note("سند محاسبه حقوق به شماره " + dt.Rows[0]["xDocNo"] + " ثبت شد.");
            }
        }

        /// <summary>
        /// Prints a pay slip when the PtinPrint cell is clicked; clicks on any other column do
        /// nothing.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == PtinPrint.Index)
            {
                using AccountingGold.frmPayIOPrintDialog F = new AccountingGold.frmPayIOPrintDialog("SalaryProFish");
                F.OwnerForm = this;

                int copycount = 0;
                // The copy count starts from the station's stored value, or 0 if that value does
                // not parse as an integer.
                F.CopyCount = int.TryParse(Registery.StationRecord[Registery.STR.PrintCountOfPayment_], out copycount) ? copycount : 0;
                F.frmnvgtr = this.vshNavigator2;
                F.ShowDialog();
                // Cancelling the dialog returns before the chosen copy count is stored.
                if (F.DialogResult == DialogResult.Cancel)
                {
                    return;
                }

                // The chosen copy count is saved back to the station record and becomes the
                // default next time.
                Lib.Registery.StationRecord[Lib.Registery.STR.PrintCountOfPayment_] = F.CopyCount.ToString();
            
                FReport = new FastReport.Report();

                FReport.Load(Util.FReportPath + F.xReportPath);
                FReport.PrintSettings.Printer = F.SelectedPrinter;
                // The whole header table is registered. Only detail rows that are not deleted and
                // whose x_ matches vshNavigator2's current row go into the slip.
                FReport.RegisterData(this.dsSalaryCreditPro1.spSalaryCreditPro_Select, "tSalaryCreditPro");
                FReport.RegisterData(
                    this.dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState != DataRowState.Deleted && x.x_ == (int)vshNavigator2["x_"])
                        .CopyToDataTable(), "tSalaryCreditDetailsPro");
                FReport.PrintSettings.Copies = F.CopyCount;
                // Each parameter is set only if the loaded report defines it. The dates are built
                // from the current period year and the selected month padded to two digits; month
                // value 3 gives "/03/01" and "/03/31".
                if (FReport.Parameters.FindByName("xDate1") != null)
                    FReport.SetParameterValue("xDate1", Util.xCurPeriodYaer + "/" + int.Parse(xMonthTextBox.SelectedValue.ToString()).ToString("00") + "/01");
                if (FReport.Parameters.FindByName("xDate2") != null)
                    FReport.SetParameterValue("xDate2", Util.xCurPeriodYaer + "/" + int.Parse(xMonthTextBox.SelectedValue.ToString()).ToString("00") + "/31");
                if (FReport.Parameters.FindByName("xMonth") != null)
                    FReport.SetParameterValue("xMonth", xMonthTextBox.Text);
                if (FReport.Parameters.FindByName("xYear") != null)
                    FReport.SetParameterValue("xYear", xYearTextBox.Text);
                if (FReport.Parameters.FindByName("xConnectionstr") != null)
                    FReport.SetParameterValue("xConnectionstr", Datum.Organ.GetConnectionStr());
                 if (FReport.Parameters.FindByName("xTitle") != null)
                    FReport.SetParameterValue("xTitle", (rbShowSalary.Checked?"حقوق " +xMonthTextBox.Text: rbShowEadi.Checked ? "عیدی" : rbShowYears.Checked ? "سنوات" : "حقوق"));   
              if (FReport.Parameters.FindByName("x_") != null)
                    FReport.SetParameterValue("x_", (int)vshNavigator2["x_"]);   
                if (FReport != null)
                {
                    frmShowFReport.SetGeneralParameter(FReport, this.Text);
                    // In Print mode the report goes straight to the printer, and OnAfterPrint is
                    // raised only if PrintDirectly returns true; otherwise a preview dialog is
                    // shown.
                    if (F.PrintViewKind == PrintKind.Print)
                    {
                        if (frmShowFReport.PrintDirectly(FReport))
                        { OnAfterPrint(this, e); }
                    }
                    else
                    {
                        using frmShowFReport showRpt = new frmShowFReport(FReport,null, vshNavigator1, "فیش حقوق");
                        showRpt.Owner = this;
                        showRpt.ShowDialog(); 
                    }
                  
                }
                else
                {
                    MsgLib.Note("هیچ گزارشی در مورد فرم زیر یافت نشد.");
                }
            }

        }

        private void vshNavigator1_BeforeImport(object sender, CancelEventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
        private void btnExcelImport_Click(object sender, EventArgs e)
        {

        }

        private void btnCols_Click(object sender, EventArgs e)
        {
            // The names of the currently visible columns are joined with ';'. The user edits that
            // selection, and the returned string is applied to the grid.
            string acceptncols = string.Join(";", dg.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible == true).Select(x => x.Name));
            acceptncols = Lib.GUI.SelectVisibleColumns(dg, acceptncols);
            Lib.GUI.ApplyColumnVisibilityFromString(dg, acceptncols);
        }

        private void SetColumns()
        {
            // Nothing is built in the designer, since it would need a database connection.
            if (DesignMode) return;
            tSalaryItemTableAdapter.Connection.ConnectionString = Datum.Organ.GetConnectionStr();
            tSalaryItemTableAdapter.Fill(dsSalaryCreditPro1.tSalaryItem);

            // This is a snapshot of the columns taken before any are added. The second loop checks
            // against the same list, so grid columns are created exactly for the items whose data
            // columns the first loop added.
            var cols = dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Cast<DataColumn>().ToList();
            foreach (var i in dsSalaryCreditPro1.tSalaryItem.OrderBy(x=>x.xClass).ThenBy(x=>x.xSort))
            {
                // Item types map to column types: 1, 2 and 3 become long, -2 becomes string, and 0
                // and -1 become decimal. These are substring tests, so the branch order matters:
                // type 1 would also match "0,-1" but is caught by the first branch.
                if (!cols.Any(c => c.ColumnName == i.xENName))
                    if ("1,2,3".Contains(i.xType.ToString()))
                        dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Add(i.xENName, typeof(long));
                    else if("-2" == i.xType.ToString())
                        dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Add(i.xENName, typeof(string));   
                    else if ("0,-1".Contains(i.xType.ToString()))
                        dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Add(i.xENName, typeof(decimal));
            }

            dg.AutoGenerateColumns = false;
            int inc=0, sumincre=0, decre=0;
            foreach (var i in dsSalaryCreditPro1.tSalaryItem.OrderBy(x=>x.xClass))
            {
                // Class 1 and 2 items go after xCodeNameDataGridViewTextBoxColumn, class 3 items
                // after xSumIncrement, and all others after SumDecrement. Each counter is
                // incremented before use, so if xCodeName is at index 3, the first class-1 item
                // goes to 4 and the next to 5.
                int index =
                    ("1,2".Contains(i.xClass.ToString()) ? xCodeNameDataGridViewTextBoxColumn.Index + ++inc :
                    "3".Contains(i.xClass.ToString()) ? xSumIncrement.Index + ++sumincre : SumDecrement.Index + ++decre);
                if (!cols.Any(c => c.ColumnName == i.xENName))
                    if ("0" == i.xType.ToString())
                    {
                        // Type 0 items get a price column that shows decimals.
                        Components.MslDataGridViewPriceTextBoxColumn c = new Components.MslDataGridViewPriceTextBoxColumn()
                        {
                            CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell,
                            DataPropertyName = i.xENName,
                            GroupHeaderText = null,
                            HeaderText = i.xItemName,
                            Name = i.xENName,
                            Resizable = DataGridViewTriState.True,
                            IsBenefitPrice = false,
                            IsBuyPrice = false,
                            IsSellPrice = false,
                            Show4User = true,
                            WithDecimal = true
                        };
                        dg.Columns.Insert(index, c);
                    }
                    else if ("-1" == i.xType.ToString())
                    {
                        // Type -1 items get a plain text column that still uses currency key
                        // handling.
                        Components.vshDataGridViewTextBoxColumn c = new Components.vshDataGridViewTextBoxColumn()
                        {
                            CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell,
                            DataPropertyName = i.xENName,
                            GroupHeaderText = null,
                            HeaderText = i.xItemName,
                            Name = i.xENName,
                            Resizable = DataGridViewTriState.True
                        };
                        dg.Columns.Insert(index, c);
                    }
                     else if ("1,2,3".Contains(i.xType.ToString()))
                     {
                        // Types 1, 2 and 3 get a price column without WithDecimal set.
                        Components.MslDataGridViewPriceTextBoxColumn c = new Components.MslDataGridViewPriceTextBoxColumn()
                        {
                            CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell,
                            DataPropertyName = i.xENName,
                            GroupHeaderText = null,
                            HeaderText = i.xItemName,
                            Name = i.xENName,
                            Resizable = DataGridViewTriState.True,
                            IsBenefitPrice = false,
                            IsBuyPrice = false,
                            IsSellPrice = false,
                            Show4User = true
                        };
                        dg.Columns.Insert(index, c);
                    }

                    else if ("-2".Contains(i.xType.ToString()))
                    {
                        // Type -2 items get a price column with decimals.
                        Components.MslDataGridViewPriceTextBoxColumn c = new Components.MslDataGridViewPriceTextBoxColumn()
                        {
                            CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell,
                            DataPropertyName = i.xENName,
                            GroupHeaderText = null,
                            HeaderText = i.xItemName,
                            Name = i.xENName,
                            Resizable = DataGridViewTriState.True,
                            IsBenefitPrice = false,
                            IsBuyPrice = false,
                            IsSellPrice = false,
                            Show4User = true,
                            WithDecimal=true
                        };
                        dg.Columns.Insert(index, c);
                    }
            }



            // The editable-column order is rebuilt from scratch and lists every column that is not
            // read-only, in the grid's current order.
            dg.OrderColomns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn  i in dg.Columns.Cast<DataGridViewColumn>())
            {
                if (!i.ReadOnly)
                    dg.OrderColomns.Add(i);
            }
        }

        /// <summary>
        /// Loads the item rows for the list x_, then writes each item's value into its detail row,
        /// matching item xSCDP_ to detail x_, in the column named by xENName.
        /// </summary>
        private void FillSalaryCreditDetailsProItems(int x_)
        {
                 spSalaryCreditDetailsProItems_SelectTableAdapter.Fill(
                     dsSalaryCreditPro1.spSalaryCreditDetailsProItems_Select, x_);
            foreach (DataRow i in dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Rows)
            {
                foreach (
                    var t in
                        dsSalaryCreditPro1.spSalaryCreditDetailsProItems_Select.Where(
                            x => x.xSCDP_ == (int)i["x_"]))
                {
                    // Items whose column does not exist in the detail table are skipped. The value
                    // field follows the type: xTimeValue for -2, xDecimalValue for -1 and 0, and
                    // xPrice for 1, 2 and 3.
                    if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns.Contains(t.xENName))
                        if (t.xType == -2)
                            i[t.xENName] = t.xTimeValue;
                        else if (t.xType == -1 || t.xType == 0)
                            i[t.xENName] = t.xDecimalValue;
                        else if ("1,2,3".Contains(t.xType.ToString()))
                            i[t.xENName] = t.xPrice;
                }
            }
        }
    }

   
}
