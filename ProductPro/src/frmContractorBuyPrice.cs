/*
 * Edits one master price record at a time, holding a date and a contractor, with a detail grid of
 * goods and their buy prices. The master navigator's GetX delegate, set in the constructor, builds
 * a positioning query, reads the record count and position, then refills the master and detail
 * tables for the current key; SetPositionWithKey chooses the command it runs. A goods code typed
 * or picked in the grid is resolved against the cached spMatter_Combo table, which RefreshMatter
 * tops up, and SetNames copies the name, unit and latest buy and price-setting figures into the
 * row. FillAction points the adapters at the organization's connection before data is read,
 * UpdateAction writes both tables back, and the master navigator's edit mode drives every input
 * control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using static Lib.Datum;
using Components;
using Accounting;

namespace ProductPro
{
    public partial class frmContractorBuyPrice : frmBase
    {
        /// <summary>
        /// Goods rows matched by the code in the cell being validated; reset to null at the start
        /// of each CellValidating, so it only has meaning inside one validation pass.
        /// </summary>
        def.ds.dsProduct.spMatter_ComboRow[] drCurMAr;

        /// <summary>
        /// Master key to open; when above zero GetX positions on it instead of the navigator's
        /// current key, and a value of -2 makes SetPositionWithKey use the open state as the
        /// command.
        /// </summary>
        int xCurFactor_ = -1;
        public frmContractorBuyPrice()
        {
            InitializeComponent();
            // Mono sizes an AutoSize panel by its top-left anchored controls only, which would hide these.
            panel1.MinimumSize = new Size(0, 38);
            Navigator = nvgtrMaster;
            Navigator.pdats = pdats;
            ControlArray = new List<Control> { tbFromDate, cmxFactorCode, dgDetails };

            GUI.SetDataGridView(dgDetails, false, Color.WhiteSmoke, false);
            dgDetails.ColumnHeadersHeight = 45;
            // NavigateOrderColumns, called after a goods pick, moves between these two columns:
            // goods code, then buy price.
            dgDetails.OrderColomns = new List<DataGridViewColumn> { xMatterCodeDataGridViewTextBoxColumn, xBuyPriceDataGridViewTextBoxColumn };
            // The column's button opens the same goods picker as the plus key; the handler gets a
            // non-null args object, so a cancelled pick can still set Handled.
            GUI.SetTextAndButtonColumn(xMatterCodeDataGridViewTextBoxColumn, false, "كد كالا", GUI.SZ(13, true), CMP.CellKeyPress.OnlyRegularCaracterAndPoint, 25, (o, r) =>
            {
                dgDetails_OnKeyPlusPress(null, new KeyPressEventArgs('+'));
            });
            GUI.SetPriceColumn(xBuyPriceDataGridViewTextBoxColumn, false, "مبلغ خرید");

            // Two grouped headers, each over three columns: price, date and contractor of the last
            // price setting, and price, date and buyer of the last purchase; SetNames fills all
            // six.
            dgDetails.MergedColomns = new List<DataGridViewMrg.DataGridViewMergeColumn>();
            List<DataGridViewColumn> OlPriceColumns = new List<DataGridViewColumn>();
            OlPriceColumns.AddRange(new List<DataGridViewColumn> { xOldPrice, xOldDate, xContractorName });

            List<DataGridViewColumn> LastBuyPriceColumns = new List<DataGridViewColumn>();
            LastBuyPriceColumns.AddRange(new List<DataGridViewColumn> { xLastBuyPrice, xLastBuyDate, xBuyerName });

            dgDetails.MergedColomns.Add(new DataGridViewMrg.DataGridViewMergeColumn("OldPrice", "آخرین تنظیم مبلغ", OlPriceColumns));
            dgDetails.MergedColomns.Add(new DataGridViewMrg.DataGridViewMergeColumn("LastBuyPrice", "آخرین خرید", LastBuyPriceColumns));

            PrivateShortcuts = new List<GeneralMenu.mnItem>();
            // Loads one master record. i is the navigation command passed to GetfxCommand; Insert
            // means start a new record instead of loading one.
            Navigator.GetX = (i) =>
              {
                  // Key to position on, as text: "-1" when the navigator has no current key,
                  // replaced by xCurFactor_ only when that is positive.
                  string XX = (Navigator.Curx_ ?? -1).ToString();
                  if (xCurFactor_ > 0)
                      XX = xCurFactor_.ToString();
                  // The text can be "-2" only when Navigator.Curx_ is -2, since xCurFactor_
                  // overrides it only when above zero.
                  if (XX == "-2" && i == 0)
                      i = 2;
                  // Sort value of the current record handed to GetfxCommand: empty for x_ or no
                  // sort, a quoted date for xDate, a bare number for xNo.
                  string s = Navigator.Sort == "x_" ? "" : Navigator.Sort == "xDate" ? "'" + Navigator["xDate"] + "'" : Navigator.Sort == "xNo" ? Navigator["xNo"].ToString() : "";
                  // x_ always ends the order as a tiebreak: no sort gives "Order by x_", "x_"
                  // gives "Order by x_", "xDate" gives "Order by xDate, x_".
                  string sr = "Order by " + (((Navigator.Sort ?? "") == "") ? "x_" : (Navigator.Sort == "x_") ? Navigator.Sort : (Navigator.Sort + ", x_"));
                  Navigator.MaintblName = "tContractorBuyPrice";
                  string q = Navigator.GetfxCommand("", sr, i, XX, s);
                  Navigator.DurringFillPosition = true;

                  // The first result row carries xCount, xPos and the key x_ that the branch below
                  // loads.
                  System.Data.DataRow nr = DataTier.GetTableData(q, System.Data.CommandType.Text).Rows[0];
                  Navigator.Count = int.Parse(nr["xCount"].ToString());
                  Navigator.Position = int.Parse(nr["xPos"].ToString());
                  Navigator.SetPositionLable();
                  Navigator.SetEnablityButtons();

                  // For Insert the counters are still refreshed, but a new record is started
                  // instead of loading one.
                  if (i == (int)vshNavigator.CommandKind.Insert)
                      Navigator.btnInsert_Click(null, null);
                  else
                  {
                      // A null key means there is nothing to load; the tables keep whatever they
                      // held.
                      if (nr["x_"] == DBNull.Value)
                          return;
                      Navigator.Curx_ = int.Parse(nr["x_"].ToString());
                      // Details are cleared before the master, so no master row still has detail
                      // rows under the relation bsDetails follows when it is removed.
                      dsMatter.spContractorBuyPriceDetails_Select.Clear();
                      dsMatter.spContractorBuyPrice_Select.Clear();

                      spContractorBuyPrice_SelectTableAdapter.Connection.ConnectionString = spContractorBuyPriceDetails_SelectTableAdapter.Connection.ConnectionString = Organ.GetConnectionStr();
                      // Both tables are filled with the same key, so the grid shows only the
                      // detail rows of this master record.
                      spContractorBuyPrice_SelectTableAdapter.Fill(dsMatter.spContractorBuyPrice_Select, Navigator.Curx_.Value);
                      spContractorBuyPriceDetails_SelectTableAdapter.Fill(dsMatter.spContractorBuyPriceDetails_Select, Navigator.Curx_.Value);
                  }
              };
            can = new Permission.CanUser(true, true, true, true, true);
        }
        private void ClearDetails(object sender, EventArgs e)
        {
        }
        private void frmUser_Load(object sender, EventArgs e)
        {
            // The date box starts at the current date.
            tbFromDate.Date = Util.xCurDate;

            // The filter bar works on the detail navigator and matches on goods code, with the
            // LIKE operator set in the designer.
            filterView1.Navigator = nvgtrDetails;
            filterView1.Enabled = true;
            filterView1.FilterColoumn = "xMatterCode";
        }

        public override bool UpdateAction(vshNavigator.CommandKind command)
        {
            // Pending detail edits are committed before the master's, so both tables hold the
            // grid's values before the adapters write.
            bsDetails.EndEdit();
            bsMaster.EndEdit();
            // For DeleteData only the master adapter writes; detail rows are not sent through
            // their own adapter.
            if (command != vshNavigator.CommandKind.DeleteData)
            {
                spContractorBuyPrice_SelectTableAdapter.Update(dsMatter.spContractorBuyPrice_Select);
                spContractorBuyPriceDetails_SelectTableAdapter.Update(dsMatter.spContractorBuyPriceDetails_Select);
            }
            else
                spContractorBuyPrice_SelectTableAdapter.Update(dsMatter.spContractorBuyPrice_Select);
            // Always returns true; an exception from either adapter propagates to the caller
            // instead.
            return true;
        }

        private void dgvRequest_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // A left double-click on a row header is routed as an Enter key press.
            dgvRequest_OnKeyEnterPress(sender, new KeyPressEventArgs('\r'));
        }
        private void vshNavigator1_OnView(object sender, EventArgs e)
        {
        }

        private void vshNavigator1_OnViewReport(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
        }
        private void dgvRequest_OnKeyEnterPress(object sender, KeyPressEventArgs e)
        {
        }

        protected override void SetPositionWithKey()
        {
            // Command 0 by default; with xCurFactor_ at -2 the open state's numeric value is used,
            // but a Showed state with insert enabled forces 0 again.
            int i = 0;
            if (xCurFactor_ == -2)
                i = (int)xOpenState;
            if (xOpenState == OpenState.Showed && Navigator.EnableInsert)
                i = 0;
            Navigator.GetX(i);
        }

        private void nvgtrMaster_BeforeInsert(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The date default is set just before each insert, so a new master row takes the day
            // it was created.
            dsMatter.spContractorBuyPrice_Select.xDateColumn.DefaultValue = Util.xCurDate;
        }

        public override bool FillAction()
        {
            System.Data.SqlClient.SqlConnection tcon = lastBuyAndContractorBuyPriceTableAdapter.Connection;
            System.Data.SqlClient.SqlConnection Mcon = spContractorBuyPrice_SelectTableAdapter.Connection;
            System.Data.SqlClient.SqlConnection Dcon = spContractorBuyPriceDetails_SelectTableAdapter.Connection;
            Mcon.ConnectionString = Dcon.ConnectionString = spMatter_ComboTableAdapter.Connection.ConnectionString = Organ.GetConnectionStr();
            // Copied after the chained assignment above, so all four adapters end up on the same
            // Organ.GetConnectionStr() value.
            tcon.ConnectionString = Mcon.ConnectionString;
            return true;
        }

        private void nvgtrMaster_BeforeEditableChange(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rows with an empty goods code are dropped before the edit mode changes.
            RemoveEmptyRow(dgDetails);
            RemoveEmptyRow(dgDetails);
        }

        private void RemoveEmptyRow(vshDataGridView dg)
        {
            // Rows are collected first and removed afterwards, because removing inside the index
            // loop would shift the later rows and skip some.
            System.Collections.ArrayList ar = new System.Collections.ArrayList();
            for (int i = 0; i < dg.Rows.Count; i++)
            {
                if (dg[xMatterCodeDataGridViewTextBoxColumn.Index, i].Value.ToString() == "")
                    ar.Add(dg.Rows[i]);
            }
            foreach (DataGridViewRow r in ar)
            {
                // Index -1 means the row is no longer in the grid, so removal is skipped.
                if (r.Index > -1)
                    dg.Rows.Remove(r);
            }
        }

        private void nvgtrMaster_AfterEditableChange(object sender, EventArgs e)
        {
            FocusToFirstControl();
            // Header inputs, the grid and the detail navigator all follow the master's edit flag,
            // so detail inserts are possible only while the master is editable.
            cmxFactorCode.ReadOnly = tbFromDate.ReadOnly = dgDetails.ReadOnly = !nvgtrMaster.Editable;
            nvgtrDetails.Editable = nvgtrMaster.Editable;
        }
        private void nvgtrMaster_BeforeSave(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ending the grid edit first runs CellValidating on the cell being typed, so a
            // half-entered code is resolved before the navigator commits and saves.
            dgDetails.EndEdit();
            Navigator.EndEdit();
        }

        private void chbBySellPriceType_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dgDetails_OnKeyPlusPress(object sender, KeyPressEventArgs e)
        {
            // Acts only in the goods-code column, while the master is editable and has a current
            // row.
            if (dgDetails.CurrentCell.ColumnIndex == xMatterCodeDataGridViewTextBoxColumn.Index)
                if (Navigator.Editable && bsMaster.Current != null)
                {
                    // The current detail row's goods key, or -1 when it has none, is passed to the
                    // picker.
                    int xMatter_ = int.Parse(nvgtrDetails["xMatter_"] == DBNull.Value ? "-1" : nvgtrDetails["xMatter_"].ToString());
                    frmMatterList x = new frmMatterList(xMatter_);
                    x.LoadedInFactor = true;
                    x.OpenToInsertMatter = true;
                    if (x.ShowDialog() == DialogResult.Cancel)
                    {
                        // On cancel the editor's Tag is cleared so an "EnterPressed" mark is not
                        // acted on later, and the key is marked handled; e is null when called
                        // from CellValidating.
                        dgDetails.EditingControl.Tag = "";
                        if (e != null)
                            e.Handled = true;
                    }
                    else
                    {
                        // The picked key is reloaded into the goods cache first, so SetNames can
                        // find its row.
                        RefreshMatter(frmMatterList._xMatter);
                        if (frmMatterList._xMatter.ToString() != "")
                            nvgtrDetails["xMatter_"] = frmMatterList._xMatter.ToString();
                        SetNames(dgDetails, nvgtrDetails["xMatter_"].ToString(), dgDetails.CurrentRow.Index);
                        bsDetails.EndEdit(); bsMaster.EndEdit();
                        dgDetails.NavigateOrderColumns();
                    }
                }
        }
        public void SetNames(vshDataGridView curGrid, string xMatter_, int RowIndex)
        {
            // The cache row is found by comparing x_ as text with the given key.
            DataRowView dr = (from x in bsMatter.Cast<DataRowView>() where x["x_"].ToString() == xMatter_ select x).First();
            if (dr == null)
                return;
            string preCode = curGrid[xMatterCodeDataGridViewTextBoxColumn.Index, RowIndex].Value.ToString();
            {
                curGrid[xMatterNameDataGridViewTextBoxColumn.Index, RowIndex].Value = dr["xMatterName"].ToString();
                curGrid[xMatterCodeDataGridViewTextBoxColumn.Index, RowIndex].Value = dr["xMatterCode"].ToString();
                curGrid[xUnitNameDataGridViewTextBoxColumn.Index, RowIndex].Value = dr["xUnit_Name"].ToString();
                // The history table is refilled for this one goods item, and its last row supplies
                // the six history columns.
                lastBuyAndContractorBuyPriceTableAdapter.Fill(dsMatter.LastBuyAndContractorBuyPrice, int.Parse(xMatter_));
                if (dsMatter.LastBuyAndContractorBuyPrice.Count > 0)
                {
                    var x = dsMatter.LastBuyAndContractorBuyPrice.Last();
                    curGrid[xLastBuyDate.Index, RowIndex].Value = x.xLastBuyDate;
                    curGrid[xLastBuyPrice.Index, RowIndex].Value = x.xLastBuyPrice;
                    curGrid[xOldDate.Index, RowIndex].Value = x.xEstelamDate;
                    curGrid[xOldPrice.Index, RowIndex].Value = x.xEstelamPrice;
                    curGrid[xBuyerName.Index, RowIndex].Value = x.xLastBuyerName;
                    curGrid[xContractorName.Index, RowIndex].Value = x.xContractorName;
                }
            }
        }
        public void RefreshMatter(int xMatter_)
        {
            // With key -1 and a non-empty cache, every vMatterExp row above the current maximum
            // key is pulled in; for a maximum of 120 that is x_ > 120, and the key then becomes
            // 120.
            if (xMatter_ == -1 && dsMatter.spMatter_Combo.Any())
            {
                xMatter_ = dsMatter.spMatter_Combo.Max(x => x.x_);
                DataTier.GetTableData("select * from vMatterExp where x_ > " + xMatter_.ToString(), CommandType.Text, dsMatter.spMatter_Combo);
            }
            // Rows with this key are deleted and accepted so they leave the table instead of
            // staying as deleted rows; the loop handles duplicates.
            while (dsMatter.spMatter_Combo.Any(x => x.x_ == xMatter_))
            {
                dsMatter.spMatter_Combo.First(x => x.x_ == xMatter_).Delete();
                dsMatter.spMatter_Combo.AcceptChanges();
            }
            // The adapter is then asked for this one key in the current period.
            spMatter_ComboTableAdapter.Fill(dsMatter.spMatter_Combo, Util.xCurPeriod_, 0, 0, 0, -2, false, xMatter_);
        }

        private void dgDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgDetails_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Runs only while the master is editable and a cell is actually being edited.
            if (!Navigator.Editable)
                return;
            if (dgDetails.EditingControl == null)
                return;
            int xMatter_ = -1;
            System.Data.DataRowView preMatter;
            preMatter = bsDetails[e.RowIndex] as System.Data.DataRowView;
            // Current goods key of the row; TryParse leaves 0 when the field is empty.
            int.TryParse(preMatter["xMatter_"].ToString(), out xMatter_);
            string MatterCode = "";
            drCurMAr = null;
            // First lookup: the cache by code or barcode, otherwise vMatterBarcode, whose match is
            // loaded into the cache through RefreshMatter.
            if (e.ColumnIndex == xMatterCodeDataGridViewTextBoxColumn.Index)
            {
                if (dgDetails.EditingControl != null)
                    MatterCode = dgDetails.EditingControl.Text;
                else
                    MatterCode = preMatter["xMatterCode"].ToString();
                if (MatterCode != "")
                {
                    if (dsMatter.spMatter_Combo.Any(x => x.xMatterCode == MatterCode || x.xBarCode == MatterCode))
                        drCurMAr = new def.ds.dsProduct.spMatter_ComboRow[] { dsMatter.spMatter_Combo.First(x => x.xMatterCode == MatterCode || x.xBarCode == MatterCode) };
                    else
                    {
                        DataTable dt = DataTier.GetTableData("select top 1 xMatter_ from vMatterBarcode where xBarcode = '" + MatterCode.Replace("'", "''") + "'", CommandType.Text);
                        if (dt.Rows.Count > 0)
                        {
                            RefreshMatter((int)dt.Rows[0]["xMatter_"]);
                            drCurMAr = new def.ds.dsProduct.spMatter_ComboRow[] { dsMatter.spMatter_Combo.First(x => x.x_ == int.Parse(dt.Rows[0]["xMatter_"].ToString())) };
                        }
                    }
                }
            }

            // Second lookup goes to tMatter and skips header goods; its result replaces drCurMAr,
            // so a code found earlier but marked as a header is refused here.
            if (e.ColumnIndex == xMatterCodeDataGridViewTextBoxColumn.Index)
            {
                if (MatterCode != "")
                {
                    // Header rows are refused whether the code or the barcode matches; quotes are
                    // doubled before the value is put into the SQL text.
                    string qu = "select x_ from tMatter where isnull(xIsHeader, 0) = 0 and  (xMatterCode = '" + MatterCode.Replace("'", "''") + "' or xBarCode = '" + MatterCode.Replace("'", "''") + "')";
                    DataTable dt = DataTier.GetTableData(qu, CommandType.Text);
                    if (dt.Rows.Count > 0)
                    {
                        RefreshMatter((int)dt.Rows[0]["x_"]);
                        drCurMAr = (from def.ds.dsProduct.spMatter_ComboRow x in dsMatter.spMatter_Combo.Select("xMatterCode = '" + MatterCode.Replace("'", "''") + "' or xBarCode = '" + MatterCode.Replace("'", "''") + "'") select x).ToArray();
                        MatterCode = drCurMAr[0]["xMatterCode"].ToString();
                    }
                    else
                    {
                        // Unknown code: alarm, focus back on the editor, and cancel so the cell
                        // stays in edit.
                        MsgLib.Alarm("كد كالاي وارد شده وجود ندارد.");
                        if (dgDetails.EditingControl != null)
                            dgDetails.EditingControl.Select();
                        e.Cancel = true;
                    }
                }
                else
                {
                    // An empty code after Enter on a row that already has goods opens the picker
                    // instead of clearing the row.
                    if ((dgDetails.EditingControl.Tag ?? "").ToString() == "EnterPressed" && !(preMatter["xMatter_"] is DBNull))
                    {
                        dgDetails.EditingControl.Tag = "";
                        e.Cancel = true;
                        dgDetails_OnKeyPlusPress(sender, null);
                        return;
                    }
                }

                if (drCurMAr == null)
                    return;
                // An empty match or a detached cache row assigns nothing.
                if (drCurMAr.Length == 0 || drCurMAr[0].RowState == DataRowState.Detached)
                {
                }
                else
                {
                    MatterCode = drCurMAr[0]["xMatterCode"].ToString();
                    if (!(dgDetails.EditingControl != null && e.ColumnIndex == xMatterCodeDataGridViewTextBoxColumn.Index))
                    {
                        if (MatterCode != preMatter["xMatterCode"])
                            preMatter["xMatterCode"] = MatterCode;
                    }
                    object xMatter = drCurMAr[0]["x_"];
                    int xPreMatter_ = 0;
                    int.TryParse(preMatter["xMatter_"].ToString(), out xPreMatter_);
                    // The key is written and SetNames runs only when the key differs from the
                    // row's, so revalidating the same code does not refetch prices.
                    if (MatterCode != "" && xPreMatter_ != (int)xMatter)
                    {
                        preMatter["xMatter_"] = xMatter;
                        SetNames(dgDetails, xMatter.ToString(), e.RowIndex);
                        return;
                    }
                }
                // An empty code on a row without goods clears the code and removes the row, unless
                // it is the only row in the grid.
                if (preMatter["xMatter_"] is DBNull && MatterCode == "")
                {
                    preMatter["xMatterCode"] = "";
                    if (dgDetails.EditingControl != null)
                        if (preMatter["xMatter_"] is DBNull)
                        {
                            dgDetails.EditingControl.Tag = "";
                            if (dgDetails.RowCount > 1)
                                bsDetails.RemoveCurrent();
                            return;
                        }
                }
                else if (drCurMAr.Length == 0)
                {
                    return;
                }
            }
        }

        private void dgDetails_Enter(object sender, EventArgs e)
        {
            bsMaster.EndEdit();
            // Entering an empty grid in edit mode inserts the first detail row.
            if (navigator.Editable && bsDetails.Count == 0)
            {
                nvgtrDetails.btnInsert_Click(sender, e);
            }
        }
    }
}
