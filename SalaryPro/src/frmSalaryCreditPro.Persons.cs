/*
 * Handles the personnel detail grid of a salary credit document: adding people one at a time
 * through a picker or all at once from their latest contracts, validating typed codes, and
 * preparing the header and rows for insert, save and report. GetPersonelList loads contracts for
 * the selected month and center. The plus-key handler and btnInsert_Click both fill detail rows
 * from it, using SetCodeNames to copy flags and names from vShowPersons. Before saving, SetRow
 * renumbers xRow so the stored order follows name, personnel number and code. Several handlers end
 * edits on the grid and binding sources first, so typed values reach the rows before they are
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lib;
using Components;
using System.Drawing;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : Lib.frmBase
    {
        private void dataGridView1_OnKeyPlusPress(object sender, KeyPressEventArgs e)
        {
            // The tag marks this edit as started by the key, so the code-cell validation can tell
            // it apart from ordinary typing.
            if (dg.EditingControl != null)
                dg.EditingControl.Tag = "EnterPressed";

            // GetPersonelList also refills spSalaryContract_LastForPersons, which the picker below
            // uses as its data source.
            int m;
            System.Data.EnumerableRowCollection<dsSalaryCreditPro.spSalaryContract_LastForPersonsRow> query;
            GetPersonelList(out m, out query);


            BindingSource s = new BindingSource();
            s.DataSource = dsSalaryCreditPro1.spSalaryContract_LastForPersons;
            // Maps the two columns the picker shows to their captions.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add("xCode", "کد");
            d.Add("xFullName", "نام پرسنل");
            // Picking is only allowed while the document is editable and the cursor is in the code
            // column.
            if (vshNavigator1.Editable)
                if (dg.CurrentCell.ColumnIndex == xCodeDataGridViewTextBoxColumn1.Index)
                {
                    int index = int.Parse(vshNavigator2["xPersonel_"] == DBNull.Value ? "-1" : vshNavigator2["xPersonel_"].ToString());
                    using Lib.frmDialog rpt = new Lib.frmDialog(s, d, "xPersonel_", "انتخاب پرسنل");
                    // Cancelling the picker leaves the current row untouched.
                    if (rpt.ShowDialog() == DialogResult.Cancel)
                        return;
                    DataRow r = rpt.SelectedRow;

                    // The picked person goes into the detail row that is current in the binding
                    // source, not into a new row.
                    dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow _r = ((dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow)(bsSalaryCreditDetailsPro.Current as DataRowView).Row);
                    int xRow_;
                    // The next row number is one more than the highest numeric xRow among rows
                    // that are not deleted; text that does not parse counts as 0. For example,
                    // rows 1, 2 and 5 give 6. With no such rows it starts at 1.
                    if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Any(x => x.RowState != DataRowState.Deleted))
                        _r.xRow = (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState != DataRowState.Deleted).Max(x => int.TryParse(x["xRow"].ToString(), out xRow_) ? xRow_ : 0)) + 1;
                    else
                        _r.xRow = 1;
                    _r.xPersonel_ = (int)r["xPersonel_"];
                    // SetCodeNames copies the tax, insurance and unemployment flags; the lines
                    // after it then take the code, name and contract from the picked contract row.
                    SetCodeNames((int)r["xPersonel_"], _r);
                    _r["xSalaryContract_"] = r["xContract_"];
                    _r.xCode = r["xCode"].ToString();
                    _r.xCode_Name = r["xFullName"].ToString();
                    _r["xPersonelNo"] = r["xPersonelNo"];

                    // Default activity days follow the month number: months 1 to 6 get 31, months
                    // 7 to 11 get 30, and month 12 gets 30 in a leap year and 29 otherwise. For
                    // example, m = 3 gives 31 and m = 12 in a non-leap year gives 29.
                    int days = m < 7 ? 31 : (m >= 12 && !Lib.Util.CurYearIsLeapYear ? 29 : 30);
                    _r["xActivityDays"] = days;
                    // Recomputes the amounts for the row now that its person and days are set.
                    this.CalcPrice(_r, false, true);
                }
        }

        /// <summary>
        /// SetCodeNames
        /// </summary>
        public void SetCodeNames(int Personel_, DataRow r)
        {
            if (!dsSalaryCreditPro1.vShowPersons.Any(x => x.xPersonel_ == Personel_))
                RefreshCodeSimple();
            if (!dsSalaryCreditPro1.vShowPersons.Any(x => x.xPersonel_ == Personel_))
                return;

            var _r = dsSalaryCreditPro1.vShowPersons.First(x => x.xPersonel_ == Personel_);
            r["xPersonel_"] = (int)_r["xPersonel_"];
            r["xTaxable"] = _r["xTaxable"] == DBNull.Value ? false : _r["xTaxable"];
            r["xInsuranceAble"] = _r["xInsuranceAble"] == DBNull.Value ? false : _r["xInsuranceAble"];
            r["xHasUnemployment"] = _r["xHasUnemployment"] == DBNull.Value ? false : _r["xHasUnemployment"];
            r["xCode_Name"] = _r["xFullName"].ToString();
            r["xCode"] = _r["xCode"].ToString();
            if (dg.EditingControl != null)
            {
                if (dg.CurrentCell.ColumnIndex == xCodeDataGridViewTextBoxColumn1.Index)
                    (dg.EditingControl as Components.TextAndButtonControl).Text = _r["xCode"].ToString();
                else if (dg.CurrentCell.ColumnIndex == this.xCodeNameDataGridViewTextBoxColumn.Index)
                    dg.EditingControl.Text = _r["xFullName"].ToString();
            }
            // Commits the row edit so bound controls and later calculations see the copied values.
            bsSalaryCreditDetailsPro.EndEdit();
        }

        private void RefreshCodeSimple()
        {
            // Reloads the whole vShowPersons table from the database; callers use it when a person
            // they need is not in the table.
            vShowPersonsTableAdapter.Fill(dsSalaryCreditPro1.vShowPersons);
        }
        private void vshNavigator1_BeforeSave(object sender, CancelEventArgs e)
        {
            // An empty month defaults to the current month before the header is checked and saved.
            if ((xMonthTextBox.SelectedValue ?? DBNull.Value) == DBNull.Value)
                xMonthTextBox.SelectedValue = int.Parse(Lib.Util.xCurMonth);
            // Grid and binding-source edits are ended before SetDVC runs, so it sees the values
            // that were just typed.
            dg.EndEdit();
            bsSalaryCreditDetailsPro.EndEdit();
            Lib.Datum.SetDVC(DVCs, bsSalaryCreditPro, e);
            Lib.Datum.SetDVC(DVCs, bsSalaryCreditDetailsPro, e);
            dg.EndEdit();
            // Renumbering runs last, so the saved xRow values match the sorted order.
            SetRow();
        }
        private void SetRow()
        {
            // Works from the rows exposed by the binding source, so it follows that source's view
            // of the detail table.
            IEnumerable<dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow> query = bsSalaryCreditDetailsPro.List.Cast<DataRowView>().Select(x => (dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow)x.Row);
            int xRow = 0;
            // Rows that are not deleted are sorted by name, personnel number, code, old row number
            // and the absolute value of x_, then numbered from 1 in that order.
            foreach (var x in query.Where(x => x.RowState != DataRowState.Deleted).OrderBy(x => x["xCode_Name"]).ThenBy(x => x["xPersonelNo"]).ThenBy(x => x["xCode"]).ThenBy(x => x["xRow"]).ThenBy(x => Math.Abs(x.x_)).Select(x => new RowSnapshot<int, int, string, string>(x.x_, x.xRow, x.xCode_Name, x.xCode)).ToList().OrderBy(x => x.xCode_Name).ThenBy(x => xPersonelNo).ThenBy(x => x.xCode).ThenBy(x => x.xRow).ThenBy(x => Math.Abs(x.x_)))
            {
                // The row is found again by x_, so each detail row needs a distinct x_ for every
                // row to get its own number.
                dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow row = query.First(r => r.x_ == x.x_);
                row.xRow = ++xRow;
                // Unchanged rows are marked modified so the new row number is saved even when
                // nothing else in the row changed.
                if (row.RowState == DataRowState.Unchanged)
                    row.SetModified();
            }
        }
        private void vshNavigator1_AfterSave(object sender, EventArgs e)
        {
        }
        private void vshNavigator1_AfterEditableChange(object sender, EventArgs e)
        {
            // Header inputs are read-only whenever the navigator is not editable, and the detail
            // navigator and insert button follow the editable state.
            cmxCenter.ReadOnly = tbDate.ReadOnly = tbComments.ReadOnly = xMonthTextBox.ReadOnly = !navigator.Editable;
            btnInsert.Enabled = vshNavigator2.Editable = vshNavigator1.Editable;

            // The year part of the date can be edited only in edit mode and only when the
            // AccessToChangeYear system setting is "1".
            tbDate.tbYear.ReadOnly = !Navigator.Editable || Lib.Registery.SystemRecord[Lib.Registery.SR.AccessToChangeYear] != "1";
            FocusToFirstControl();
        }
        /// <summary>
        /// Sets column defaults on the header table, so a newly inserted document starts with the
        /// current period, user, a new document number and the credit flag.
        /// </summary>
        private void vshNavigator1_BeforeInsert(object sender, CancelEventArgs e)
        {
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xYearColumn.DefaultValue = Lib.Login.CrdBase.Period;
            tbDate.tbYear.ReadOnly = Lib.Registery.SystemRecord[Lib.Registery.SR.AccessToChangeYear] != "1";
            string d = Lib.Util.xCurDate;
            // The date strings are compared as text. If today is outside the current period, the
            // new document is dated at the period's end date; otherwise it gets today's date.
            if (Lib.Util.xCurPeriodStartDate.CompareTo(Lib.Util.xCurDate) > 0 || Lib.Util.xCurPeriodEndDate.CompareTo(Lib.Util.xCurDate) < 0)
                d = Lib.Util.xCurPeriodEndDate;
            else
                d = Lib.Util.xCurDate;
            tbDate.Date = d;
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xUser_Creator_Column.DefaultValue = dsSalaryCreditPro1.spSalaryCreditPro_Select.xUser_Editor_Column.DefaultValue = Lib.Util.xCurUser_;
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xDocNoColumn.DefaultValue = GetNewDocNo();
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xIsCreditColumn.DefaultValue = true;
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xPeriod_Column.DefaultValue = Lib.Util.xCurPeriod_;
        }

        /// <summary>
        /// Asks the database function fGetDocNo for the next document number and returns the first
        /// column of the first row as text.
        /// </summary>
        private string GetNewDocNo()
        {
            string sqlCommand = @"SELECT dbo.fGetDocNo()";
            System.Data.DataTable dt = Lib.DataTier.GetTableData(sqlCommand, System.Data.CommandType.Text);
            System.Data.DataRow r = dt.Rows[0];
            return r[0].ToString();
        }

        /// <summary>
        /// Fills the details with every person from GetPersonelList. A person who already has a row
        /// only gets a new contract reference; anyone else gets a new row with an xRow number,
        /// names, default days and computed amounts. The order of rows follows the sort from
        /// GetPersonelList.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            RemoveEmptyRow();
            Navigator.EndEdit();
            // xCode_ is a form field; -2 is stored before the bulk fill.
            xCode_ = -2;
            int m;
            System.Data.EnumerableRowCollection<dsSalaryCreditPro.spSalaryContract_LastForPersonsRow> query;
            GetPersonelList(out m, out query);


            foreach (dsSalaryCreditPro.spSalaryContract_LastForPersonsRow dr in query)
            {
                dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow _r;
                int days;

                // Existing rows are matched on the person id compared as text.
                if (bsSalaryCreditDetailsPro.Cast<DataRowView>().Any(x => (x.Row["xPersonel_"] ?? "-1").ToString() == dr.xPersonel_.ToString()))
                {
                    _r = (dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow)bsSalaryCreditDetailsPro.Cast<DataRowView>().First(x => (x.Row["xPersonel_"] ?? "-1").ToString() == dr.xPersonel_.ToString()).Row;
                    _r["xSalaryContract_"] = dr["xContract_"];

                }
                else
                {
                    // AddNew adds the row through the binding source so it appears in the grid at
                    // once.
                    object r = bsSalaryCreditDetailsPro.AddNew();
                    _r = (dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow)((r as DataRowView).Row);
                    int xRow_;
                    // Same numbering rule as the picker: highest numeric xRow among rows that are
                    // not deleted, plus 1, or 1 when there are none.
                    if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Any(x => x.RowState != DataRowState.Deleted))
                        _r.xRow = (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState != DataRowState.Deleted).Max(x => int.TryParse(x["xRow"].ToString(), out xRow_) ? xRow_ : 0)) + 1;
                    else
                        _r.xRow = 1;
                    _r.xPersonel_ = dr.xPersonel_;
                    SetCodeNames(dr.xPersonel_, _r);
                    _r["xSalaryContract_"] = dr["xContract_"];
                    _r.xCode = dr["xCode"].ToString();
                    _r.xCode_Name = dr["xFullName"].ToString();
                    _r["xPersonelNo"] = dr["xPersonelNo"];

                    days = m < 7 ? 31 : (m >= 12 && !Lib.Util.CurYearIsLeapYear ? 29 : 30);
                    _r["xActivityDays"] = days;
                    this.CalcPrice(_r, false, true);
                }
            }

            // A row whose contract reference is empty means that person has no contract for the
            // chosen date; those rows are colored red and the user gets one warning.
            if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Any(x => x.RowState != DataRowState.Deleted && x["xSalaryContract_"].ToString() == ""))
            {
                dg.SetRowBackColor(System.Drawing.Color.Red, xSalaryContract_.Index, "");
                Lib.MsgLib.Alarm("بعضی اشخاص ، فاقد قرارداد در این تاریخ می باشد.");
            }

            // The pending edits are ended, empty rows are removed and totals recalculated before
            // rows are renumbered.
            dg.EndEdit();
            bsSalaryCreditDetailsPro.EndEdit();
            vshNavigator2.EndEdit();
            dg.Focus();
            RemoveEmptyRow();
            bsSalaryCreditDetailsPro.EndEdit();
            SetSumDetails();
            SetRow();
        }

        /// <summary>
        /// Outputs the month number and the loaded contract rows. A month that is missing or not
        /// numeric becomes 7. The lookup date is the first day of that month in the current year,
        /// for example month 5 gives year/05/01, unless the document date sorts earlier as text, in
        /// which case the document date is used. Contracts are loaded for the selected center, or
        /// -1 when none is selected.
        /// </summary>
        private void GetPersonelList(out int m, out System.Data.EnumerableRowCollection<dsSalaryCreditPro.spSalaryContract_LastForPersonsRow> query)
        {
            m = 0;
            int.TryParse(vshNavigator1["xMonth"].ToString(), out m);
            if (m == 0)
                m = 7;

            string d = Lib.Util.xCurYear + "/" + m.ToString("00") + "/" + 1.ToString("00");
            d = tbDate.Date.CompareTo(d) < 0 ? tbDate.Date : d;
            spSalaryContract_LastForPersonsTableAdapter.Fill(dsSalaryCreditPro1.spSalaryContract_LastForPersons, -1, d, (int)(cmxCenter.SelectedValue ?? -1));
            int p = 0;
            query = dsSalaryCreditPro1.spSalaryContract_LastForPersons.AsEnumerable();
            // For the ValdanoSalaryPro program, rows are sorted by full name first; otherwise they
            // are sorted by numeric personnel number, where text that does not parse counts as 0,
            // then by code.
            if (Lib.Info.CurrentProgram == Lib.Info.Programs.ValdanoSalaryPro)
                query = query
                .OrderBy(x => x["xFullName"].ToString())
                .ThenBy(x => { return (int.TryParse(x["xPersonelNo"].ToString(), out p) ? p : 0); })
                .ThenBy(x => x["xCode"].ToString());
            else
                query = query.OrderBy(x => { return (int.TryParse(x["xPersonelNo"].ToString(), out p) ? p : 0); })
                    .ThenBy(x => x["xCode"].ToString());

        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            // Without a current header there is no document to add details to.
            if (bsSalaryCreditPro.Current == null)
                return;
            // Entering an empty detail grid in edit mode starts a first row through the insert-key
            // handler.
            if (navigator.Editable && bsSalaryCreditDetailsPro.Count == 0)
            {
                dataGridView1_OnKeyInsertPress(sender, null);
            }
            dg.CurrentCell = null;
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void vshNavigator1_BeforeEditableChange(object sender, CancelEventArgs e)
        {
            // The detail binding source is committed only when the grid has focus, so a half-typed
            // detail value is kept before the edit mode changes.
            dg.EndEdit();
            if (dg.Focused)
                bsSalaryCreditDetailsPro.EndEdit();
        }
        private void vshNavigator1_OnViewReport(object sender, CancelEventArgs e)
        {
            // The month gets the same default as on save, so the report is given a month.
            if ((xMonthTextBox.SelectedValue ?? DBNull.Value) == DBNull.Value)
                xMonthTextBox.SelectedValue = int.Parse(Lib.Util.xCurMonth);
            // Each parameter is set only if the current report defines it, so reports with fewer
            // parameters still run.
            if (FReport.Parameters.FindByName("xPeriod_") != null)
                FReport.SetParameterValue("xPeriod_", Lib.Util.xCurPeriod_);
            if (FReport.Parameters.FindByName("x_") != null)
                FReport.SetParameterValue("x_", (int)Navigator["x_"]);
            if (FReport.Parameters.FindByName("xDate") != null)
                FReport.SetParameterValue("xDate", tbDate.Text);
            if (FReport.Parameters.FindByName("xMonth") != null)
                FReport.SetParameterValue("xMonth", xMonthTextBox.Text);
            if (FReport.Parameters.FindByName("xYear") != null)
                FReport.SetParameterValue("xYear", xYearTextBox.Text);
            if (FReport.Parameters.FindByName("xComments") != null)
                FReport.SetParameterValue("xComments", tbComments.Text);
        }
        private void vshNavigator1_AfterPositionChange(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Validates the person code column. A typed code must exist in vShowPersons; otherwise the
        /// user is warned and the cell stays in edit. An empty code after the plus key opens the
        /// code list. An empty row with no person is removed afterwards if it is not the only row.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!Navigator.Editable)
                return;
            if (dg.EditingControl == null)
                return;
            if (!Navigator.Editable)
                return;
            if (!dg.CurrentCell.ReadOnly)
                dg.BeginEdit(true);
            if (dg.EditingControl == null)
                return;
            if (dg.isInsertBetween)
                return;
            // Loads the person list the first time it is needed for the lookup.
            if (bsShowPersons.Count == 0)
                RefreshCodeSimple();
            // The row is taken from the binding source at the event's row index.
            System.Data.DataRow dr = (bsSalaryCreditDetailsPro[e.RowIndex] as DataRowView).Row;

            if (e.ColumnIndex == xCodeDataGridViewTextBoxColumn1.Index)
                if (dg.EditingControl.Text != "")
                {
                    if (!dsSalaryCreditPro1.vShowPersons.Any(x => x.xCode == dg.EditingControl.Text))
                    {
                        Lib.MsgLib.Alarm("کد وارد شده صحیح نیست.");
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        dsSalaryCreditPro.vShowPersonsRow r = dsSalaryCreditPro1.vShowPersons.First(x => x.xCode == dg.EditingControl.Text);
                        string sCode_ = r["xCode_"].ToString();
                        string _sCode_ = (dr["xPersonel_"] ?? "").ToString();
                        dr["xPersonel_"] = sCode_;
                        // Names and flags are copied again only when the person actually changed,
                        // so editing the same code again does not reset the row.
                        if (_sCode_ != sCode_)
                        {
                            SetCodeNames(int.Parse(sCode_), dr);
                            xCode_ = int.Parse(sCode_);

                        }

                    }
                }
                else
                    if ((dg.EditingControl.Tag ?? "").ToString() == "EnterPressed")
                    {
                        // Clearing the tag here keeps the dialog from opening again on the next
                        // validation.
                        dg.EditingControl.Tag = "";
                        using Accounting.frmCodeListBase frm = Accounting.HesabLib.frmCodeListNew(0, Accounting.frmCodeListBase.WhichList.CurrentCode);
                        frm.ShowDialog();
                        // Cancelling the list clears the person and keeps the cell in edit.
                        if (frm.DialogResult == DialogResult.Cancel)
                        {
                            dr["xPersonel_"] = DBNull.Value;
                            dr["xCode_Name"] = "";
                            e.Cancel = true;
                            return;
                        }
                        // The table is reloaded so a person chosen or created in the list can be
                        // found by SetNames.
                        RefreshCodeSimple();
                        dr["xPersonel_"] = frm.xCode_.ToString();
                        SetNames(frm.xCode_, e.RowIndex);
                        xCode_ = frm.xCode_;
                        dg.EndEdit();
                        bsSalaryCreditDetailsPro.EndEdit();
                    }

            // The code column also gets this check after the steps above: a row left without a
            // person and with an empty code is dropped.
            if ((dg.EditingControl.Tag ?? "").ToString() != "EnterPressed" && e.ColumnIndex == xCodeDataGridViewTextBoxColumn1.Index)
            {
                System.Data.DataRow _dr = (bsSalaryCreditDetailsPro[e.RowIndex] as DataRowView).Row;
                if (_dr["xPersonel_"] == DBNull.Value && _dr["xCode"].ToString() == "")
                {
                    _dr["xCode"] = "";
                    if (dg.EditingControl != null && _dr["xPersonel_"] == DBNull.Value)
                    {
                        dg.EditingControl.Tag = "";
                        // The last remaining row is kept so the grid always has a row to edit.
                        if (!(dg.RowCount > 1))
                            return;
                        bsSalaryCreditDetailsPro.RemoveAt(e.RowIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the person's id and full name into the grid cells of the given row, and updates
        /// the editor text if one of those cells is being edited. The person must exist in
        /// vShowPersons, because First finds no default.
        /// </summary>
        public void SetNames(int xCode_, int RowIndex)
        {
            dsSalaryCreditPro.vShowPersonsRow _r = dsSalaryCreditPro1.vShowPersons.First(x => x.xCode_ == xCode_);
            dg[xCodeDataGridViewTextBoxColumn1.Index, RowIndex].Value = _r.xCode_;
            dg[xCodeNameDataGridViewTextBoxColumn.Index, RowIndex].Value = _r.xFullName;
            if (dg.EditingControl != null)
            {
                if (dg.CurrentCell.ColumnIndex == xCodeDataGridViewTextBoxColumn1.Index)
                    dg.EditingControl.Text = _r.xCode.ToString();
                else if (dg.CurrentCell.ColumnIndex == this.xCodeNameDataGridViewTextBoxColumn.Index)
                    dg.EditingControl.Text = _r.xFullName.ToString();
            }
            // Ends the detail navigator's edit so the values written to the cells are pushed to
            // the row.
            vshNavigator2.EndEdit();
        }
    }
}
