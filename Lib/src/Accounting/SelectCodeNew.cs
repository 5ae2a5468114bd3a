/*
 * Picks one row of tCode by typed code or from the code list dialog, and shows that row's code and
 * name side by side. The chosen id lives in selected; setting SelectedValue normalizes it and
 * redraws through ShowSelected, which looks the row up with Find in a table cached from
 * frmCodeListBase.LoadCodes. Every choice the user makes goes through Choose, which sets the
 * value, raises SelectedValueChanged and writes through any binding on SelectedValue. Typed text
 * is checked by TakeTypedCode both on Validating and on Enter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace Accounting
{
    /// <summary>
    /// Picks one code of tCode (an account or a person): its code is typed, or chosen from the
    /// code list (the button, or Enter on an empty code); SelectedValue is its id, or null.
    /// </summary>
    public class SelectCodeNew : UserControl
    {
        readonly TextBox tbCode = new TextBox { Dock = DockStyle.Right, Width = 105 };
        readonly Label lbName = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight, AutoEllipsis = true };
        readonly Button btnList = new Button { Dock = DockStyle.Left, Width = 26, Text = "..." };
        /// <summary>
        /// Null, or the id as a boxed int.
        /// </summary>
        object selected;
        /// <summary>
        /// Cache of every code, filled by Find on first use and read again whenever a lookup
        /// misses.
        /// </summary>
        DataTable codes;

        public SelectCodeNew()
        {
            // lbName is added first so it sits at the top of the z-order and docks last, filling
            // whatever the code box and button leave.
            Controls.Add(lbName);
            Controls.Add(tbCode);
            Controls.Add(btnList);
            btnList.Click += (s, e) => ShowList();
            // An unknown code cancels validation, so the focus stays in the code box.
            tbCode.Validating += (s, e) => e.Cancel = !TakeTypedCode();
        }

        public event EventHandler SelectedValueChanged;

        [Bindable(true), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get { return selected; }
            set
            {
                // Null and DBNull both become null; any other value is stored as a boxed int so
                // later Equals checks compare ints, e.g. a bound "12" is kept as 12.
                selected = value == null || value == DBNull.Value ? null : (object)Convert.ToInt32(value);
                ShowSelected();
            }
        }

        public bool ReadOnly
        {
            get { return tbCode.ReadOnly; }
            // Read-only also disables the list button, and TakeTypedCode and ProcessCmdKey then
            // leave the text alone.
            set { tbCode.ReadOnly = value; btnList.Enabled = !value; }
        }

        /// <summary>The width of the code box.</summary>
        public int ComboCodeWidth
        {
            get { return tbCode.Width; }
            set { tbCode.Width = value; }
        }

        /// <summary>Enter on an empty code opens the code list.</summary>
        public bool ShowDialogOnEnter { get; set; }
        /// <summary>When above 0, only the codes under this parent are taken.</summary>
        public int xParentCode_ { get; set; }
        public bool _WithFilterCode { get; set; }
        public bool AllowLeftEmpty { get; set; }
        public string CodeListFilter { get; set; }
        public string Filter { get; set; }
        public bool HasExistingBindingSource { get; set; }
        public string lbAccountNameText { get; set; }
        public string lbCodeNameText { get; set; }
        public int SelectedIndex { get; set; }
        public bool SetLastCodeOnSelectedCodeChange { get; set; }
        public string xCrsName { get; set; }

        /// <summary>
        /// Returns the first cached row under the parent filter that matches; in the designer it
        /// returns null and reads nothing.
        /// </summary>
        DataRow Find(Func<DataRow, bool> match)
        {
            if (DesignMode)
                return null;
            for (int pass = 0; pass < 2; pass++)
            {
                // A code added since the list was read is found after reading it again.
                if (codes == null || pass == 1)
                    codes = frmCodeListBase.LoadCodes(frmCodeListBase.WhichList.All);
                // With xParentCode_ of 0 or less every row is tried; with 5, only rows whose
                // xParent_ equals 5.
                DataRow r = codes.Rows.Cast<DataRow>().FirstOrDefault(x => (xParentCode_ <= 0 || x["xParent_"].Equals(xParentCode_)) && match(x));
                if (r != null)
                    return r;
            }
            return null;
        }

        void ShowSelected()
        {
            // When the id is not found, for example because it lies under another parent, both the
            // code and the name are blanked.
            DataRow r = selected == null ? null : Find(x => x["x_"].Equals(selected));
            tbCode.Text = r == null ? "" : r["xCode"].ToString();
            lbName.Text = r == null ? "" : r["xName"].ToString();
        }

        void Choose(object id)
        {
            // The value is set before the event so handlers read the new id, then each
            // SelectedValue binding pushes it to the data source at once.
            SelectedValue = id;
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            foreach (Binding b in DataBindings)
                if (b.PropertyName == "SelectedValue")
                    b.WriteValue();
        }

        /// <summary>Takes the typed code; false (after the alarm) when there is no such code.</summary>
        bool TakeTypedCode()
        {
            string text = tbCode.Text.Trim();
            DataRow shown = selected == null ? null : Find(x => x["x_"].Equals(selected));
            // Text equal to the shown code, including both being empty, changes nothing and raises
            // no event.
            if (ReadOnly || text == (shown == null ? "" : shown["xCode"].ToString()))
                return true;
            if (text == "")
            {
                // Emptying the box clears the selection.
                Choose(null);
                return true;
            }
            // Exact match on the trimmed text; a miss makes Find read the codes once more before
            // giving up.
            DataRow r = Find(x => x["xCode"].ToString() == text);
            if (r == null)
            {
                // The alarm is shown and false returned, which cancels Validating or swallows
                // Enter.
                MsgLib.Alarm("کد وارد شده وجود ندارد.");
                return false;
            }
            Choose(r["x_"]);
            return true;
        }

        void ShowList()
        {
            // The list opens on the current id, or 0 when none, and shows only the active codes.
            frmCodeListBase f = HesabLib.frmCodeListNew(selected == null ? 0 : (int)selected, frmCodeListBase.WhichList.CurrentCode);
            if (f.ShowDialog(FindForm()) == DialogResult.OK)
                Choose(f.xCode_);
            tbCode.Select();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is handled here only while the code box has focus and is editable.
            if (keyData == Keys.Enter && tbCode.Focused && !ReadOnly)
            {
                if (tbCode.Text.Trim() == "" && ShowDialogOnEnter)
                {
                    ShowList();
                    return true;
                }
                // After a failed code, Enter stops here; after a good one it goes on to the base
                // handling.
                if (!TakeTypedCode())
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
