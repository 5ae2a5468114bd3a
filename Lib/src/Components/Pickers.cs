using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace Components
{
    /// <summary>
    /// Shows a choice of several items (ids joined by ';', "-2" for all of them) and changes it
    /// through a dialog of check boxes. A subclass gives the items and the bindable property.
    /// </summary>
    public abstract class vshCheckPicker : UserControl
    {
        const string All = "-2";
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, SelectionMode = SelectionMode.None };
        readonly Button button = new Button { Dock = DockStyle.Left, Width = 26, Text = "..." };
        string value = All;
        DataTable items;

        protected vshCheckPicker()
        {
            Controls.Add(list);
            Controls.Add(button);
            button.Click += (s, e) => Pick();
        }

        public bool ReadOnly
        {
            get { return !button.Enabled; }
            set { button.Enabled = !value; }
        }

        /// <summary>The rows to choose from: columns x_ (int) and xText.</summary>
        protected abstract DataTable LoadItems();

        protected abstract string BoundProperty { get; }

        protected abstract string DialogTitle { get; }

        protected string Value
        {
            get { return value; }
            set
            {
                this.value = string.IsNullOrEmpty(value) ? All : value;
                if (IsHandleCreated)
                    ShowItems();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignMode)
                ShowItems();
        }

        DataTable Items
        {
            get { return items ?? (items = LoadItems()); }
        }

        List<int> Chosen
        {
            get
            {
                return value.Split(';').Where(s => int.TryParse(s, out _)).Select(int.Parse).ToList();
            }
        }

        void ShowItems()
        {
            list.Items.Clear();
            if (value == All)
            {
                list.Items.Add("همه");
                return;
            }
            List<int> chosen = Chosen;
            foreach (DataRow r in Items.Rows)
                if (chosen.Contains(Convert.ToInt32(r["x_"])))
                    list.Items.Add(r["xText"].ToString());
        }

        void Pick()
        {
            List<int> chosen = value == All ? new List<int>() : Chosen;
            List<DataRow> rows = Items.Rows.Cast<DataRow>().ToList();
            List<int> ids = rows.Select(r => Convert.ToInt32(r["x_"])).ToList();
            List<int> ticked = GUI.TickItems(this, DialogTitle, new System.Drawing.Size(420, 460), rows.Select(r => r["xText"].ToString()).ToList(), ids.Select(chosen.Contains).ToList());
            if (ticked == null)
                return;
            List<int> picked = ticked.Select(i => ids[i]).ToList();
            // None or every one of them is the same choice: all.
            Value = picked.Count == 0 || picked.Count == ids.Count ? All : string.Join(";", picked);
            OnValueChanged();
            foreach (Binding b in DataBindings)
                if (b.PropertyName == BoundProperty)
                    b.WriteValue();
        }

        protected abstract void OnValueChanged();
    }

    /// <summary>Picks several accounts of tCode: xCodes is "1;2" (ids), "-2" for all.</summary>
    public class SelectCodes : vshCheckPicker
    {
        public event EventHandler xCodesChanged;

        [Bindable(true)]
        public string xCodes
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>Shows each code with the name of its parent account.</summary>
        public bool ShowParentCode { get; set; }

        /// <summary>All lists every code; any other list only the active ones.</summary>
        public Accounting.frmCodeListBase.WhichList _WhichList { get; set; }

        protected override string BoundProperty { get { return "xCodes"; } }

        protected override string DialogTitle { get { return "انتخاب حساب ها"; } }

        protected override DataTable LoadItems()
        {
            DataTable t = Accounting.frmCodeListBase.LoadCodes(_WhichList);
            // Accounts only: persons are no choice here.
            foreach (DataRow r in t.Select("xIsPerson = true"))
                t.Rows.Remove(r);
            t.Columns.Add("xText");
            foreach (DataRow r in t.Rows)
                r["xText"] = r["xCode"] + " - " + r["xName"] + (ShowParentCode && r["xParentName"] != DBNull.Value ? " (" + r["xParentName"] + ")" : "");
            return t;
        }

        protected override void OnValueChanged()
        {
            xCodesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Picks a cost centre of tCostCenter: SelectedValue is its id, or null for none.</summary>
    public class UCostCenter : UserControl
    {
        readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "xName", ValueMember = "x_" };
        object pending;

        public UCostCenter()
        {
            Controls.Add(combo);
            Height = combo.Height;
            combo.SelectionChangeCommitted += (s, e) =>
            {
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
                foreach (Binding b in DataBindings)
                    if (b.PropertyName == "SelectedValue")
                        b.WriteValue();
            };
        }

        public event EventHandler SelectedValueChanged;

        public bool ReadOnly
        {
            get { return !combo.Enabled; }
            set { combo.Enabled = !value; }
        }

        [Bindable(true), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get
            {
                if (combo.DataSource == null)
                    return pending;
                return combo.SelectedValue is int ? combo.SelectedValue : null;
            }
            set
            {
                pending = value is int ? value : null;
                if (combo.DataSource == null)
                    return;
                if (pending == null)
                    combo.SelectedIndex = 0;
                else
                    combo.SelectedValue = pending;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode || combo.DataSource != null)
                return;
            // The first row, without an id, stands for no cost centre.
            DataTable t = DataTier.GetTableData("select x_, xName from tCostCenter order by xName", CommandType.Text);
            DataRow none = t.NewRow();
            none["xName"] = "";
            t.Rows.InsertAt(none, 0);
            combo.DataSource = t;
            SelectedValue = pending;
        }
    }
}
