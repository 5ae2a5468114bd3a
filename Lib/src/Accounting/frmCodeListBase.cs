using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace Accounting
{
    /// <summary>
    /// A list to choose one row from: a search box over the shown columns, the rows, and OK or
    /// Cancel. As such it lists the codes of tCode (accounts and persons); xCode_ is the chosen id.
    /// </summary>
    public class frmCodeListBase : Form
    {
        public enum WhichList
        {
            /// <summary>Every code.</summary>
            All,
            /// <summary>The active codes.</summary>
            CurrentCode
        }

        readonly WhichList which;
        protected readonly TextBox tbSearch = new TextBox { Dock = DockStyle.Top };
        protected readonly DataGridView dg = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24, BackgroundColor = SystemColors.Control
        };
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
        readonly BindingSource bs = new BindingSource();
        string[] searchColumns = new string[0];

        /// <summary>The id of the chosen row (the one to start on when the list opens).</summary>
        public int xCode_ { get; set; }

        protected frmCodeListBase()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(640, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;
            KeyPreview = true;
            var ok = new Button { Text = "تایید" };
            var cancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Accept();
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(dg);
            Controls.Add(tbSearch);
            Controls.Add(buttons);
            CancelButton = cancel;
            dg.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Accept(); };
            tbSearch.TextChanged += (s, e) => Search();
        }

        public frmCodeListBase(int xCode_, WhichList which) : this()
        {
            this.xCode_ = xCode_;
            this.which = which;
            Text = "فهرست حساب ها و اشخاص";
        }

        /// <summary>tCode with the parent's name: x_, xCode, xName, xParent_, xParentName, xIsPerson.</summary>
        public static DataTable LoadCodes(WhichList which)
        {
            return DataTier.GetTableData("select c.x_, c.xCode, c.xName, c.xParent_, p.xName as xParentName, c.xIsPerson from tCode c left join tCode p on p.x_ = c.xParent_"
                + (which == WhichList.All ? "" : " where isnull(c.xIsActive, 1) = 1") + " order by c.xCode", CommandType.Text);
        }

        protected virtual DataTable LoadList()
        {
            return LoadCodes(which);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (dg.Columns.Count == 0)
                SetColumns(new[] { "xCode", "کد", "100" }, new[] { "xName", "نام", "260" }, new[] { "xParentName", "حساب مادر", "200" });
            Reload();
            tbSearch.Select();
        }

        /// <summary>Columns as { property, header, width }; the search looks in all of them.</summary>
        protected void SetColumns(params string[][] columns)
        {
            dg.Columns.Clear();
            foreach (string[] c in columns)
                dg.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c[0], Name = c[0], HeaderText = c[1], Width = int.Parse(c[2]) });
            searchColumns = columns.Select(c => c[0]).ToArray();
        }

        /// <summary>Reads the rows again and stands on xCode_.</summary>
        protected void Reload()
        {
            bs.DataSource = LoadList();
            // Bound after the columns are made, so that they take their values.
            dg.DataSource = bs;
            Search();
            int i = bs.Find("x_", xCode_);
            if (i >= 0)
                bs.Position = i;
        }

        void Search()
        {
            string text = new string(tbSearch.Text.Trim().Where(c => "[]%*".IndexOf(c) < 0).ToArray()).Replace("'", "''");
            bs.Filter = text == "" ? "" : string.Join(" or ", searchColumns.Select(c => "convert(" + c + ", 'System.String') like '%" + text + "%'"));
        }

        void Accept()
        {
            if (!(bs.Current is DataRowView row))
                return;
            xCode_ = Convert.ToInt32(row["x_"]);
            DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                Accept();
                return true;
            }
            if ((keyData == Keys.Down || keyData == Keys.Up) && tbSearch.Focused && bs.Count > 0)
            {
                bs.Position = Math.Max(0, Math.Min(bs.Count - 1, bs.Position + (keyData == Keys.Down ? 1 : -1)));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public static class HesabLib
    {
        /// <summary>The code list dialog, standing on the code xCode_ (0 for none).</summary>
        public static frmCodeListBase frmCodeListNew(int xCode_, frmCodeListBase.WhichList which)
        {
            return new frmCodeListBase(xCode_, which);
        }
    }
}
