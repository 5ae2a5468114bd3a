/*
 * Checks the shared framework rules that the forms build on: the SQL that vshNavigator writes for
 * record navigation, the Persian dates and leap years in Util, the flag-by-flag joining of
 * Permission.CanUser, reading back Registery settings, and the keyboard handling of
 * vshDataGridView. The navigation test runs the navigator's SQL against the tMatter rows in the
 * database and compares count, position and key with the list Matters reads itself. The grid test
 * drives a real control on a shown form: Key and Char feed keystrokes in the way the keyboard
 * does, and a reflection call invokes cell formatting. Util's year is static, so the calendar test
 * puts it back in a finally block, and the settings test restores the system value it changes.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>The framework's rules that every job rests on.</summary>
    public class LibTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so sign-in runs before every test in this
        /// class.
        /// </summary>
        public LibTests() { App.SignIn(); }

        /// <summary>
        /// Returns the x_ keys of the matching matters, sorted by xMatterCode as in the navigator's
        /// order and then by x_ to break ties, so that ids[i] is the record expected at position i
        /// + 1.
        /// </summary>
        int[] Matters(string where)
        {
            return DataTier.GetTableData("select x_ from tMatter where " + where + " order by xMatterCode, x_").Rows.Cast<DataRow>().Select(r => (int)r["x_"]).ToArray();
        }

        /// <summary>
        /// Asks the navigator for the SQL of one command, starting from the given key, and returns
        /// the first row of its result, which carries xCount, xPos and x_.
        /// </summary>
        DataRow Navigate(string where, vshNavigator.CommandKind command, int key)
        {
            var navigator = new vshNavigator { MaintblName = "tMatter" };
            return DataTier.GetTableData(navigator.GetfxCommand(where, "Order by xMatterCode", (int)command, key.ToString(), ""), CommandType.Text).Rows[0];
        }

        /// <summary>
        /// Values are compared through their text, so the check passes whether a column comes back
        /// as int or long. A null expected key must match DBNull.
        /// </summary>
        void AssertRow(DataRow row, int count, int position, object x_)
        {
            Assert.Equal(count, int.Parse(row["xCount"].ToString()));
            Assert.Equal(position, int.Parse(row["xPos"].ToString()));
            Assert.Equal(x_ ?? System.DBNull.Value, row["x_"] is System.DBNull ? (object)System.DBNull.Value : int.Parse(row["x_"].ToString()));
        }

        [Fact]
        public void NavigationCommandFindsTheRecordCountAndPosition()
        {
            // isnull makes a matter whose xIsHeader is null count as an ordinary matter, not a
            // header.
            const string where = "isnull(xIsHeader, 0) = 0";
            int[] ids = Matters(where);
            int n = ids.Length;
            // The key ids[3] is position 4. First ignores it and gives position 1, Next gives 5
            // with ids[4], Previous gives 3 with ids[2], and ByKey stays on 4. This needs at least
            // five non-header matters.
            AssertRow(Navigate(where, vshNavigator.CommandKind.First, ids[3]), n, 1, ids[0]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.Last, ids[3]), n, n, ids[n - 1]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.Next, ids[3]), n, 5, ids[4]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.Previous, ids[3]), n, 3, ids[2]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.ByKey, ids[3]), n, 4, ids[3]);
            // At the ends next and previous stay where they are.
            AssertRow(Navigate(where, vshNavigator.CommandKind.Next, ids[n - 1]), n, n, ids[n - 1]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.Previous, ids[0]), n, 1, ids[0]);
            // A key that is missing, or outside the filter, shows the last record.
            int header = Matters("xIsHeader = 1")[0];
            AssertRow(Navigate(where, vshNavigator.CommandKind.ByKey, header), n, n, ids[n - 1]);
            AssertRow(Navigate(where, vshNavigator.CommandKind.ByKey, -1), n, n, ids[n - 1]);
            // The filter decides what is counted.
            int[] headers = Matters("xIsHeader = 1");
            AssertRow(Navigate("xIsHeader = 1", vshNavigator.CommandKind.First, -1), headers.Length, 1, headers[0]);
            // Nothing to show: no position and no key.
            AssertRow(Navigate("1 = 0", vshNavigator.CommandKind.Last, -1), 0, 0, null);
        }

        [Fact]
        public void PersianCalendarRules()
        {
            // Accepts only dates in the form 14yy/MM/dd, with a month from 01 to 12 and a day
            // starting with 0 to 3.
            Assert.Matches(@"^14\d\d/(0[1-9]|1[0-2])/[0-3]\d$", Util.xCurDate);
            // Characters 5 and 6 of "yyyy/MM/dd" are the month, which must match xCurMonth as a
            // number.
            Assert.Equal(int.Parse(Util.xCurDate.Substring(5, 2)), int.Parse(Util.xCurMonth));
            // Setting the period year and xCurYear changes static state that other tests read, so
            // the finally block restores the year saved here.
            int year = Util.xCurYear;
            try
            {
                // Setting the period year also sets xCurYear, as the next assert shows. The test
                // treats 1403 as a leap year and 1404 as a common year.
                Util.xCurPeriodYaer = 1403;
                Assert.Equal(1403, Util.xCurYear);
                Assert.True(Util.CurYearIsLeapYear);
                Util.xCurYear = 1404;
                Assert.False(Util.CurYearIsLeapYear);
            }
            finally { Util.xCurYear = year; }
        }

        [Fact]
        public void PermissionsCombineFlagByFlag()
        {
            // Each flag is ANDed: view true&true, insert true&false, update false&true, delete
            // true&true and print true&false give true, false, false, true and false.
            var can = new Permission.CanUser(true, true, false, true, true) & new Permission.CanUser(true, false, true, true, false);
            Assert.True(can.CanView);
            Assert.False(can.CanInsert);
            Assert.False(can.CanUpdate);
            Assert.True(can.CanDelete);
            Assert.False(can.CanPrint);
        }

        [Fact]
        public void SettingsAreWrittenAndReadBack()
        {
            // The value is written twice, so both the first write and an overwrite are read back.
            // It is left at "2".
            Registery.StationRecord[Registery.STR.PrintCountOfPayment_] = "3";
            Assert.Equal("3", Registery.StationRecord[Registery.STR.PrintCountOfPayment_]);
            Registery.StationRecord[Registery.STR.PrintCountOfPayment_] = "2";
            Assert.Equal("2", Registery.StationRecord[Registery.STR.PrintCountOfPayment_]);
            // The system value is saved first and written back at the end, so later readers of
            // this setting see it unchanged.
            string old = Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup];
            Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup] = "7;8";
            Assert.Equal("7;8", Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup]);
            Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup] = old;
        }

        /// <summary>Reaches the grid's key handling as the keyboard does.</summary>
        class KeyedGrid : Components.vshDataGridView
        {
            /// <summary>
            /// ProcessCmdKey is protected and is called with an empty Message, the path a command
            /// key such as Insert or Enter takes. Char raises the key press directly.
            /// </summary>
            public void Key(Keys key) { var m = new Message(); ProcessCmdKey(ref m, key); }
            public void Char(char c) { OnKeyPress(new KeyPressEventArgs(c)); }
        }

        [Fact]
        public void GridKeysRaiseTheFormsHandlersAndMoveAlongTheOrder()
        {
            var table = new DataTable();
            table.Columns.Add("a"); table.Columns.Add("b"); table.Columns.Add("c");
            table.Rows.Add("1", "x", "y"); table.Rows.Add("2", "x", "z");
            // With EditProgrammatically a cell enters edit mode only through BeginEdit, as the
            // Enter part below does.
            var grid = new KeyedGrid { DataSource = table, EditMode = DataGridViewEditMode.EditProgrammatically };
            var form = new Form();
            form.Controls.Add(grid);
            // The form is shown so that the grid has a window and laid-out rows before the current
            // cell is set and keys arrive.
            form.Show();
            // The order holds only columns 0 and 2, so column 1 is one that navigation should
            // skip.
            grid.OrderColomns = new[] { grid.Columns[0], grid.Columns[2] }.ToList();
            int plus = 0, insert = 0;
            grid.OnKeyPlusPress += (o, e) => plus++;
            grid.OnKeyInsertPress += (o, e) => insert++;

            grid.CurrentCell = grid[0, 0];
            grid.Char('+');
            Assert.Equal(1, plus);
            grid.EndEdit();
            grid.Key(Keys.Insert);
            Assert.Equal(1, insert);

            // Enter skips the column outside the order, then goes on to the next row.
            grid.CurrentCell = grid[0, 0];
            grid.BeginEdit(true);
            object tag = null;
            // The handler records the editing control's Tag while the cell validates, which shows
            // how Enter marked the edit before leaving the cell.
            grid.CellValidating += (o, e) => tag = grid.EditingControl?.Tag;
            grid.Key(Keys.Enter);
            Assert.Equal("EnterPressed", tag);
            // The first Enter in column 0 skips column 1 and lands on column 2. The second Enter,
            // from the last column in the order, wraps to column 0 of row 1, which is Point(0, 1)
            // as (column, row).
            Assert.Equal(2, grid.CurrentCell.ColumnIndex);
            grid.Key(Keys.Enter);
            Assert.Equal(new Point(0, 1), grid.CurrentCellAddress);

            // Rows whose cell holds the value are painted.
            grid.SetRowBackColor(Color.Red, 2, "z");
            var style = new DataGridViewCellStyle();
            var args = new DataGridViewCellFormattingEventArgs(0, 1, "2", typeof(string), style);
            // OnCellFormatting is protected and is reached by reflection. The first call formats a
            // cell of row 1, which must turn red, and the second formats one of row 0, which must
            // not.
            typeof(DataGridView).GetMethod("OnCellFormatting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { args });
            Assert.Equal(Color.Red, style.BackColor);
            var other = new DataGridViewCellStyle();
            typeof(DataGridView).GetMethod("OnCellFormatting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellFormattingEventArgs(0, 0, "1", typeof(string), other) });
            Assert.NotEqual(Color.Red, other.BackColor);
            form.Close();
        }
    }
}
