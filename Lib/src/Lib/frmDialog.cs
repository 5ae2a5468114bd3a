/*
 * Lets the user pick, or tick, rows of a caller's BindingSource in a modal grid. The constructor
 * stores the arguments and builds the OK and Cancel buttons. OnLoad builds one column per columns
 * entry, binds the grid and moves to the row matching selectedKey. Confirming by OK, Enter or a
 * double-click ends pending edits and runs afterSelect. SelectedRow reads source.Current, so the
 * choice is the source's position, which the caller shares. AllowSort and CanSelectRecord must be
 * set before the form loads, since columns are built only then.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// Picks a row of a binding source: a grid of the given columns (data column -> header),
    /// OK/Cancel. With CanSelectRecord the xIsSelected column is a tick column to mark rows.
    /// </summary>
    public class frmDialog : Form
    {
        readonly BindingSource source;
        readonly Dictionary<string, string> columns;
        readonly string keyColumn, selectedKey;
        readonly Action afterSelect;
        readonly int[] widths;
        readonly DataGridView grid = new DataGridView
        {
            Name = "grid",
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            RowHeadersWidth = 25,
            BackgroundColor = SystemColors.Control
        };

        /// <summary>
        /// afterSelect runs when the choice is confirmed; selectedKey, when given, is the key
        /// value of the row to start on; widths are the columns' widths in order.
        /// </summary>
        public frmDialog(BindingSource source, Dictionary<string, string> columns, string keyColumn, string title, Action afterSelect = null, string selectedKey = null, int[] widths = null)
        {
            this.source = source;
            this.columns = columns;
            this.keyColumn = keyColumn;
            this.afterSelect = afterSelect;
            this.selectedKey = selectedKey;
            this.widths = widths;
            Text = title;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            // The width is the summed column widths plus 80, or 150 per column without widths, and
            // never below 400. Widths {100, 200} give 380, so 400; three columns without widths
            // give 530.
            Size = new Size(Math.Max(400, (widths?.Sum() ?? 150 * columns.Count) + 80), 450);

            var btnOk = new Button { Name = "btnOk", Text = "تایید", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel, Width = 80 };
            // OK's DialogResult closes the form only after this Click handler, so Confirm runs
            // before the dialog returns.
            btnOk.Click += (s, e) => Confirm();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.LeftToRight };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(grid);
            Controls.Add(buttons);
            grid.CellDoubleClick += (s, e) =>
            {
                // Header double-clicks (row -1) are ignored. With a tick column, a double-click
                // does not close the dialog, because clicks there are for ticking.
                if (e.RowIndex >= 0 && !CanSelectRecord)
                {
                    Confirm();
                    // Setting DialogResult closes the modal form, as the OK button would.
                    DialogResult = DialogResult.OK;
                }
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                // A checkbox change stays pending until the cell leaves edit mode; committing on
                // the dirty change writes the tick to the row at once.
                if (grid.CurrentCell is DataGridViewCheckBoxCell)
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        public bool AllowSort { get; set; }
        /// <summary>Rows are ticked in the xIsSelected column.</summary>
        public bool CanSelectRecord { get; set; }

        /// <summary>The chosen row.</summary>
        public DataRow SelectedRow { get { return (source.Current as DataRowView)?.Row; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int i = 0;
            foreach (var c in columns)
            {
                // Only the xIsSelected column, and only with CanSelectRecord, becomes an editable
                // tick column; every other column is read-only text.
                bool tick = CanSelectRecord && c.Key == "xIsSelected";
                DataGridViewColumn column = tick ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = c.Key;
                column.HeaderText = c.Value;
                column.ReadOnly = !tick;
                column.SortMode = AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                // Columns beyond the widths array keep the grid's default width.
                if (widths != null && i < widths.Length)
                    column.Width = widths[i];
                grid.Columns.Add(column);
                i++;
            }
            // AutoGenerateColumns is false, so only the columns built above are shown.
            grid.DataSource = source;
            // Keys are compared by their string form. With several matches the last one wins, and
            // a source whose list is not a DataView keeps its position.
            if (selectedKey != null && source.List is DataView view)
                for (int r = 0; r < view.Count; r++)
                    if (view[r][keyColumn].ToString() == selectedKey)
                        source.Position = r;
            grid.Select();
        }

        void Confirm()
        {
            // The grid writes the edited cell to its row first, then the source commits the row,
            // so afterSelect sees the final values.
            grid.EndEdit();
            source.EndEdit();
            afterSelect?.Invoke();
        }
    }
}
