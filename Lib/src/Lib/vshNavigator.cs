using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// The record toolbar of a form. A master navigator (one whose GetX the form sets) browses the
    /// records of MaintblName through the form, and inserts, edits, saves (through the form's
    /// UpdateAction) and deletes them; it drives its nvgtrDetails. A navigator without GetX works
    /// on its binding source directly. Enable* hold each button's current enabling, recomputed by
    /// SetEnablityButtons from the Show* settings, CanUser, Editable and the position.
    /// </summary>
    public class vshNavigator : BindingNavigator
    {
        /// <summary>Navigation commands passed to GetX and GetfxCommand, and the kinds of writing passed to UpdateAction.</summary>
        public enum CommandKind { ByKey = 0, First = 1, Last = 2, Next = 3, Previous = 4, Insert = 5, Edit = 6, Save = 7, DeleteData = 8, EndEdit = 9 }
        public enum NavigatorState { None, Master, Details, OnView, Insert }
        public enum NavigatorDisplayStyle { Default, Both }
        public enum ShowIOKind { None, Hide, OnlyInput, OnlyOutput }
        public enum ExportKind { Excel, OnlyGridView }

        readonly ToolStripButton btnFirst, btnPrevious, btnNext, btnLast, btnInsert, btnEdit, btnSave, btnDelete, btnRefresh, btnRepeat, btnPrint, btnExport, btnImport;
        readonly ToolStripLabel lblPosition;

        public vshNavigator() : base(false)
        {
            btnFirst = Button("btnFirst", "اولین", (s, e) => Navigate(CommandKind.First));
            btnPrevious = Button("btnPrevious", "قبلی", (s, e) => Navigate(CommandKind.Previous));
            lblPosition = new ToolStripLabel { Name = "lblPosition" };
            btnNext = Button("btnNext", "بعدی", (s, e) => Navigate(CommandKind.Next));
            btnLast = Button("btnLast", "آخرین", (s, e) => Navigate(CommandKind.Last));
            btnInsert = Button("btnInsert", "جدید", btnInsert_Click);
            btnEdit = Button("btnEdit", "ویرایش", (s, e) => Editable = !Editable);
            btnSave = Button("btnSave", "ذخیره", (s, e) => Save(CommandKind.Save));
            btnDelete = Button("btnDelete", "حذف", (s, e) => Delete());
            btnRefresh = Button("btnRefresh", "بازخوانی", (s, e) => RefreshData());
            btnRepeat = Button("btnRepeat", "تکرار", (s, e) => OnRepeat?.Invoke(this, EventArgs.Empty));
            btnPrint = Button("btnPrint", "چاپ", (s, e) => Print());
            btnExport = Button("btnExport", "خروجی", (s, e) => Export());
            btnImport = Button("btnImport", "ورودی", (s, e) => Import());
            Items.AddRange(new ToolStripItem[] { btnFirst, btnPrevious, lblPosition, btnNext, btnLast, new ToolStripSeparator(), btnInsert, btnEdit, btnSave, btnDelete, btnRefresh, btnRepeat, btnPrint, btnExport, btnImport });
            CountItemFormat = " از ";
            SetPositionLable();
            SetEnablityButtons();
        }

        static ToolStripButton Button(string name, string text, EventHandler click)
        {
            var b = new ToolStripButton(text) { Name = name, DisplayStyle = ToolStripItemDisplayStyle.Text };
            b.Click += click;
            return b;
        }

        #region Events
        public event CancelEventHandler BeforeInsert;
        public event CancelEventHandler BeforeSave;
        public event EventHandler AfterSave;
        public event CancelEventHandler BeforeEditableChange;
        public event EventHandler AfterEditableChange;
        public event EventHandler AfterPositionChange;
        /// <summary>A row of GridView was double-clicked while EnableOnView.</summary>
        public event EventHandler OnView;
        /// <summary>The report is loaded with the data; the handler may set parameters or cancel.</summary>
        public event CancelEventHandler OnViewReport;
        public event EventHandler OnRepeat;
        public event CancelEventHandler BeforeImport;
        #endregion

        #region Settings
        public bool AskBeforeSave { get; set; } = true;
        public bool AutoSaveAndInsertNewRowOnLastRow { get; set; }
        public bool btnInsertIsClickedNow { get; set; }
        public int BtnPading { get; set; }
        public NavigatorDisplayStyle ButtonsDisplayStyle { get; set; }
        public bool CheckBeforeArticlePermission { get; set; }
        public string CheckDeleteLastArticle { get; set; }
        public DataSet ds { get; set; }
        public string ExportFilePath { get; set; }
        public ExportKind ExportKindFormat { get; set; }
        public Telerik.WinControls.UI.RadGridView ExportRadGridView { get; set; }
        public string FilterForExport { get; set; }
        public bool GridViewIsReadOnly { get; set; }
        public string LableMessage { get; set; }
        public string MaintblName { get; set; }
        public bool NotWorkInGrid { get; set; }
        public string RecordFarsi { get; set; } = "رکورد";
        /// <summary>The report printed (file &lt;key&gt;.frx in Util.FReportPath); the form's Tag when empty.</summary>
        public string SelectPrintKey { get; set; }
        public bool ShowSearch { get; set; }
        public string Sort { get; set; } = "";
        public NavigatorState State { get; set; }
        /// <summary>Extra tables registered in a printed report.</summary>
        public List<DataTable> pdats { get; set; }
        public DataGridView ExportGridView { get; set; }

        DataGridView gridView;
        public DataGridView GridView
        {
            get { return gridView; }
            set
            {
                if (gridView != null)
                    gridView.CellDoubleClick -= GridView_CellDoubleClick;
                gridView = value;
                if (gridView != null)
                    gridView.CellDoubleClick += GridView_CellDoubleClick;
            }
        }

        void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (EnableOnView && e.RowIndex >= 0)
                OnView?.Invoke(this, EventArgs.Empty);
        }

        BindingSource bindingsrc;
        public BindingSource Bindingsrc
        {
            get { return bindingsrc; }
            set
            {
                if (bindingsrc != null)
                {
                    bindingsrc.PositionChanged -= Bindingsrc_PositionChanged;
                    bindingsrc.ListChanged -= Bindingsrc_ListChanged;
                }
                bindingsrc = value;
                if (bindingsrc != null)
                {
                    bindingsrc.PositionChanged += Bindingsrc_PositionChanged;
                    bindingsrc.ListChanged += Bindingsrc_ListChanged;
                }
            }
        }

        void Bindingsrc_PositionChanged(object sender, EventArgs e)
        {
            if (getX != null)
                return;
            SetPositionLable();
            SetEnablityButtons();
            AfterPositionChange?.Invoke(this, EventArgs.Empty);
        }

        void Bindingsrc_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset && e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemDeleted)
                return;
            if (getX == null)
                SetPositionLable();
            SetEnablityButtons();
        }

        Permission.CanUser canUser = new Permission.CanUser();
        public Permission.CanUser CanUser { get { return canUser; } set { canUser = value; SetEnablityButtons(); } }

        vshNavigator details;
        /// <summary>The navigator of the detail rows: its Editable follows this one's.</summary>
        public vshNavigator nvgtrDetails { get { return details; } set { details = value; } }

        bool showCount = true, showNavigationButtons = true, showInsert = true, showEdit = true, showSave = true, showDelete = true, showRefresh = true, showRepeat, showPrint = true;
        ShowIOKind showIObuttons;
        public bool ShowCount { get { return showCount; } set { showCount = value; SetEnablityButtons(); } }
        public bool ShowNavigationButtons { get { return showNavigationButtons; } set { showNavigationButtons = value; SetEnablityButtons(); } }
        public bool ShowInsert { get { return showInsert; } set { showInsert = value; SetEnablityButtons(); } }
        public bool ShowEdit { get { return showEdit; } set { showEdit = value; SetEnablityButtons(); } }
        public bool ShowSave { get { return showSave; } set { showSave = value; SetEnablityButtons(); } }
        public bool ShowDelete { get { return showDelete; } set { showDelete = value; SetEnablityButtons(); } }
        public bool ShowRefresh { get { return showRefresh; } set { showRefresh = value; SetEnablityButtons(); } }
        public bool ShowRepeat { get { return showRepeat; } set { showRepeat = value; SetEnablityButtons(); } }
        public bool ShowPrint { get { return showPrint; } set { showPrint = value; SetEnablityButtons(); } }
        /// <summary>Output shows the export button, input the import button.</summary>
        public ShowIOKind ShowIObuttons { get { return showIObuttons; } set { showIObuttons = value; SetEnablityButtons(); } }

        public bool EnableFirst { get { return btnFirst.Enabled; } set { btnFirst.Enabled = value; } }
        public bool EnablePrevious { get { return btnPrevious.Enabled; } set { btnPrevious.Enabled = value; } }
        public bool EnableNext { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        public bool EnableLast { get { return btnLast.Enabled; } set { btnLast.Enabled = value; } }
        public bool EnableInsert { get { return btnInsert.Enabled; } set { btnInsert.Enabled = value; } }
        public bool EnableEdit { get { return btnEdit.Enabled; } set { btnEdit.Enabled = value; } }
        public bool EnableSave { get { return btnSave.Enabled; } set { btnSave.Enabled = value; } }
        public bool EnableDelete { get { return btnDelete.Enabled; } set { btnDelete.Enabled = value; } }
        public bool EnableRefresh { get { return btnRefresh.Enabled; } set { btnRefresh.Enabled = value; } }
        public bool EnablePrint { get { return btnPrint.Enabled; } set { btnPrint.Enabled = value; } }
        public bool EnableOnView { get; set; }
        #endregion

        #region Position
        Action<int> getX;
        int fillDepth;

        /// <summary>
        /// Loads the record a navigation command (CommandKind) names; the form sets it. Calls go
        /// through the navigator, which refreshes its buttons afterwards.
        /// </summary>
        public Action<int> GetX
        {
            get { return getX == null ? null : (Action<int>)RunGetX; }
            set { getX = value; SetEnablityButtons(); }
        }

        void RunGetX(int command)
        {
            KeyDetails();
            fillDepth++;
            try { getX(command); }
            finally
            {
                fillDepth--;
                DurringFillPosition = false;
            }
            SetPositionLable();
            SetEnablityButtons();
            if (fillDepth == 0)
                AfterPositionChange?.Invoke(this, EventArgs.Empty);
        }

        DataTable keyedDetails;

        /// <summary>
        /// Where the details' binding source is bound to their table itself (Mono's BindingSource
        /// gives a relation member an untyped, unsortable list while the master is empty, and keeps
        /// the old master's rows after a reload), the details' table holds the shown record's rows
        /// and their new rows take its key through the DataSet relation between the two tables.
        /// </summary>
        void KeyDetails()
        {
            BindingSource child = details?.bindingsrc;
            DataTable table = TableOf(child), parent = TableOf(bindingsrc);
            if (table == null || parent == null || table == keyedDetails || child.DataSource == bindingsrc)
                return;
            DataRelation relation = parent.ChildRelations.Cast<DataRelation>().FirstOrDefault(r => r.ChildTable == table);
            if (relation == null)
                return;
            keyedDetails = table;
            table.TableNewRow += (s, e) =>
            {
                if (!(bindingsrc.Current is DataRowView master))
                    return;
                // A new record goes into its table before rows that refer to it.
                bindingsrc.EndEdit();
                for (int i = 0; i < relation.ChildColumns.Length; i++)
                    e.Row[relation.ChildColumns[i]] = master.Row[relation.ParentColumns[i]];
            };
        }

        /// <summary>The key (x_) of the record shown.</summary>
        public int? Curx_ { get; set; }
        public bool DurringFillPosition { get; set; }

        int count, position;
        /// <summary>The number of records: set by the form on a master navigator, else the binding source's.</summary>
        public int Count
        {
            get { return getX != null ? count : bindingsrc?.Count ?? 0; }
            set { count = value; }
        }

        /// <summary>The 1-based position of the record shown (0 when there is none).</summary>
        public int Position
        {
            get { return getX != null ? position : bindingsrc == null || bindingsrc.Count == 0 ? 0 : bindingsrc.Position + 1; }
            set
            {
                position = value;
                if (getX == null && bindingsrc != null && value > 0)
                    bindingsrc.Position = value - 1;
            }
        }

        public void SetPositionLable()
        {
            lblPosition.Text = Position + CountItemFormat + Count + " " + RecordFarsi;
        }

        /// <summary>
        /// T-SQL giving one row xCount, xPos, x_ over MaintblName filtered by where and ordered by
        /// order ("Order by ..."): command 0 the record with the key (the last when it is missing),
        /// 1 first, 2 last, 3 next, 4 previous, 5 (insert) the last. xPos is 1-based, 0 and x_ NULL
        /// when no record passes the filter. Only the parsed key and the given fragments go in; the
        /// rows are numbered in the order, so sortValue is not needed.
        /// </summary>
        public string GetfxCommand(string where, string order, int command, string key, string sortValue)
        {
            int k;
            if (!int.TryParse(key, out k))
                k = -1;
            string filter = string.IsNullOrWhiteSpace(where) ? "1 = 1" : "(" + where + ")";
            order = string.IsNullOrWhiteSpace(order) ? "Order by x_" : order;
            // x_ ends the order so rows with equal sort values keep one order in every numbering.
            if (!Regex.IsMatch(order, @"\bx_\s*(asc|desc)?\s*$", RegexOptions.IgnoreCase))
                order += ", x_";
            string numbered = "(select x_, ROW_NUMBER() OVER (" + order + ") as xRn from " + MaintblName + " where " + filter + ")";
            string target;
            switch ((CommandKind)command)
            {
                case CommandKind.First: target = "1"; break;
                case CommandKind.Last:
                case CommandKind.Insert: target = "c.xCount"; break;
                case CommandKind.Next: target = "case when k.xRn is null or k.xRn >= c.xCount then c.xCount else k.xRn + 1 end"; break;
                case CommandKind.Previous: target = "case when k.xRn is null then c.xCount when k.xRn <= 1 then 1 else k.xRn - 1 end"; break;
                default: target = "isnull(k.xRn, c.xCount)"; break;
            }
            return "select n.xCount, n.xPos, (select q.x_ from " + numbered + " q where q.xRn = n.xPos) as x_\n"
                + "from (select c.xCount, case when c.xCount = 0 then 0 else " + target + " end as xPos\n"
                + "      from (select count(*) as xCount from " + MaintblName + " where " + filter + ") c\n"
                + "      left join (select r.xRn from " + numbered + " r where r.x_ = " + k.ToString(CultureInfo.InvariantCulture) + ") k on 1 = 1) n";
        }

        void Navigate(CommandKind command)
        {
            if (getX != null)
            {
                GetX((int)command);
                return;
            }
            if (bindingsrc == null)
                return;
            switch (command)
            {
                case CommandKind.First: bindingsrc.MoveFirst(); break;
                case CommandKind.Previous: bindingsrc.MovePrevious(); break;
                case CommandKind.Next: bindingsrc.MoveNext(); break;
                case CommandKind.Last: bindingsrc.MoveLast(); break;
            }
        }

        void RefreshData()
        {
            if (getX != null)
                GetX((int)CommandKind.ByKey);
            else
                bindingsrc?.ResetBindings(false);
        }

        public void SetEnablityButtons()
        {
            if (btnImport == null)
                return;
            Permission.CanUser can = canUser ?? new Permission.CanUser();
            bool master = getX != null;
            bool hasRow = bindingsrc != null && bindingsrc.Count > 0;
            bool idle = !editable;
            bool canMove = idle || !master;
            int pos = Position, cnt = Count;

            btnFirst.Visible = btnPrevious.Visible = btnNext.Visible = btnLast.Visible = showNavigationButtons;
            lblPosition.Visible = showCount;
            btnInsert.Visible = showInsert;
            // The edit button also ends an edit, so it shows while editing.
            btnEdit.Visible = showEdit || (master && editable);
            btnEdit.Text = editable ? "پایان ویرایش" : "ویرایش";
            btnSave.Visible = showSave;
            btnDelete.Visible = showDelete;
            btnRefresh.Visible = showRefresh;
            btnRepeat.Visible = showRepeat;
            btnPrint.Visible = showPrint;
            btnExport.Visible = showIObuttons == ShowIOKind.OnlyOutput;
            btnImport.Visible = showIObuttons == ShowIOKind.OnlyInput;

            btnFirst.Enabled = btnPrevious.Enabled = canMove && pos > 1;
            btnNext.Enabled = btnLast.Enabled = canMove && pos < cnt;
            btnInsert.Enabled = can.CanInsert && (master ? idle : editable);
            btnEdit.Enabled = master && (editable || can.CanUpdate && hasRow);
            btnSave.Enabled = editable && (can.CanUpdate || can.CanInsert);
            btnDelete.Enabled = can.CanDelete && hasRow && (master ? idle : editable);
            btnRefresh.Enabled = idle;
            btnRepeat.Enabled = idle && hasRow && can.CanInsert;
            btnPrint.Enabled = idle && can.CanPrint;
            btnExport.Enabled = ExportGridView != null && can.CanPrint;
            btnImport.Enabled = editable && can.CanInsert;
        }
        #endregion

        #region Editing
        /// <summary>The current row of Bindingsrc (DBNull when there is none); while a delete is written, the deleted row.</summary>
        public object this[string column]
        {
            get
            {
                if (deleted != null)
                    return deleted[column];
                var row = bindingsrc?.Current as DataRowView;
                return row == null ? DBNull.Value : row[column];
            }
            set
            {
                if (bindingsrc?.Current is DataRowView row)
                    row[column] = value ?? DBNull.Value;
            }
        }

        public void EndEdit()
        {
            bindingsrc?.EndEdit();
            details?.EndEdit();
        }

        bool editable;
        /// <summary>
        /// Whether the data may be changed. Ending an edit on a master navigator with unsaved
        /// changes asks (when AskBeforeSave) and saves with CommandKind.EndEdit, or drops them.
        /// </summary>
        public bool Editable
        {
            get { return editable; }
            set { ChangeEditable(value); }
        }

        bool ChangeEditable(bool value)
        {
            if (value == editable)
                return true;
            var e = new CancelEventArgs();
            BeforeEditableChange?.Invoke(this, e);
            if (e.Cancel)
                return false;
            bool reload = false;
            if (!value && getX != null)
            {
                CommitFocusedControl();
                EndEdit();
                if (HasChanges())
                {
                    DialogResult answer = AskBeforeSave ? MsgLib.Question("آیا تغییرات ذخیره شود؟", MessageBoxButtons.YesNoCancel) : DialogResult.Yes;
                    if (answer == DialogResult.Cancel)
                        return false;
                    if (answer == DialogResult.Yes && !Save(CommandKind.EndEdit))
                        return false;
                    if (answer == DialogResult.No)
                    {
                        DataSetOf()?.RejectChanges();
                        reload = true;
                    }
                }
            }
            editable = value;
            if (details != null)
                details.Editable = value;
            SetEnablityButtons();
            AfterEditableChange?.Invoke(this, EventArgs.Empty);
            if (reload)
                GetX((int)CommandKind.ByKey);
            return true;
        }

        /// <summary>
        /// On a master navigator the button asks the form (GetX with Insert) to refresh its count,
        /// and the form calls back here; then BeforeInsert, a new row and Editable.
        /// </summary>
        public void btnInsert_Click(object sender, EventArgs e)
        {
            if (getX != null && fillDepth == 0)
            {
                GetX((int)CommandKind.Insert);
                return;
            }
            if (bindingsrc == null)
                return;
            CommitFocusedControl();
            var ce = new CancelEventArgs();
            BeforeInsert?.Invoke(this, ce);
            if (ce.Cancel)
                return;
            btnInsertIsClickedNow = true;
            try
            {
                if (getX != null)
                {
                    // A new record starts without the rows of the one shown.
                    DataTable table = TableOf(bindingsrc);
                    if (table != null)
                        ClearWithChildren(table);
                    DataTable detailTable = TableOf(details?.bindingsrc);
                    if (detailTable != null)
                        ClearWithChildren(detailTable);
                }
                bindingsrc.AddNew();
                if (getX != null)
                    Editable = true;
            }
            finally { btnInsertIsClickedNow = false; }
            SetEnablityButtons();
        }

        /// <summary>BeforeSave, the form's UpdateAction with the command, AfterSave, then the record is reloaded.</summary>
        bool Save(CommandKind command)
        {
            Form form = FindForm();
            CommitFocusedControl();
            var e = new CancelEventArgs();
            BeforeSave?.Invoke(this, e);
            if (e.Cancel)
                return false;
            CommitChangedLists();
            EndEdit();
            try
            {
                if (form is frmBase b && !b.UpdateAction(command))
                    return false;
            }
            catch (Exception ex)
            {
                Error.Handle("اشکال در ذخیره اطلاعات", ex);
                return false;
            }
            AfterSave?.Invoke(this, EventArgs.Empty);
            if (getX != null)
            {
                if (bindingsrc?.Current is DataRowView row && row.Row.Table.Columns.Contains("x_") && row["x_"] is int key && key > 0)
                    Curx_ = key;
                GetX((int)CommandKind.ByKey);
            }
            return true;
        }

        Dictionary<string, object> deleted;

        void Delete()
        {
            if (bindingsrc?.Current == null)
                return;
            if (getX == null)
            {
                bindingsrc.RemoveCurrent();
                return;
            }
            if (MsgLib.Question("آیا رکورد جاری حذف شود؟") != DialogResult.Yes)
                return;
            DataRow row = (bindingsrc.Current as DataRowView)?.Row;
            // The form writing the delete still reads the deleted row's values through this[column].
            deleted = row?.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row[c], StringComparer.OrdinalIgnoreCase);
            bindingsrc.RemoveCurrent();
            try
            {
                // A form that writes its data only on Save leaves the deletion pending: it is saved then.
                if (FindForm() is frmBase b && (!b.UpdateAction(CommandKind.DeleteData) || row?.RowState == DataRowState.Deleted && !b.UpdateAction(CommandKind.Save)))
                {
                    DataSetOf()?.RejectChanges();
                    return;
                }
            }
            catch (Exception ex)
            {
                DataSetOf()?.RejectChanges();
                Error.Handle("اشکال در حذف اطلاعات", ex);
                return;
            }
            finally
            {
                deleted = null;
            }
            // The deleted key is no longer found, so the last record is shown.
            GetX((int)CommandKind.ByKey);
        }

        /// <summary>
        /// Writes the focused control's bound values to the data: clicking a toolbar button does
        /// not move the focus, so the control has not been validated.
        /// </summary>
        void CommitFocusedControl()
        {
            Control control = FindForm();
            while (control is ContainerControl container && container.ActiveControl != null)
                control = container.ActiveControl;
            for (; control != null && !(control is Form); control = control.Parent)
                foreach (Binding binding in control.DataBindings)
                    binding.WriteValue();
        }

        /// <summary>
        /// Writes the item shown in an enabled list box bound to the record where it is not the
        /// record's value: .NET writes such a change when the edit ends, Mono only when the box is
        /// validated, so a value set by code (a fallback in BeforeSave) would be lost.
        /// </summary>
        void CommitChangedLists()
        {
            if (!(bindingsrc?.Current is DataRowView row))
                return;
            foreach (Binding binding in bindingsrc.CurrencyManager.Bindings)
                if (binding.Control is ListControl list && list.Enabled && binding.PropertyName == "SelectedValue" && list.SelectedValue != null
                    && !Equals(list.SelectedValue, row[binding.BindingMemberInfo.BindingField]))
                    binding.WriteValue();
        }

        bool HasChanges()
        {
            DataSet set = DataSetOf();
            if (set == null)
                return false;
            foreach (DataTable t in set.Tables)
                foreach (DataRow r in t.Rows)
                    if (r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted
                        || r.RowState == DataRowState.Modified && t.Columns.Cast<DataColumn>().Any(c => c.Expression == "" && !Equals(r[c, DataRowVersion.Original], r[c, DataRowVersion.Current])))
                        return true;
            return false;
        }

        DataSet DataSetOf()
        {
            return ds ?? TableOf(bindingsrc)?.DataSet;
        }

        static DataTable TableOf(BindingSource source)
        {
            return (source?.List as DataView)?.Table;
        }

        static void ClearWithChildren(DataTable table)
        {
            foreach (DataRelation r in table.ChildRelations)
                if (r.ChildTable != table)
                    ClearWithChildren(r.ChildTable);
            table.Clear();
        }
        #endregion

        #region Print, export, import
        void Print()
        {
            var form = FindForm() as frmBase;
            string key = string.IsNullOrEmpty(SelectPrintKey) ? form?.Tag as string : SelectPrintKey;
            string path = Util.FReportPath + key + ".frx";
            if (string.IsNullOrEmpty(key) || !File.Exists(path))
            {
                MsgLib.Note("هیچ گزارشی در مورد فرم زیر یافت نشد.");
                return;
            }
            var report = new FastReport.Report();
            report.Load(path);
            if (form != null)
                form.FReport = report;
            DataTable own = TableOf(bindingsrc);
            DataSet set = DataSetOf();
            if (set != null)
                foreach (DataTable t in set.Tables)
                    // The navigator's own table goes in as the binding source shows it (filtered, sorted).
                    report.RegisterData(t == own ? ((DataView)bindingsrc.List).ToTable(t.TableName) : t, t.TableName);
            foreach (DataTable t in pdats ?? new List<DataTable>())
                report.RegisterData(t, t.TableName);
            var e = new CancelEventArgs();
            OnViewReport?.Invoke(this, e);
            if (e.Cancel)
                return;
            string title = form?.Text ?? "";
            frmShowFReport.SetGeneralParameter(report, title);
            using (var show = new frmShowFReport(report, null, this, title))
                show.ShowDialog(form);
        }

        /// <summary>Writes ExportGridView's visible columns (header and rows) to ExportFilePath or a chosen file: CSV, or tab-separated text.</summary>
        void Export()
        {
            DataGridView grid = ExportGridView;
            if (grid == null)
                return;
            char separator = ExportKindFormat == ExportKind.Excel ? ',' : '\t';
            string path = ExportFilePath;
            if (string.IsNullOrEmpty(path))
                using (var dialog = new SaveFileDialog { Filter = separator == ',' ? "CSV (*.csv)|*.csv" : "Text (*.txt)|*.txt", FileName = FindForm()?.Text ?? "" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    path = dialog.FileName;
                }
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var lines = new List<string> { string.Join(separator.ToString(), columns.Select(c => Quote(c.HeaderText, separator))) };
            foreach (DataGridViewRow row in grid.Rows)
                if (!row.IsNewRow)
                    lines.Add(string.Join(separator.ToString(), columns.Select(c => Quote(Convert.ToString(CellValue(row, c), CultureInfo.InvariantCulture), separator))));
            File.WriteAllLines(path, lines, new UTF8Encoding(true));
        }

        static object CellValue(DataGridViewRow row, DataGridViewColumn column)
        {
            if (row.DataBoundItem is DataRowView item && column.DataPropertyName != "" && item.Row.Table.Columns.Contains(column.DataPropertyName))
                return item[column.DataPropertyName];
            return row.Cells[column.Index].Value;
        }

        static string Quote(string text, char separator)
        {
            text = text ?? "";
            return text.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Adds the rows of such a file to the bound table; headers name grid columns (header text) or table columns.</summary>
        void Import()
        {
            var e = new CancelEventArgs();
            BeforeImport?.Invoke(this, e);
            if (e.Cancel || bindingsrc == null || TableOf(bindingsrc) == null)
                return;
            string path = ExportFilePath;
            if (string.IsNullOrEmpty(path))
                using (var dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    path = dialog.FileName;
                }
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            if (lines.Length == 0)
                return;
            char separator = lines[0].IndexOf('\t') >= 0 ? '\t' : ',';
            DataTable table = TableOf(bindingsrc);
            DataGridView grid = ExportGridView ?? gridView;
            var columns = Split(lines[0], separator).Select(h =>
            {
                var c = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.HeaderText == h && x.DataPropertyName != "");
                string name = c != null ? c.DataPropertyName : h;
                return table.Columns.Contains(name) && !table.Columns[name].ReadOnly ? name : null;
            }).ToList();
            foreach (string line in lines.Skip(1).Where(l => l.Trim() != ""))
            {
                List<string> values = Split(line, separator);
                var row = (DataRowView)bindingsrc.AddNew();
                for (int i = 0; i < columns.Count && i < values.Count; i++)
                    if (columns[i] != null)
                        row[columns[i]] = values[i] == "" ? DBNull.Value : Convert.ChangeType(values[i], table.Columns[columns[i]].DataType, CultureInfo.InvariantCulture);
                row.EndEdit();
            }
        }

        static List<string> Split(string line, char separator)
        {
            var cells = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                    quoted = !quoted;
                else if (c == separator && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                    cell.Append(c);
            }
            cells.Add(cell.ToString());
            return cells;
        }
        #endregion
    }
}
