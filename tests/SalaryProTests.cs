/*
 * Drives the payroll list form through its real controls and checks what it shows, prints and
 * stores. Every test opens the form, works on it, reads back the binding source, the grid or the
 * database, and closes it. The helpers wrap the form's controls by name through App. Tests that
 * leave a list in edit mode first answer No to the edit button's closing question. Tests that
 * change global flags (the closed period, the current year, the bonus limit) restore them in a
 * finally block, so later tests see the defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Components;
using Lib;
using SalaryPro;
using Xunit;

namespace Tests
{
    public class SalaryProTests
    {
        /// <summary>
        /// The exact message text the fill shows when a person lacks a contract for the chosen
        /// date; the first test compares the shown boxes against it verbatim.
        /// </summary>
        const string NoContract = "بعضی اشخاص ، فاقد قرارداد در این تاریخ می باشد.";

        /// <summary>
        /// xUnit builds a new instance for each test, so the sign-in runs before every test.
        /// </summary>
        public SalaryProTests() { App.SignIn(); }

        static frmSalaryCreditPro Open() { return App.Open<frmSalaryCreditPro>("لیست حقوق"); }

        static vshNavigator Nav(frmSalaryCreditPro f) { return App.Get<vshNavigator>(f, "vshNavigator1"); }

        /// <summary>
        /// The month box drives the fill, the days per row and the stored month.
        /// </summary>
        static void SetMonth(frmSalaryCreditPro f, int month)
        {
            var box = App.Get<vshComboBox>(f, "xMonthTextBox");
            box.SelectedValue = month;
            // WriteValue pushes the selection into the bound record at once, instead of waiting
            // for the box to lose focus, so a fill or save that follows sees the month.
            box.DataBindings["SelectedValue"].WriteValue();
        }

        /// <summary>A new list of the month, filled by the insert button; returns the message boxes shown.</summary>
        static List<string> NewFilledList(frmSalaryCreditPro f, int month)
        {
            // The navigator's insert starts an empty list, and the form's own btnInsert then fills
            // it; the two buttons share a name but are different controls.
            App.Click(Nav(f), "btnInsert");
            SetMonth(f, month);
            // App.Answering confirms each message box with OK and returns their texts in order; a
            // fill that shows no box returns an empty list.
            return App.Answering("OK", () => App.Get<Button>(f, "btnInsert").PerformClick());
        }

        /// <summary>The list's row of the person with the code, as the form holds it.</summary>
        static DataRowView Row(frmSalaryCreditPro f, string code)
        {
            // Single throws if the code is missing or appears on more than one row, so callers
            // also rely on each person being listed once.
            return App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro").Cast<DataRowView>().Single(r => (string)r["xCode"] == code);
        }

        /// <summary>The month stored with the navigator's current list.</summary>
        static int? StoredMonth(vshNavigator nav)
        {
            // Reads from the database, so it reflects only a saved list; a DBNull month becomes
            // null through the as-cast, and Rows[0] throws if the list was never stored.
            return DataTier.Query("select xMonth from tSalaryCreditPro where x_ = @x", "@x", nav.Curx_.Value).Rows[0][0] as int?;
        }

        /// <summary>
        /// Convert.ToInt64 throws on DBNull, so only columns the computation has filled can be
        /// passed here.
        /// </summary>
        static long Money(DataRowView r, string column) { return Convert.ToInt64(r[column]); }

        static int GridRow(frmSalaryCreditPro f, string code)
        {
            var bs = App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro");
            // The position in the binding source is used as the grid's row index by the callers.
            return bs.IndexOf(Row(f, code));
        }

        /// <summary>
        /// Gets the colour the form's CellFormatting handler gives a row, without drawing the grid.
        /// </summary>
        static Color BackColorOf(DataGridView grid, int row)
        {
            var style = new DataGridViewCellStyle();
            var args = new DataGridViewCellFormattingEventArgs(0, row, grid[0, row].Value, typeof(string), style);
            // OnCellFormatting is protected, so it is invoked by reflection; the form's handler
            // writes into the fresh style, and a row it leaves alone returns the empty default
            // colour.
            typeof(DataGridView).GetMethod("OnCellFormatting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { args });
            return style.BackColor;
        }

        /// <summary>Runs the trigger, handing the plain window it opens to the handler (by default closing it); returns that window's title.</summary>
        static string ShownWindow(Action trigger, Action<Form> handler = null)
        {
            // A WinForms timer ticks on the UI thread, and its ticks are processed by the message
            // loop a modal ShowDialog runs, so the handler can act while the trigger is still
            // blocked.
            string title = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                // Only a window whose exact type is Form is matched, so the form's own subclassed
                // dialogs are not picked up.
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.GetType() == typeof(Form));
                if (d != null)
                {
                    title = d.Text;
                    (handler ?? (x => x.Close()))(d);
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when the trigger throws, so it cannot reach
            // into a later test; the title stays null if no such window opened.
            try { trigger(); Application.DoEvents(); }
            finally { timer.Stop(); timer.Dispose(); }
            return title;
        }

        [Fact]
        public void NewListIsFilledFromTheContractsComputedAndSaved()
        {
            var f = Open();
            var nav = Nav(f);
            // The next document number is read before the list is created, so the saved list can
            // be checked to have taken it.
            int docNo = Convert.ToInt32(DataTier.GetTableData("SELECT dbo.fGetDocNo()").Rows[0][0]);
            List<string> shown = NewFilledList(f, 9);

            // Every person with payroll data is added; the one without a contract turns red with the alarm.
            Assert.Equal(new[] { NoContract }, shown);
            var rows = App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro").Cast<DataRowView>().ToList();
            Assert.Equal(new[] { "7001", "7002", "7003", "7004", "7005" }, rows.Select(r => (string)r["xCode"]).OrderBy(c => c));
            var grid = App.Get<DataGridView>(f, "dg");
            // Colour is read through BackColorOf because the grid only sets it while formatting
            // cells.
            Assert.Equal(Color.Red, BackColorOf(grid, GridRow(f, "7005")));
            Assert.NotEqual(Color.Red, BackColorOf(grid, GridRow(f, "7001")));
            // SetRow numbers the rows by name.
            Assert.Equal(rows.Select(r => (string)r["xCode_Name"]).OrderBy(n => n), rows.OrderBy(r => (int)r["xRow"]).Select(r => (string)r["xCode_Name"]));

            // 7001: contract 150,000,000 salary, 9,000,000 housing, 7,000,000 children; Azar has 30 days.
            DataRowView a = Row(f, "7001");
            Assert.Equal(30m, Convert.ToDecimal(a["xActivityDays"]));
            Assert.Equal(150000000L, Money(a, "xSalaryPrice"));
            Assert.Equal(166000000L, Money(a, "xSumIncrement"));
            // 7001 worked through: xSumIncrement is 150M + 9M + 7M = 166M, the insurable base
            // leaves out the children's allowance (150M + 9M = 159M), the worker's 7% is 11.13M,
            // the employer's 23% is 36.57M, and 3% unemployment is 4.77M.
            Assert.Equal(159000000L, Money(a, "xDutyWithInsurance"));
            Assert.Equal(11130000L, Money(a, "xInsurancePrice"));
            Assert.Equal(36570000L, Money(a, "xMasterInsurancePrice"));
            Assert.Equal(4770000L, Money(a, "xUnemploymentPrice"));
            Assert.Equal(0L, Money(a, "xTaxPrice"));
            // With no tax, net pay is 166,000,000 − 11,130,000 = 154,870,000.
            Assert.Equal(154870000L, Money(a, "xCreditPrice"));

            // The footer totals the rows.
            Assert.Equal(rows.Sum(r => r["xCreditPrice"] == DBNull.Value ? 0 : Money(r, "xCreditPrice")), long.Parse(App.Get<MslPrice>(f, "tbSum").Price));
            Assert.Equal("77,070,000", App.Get<vshNumericLabel>(f, "lbInsurance").Text);

            App.Click(nav, "btnSave");
            int x_ = nav.Curx_.Value;
            DataRow list = DataTier.Query("select * from tSalaryCreditPro where x_ = @x", "@x", x_).Rows[0];
            Assert.Equal(docNo, Convert.ToInt32(list["xDocNo"]));
            Assert.Equal(9, Convert.ToInt32(list["xMonth"]));
            // The sum is taken from the stored list, not recomputed from the rows.
            Assert.Equal(1038063500L, Convert.ToInt64(list["xSumPrice"]));
            DataTable saved = DataTier.Query("select d.*, c.xCode from tSalaryCreditDetailsPro d join tCode c on c.x_ = d.xPersonel_ where d.xSalaryCreditPro_ = @x", "@x", x_);
            Assert.Equal(5, saved.Rows.Count);
            DataRow s = saved.Rows.Cast<DataRow>().Single(r => (string)r["xCode"] == "7001");
            Assert.Equal(154870000L, Convert.ToInt64(s["xCreditPrice"]));
            // The computed unemployment share goes through the temp table, the exemption zeroes the
            // employer's share of the first five insured rows, and the items are stored.
            Assert.Equal(4770000L, Convert.ToInt64(s["xUnemploymentPrice"]));
            Assert.Equal(0L, Convert.ToInt64(s["xFinalMasterInsurance20PercentPrice"]));
            Assert.Equal(150000000L, Convert.ToInt64(DataTier.Query("select i.xPrice from tSalaryCreditDetailsProItems i join tSalaryItem t on t.x_ = i.xItem_ where i.xSCDP_ = @d and t.xENName = 'xSalaryPrice'", "@d", s["x_"]).Rows[0][0]));
            // Answering No to the edit button's question ends the test without a final save, so
            // this list gets no article.
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        [Fact]
        public void FinalSaveRegistersTheArticleWhichShowsAndResets()
        {
            var f = Open();
            var nav = Nav(f);
            NewFilledList(f, 10);
            // Answering Yes to the edit button makes the final save: first the save question, then
            // the report of the registered article, both checked below.
            List<string> shown = App.Answering("Yes", () => App.Click(nav, "btnEdit"));
            int x_ = nav.Curx_.Value;
            int article = Convert.ToInt32(DataTier.Query("select xArticle_ from tSalaryCreditPro where x_ = @x", "@x", x_).Rows[0][0]);
            // The row keys are joined into a comma list so the item check can use an in(...)
            // filter.
            string rows = string.Join(",", DataTier.Query("select x_ from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", x_).Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.NotEqual(0, DataTier.GetTableData("select x_ from tSalaryCreditDetailsProItems where xSCDP_ in (" + rows + ")").Rows.Count);
            int no = Convert.ToInt32(DataTier.Query("select xNo from tArticle where x_ = @a", "@a", article).Rows[0][0]);
            Assert.Equal(new[] { "آیا تغییرات ذخیره شود؟", "سند حسابداری به شماره " + no + " ثبت شد." }, shown);
            Assert.Equal(no.ToString(), App.Get<TextBox>(f, "tbArticleNo").Text);

            // Expenses on the debit side, what is payable and each person's net pay on the credit side.
            DataTable lines = DataTier.Query("select d.*, c.xCode from tArticleDetails d join tCode c on c.x_ = d.xCode_ where d.xArticle_ = @a", "@a", article);
            // The registered article must balance: total debit equals total credit.
            Assert.Equal(lines.Rows.Cast<DataRow>().Sum(r => Convert.ToInt64(r["xDebit"])), lines.Rows.Cast<DataRow>().Sum(r => Convert.ToInt64(r["xCredit"])));
            Assert.Equal(1231000000L, Convert.ToInt64(lines.Rows.Cast<DataRow>().Single(r => (string)r["xCode"] == "8101")["xDebit"]));
            // The article's credit line for a person carries the net pay the form computed for
            // that person's row.
            Assert.Equal(Money(Row(f, "7003"), "xCreditPrice"), Convert.ToInt64(lines.Rows.Cast<DataRow>().Single(r => (string)r["xCode"] == "7003")["xCredit"]));

            // Alt+F1 opens a plain window whose title names the article number; ShownWindow reads
            // the title and closes the window.
            Assert.Equal("سند حسابداری شماره " + no, ShownWindow(() => App.Key(f, Keys.Alt | Keys.F1)));

            shown = App.Answering("OK", () => App.Get<ToolStripButton>(f, "btnResetArticle").PerformClick());
            // The expected text has no space before the number, matching the form's message as it
            // is.
            Assert.Equal(new[] { "سند حسابداری به شماره" + no + " با موفقیت بازنشانی شد." }, shown);
            // Resetting clears the list's link to the article and deletes the article's lines.
            Assert.Equal(DBNull.Value, DataTier.Query("select xArticle_ from tSalaryCreditPro where x_ = @x", "@x", x_).Rows[0][0]);
            Assert.Equal(0, DataTier.Query("select x_ from tArticleDetails where xArticle_ = @a", "@a", article).Rows.Count);
            f.Close();
        }

        [Fact]
        public void RepeatCopiesTheListAndRecalculatesIt()
        {
            var f = Open();
            var nav = Nav(f);
            // The first list is repeated so the copy has a known source.
            App.Click(nav, "btnFirst");
            int first = nav.Curx_.Value;
            List<string> shown = App.Answering("Yes", () => App.Click(nav, "btnRepeat"));
            int copy = nav.Curx_.Value;
            Assert.NotEqual(first, copy);
            // The copy's document number is read back from the database to match the message that
            // reports it.
            int docNo = Convert.ToInt32(DataTier.Query("select xDocNo from tSalaryCreditPro where x_ = @x", "@x", copy).Rows[0][0]);
            Assert.Equal(new[] { "آیا لیست حقوق فعلی، تکرار شود؟", "سند محاسبه حقوق به شماره " + docNo + " ثبت شد." }, shown);
            // The copy opens in edit mode, so it ends with the editing question answered No.
            Assert.True(nav.Editable);
            // Four rows are copied from the first list, one fewer than the five a fresh fill adds.
            Assert.Equal(4, DataTier.Query("select x_ from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", copy).Rows.Count);
            // Aban: 30 days and 10.30 hours overtime (10 h 30 min, ×1.4 ÷ 7.33 days) on 150,000,000.
            DataRowView a = Row(f, "7001");
            Assert.Equal("10.30", a["xOverTimeHours"]);
            // Overtime traced: 150,000,000 ÷ 30 days ÷ 7.33 hours ≈ 682,128.24 an hour, × 1.4 ≈
            // 954,979.54, × 10.5 hours ≈ 10,027,285, added to 150,000,000.
            Assert.Equal(160027285L, Money(a, "xSalaryPrice"));
            Assert.Equal(159195375L, Money(a, "xCreditPrice"));
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        /// <summary>The row's slip button: the print dialog, then the preview of that person's slip; returns its text.</summary>
        static string Slip(frmSalaryCreditPro f, string code)
        {
            // Setting the current cell makes the row current before its slip button is clicked.
            var grid = App.Get<DataGridView>(f, "dg");
            int row = GridRow(f, code);
            grid.CurrentCell = grid[App.Get<DataGridViewColumn>(f, "xRow").Index, row];
            var click = new DataGridViewCellEventArgs(App.Get<DataGridViewColumn>(f, "PtinPrint").Index, row);
            // OnCellContentClick is protected and is invoked by reflection; OnDialog confirms the
            // print dialog when it opens, and App.Printed returns the text of the preview.
            return App.Printed(() => App.OnDialog<AccountingGold.frmPayIOPrintDialog>(d => App.AllControls(d).OfType<Button>().First(b => b.Text == "تایید").PerformClick(),
                () => typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { click })));
        }

        [Fact]
        public void ListAndPaySlipPrint()
        {
            var f = Open();
            var nav = Nav(f);
            App.Click(nav, "btnFirst");
            // The whole list prints first, from the navigator's print button.
            Assert.Contains("حسن کریمی", App.Printed(() => App.Click(nav, "btnPrint")));

            string printed = Slip(f, "7003");
            Assert.Contains("حسن کریمی", printed);
            Assert.Contains("620,800,167", printed);
            // The absence of another person's name shows that the slip prints only the chosen row.
            Assert.DoesNotContain("علی رضایی", printed);
            f.Close();
        }

        [Fact]
        public void DeletedRowsStopNeitherTheInsertButtonNorASlipNorANewRow()
        {
            var f = Open();
            var nav = Nav(f);
            // vshNavigator2 is the grid's own toolbar, apart from the list navigator; its delete
            // removes the current row only.
            var rows = App.Get<vshNavigator>(f, "vshNavigator2");
            var bs = App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro");
            App.Click(nav, "btnFirst");
            App.Click(nav, "btnEdit");
            bs.Position = GridRow(f, "7002");
            App.Click(rows, "btnDelete");
            // After 7002 is deleted, the fill adds that person back, so a deleted row does not
            // block the insert button.
            App.Answering("OK", () => App.Get<Button>(f, "btnInsert").PerformClick());
            Assert.Equal("مریم احمدی", Row(f, "7002")["xCode_Name"]);

            bs.Position = GridRow(f, "7004");
            App.Click(rows, "btnDelete");
            // The slip must still print for 7003 while a deleted row sits in the same list.
            Assert.Contains("حسن کریمی", Slip(f, "7003"));

            // The count is taken once, before the loop, so the loop stops even though each click
            // shrinks the list.
            for (int n = bs.Count; n > 0; n--)
                App.Click(rows, "btnDelete");
            App.Click(rows, "btnInsert");
            // The blank row is numbered 1 once every other row is gone.
            Assert.Equal(1, ((DataRowView)bs.Current)["xRow"]);
            App.Answering("OK", () => App.Get<Button>(f, "btnInsert").PerformClick());
            // The fill after the blank row still leaves five rows, as in a full fill.
            Assert.Equal(5, bs.Count);
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        [Fact]
        public void InsuranceTaxAndHolidayBonusFollowTheRules()
        {
            var f = Open();
            NewFilledList(f, 9);
            // 7003: 809,000,000 insurable is capped at DefaultEid 700,000,000; 7 % and 20 % + 3 % unemployment.
            DataRowView h = Row(f, "7003");
            Assert.Equal(700000000L, Money(h, "xDutyWithInsurance"));
            Assert.Equal(49000000L, Money(h, "xInsurancePrice"));
            Assert.Equal(161000000L, Money(h, "xMasterInsurancePrice"));
            // 7003's capped base traced: 7% of 700M is 49M, 23% is 161M, and the employer's 20%
            // alone is 140M.
            Assert.Equal(140000000L, Money(h, "xMasterInsurance20PercentPrice"));
            // Tax: 823,000,000 − 240,000,000 exempt − 49,000,000 insurance = 534,000,000 through the
            // brackets: 60M × 10 % + 80M × 15 % + 120M × 20 % + 166.67M × 25 % + 107.33M × 30 %.
            Assert.Equal(115866500L, Money(h, "xTaxPrice"));
            // Net pay: 823,000,000 − 49,000,000 − 115,866,500 = 658,133,500.
            Assert.Equal(823000000L - 49000000L - 115866500L, Money(h, "xCreditPrice"));
            // 7004: not taxable, no unemployment insurance.
            DataRowView z = Row(f, "7004");
            Assert.Equal(22600000L, Money(z, "xMasterInsurancePrice"));
            Assert.Equal(0L, Money(z, "xUnemploymentPrice"));
            Assert.Equal(0L, Money(z, "xTaxPrice"));

            // A bracket without its upper bound ends the recalculation with an error; set again, rows are computed again.
            var bracket = App.Get<dsSalaryCreditPro>(f, "dsSalaryCreditPro1").spSalaryTax_Select.Where(x => x.IsOFFWF).OrderBy(x => x.xOFFWF).First();
            object upper = bracket["xToPrice"];
            bracket["xToPrice"] = DBNull.Value;
            // The missing bound shows as an InvalidCastException escaping the recalculate button,
            // through the OK-answering wrapper.
            Assert.ThrowsAny<InvalidCastException>(() => App.Answering("OK", () => App.Get<ToolStripButton>(f, "btnReCalcSalary").PerformClick()));
            // The bound is put back so the later bonus steps compute with the full brackets.
            bracket["xToPrice"] = upper;

            // Holiday bonus over DefaultEidPrice 208,000,000 is cut to it...
            App.Get<RadioButton>(f, "rbShowEadi").Checked = true;
            var grid = App.Get<DataGridView>(f, "dg");
            int bonus = grid.Columns["xEidPrice"].Index;
            // App.Type enters the value into the cell, and the row is recomputed from it.
            App.Type(grid, bonus, GridRow(f, "7001"), "300000000");
            DataRowView a = Row(f, "7001");
            Assert.Equal(208000000L, Money(a, "xEidPrice"));
            // Increment traced: 166,000,000 + the capped 208,000,000 = 374,000,000.
            Assert.Equal(374000000L, Money(a, "xSumIncrement"));
            // ...or, when EidPriceIsLimited, kept with the excess insured, and taxed 10 % above DefaultEidTax 240,000,000.
            Registery.SystemRecord[Registery.SR.EidPriceIsLimited] = "1";
            try
            {
                App.Type(grid, bonus, GridRow(f, "7001"), "300000000");
                Assert.Equal(300000000L, Money(a, "xEidPrice"));
                // The 92,000,000 excess (300M − 208M) joins the 159,000,000 base; 7% of
                // 251,000,000 is 17,570,000.
                Assert.Equal(159000000L + 92000000L, Money(a, "xDutyWithInsurance"));
                Assert.Equal(17570000L, Money(a, "xInsurancePrice"));
                // Bonus tax: 10% of 300,000,000 − 240,000,000 = 6,000,000, and it makes up the
                // whole tax.
                Assert.Equal(6000000L, Money(a, "xTaxEidPrice"));
                Assert.Equal(6000000L, Money(a, "xTaxPrice"));
                // 466,000,000 is 166,000,000 + the full 300,000,000 bonus.
                Assert.Equal(466000000L - 17570000L - 6000000L, Money(a, "xCreditPrice"));
            }
            finally { Registery.SystemRecord[Registery.SR.EidPriceIsLimited] = "0"; }
            App.Answering("No", () => App.Click(Nav(f), "btnEdit"));
            f.Close();
        }

        [Fact]
        public void WorkedDaysFollowTheMonthAndTheLeapYear()
        {
            var f = Open();
            NewFilledList(f, 9);
            // Distinct collapses all rows, so a one-element array means every row got the same day
            // count.
            Func<decimal[]> days = () => App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro").Cast<DataRowView>().Select(r => Convert.ToDecimal(r["xActivityDays"])).Distinct().ToArray();
            Assert.Equal(new[] { 30m }, days());
            // Changing the month asks one question; Yes recomputes the rows for the new month.
            Assert.Single(App.Answering("Yes", () => SetMonth(f, 12)));
            Assert.Equal(new[] { 29m }, days());
            // Salary is prorated by days: 150,000,000 × 29 ÷ 30 = 145,000,000.
            Assert.Equal(145000000L, Money(Row(f, "7001"), "xSalaryPrice"));
            int year = Util.xCurYear;
            try
            {
                // With the year set to 1403, the twelfth month has 30 days, so the change asks no
                // question (an empty list of boxes).
                Util.xCurYear = 1403;
                // Month 11 is chosen first so that choosing 12 afterwards is a real change.
                App.Answering("Yes", () => SetMonth(f, 11));
                Assert.Empty(App.Answering("Yes", () => SetMonth(f, 12)));
                Assert.Equal(new[] { 30m }, days());
            }
            finally { Util.xCurYear = year; }
            App.Answering("Yes", () => SetMonth(f, 3));
            // The third month gives 31 days to every row.
            Assert.Equal(new[] { 31m }, days());
            App.Answering("No", () => App.Click(Nav(f), "btnEdit"));
            f.Close();
        }

        [Fact]
        public void RowsComeFromThePickerOrACheckedCode()
        {
            var f = Open();
            var nav = Nav(f);
            App.Click(nav, "btnInsert");
            SetMonth(f, 9);
            var grid = App.Get<DataGridView>(f, "dg");
            int code = App.Get<DataGridViewColumn>(f, "xCodeDataGridViewTextBoxColumn1").Index;

            // The Insert key adds a row; the code cell of the last row is then made current.
            App.Key(grid, Keys.Insert);
            grid.CurrentCell = grid[code, grid.Rows.Count - 1];
            App.OnDialog<frmDialog>(d =>
            {
                var source = App.Get<BindingSource>(d, "source");
                source.Position = source.Cast<DataRowView>().ToList().FindIndex(r => (string)r["xCode"] == "7002");
                App.AllControls(d).OfType<Button>().First(b => b.Text == "تایید").PerformClick();
            }, () => App.Char(grid, '+'));
            DataRowView m = Row(f, "7002");
            Assert.Equal("مریم احمدی", m["xCode_Name"]);
            // A picked person's row is filled from the contract, salary included.
            Assert.Equal(120000000L, Money(m, "xSalaryPrice"));

            App.Key(grid, Keys.Insert);
            // An unknown code shows an error box; the cell then stays in edit mode so the code can
            // be corrected.
            List<string> shown = App.Answering("OK", () => App.Type(grid, code, grid.Rows.Count - 1, "9999"));
            Assert.Equal(new[] { "کد وارد شده صحیح نیست." }, shown);
            Assert.True(grid.IsCurrentCellInEditMode);
            grid.EditingControl.Text = "7003";
            // Enter commits the corrected code, and the row is filled from it.
            App.Key(grid, Keys.Enter);
            Assert.Equal("حسن کریمی", Row(f, "7003")["xCode_Name"]);
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        [Fact]
        public void BlankRowsAreDroppedAndTheListIsSaved()
        {
            var f = Open();
            var nav = Nav(f);
            var grid = App.Get<DataGridView>(f, "dg");
            // A cost centre that nobody belongs to: the insert button adds no one.
            App.Click(nav, "btnInsert");
            SetMonth(f, 9);
            var centre = App.Get<UCostCenter>(f, "cmxCenter");
            // The centre is looked up by name in the database, and WriteValue then pushes it into
            // the list record as the month box does.
            centre.SelectedValue = Convert.ToInt32(DataTier.Query("select x_ from tCostCenter where xName = @n", "@n", "دفتر مرکزی").Rows[0][0]);
            centre.DataBindings["SelectedValue"].WriteValue();
            App.Get<Button>(f, "btnInsert").PerformClick();
            // Only rows with a code are counted, since a blank row can exist without anyone in it.
            Assert.Equal(0, App.Get<BindingSource>(f, "bsSalaryCreditDetailsPro").Cast<DataRowView>().Count(r => r["xCode"].ToString() != ""));
            App.Answering("No", () => App.Click(nav, "btnEdit"));

            // Clicking into the empty grid adds a blank row; Save drops it and stores the list.
            App.Click(nav, "btnInsert");
            SetMonth(f, 9);
            // Focusing the grid and pumping events lets the form add its blank row before saving.
            grid.Focus();
            Application.DoEvents();
            App.Click(nav, "btnSave");
            // The saved list has no detail rows: the blank row was dropped, not stored.
            Assert.Equal(0, DataTier.Query("select x_ from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", nav.Curx_.Value).Rows.Count);
            Assert.Equal(9, StoredMonth(nav));
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        [Fact]
        public void TheChosenMonthStaysWhenTheGridAddsARowAndAListIsNeverStoredWithoutAMonth()
        {
            var f = Open();
            var nav = Nav(f);
            var rows = App.Get<vshNavigator>(f, "vshNavigator2");
            var box = App.Get<vshComboBox>(f, "xMonthTextBox");
            var grid = App.Get<DataGridView>(f, "dg");
            int code = App.Get<DataGridViewColumn>(f, "xCodeDataGridViewTextBoxColumn1").Index;

            // The month is chosen in its box, which keeps the focus while the grid's own toolbar adds a row.
            App.Click(nav, "btnInsert");
            // The box keeps the focus and the value is not written back, so the test checks that
            // adding a row does not reset the selection.
            box.Focus();
            box.SelectedValue = 10;
            App.Click(rows, "btnInsert");
            Assert.Equal(10, box.SelectedValue);
            App.Type(grid, code, grid.Rows.Count - 1, "7001");
            // The save's question is answered No, and the month is then read from the stored list.
            App.Answering("No", () => App.Click(nav, "btnSave"));
            Assert.Equal(10, StoredMonth(nav));
            App.Answering("No", () => App.Click(nav, "btnEdit"));

            // No month chosen: the current month is stored.
            App.Click(nav, "btnInsert");
            App.Click(rows, "btnInsert");
            App.Type(grid, code, grid.Rows.Count - 1, "7002");
            App.Answering("No", () => App.Click(nav, "btnSave"));
            // Util.xCurMonth is a string, so it is parsed before it is compared with the stored
            // month.
            Assert.Equal(int.Parse(Util.xCurMonth), StoredMonth(nav));
            App.Answering("No", () => App.Click(nav, "btnEdit"));
            f.Close();
        }

        [Fact]
        public void DeleteTakesTheListWithItsRowsItemsAndArticle()
        {
            var f = Open();
            var nav = Nav(f);
            App.Click(nav, "btnFirst");
            // The list is repeated and then finally saved, so the list to delete has rows, items
            // and an article.
            App.Answering("Yes", () => App.Click(nav, "btnRepeat"));
            // The final save registers the list's article.
            App.Answering("Yes", () => App.Click(nav, "btnEdit"));
            int x_ = nav.Curx_.Value;
            int article = Convert.ToInt32(DataTier.Query("select xArticle_ from tSalaryCreditPro where x_ = @x", "@x", x_).Rows[0][0]);
            // The row keys are captured before the delete, because the rows are gone afterwards
            // and the items must still be checked by them.
            string rows = string.Join(",", DataTier.Query("select x_ from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", x_).Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.NotEqual(0, DataTier.GetTableData("select x_ from tSalaryCreditDetailsProItems where xSCDP_ in (" + rows + ")").Rows.Count);
            Assert.Equal(new[] { "آیا رکورد جاری حذف شود؟" }, App.Answering("Yes", () => App.Click(nav, "btnDelete")));
            // The navigator moves away from the deleted list.
            Assert.NotEqual(x_, nav.Curx_);
            Assert.Equal(0, DataTier.Query("select x_ from tSalaryCreditPro where x_ = @x", "@x", x_).Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", x_).Rows.Count);
            Assert.Equal(0, DataTier.GetTableData("select x_ from tSalaryCreditDetailsProItems where xSCDP_ in (" + rows + ")").Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from tArticle where x_ = @a", "@a", article).Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from tArticleDetails where xArticle_ = @a", "@a", article).Rows.Count);
            f.Close();
        }

        [Fact]
        public void EveryShownColumnIsReachableAfterTheColumnChooser()
        {
            var f = Open();
            App.Click(Nav(f), "btnFirst");
            var grid = App.Get<DataGridView>(f, "dg");
            // The indexes are positions in the chooser's list; the assertion below reads them as
            // display-order positions of the grid's columns.
            int[] hide = { 2, 5, 6, 8, 10 };
            ShownWindow(() => App.Get<Button>(f, "btnCols").PerformClick(), d =>
            {
                var list = App.AllControls(d).OfType<CheckedListBox>().Single();
                foreach (int i in hide)
                    list.SetItemChecked(i, false);
                App.AllControls(d).OfType<Button>().First(b => b.Text == "تایید").PerformClick();
            });
            var byDisplay = grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            Assert.All(hide, i => Assert.False(byDisplay[i].Visible));

            // The scroll bar dragged to its end shows the net pay and the slip button.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // HorizontalScrollBar is not public on DataGridView, so it is read by reflection.
            var bar = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", flags).GetValue(grid);
            // Maximum − LargeChange + 1 is the highest value a user can reach by dragging, for
            // example 500 − 100 + 1 = 401.
            int end = bar.Maximum - bar.LargeChange + 1;
            bar.Value = end;
            // Setting Value alone does not scroll the grid, so OnScroll is invoked with EndScroll
            // to make the grid follow the bar.
            typeof(ScrollBar).GetMethod("OnScroll", flags).Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, end) });
            grid.Refresh();
            foreach (string column in new[] { "xCreditPrice", "PtinPrint" })
            {
                Rectangle shown = grid.GetColumnDisplayRectangle(grid.Columns[column].Index, false);
                // Each column must be at least partly shown and end within the client area, not
                // cut off at the right edge.
                Assert.True(shown.Width > 0 && shown.Right <= grid.ClientSize.Width, column + " " + shown);
            }

            // End goes to the last shown column.
            grid.CurrentCell = grid[grid.Columns["xCreditPrice"].Index, 0];
            // End moves the current cell to the last shown column.
            App.Key(grid, Keys.End);
            Assert.Equal("PtinPrint", grid.CurrentCell.OwningColumn.Name);
            f.Close();
        }

        [Fact]
        public void AClosedPeriodAllowsNoChange()
        {
            // The flag is set before the form opens, so the form sees the closed period from the
            // start; the finally block clears it.
            Util.xIsClosedPeriod = true;
            try
            {
                var f = Open();
                var nav = Nav(f);
                foreach (string button in new[] { "btnInsert", "btnEdit", "btnSave", "btnDelete", "btnRepeat" })
                    Assert.False(nav.Items[button].Enabled, button);
                Assert.False(App.Get<ToolStripButton>(f, "btnResetArticle").Enabled);
                int lists = DataTier.GetTableData("select x_ from tSalaryCreditPro").Rows.Count;
                // Repeating in a closed period shows no question, and the count of lists stays the
                // same.
                Assert.Empty(App.Answering("Yes", () => App.Click(nav, "btnRepeat")));
                Assert.Equal(lists, DataTier.GetTableData("select x_ from tSalaryCreditPro").Rows.Count);
                f.Close();
            }
            finally { Util.xIsClosedPeriod = false; }
        }
    }
}
