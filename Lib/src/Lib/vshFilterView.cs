/*
 * Filters a BindingSource from a text box. Each text change rebuilds a DataView RowFilter over the
 * chosen columns, sets it on the source or removes it, and raises AfterFilterChange. The base
 * class takes the source from Navigator and the columns from FilterColoumn or every string column.
 * vshMultiFilterViewPro instead uses a grid's source and its visible bound columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// A filter box over a navigator's binding source: the typed text keeps the rows whose
    /// FilterColoumn (several separated by ';', every text column when empty) is LIKE '%text%'.
    /// </summary>
    public class vshFilterView : UserControl
    {
        readonly TextBox tbText;

        public vshFilterView()
        {
            tbText = new TextBox { Name = "tbText", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
            // Every keystroke refilters at once.
            tbText.TextChanged += (s, e) => SetFilter();
            Controls.Add(tbText);
            Controls.Add(new Label { Text = "فیلتر:", Dock = DockStyle.Right, AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            Height = 25;
        }

        public vshNavigator Navigator { get; set; }
        public string FilterColoumn { get; set; }
        public string FilterOperator { get; set; } = "LIKE";
        /// <summary>A condition joined to the filter with AND.</summary>
        public string FilterSuffixTextAnd { get; set; } = "";
        /// <summary>A condition joined to the filter with OR.</summary>
        public string FilterSuffixTextOR { get; set; } = "";

        public event EventHandler AfterFilterChange;

        /// <summary>The filter text.</summary>
        public override string Text { get { return tbText.Text; } set { tbText.Text = value; } }

        protected virtual BindingSource Source { get { return Navigator?.Bindingsrc; } }

        protected virtual IEnumerable<string> FilterColumns(DataTable table)
        {
            if (!string.IsNullOrEmpty(FilterColoumn))
                return FilterColoumn.Split(';');
            return table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).Select(c => c.ColumnName);
        }

        /// <summary>Applies the current text to the binding source.</summary>
        public void SetFilter()
        {
            BindingSource source = Source;
            DataTable table = (source?.List as DataView)?.Table;
            // Without a DataView-backed source nothing changes and AfterFilterChange is not
            // raised.
            if (table == null)
                return;
            string text = tbText.Text.Trim(), filter = "";
            if (text != "")
            {
                bool like = FilterOperator.Trim().Equals("LIKE", StringComparison.OrdinalIgnoreCase);
                // LIKE wraps the escaped text in %; any other operator compares with the whole
                // text quoted. Text ab*c gives '%ab[*]c%' with LIKE and 'ab*c' with =.
                string value = like ? "'%" + EscapeLike(text) + "%'" : "'" + text.Replace("'", "''") + "'";
                // Names missing from the table are dropped. If none remain, "1 = 0" hides every
                // row instead of showing all.
                var columns = FilterColumns(table).Where(c => table.Columns.Contains(c)).ToList();
                // Converting to System.String lets numbers and dates match as text. For columns
                // xCode and xName and text 12, each becomes Convert([xCode], 'System.String') LIKE
                // '%12%', joined with OR.
                filter = columns.Count == 0 ? "1 = 0" : "(" + string.Join(" OR ", columns.Select(c => "Convert([" + c + "], 'System.String') " + FilterOperator + " " + value)) + ")";
            }
            if (!string.IsNullOrEmpty(FilterSuffixTextAnd))
                filter = filter == "" ? FilterSuffixTextAnd : filter + " AND (" + FilterSuffixTextAnd + ")";
            // The OR suffix widens an existing filter but never stands alone. Joined without outer
            // parentheses, it reads A AND (B) OR (C).
            if (!string.IsNullOrEmpty(FilterSuffixTextOR) && filter != "")
                filter += " OR (" + FilterSuffixTextOR + ")";
            // An empty filter removes filtering, so every row shows.
            if (filter == "")
                source.RemoveFilter();
            else
                source.Filter = filter;
            AfterFilterChange?.Invoke(this, EventArgs.Empty);
        }

        static string EscapeLike(string text)
        {
            var escaped = new System.Text.StringBuilder();
            foreach (char c in text)
                escaped.Append(c == '*' || c == '%' || c == '[' || c == ']' ? "[" + c + "]" : c == '\'' ? "''" : c.ToString());
            return escaped.ToString();
        }
    }

    /// <summary>A filter box over a grid: the text is looked for in every visible bound column of GridView.</summary>
    public class vshMultiFilterViewPro : vshFilterView
    {
        public DataGridView GridView { get; set; }

        /// <summary>
        /// Uses the grid's DataSource when it is a BindingSource, otherwise the navigator's.
        /// </summary>
        protected override BindingSource Source { get { return GridView?.DataSource as BindingSource ?? base.Source; } }

        protected override IEnumerable<string> FilterColumns(DataTable table)
        {
            if (GridView == null || !string.IsNullOrEmpty(FilterColoumn))
                return base.FilterColumns(table);
            // With FilterColoumn empty, this searches every visible column bound to a data
            // property, whatever its type; hidden columns are skipped.
            return GridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !string.IsNullOrEmpty(c.DataPropertyName)).Select(c => c.DataPropertyName);
        }
    }
}
