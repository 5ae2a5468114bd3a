/*
 * Grid column types built on a text column that carries a CellKeyPress kind and cells that store
 * the null value for blank text. The price column formats whole-number and decimal values through
 * MslPrice and strips the commas again when parsing, and it falls back to CurrencyCell input
 * through the virtual EffectiveKeyPress. The text-and-button column paints a button inside each
 * cell and, while editing, hosts a TextAndButtonControl with a real button. A click on the painted
 * button and a click on the editing button both go through PerformButton, which makes the cell
 * current, begins the edit on a vshDataGridView and then calls ButtonClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components
{
    /// <summary>A text column whose cells accept only the characters of CellKeyPress.</summary>
    public class vshDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public vshDataGridViewTextBoxColumn()
        {
            // New cells of the column are cloned from this template, so every cell is a
            // vshTextBoxCell.
            CellTemplate = new vshTextBoxCell();
        }

        /// <summary>
        /// Read through EffectiveKeyPress, which subclasses may override; CMP.Accepts maps each
        /// kind to the characters it lets in.
        /// </summary>
        public CMP.CellKeyPress CellKeyPress { get; set; }
        public string GroupHeaderText { get; set; }

        internal virtual CMP.CellKeyPress EffectiveKeyPress { get { return CellKeyPress; } }
    }

    /// <summary>A text cell whose emptied text stores the null value (as .NET does, and Mono does not).</summary>
    class vshTextBoxCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Text of only spaces, e.g. "  ", stores the style's DataSourceNullValue, or DBNull
            // when that is null.
            if (formattedValue is string s && s.Trim() == "")
                return cellStyle.DataSourceNullValue ?? DBNull.Value;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>A money column: shows thousands separators and reads them back.</summary>
    public class MslDataGridViewPriceTextBoxColumn : vshDataGridViewTextBoxColumn
    {
        public MslDataGridViewPriceTextBoxColumn()
        {
            CellTemplate = new PriceCell();
        }

        public bool IsBenefitPrice { get; set; }
        public bool IsBuyPrice { get; set; }
        public bool IsSellPrice { get; set; }
        /// <summary>
        /// Defaults to true; the other flags default to false.
        /// </summary>
        public bool Show4User { get; set; } = true;
        public bool UseStarCaracter { get; set; }
        /// <summary>Shows the decimals too; otherwise the amount is rounded to whole rials.</summary>
        public bool WithDecimal { get; set; }

        internal override CMP.CellKeyPress EffectiveKeyPress
        {
            // None becomes CurrencyCell, so digits, comma, point and minus are let in; any kind
            // set explicitly is kept.
            get { return CellKeyPress == CMP.CellKeyPress.None ? CMP.CellKeyPress.CurrencyCell : CellKeyPress; }
        }

        class PriceCell : vshTextBoxCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                var column = OwningColumn as MslDataGridViewPriceTextBoxColumn;
                // Only long, int, decimal and double values go through MslPrice; anything else,
                // such as DBNull or a string, takes the base formatting.
                if (column != null && (value is long || value is int || value is decimal || value is double))
                    return MslPrice.Format(Convert.ToDecimal(value), column.WithDecimal);
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // Separators are dropped before parsing, e.g. "1,250,000" is parsed as "1250000".
                if (formattedValue is string s)
                    formattedValue = s.Replace(",", "");
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }

    /// <summary>
    /// A text column with a small button in its cells; the button runs ButtonClick (set by
    /// Lib.GUI.SetTextAndButtonColumn) on the cell made current and put in edit.
    /// </summary>
    public class vshDataGridViewTextAndButtonColumn : vshDataGridViewTextBoxColumn
    {
        public vshDataGridViewTextAndButtonColumn()
        {
            CellTemplate = new TextAndButtonCell();
        }

        public bool AllowLeftEmpty { get; set; }
        /// <summary>The caption of the button; "..." when empty.</summary>
        public string ButtonText { get; set; }
        /// <summary>The button's width in pixels; no button when 0.</summary>
        public int ButtonWidth { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewCellEventHandler ButtonClick { get; set; }

        /// <summary>
        /// ButtonText when set, otherwise "...".
        /// </summary>
        internal string Caption { get { return string.IsNullOrEmpty(ButtonText) ? "..." : ButtonText; } }

        internal void PerformButton(int rowIndex)
        {
            DataGridView grid = DataGridView;
            if (grid == null || rowIndex < 0)
                return;
            // Moves the current cell to this one first, so the handler acts on the cell whose
            // button was clicked.
            if (grid.CurrentCell == null || grid.CurrentCell.ColumnIndex != Index || grid.CurrentCell.RowIndex != rowIndex)
            {
                grid.CurrentCell = grid[Index, rowIndex];
                // Returns without running the handler when the current cell did not land on that
                // row.
                if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != rowIndex)
                    return;
            }
            (grid as vshDataGridView)?.BeginEditIfEditable(true);
            // The arguments carry this column's index and the clicked row.
            ButtonClick?.Invoke(grid, new DataGridViewCellEventArgs(Index, rowIndex));
        }

        class TextAndButtonCell : vshTextBoxCell
        {
            /// <summary>
            /// The grid makes a TextAndButtonControl for editing, which the cast in
            /// InitializeEditingControl depends on.
            /// </summary>
            public override Type EditType { get { return typeof(TextAndButtonControl); } }

            vshDataGridViewTextAndButtonColumn Column { get { return OwningColumn as vshDataGridViewTextAndButtonColumn; } }

            // The grid has made the control; the text box cell would put its own in its place.
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                var control = (TextAndButtonControl)DataGridView.EditingControl;
                control.EditingControlDataGridView = DataGridView;
                control.MaxLength = MaxInputLength;
                control.Text = (initialFormattedValue ?? "").ToString();
                control.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                // A right-to-left text box starts its text on the right.
                control.SetButton(Column, control.RightToLeft == RightToLeft.Yes || OnLeft(dataGridViewCellStyle));
            }

            // The button stands at the end the text does not start from.
            static bool OnLeft(DataGridViewCellStyle style)
            {
                // TopRight, MiddleRight and BottomRight all end in "Right", which puts the button
                // on the left.
                return style.Alignment.ToString().EndsWith("Right");
            }

            Rectangle ButtonBounds(Rectangle cell, DataGridViewCellStyle style)
            {
                // The button takes at most half the cell, e.g. ButtonWidth 40 in a 60-pixel cell
                // gives 30; a width of 0 or no owning column means no button.
                int width = Math.Min(Column?.ButtonWidth ?? 0, cell.Width / 2);
                if (width <= 0)
                    return Rectangle.Empty;
                // Placed 1 pixel in from the left or 2 from the right, 2 pixels below the top, and
                // 5 pixels shorter than the cell.
                return new Rectangle(OnLeft(style) ? cell.X + 1 : cell.Right - width - 2, cell.Y + 2, width, cell.Height - 5);
            }

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                Rectangle button = ButtonBounds(cellBounds, cellStyle);
                if (!button.IsEmpty)
                {
                    // The text keeps clear of the button.
                    cellStyle = new DataGridViewCellStyle(cellStyle);
                    // The copy keeps the change off the shared style; the padding grows by the
                    // button width plus 2 on the button's side, e.g. a 30-pixel button adds 32.
                    Padding p = cellStyle.Padding;
                    cellStyle.Padding = OnLeft(cellStyle) ? new Padding(p.Left + button.Width + 2, p.Top, p.Right, p.Bottom) : new Padding(p.Left, p.Top, p.Right + button.Width + 2, p.Bottom);
                }
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                if (button.IsEmpty)
                    return;
                // The button is drawn over the cell after the base paint, so the cell background
                // does not cover it.
                ControlPaint.DrawButton(graphics, button, ButtonState.Normal);
                TextRenderer.DrawText(graphics, Column.Caption, cellStyle.Font ?? DataGridView.Font, button, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnMouseClick(e);
                // Only left clicks on data rows can reach the button.
                if (e.Button != MouseButtons.Left || e.RowIndex < 0 || DataGridView == null)
                    return;
                Rectangle cell = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // The click location is relative to the cell, so the button bounds are worked out
                // for a cell placed at the origin; InheritedStyle stands in for the paint-time
                // style.
                Rectangle button = ButtonBounds(new Rectangle(Point.Empty, cell.Size), InheritedStyle);
                if (button.Contains(e.Location))
                    Column.PerformButton(e.RowIndex);
            }
        }
    }

    /// <summary>The editing control of vshDataGridViewTextAndButtonColumn: a text box with the column's button.</summary>
    public class TextAndButtonControl : DataGridViewTextBoxEditingControl
    {
        /// <summary>
        /// Hidden until SetButton finds a positive ButtonWidth.
        /// </summary>
        readonly FlatButton button = new FlatButton { Cursor = Cursors.Default, Visible = false };
        vshDataGridViewTextAndButtonColumn column;
        bool onLeft;

        public TextAndButtonControl()
        {
            Controls.Add(button);
            // The editing row is used, so the handler runs for the row being edited; with no
            // column set nothing happens.
            button.Click += (s, e) => column?.PerformButton(EditingControlRowIndex);
        }

        internal void SetButton(vshDataGridViewTextAndButtonColumn column, bool onLeft)
        {
            this.column = column;
            this.onLeft = onLeft;
            // Shown only when the column asks for a width above 0.
            bool shown = column != null && column.ButtonWidth > 0;
            button.Visible = shown;
            if (shown)
                button.Caption = column.Caption;
            PlaceButton();
            button.Invalidate();
        }

        void PlaceButton()
        {
            if (column != null)
                button.Bounds = new Rectangle(onLeft ? 0 : ClientSize.Width - column.ButtonWidth, 0, column.ButtonWidth, ClientSize.Height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The button is placed again whenever the grid resizes the editing control.
            PlaceButton();
        }

        /// <summary>A button that leaves the focus in the text; its caption fits a low cell.</summary>
        class FlatButton : Button
        {
            public FlatButton()
            {
                // Not selectable and out of the tab order, so a click leaves the focus in the
                // text.
                SetStyle(ControlStyles.Selectable, false);
                TabStop = false;
            }

            public string Caption { get; set; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // The caption is drawn on top of the base button paint, centred in the whole
                // button.
                TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
