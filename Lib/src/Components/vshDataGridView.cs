using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// A DataGridView for data entry: Enter moves along OrderColomns (then to the next row),
    /// '+' raises OnKeyPlusPress (a picker), Insert raises OnKeyInsertPress (a new row). With
    /// EditProgrammatically the grid itself starts the edit on typing, F2, a double click or
    /// arriving at a cell through Enter.
    /// </summary>
    public class vshDataGridView : DataGridView
    {
        /// <summary>The columns Enter visits, in this order; null means every column in display order.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DataGridViewColumn> OrderColomns { get; set; }

        public event KeyPressEventHandler OnKeyPlusPress;
        public event KeyPressEventHandler OnKeyInsertPress;

        /// <summary>True while OnKeyInsertPress runs for a row that is not the last one.</summary>
        [Browsable(false)]
        public bool isInsertBetween { get; private set; }

        /// <summary>Enter on the last row moves the focus on to NextControl (or the next control of the form).</summary>
        public bool AutoNavigateToNextControlOnLastRow { get; set; }
        public bool AutoSizeHeight { get; set; }
        /// <summary>Clears the selection when the grid loses the focus.</summary>
        public bool DeSelectAfterLostFocus { get; set; }
        public bool HandleInputKeyInEditingControl { get; set; }
        public Control NextControl { get; set; }
        public Control PerControl { get; set; }

        readonly Dictionary<Tuple<int, string>, Color> rowColors = new Dictionary<Tuple<int, string>, Color>();
        bool navigating;
        CurrencyManager boundList;
        bool rebinding;

        /// <summary>
        /// Rows whose cell in the column shows the value get that back colour, now and after
        /// every reload, until the cell holds another value.
        /// </summary>
        public void SetRowBackColor(Color color, int columnIndex, string value)
        {
            rowColors[Tuple.Create(columnIndex, value ?? "")] = color;
            Invalidate();
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.RowIndex >= Rows.Count)
                return;
            foreach (var rule in rowColors)
                if (rule.Key.Item1 < Columns.Count && (Rows[e.RowIndex].Cells[rule.Key.Item1].Value ?? "").ToString() == rule.Key.Item2)
                    e.CellStyle.BackColor = rule.Value;
        }

        /// <summary>
        /// Moves to the next editable column of OrderColomns after the current one, else to the
        /// first of the next row, and starts its edit; ending the edit on the way raises
        /// CellValidating, whose Cancel keeps the current cell.
        /// </summary>
        public void NavigateOrderColumns()
        {
            if (CurrentCell == null || CurrentCell.RowIndex < 0 || CurrentCell.ColumnIndex < 0)
                return;
            if (navigating)
            {
                // Called from a handler of the move in progress: move once that one is over.
                BeginInvoke(new Action(NavigateOrderColumns));
                return;
            }
            navigating = true;
            try
            {
                int row = CurrentCell.RowIndex;
                DataGridViewColumn current = CurrentCell.OwningColumn;
                List<DataGridViewColumn> order = (OrderColomns ?? Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList())
                    .Where(c => c.DataGridView == this && c.Visible).ToList();
                int pos = order.IndexOf(current);
                IEnumerable<DataGridViewColumn> rest = pos >= 0 ? order.Skip(pos + 1) : order.Where(c => c.DisplayIndex > current.DisplayIndex);
                DataGridViewCell target = null;
                if (ReadOnly)
                    target = row + 1 < Rows.Count ? this[current.Index, row + 1] : null;
                else
                {
                    DataGridViewColumn next = rest.FirstOrDefault(c => !this[c.Index, row].ReadOnly);
                    if (next != null)
                        target = this[next.Index, row];
                    else if (row + 1 < Rows.Count)
                    {
                        next = order.FirstOrDefault(c => !this[c.Index, row + 1].ReadOnly) ?? current;
                        target = this[next.Index, row + 1];
                    }
                }
                if (target == null)
                {
                    // The last row: the edit ends here, and the focus may go on.
                    if (IsCurrentCellInEditMode && !EndEdit())
                        return;
                    if (AutoNavigateToNextControlOnLastRow)
                    {
                        if (NextControl != null)
                            NextControl.Focus();
                        else
                            FindForm()?.SelectNextControl(this, true, true, true, true);
                    }
                    return;
                }
                CurrentCell = target;
                if (CurrentCell == target)
                    BeginEditIfEditable(true);
            }
            finally
            {
                navigating = false;
            }
        }

        int validating;
        string textValidated;

        // Mono commits the text the cell had before CellValidating; .NET the text after it, which
        // handlers may have changed (e.g. to the code chosen from a list): that one is kept.
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            string before = EditingControl?.Text;
            validating++;
            try { base.OnCellValidating(e); }
            finally { validating--; }
            string after = EditingControl?.Text;
            textValidated = !e.Cancel && after != null && after != before ? after : null;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (textValidated != null && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
                cell.Value = cell.ParseFormattedValue(textValidated, cell.InheritedStyle, null, null);
            }
            textValidated = null;
            base.OnCellEndEdit(e);
        }

        // A value set on the cell in edit (e.g. the code chosen from a picker) shows in its editing
        // control at once, so that ending the edit keeps it (Mono would commit the old text over it).
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            DataGridViewCell cell = CurrentCell;
            if (!IsCurrentCellInEditMode || EditingControl == null || cell == null || cell.ColumnIndex != e.ColumnIndex || cell.RowIndex != e.RowIndex)
                return;
            object shown;
            try { shown = cell.ParseFormattedValue(EditingControl.Text, cell.InheritedStyle, null, null); }
            catch (FormatException) { shown = null; }
            if (!Equals(shown, cell.Value))
                EditingControl.Text = (cell.FormattedValue ?? "").ToString();
        }

        /// <summary>Ends the edit; called from CellValidating it leaves the edit being validated to end (as .NET does).</summary>
        public new bool EndEdit()
        {
            return validating > 0 || base.EndEdit();
        }

        /// <summary>Starts the edit of the current cell when the grid, row and column allow it.</summary>
        internal bool BeginEditIfEditable(bool selectAll)
        {
            if (!IsCurrentCellInEditMode && CurrentCell != null && !ReadOnly && !CurrentCell.ReadOnly)
                BeginEdit(selectAll);
            return IsCurrentCellInEditMode;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    if (CurrentCell == null)
                        break;
                    // The mark tells CellValidating that the edit ends through Enter.
                    if (IsCurrentCellInEditMode && EditingControl != null)
                        EditingControl.Tag = "EnterPressed";
                    NavigateOrderColumns();
                    return true;
                case Keys.Insert:
                    if (OnKeyInsertPress == null)
                        break;
                    isInsertBetween = CurrentRow != null && CurrentRow.Index < Rows.Count - 1;
                    try { OnKeyInsertPress(this, new KeyPressEventArgs((char)0)); }
                    finally { isInsertBetween = false; }
                    return true;
                case Keys.End:
                    // Mono goes to the last column even when it is hidden: to the last shown one, as .NET does.
                    DataGridViewColumn last = ShownColumns().LastOrDefault();
                    if (IsCurrentCellInEditMode || CurrentCell == null || last == null)
                        break;
                    CurrentCell = this[last.Index, CurrentCell.RowIndex];
                    return true;
                case Keys.F2:
                    if (EditMode != DataGridViewEditMode.EditProgrammatically || IsCurrentCellInEditMode)
                        break;
                    BeginEditIfEditable(false);
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (RaisePlus(e))
                return;
            if (EditMode == DataGridViewEditMode.EditProgrammatically && !char.IsControl(e.KeyChar) && CurrentCell != null && !IsCurrentCellInEditMode)
            {
                // Typing on a cell starts its edit with the typed character.
                e.Handled = true;
                if (CMP.Accepts(KeyPressOf(CurrentCell.OwningColumn), e.KeyChar) && BeginEditIfEditable(false) && EditingControl is TextBox tb)
                {
                    tb.Text = e.KeyChar.ToString();
                    tb.SelectionStart = tb.Text.Length;
                }
                return;
            }
            base.OnKeyPress(e);
        }

        /// <summary>'+' opens the picker of the form, with the current cell in edit when it can be.</summary>
        bool RaisePlus(KeyPressEventArgs e)
        {
            if (e.KeyChar != '+' || OnKeyPlusPress == null || CurrentCell == null)
                return false;
            e.Handled = true;
            BeginEditIfEditable(true);
            OnKeyPlusPress(this, e);
            return true;
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (EditMode == DataGridViewEditMode.EditProgrammatically && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                BeginEditIfEditable(true);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // Each edit starts unmarked; Enter marks it again.
            e.Control.Tag = null;
            e.Control.KeyPress -= EditingControl_KeyPress;
            e.Control.KeyPress += EditingControl_KeyPress;
            base.OnEditingControlShowing(e);
        }

        void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CurrentCell == null || RaisePlus(e))
                return;
            if (!CMP.Accepts(KeyPressOf(CurrentCell.OwningColumn), e.KeyChar))
                e.Handled = true;
        }

        static CMP.CellKeyPress KeyPressOf(DataGridViewColumn column)
        {
            return (column as vshDataGridViewTextBoxColumn)?.EffectiveKeyPress ?? CMP.CellKeyPress.None;
        }

        protected override void OnLeave(EventArgs e)
        {
            // Mono makes the controls of an MDI child leave whenever the main window is activated
            // again (after a message box, say), though the focus stays in the grid: the edit ends
            // (and is validated) only once the focus has really gone.
            if (ContainsFocus && IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    if (!IsDisposed && !ContainsFocus)
                        Left(e);
                }));
                return;
            }
            Left(e);
        }

        void Left(EventArgs e)
        {
            base.OnLeave(e);
            if (DeSelectAfterLostFocus)
                ClearSelection();
        }

        protected override void OnEnter(EventArgs e)
        {
            // Mono enters the grid again when the focus goes to its editing control: not an Enter of the grid.
            if (IsCurrentCellInEditMode)
                return;
            base.OnEnter(e);
            // As in .NET: a grid entered without a current cell stands on the first one (of the current row).
            if (CurrentCell == null && Rows.Count > 0)
            {
                int row = boundList != null && boundList.Position >= 0 && boundList.Position < Rows.Count ? boundList.Position : 0;
                DataGridViewColumn first = (OrderColomns ?? new List<DataGridViewColumn>()).Concat(Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                    .FirstOrDefault(c => c.DataGridView == this && c.Visible);
                if (first != null)
                    CurrentCell = this[first.Index, row];
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            WatchList();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            WatchList();
        }

        void WatchList()
        {
            if (boundList != null)
                boundList.ListChanged -= BoundList_ListChanged;
            boundList = DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (boundList != null)
                boundList.ListChanged += BoundList_ListChanged;
        }

        // Mono's grid adds a bound row a second time, at its end, when a new row of a DataView is
        // committed: such a row is taken away at once. It also binds its columns only when the
        // data source is set: columns set up before the binding sources of the form were ready
        // are bound again once the list has its properties.
        static readonly MethodInfo removeRowInternal = typeof(DataGridViewRowCollection).GetMethod("RemoveAtInternal", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null);

        void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && removeRowInternal != null)
            {
                if (BoundRowCount < boundList.Count)
                {
                    // Called before the grid itself: from now on after it, and this time once it is done.
                    boundList.ListChanged -= BoundList_ListChanged;
                    boundList.ListChanged += BoundList_ListChanged;
                    if (IsHandleCreated)
                        BeginInvoke(new Action(() => RowAdded(e.NewIndex)));
                }
                else
                    RowAdded(e.NewIndex);
            }
            else if ((e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) && IsHandleCreated)
                BeginInvoke(new Action(BindColumns));
        }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new BoundRows(this);
        }

        /// <summary>
        /// As in .NET, removing a bound row removes its item from the data (Mono takes only the
        /// grid's row away): the list's change then takes the row away.
        /// </summary>
        class BoundRows : DataGridViewRowCollection
        {
            public BoundRows(vshDataGridView grid) : base(grid) { }

            public override void Remove(DataGridViewRow row)
            {
                CurrencyManager list = ((vshDataGridView)DataGridView).boundList;
                if (list != null && !row.IsNewRow && row.Index >= 0 && row.Index < list.Count)
                    list.RemoveAt(row.Index);
                else
                    base.Remove(row);
            }
        }

        int BoundRowCount
        {
            get { return Rows.Count - (NewRowIndex >= 0 ? 1 : 0); }
        }

        void RowAdded(int index)
        {
            while (boundList != null && BoundRowCount > boundList.Count)
                removeRowInternal.Invoke(Rows, new object[] { BoundRowCount - 1 });
            // As in .NET, a row just made by AddNew becomes the current one (Mono's BindingSource leaves the position).
            if (boundList != null && index >= 0 && index < boundList.Count && index < BoundRowCount && boundList.List[index] is DataRowView row && row.IsNew && boundList.Position != index)
                boundList.Position = index;
        }

        static readonly FieldInfo firstShownColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic);

        // Mono counts hidden columns in the width scrolled over, so that with hidden columns the last
        // ones can't be brought into view: the first column shown is the first visible one (in display
        // order) that starts at the scrolled offset or after it, the offset going no further than
        // showing the last column.
        protected override void OnPaint(PaintEventArgs e)
        {
            if (firstShownColumn != null)
            {
                List<DataGridViewColumn> shown = ShownColumns();
                int view = ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0);
                int offset = HorizontalScrollBar.Visible ? Math.Min(HorizontalScrollingOffset, shown.Sum(c => c.Width) - view) : 0;
                DataGridViewColumn first = shown.LastOrDefault();
                int start = 0;
                foreach (DataGridViewColumn c in shown)
                {
                    if (start >= offset)
                    {
                        first = c;
                        break;
                    }
                    start += c.Width;
                }
                if (first != null)
                    firstShownColumn.SetValue(this, first.DisplayIndex);
            }
            base.OnPaint(e);
        }

        List<DataGridViewColumn> ShownColumns()
        {
            return Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Mono raises no BindingContextChanged in a form put in an MDI parent that already has
            // a BindingContext (any form opened before): the list is looked up again here.
            WatchList();
            BindColumns();
        }

        void BindColumns()
        {
            if (rebinding || boundList == null || IsCurrentCellInEditMode)
                return;
            PropertyDescriptorCollection properties = boundList.GetItemProperties();
            if (!Columns.Cast<DataGridViewColumn>().Any(c => !c.IsDataBound && c.DataPropertyName != "" && properties.Find(c.DataPropertyName, true) != null))
                return;
            rebinding = true;
            try
            {
                object source = DataSource;
                DataSource = null;
                DataSource = source;
            }
            finally
            {
                rebinding = false;
            }
        }
    }

    /// <summary>A vshDataGridView whose column headers carry group titles over several columns.</summary>
    public class DataGridViewMrg : vshDataGridView
    {
        public class DataGridViewMergeColumn
        {
            public DataGridViewMergeColumn(string name, string text, List<DataGridViewColumn> columns)
            {
                Name = name;
                Text = text;
                Columns = columns;
            }

            public string Name { get; set; }
            public string Text { get; set; }
            public List<DataGridViewColumn> Columns { get; set; }
        }

        /// <summary>The groups: each title is drawn over the upper half of its columns' headers.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DataGridViewMergeColumn> MergedColomns { get; set; }

        bool InGroup(int columnIndex)
        {
            return MergedColomns != null && columnIndex >= 0 && MergedColomns.Any(g => g.Columns.Any(c => c.Index == columnIndex));
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || !InGroup(e.ColumnIndex))
                return;
            // A grouped column shows its own title in the lower half.
            e.PaintBackground(e.ClipBounds, false);
            Rectangle lower = new Rectangle(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height / 2, e.CellBounds.Width, e.CellBounds.Height - e.CellBounds.Height / 2);
            DrawTitle(e.Graphics, Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font ?? Font, lower, e.CellStyle.ForeColor);
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (MergedColomns == null || !ColumnHeadersVisible)
                return;
            DataGridViewCellStyle style = ColumnHeadersDefaultCellStyle;
            foreach (DataGridViewMergeColumn group in MergedColomns)
            {
                Rectangle area = Rectangle.Empty;
                foreach (DataGridViewColumn c in group.Columns.Where(c => c.DataGridView == this && c.Visible))
                {
                    Rectangle r = GetCellDisplayRectangle(c.Index, -1, true);
                    if (r.Width > 0)
                        area = area.IsEmpty ? r : Rectangle.Union(area, r);
                }
                // Only the shown part of the group carries its title.
                int left = RowHeadersVisible ? RowHeadersWidth : 0;
                area.Intersect(new Rectangle(left, 0, ClientSize.Width - left, ColumnHeadersHeight));
                if (area.IsEmpty)
                    continue;
                area.Height /= 2;
                using (var back = new SolidBrush(style.BackColor.IsEmpty ? SystemColors.Control : style.BackColor))
                    e.Graphics.FillRectangle(back, area);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, area.X - 1, area.Y, area.Width, area.Height);
                DrawTitle(e.Graphics, group.Text, style.Font ?? Font, area, style.ForeColor.IsEmpty ? ForeColor : style.ForeColor);
            }
        }

        void DrawTitle(Graphics g, string text, Font font, Rectangle area, Color color)
        {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            if (RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(g, text, font, area, color, flags);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            Invalidate();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            Invalidate();
        }
    }
}
