/*
 * A frmCodeListBase that lists the non-header rows of tMatter in place of the codes, with its own
 * columns, and optionally a button to add a matter. Its OnLoad sets the columns before calling the
 * base, so the base keeps them instead of adding the code columns, then reloads and stands on
 * xCode_. When the dialog closes with OK, the chosen id is copied to the static _xMatter.
 * NewMatter builds a small entry form in code, checks and inserts the new row, then reloads the
 * list standing on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lib;

namespace Accounting
{
    /// <summary>
    /// The matter picker: lists the matters (not the groups) of tMatter; OK leaves the chosen id
    /// in _xMatter. With OpenToInsertMatter the user can add a matter here.
    /// </summary>
    public class frmMatterList : frmCodeListBase
    {
        /// <summary>The matter chosen last.</summary>
        public static int _xMatter = -1;

        /// <summary>Opened from a factor: stopped matters are left out.</summary>
        public bool LoadedInFactor { get; set; }
        /// <summary>
        /// Read in OnLoad, so it has to be set before the form is shown.
        /// </summary>
        public bool OpenToInsertMatter { get; set; }

        /// <summary>
        /// Chains to the protected base constructor, so the base's list kind stays at its default;
        /// LoadList here does not use it.
        /// </summary>
        public frmMatterList(int xMatter_)
        {
            // The row the list stands on when it opens.
            xCode_ = xMatter_;
            Text = "فهرست کالاها";
            Size = new Size(760, 540);
        }

        protected override DataTable LoadList()
        {
            // isnull(xIsHeader, 0) = 0 keeps rows whose flag is null; LoadedInFactor adds the same
            // test on xIsStop.
            return DataTier.GetTableData("select m.x_, m.xMatterCode, m.xMatterName, m.xBarCode, u.xName as xUnit_Name, h.xMatterName as xMatterHeaderName from tMatter m "
                + "left join tUnit u on u.x_ = m.xUnit_ left join tMatter h on h.x_ = m.xMatterHeader_ where isnull(m.xIsHeader, 0) = 0"
                + (LoadedInFactor ? " and isnull(m.xIsStop, 0) = 0" : "") + " order by m.xMatterCode", CommandType.Text);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Done before base.OnLoad: with columns already present, the base skips its own.
            SetColumns(new[] { "xMatterCode", "کد کالا", "100" }, new[] { "xMatterName", "نام کالا", "250" }, new[] { "xUnit_Name", "واحد", "70" },
                new[] { "xMatterHeaderName", "گروه", "140" }, new[] { "xBarCode", "بارکد", "120" });
            if (OpenToInsertMatter)
            {
                // Added to the panel after OK and Cancel, so it comes last in their flow.
                var add = new Button { Text = "کالای جدید", AutoSize = true };
                add.Click += (s, a) => NewMatter();
                buttons.Controls.Add(add);
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only OK updates _xMatter; Cancel leaves the earlier value, which starts at -1.
            if (DialogResult == DialogResult.OK)
                _xMatter = xCode_;
            base.OnFormClosed(e);
        }

        /// <summary>Asks for the code, name, barcode, unit and group of a new matter, adds it to tMatter and stands on it.</summary>
        void NewMatter()
        {
            // Takes the list's font so the entry form matches it.
            using (var f = new Form { Text = "کالای جدید", RightToLeft = RightToLeft.Yes, RightToLeftLayout = true, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(380, 230), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, Font = Font })
            {
                var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                var code = new TextBox { Dock = DockStyle.Fill };
                var name = new TextBox { Dock = DockStyle.Fill };
                var barcode = new TextBox { Dock = DockStyle.Fill };
                // DropDownList restricts both combos to rows read from the database.
                var unit = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "xName", ValueMember = "x_",
                    DataSource = DataTier.GetTableData("select x_, xName from tUnit order by xName", CommandType.Text) };
                var group = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "xMatterName", ValueMember = "x_",
                    DataSource = DataTier.GetTableData("select x_, xMatterName from tMatter where xIsHeader = 1 order by xMatterCode", CommandType.Text) };
                Control[] fields = { code, name, barcode, unit, group };
                string[] labels = { "کد کالا:", "نام کالا:", "بارکد:", "واحد:", "گروه:" };
                // Row i gets its label in column 0 and its field in column 1, so labels and fields
                // must stay in the same order.
                for (int i = 0; i < fields.Length; i++)
                {
                    layout.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                    layout.Controls.Add(fields[i], 1, i);
                }
                var ok = new Button { Text = "تایید" };
                var cancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
                bar.Controls.AddRange(new Control[] { ok, cancel });
                f.Controls.Add(layout);
                f.Controls.Add(bar);
                // Enter in a field clicks OK; OK has no DialogResult of its own, so the form stays
                // open whenever a check below fails.
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                int id = 0;
                ok.Click += (s, e) =>
                {
                    // Code, name and unit are required; barcode and group may be left empty.
                    if (code.Text.Trim() == "" || name.Text.Trim() == "" || unit.SelectedValue == null)
                    {
                        MsgLib.Alarm("کد، نام و واحد کالا را وارد کنید.");
                        return;
                    }
                    // The trimmed code must not already be in tMatter.
                    if (Convert.ToInt32(DataTier.Query("select count(*) from tMatter where xMatterCode = @xMatterCode", "@xMatterCode", code.Text.Trim()).Rows[0][0]) > 0)
                    {
                        MsgLib.Alarm("این کد کالا قبلا ثبت شده است.");
                        return;
                    }
                    // The insert and scope_identity run in one batch, so the id read back is the
                    // row just added, saved as an item that is neither a group nor stopped.
                    DataTable t = DataTier.Query("insert into tMatter (xMatterCode, xMatterName, xBarCode, xUnit_, xMatterHeader_, xIsHeader, xIsStop) "
                        + "values (@xMatterCode, @xMatterName, @xBarCode, @xUnit_, @xMatterHeader_, 0, 0); select cast(scope_identity() as int) as x_",
                        "@xMatterCode", code.Text.Trim(), "@xMatterName", name.Text.Trim(), "@xBarCode", barcode.Text.Trim(),
                        "@xUnit_", unit.SelectedValue, "@xMatterHeader_", group.SelectedValue);
                    id = Convert.ToInt32(t.Rows[0]["x_"]);
                    // Setting DialogResult closes the entry form with OK.
                    f.DialogResult = DialogResult.OK;
                };
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                // xCode_ is set before Reload so the list stands on the new matter; it is saved as
                // not stopped, so it is listed even when LoadedInFactor is set.
                xCode_ = id;
                Reload();
            }
        }
    }
}
