using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>Grid and column set-up shared by the forms.</summary>
    public static class GUI
    {
        /// <summary>Width of a narrow amount column.</summary>
        public const int W050 = 50;
        /// <summary>Format of amounts: thousands separators and up to three decimals.</summary>
        public const string DecimalFormat = "#,0.###";

        /// <summary>Width in pixels of a column for that many characters (bold text is wider).</summary>
        public static int SZ(int characters, bool bold)
        {
            return characters * (bold ? 9 : 8) + 10;
        }

        /// <summary>Grid with alternating row colour; sortable by its headers unless told otherwise.</summary>
        public static void SetDataGridView(DataGridView grid, bool readOnly, Color alternatingColor, bool sortable = true)
        {
            grid.ReadOnly = readOnly;
            grid.AlternatingRowsDefaultCellStyle.BackColor = alternatingColor;
            foreach (DataGridViewColumn column in grid.Columns)
                column.SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>A quantity column: thousands separators, up to three decimals.</summary>
        public static void SetAmountColumn(DataGridViewColumn column, bool readOnly, string header = null, int width = 0)
        {
            SetColumn(column, readOnly, header, width, DecimalFormat);
        }

        /// <summary>A money column: whole numbers with thousands separators.</summary>
        public static void SetPriceColumn(DataGridViewColumn column, bool readOnly, string header = null, int width = 0)
        {
            SetColumn(column, readOnly, header, width, "#,0");
        }

        static void SetColumn(DataGridViewColumn column, bool readOnly, string header, int width, string format)
        {
            column.ReadOnly = readOnly;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            if (header != null)
                column.HeaderText = header;
            if (width > 0)
                column.Width = width;
        }

        /// <summary>A code column with a button in its cells: the button runs the handler.</summary>
        public static void SetTextAndButtonColumn(Components.vshDataGridViewTextAndButtonColumn column, bool readOnly, string header, int width, Components.CMP.CellKeyPress keyPress, int buttonWidth, DataGridViewCellEventHandler buttonClick)
        {
            column.ReadOnly = readOnly;
            column.HeaderText = header;
            column.Width = width;
            column.CellKeyPress = keyPress;
            column.ButtonWidth = buttonWidth;
            column.ButtonClick = buttonClick;
        }

        /// <summary>
        /// Lets the user tick the grid's columns to show, starting from the names given ("a;b");
        /// returns the ticked names joined by ';' (the given ones when cancelled).
        /// </summary>
        public static string SelectVisibleColumns(DataGridView grid, string visibleColumns)
        {
            var shown = new HashSet<string>((visibleColumns ?? "").Split(';'));
            var columns = grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            List<int> ticked = TickItems(grid, "انتخاب ستون ها", new Size(320, 480),
                columns.Select(c => c.HeaderText == "" ? c.Name : c.HeaderText).ToList(), columns.Select(c => shown.Contains(c.Name)).ToList());
            return ticked == null ? visibleColumns : string.Join(";", ticked.Select(i => columns[i].Name));
        }

        /// <summary>
        /// A dialog of check boxes over the owner's form, in the owner's font: the indexes of the
        /// items ticked, or null when cancelled.
        /// </summary>
        public static List<int> TickItems(Control owner, string title, Size size, IList<string> items, IList<bool> ticked)
        {
            using (var form = new Form
            {
                Text = title,
                RightToLeft = RightToLeft.Yes,
                RightToLeftLayout = true,
                StartPosition = FormStartPosition.CenterParent,
                Size = size,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                Font = owner.Font
            })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
                for (int i = 0; i < items.Count; i++)
                    list.Items.Add(items[i], ticked[i]);
                // The buttons grow with the owner's font, which may be taller than a default button.
                var btnOk = new Button { Text = "تایید", DialogResult = DialogResult.OK, AutoSize = true };
                var btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, AutoSize = true };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
                buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                if (form.ShowDialog(owner.FindForm()) != DialogResult.OK)
                    return null;
                return list.CheckedIndices.Cast<int>().ToList();
            }
        }

        /// <summary>Shows the columns named in the list ("a;b") and hides the others, as the user's choice.</summary>
        public static void ApplyColumnVisibilityFromString(DataGridView grid, string visibleColumns)
        {
            var shown = new HashSet<string>((visibleColumns ?? "").Split(';'));
            foreach (DataGridViewColumn c in grid.Columns)
            {
                c.SetIsVisible(shown.Contains(c.Name));
                c.Visible = shown.Contains(c.Name);
            }
        }
    }
}
