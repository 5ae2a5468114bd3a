/*
 * Drives three ProductPro forms, the cost-sharing report, the contractor price inquiry and the
 * production estimate, through their navigators, fields and dialogs, then checks both what they
 * show and what they store in the database. The helpers ShowCostSharing, ShowEstimate and
 * NewInquiry put a form into a fresh record and hand back what the asserts need, and Printed
 * collects a print's text. App plays the user's part by clicking toolbar buttons, typing into grid
 * cells, answering message boxes and handling dialogs as they open. The expected numbers rest on
 * the rows already in the database, and since the tests keep adding rows to shared tables, counts
 * are read before a change and compared after it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Components;
using Lib;
using ProductPro;
using Xunit;

namespace Tests
{
    public class ProductProTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so sign-in runs before every test.
        /// </summary>
        public ProductProTests() { App.SignIn(); }

        /// <summary>
        /// Finds a matter's key by its code. Rows[0] throws when no matter has that code.
        /// </summary>
        static int MatterId(string code)
        {
            return (int)DataTier.Query("select x_ from tMatter where xMatterCode = @c", "@c", code).Rows[0]["x_"];
        }

        [Fact]
        public void CostSharingIsComputedStoredAndTotalled()
        {
            var f = App.Open<frmProductCostSharingReport>("گزارش تسهیم هزینه محصولات");
            var navigator = App.Get<vshNavigator>(f, "nvgtrMain");
            // The count is read first, so the test can check that Show stored exactly one new
            // calculation, whatever earlier tests left behind.
            int before = DataTier.GetTableData("select count(*) as n from tProductCostSharing").Rows[0].Field<int>("n");
            string codes = ShowCostSharing(f, "1405/01/01");

            DataTable calculations = DataTier.GetTableData("select x_ from tProductCostSharing order by x_");
            Assert.Equal(before + 1, calculations.Rows.Count);
            // The row with the highest x_ is taken as the new calculation, and the navigator must
            // be positioned on it.
            int x_ = (int)calculations.Rows[calculations.Rows.Count - 1]["x_"];
            Assert.Equal(x_, navigator.Curx_);
            DataTable rows = DataTier.Query("select * from tProductCostSharingDetails where xProductCostSharing_ = @x", "@x", x_);
            Assert.True(rows.Rows.Count > 0);

            // The overhead accounts' total in the range is shared in proportion to each row's price.
            long overhead = Convert.ToInt64(DataTier.Query(@"select sum(d.xDebit - d.xCredit) as s from tArticleDetails d inner join tArticle a on a.x_ = d.xArticle_
                inner join tCode c on c.x_ = d.xCode_ where c.xCode in ('8201', '8202', '8203') and a.xDate between @a and @b", "@a", "1405/01/01", "@b", "1405/09/22").Rows[0]["s"]);
            Assert.Equal(2645000000L, overhead);
            long totalPrice = rows.Rows.Cast<DataRow>().Sum(r => Convert.ToInt64(r["xTotalFinishedPrice"]));
            // The shares must add up to the overhead exactly, so the rounding of each row cannot
            // leave a remainder behind.
            Assert.Equal(overhead, rows.Rows.Cast<DataRow>().Sum(r => Convert.ToInt64(r["xTotalCostShared"])));
            foreach (DataRow r in rows.Rows)
            {
                // Each row's exact share is overhead × its price / total price. A row holding a
                // quarter of the total price should get 661250000. The stored value may differ by
                // up to the row count, which leaves room for rounding.
                decimal share = (decimal)overhead * Convert.ToInt64(r["xTotalFinishedPrice"]) / totalPrice;
                Assert.InRange(Convert.ToInt64(r["xTotalCostShared"]), share - rows.Rows.Count, share + rows.Rows.Count);
                // Each row's final price is its finished price plus its shared cost.
                Assert.Equal(Convert.ToInt64(r["xTotalFinishedPrice"]) + Convert.ToInt64(r["xTotalCostShared"]), Convert.ToInt64(r["xTotalFinalPrice"]));
            }

            // The four totals show what was stored; the next new calculation defaults to these codes.
            Assert.Equal(totalPrice, long.Parse(App.Get<MslPrice>(f, "tbPrice").Price));
            Assert.Equal(overhead, long.Parse(App.Get<MslPrice>(f, "tbCost").Price));
            Assert.Equal(totalPrice + overhead, long.Parse(App.Get<MslPrice>(f, "tbFinal").Price));
            Assert.Equal(codes, Registery.SystemRecord[Registery.SR.آخرین_کد_مشخص_شده_در_گزارش_تسهیم]);
            // Filtered to one matter code, the totals are that row's.
            App.AllControls(App.Get<vshFilterView>(f, "filterView1")).OfType<TextBox>().First().Text = "1002";
            Application.DoEvents();
            DataRow chair = rows.Rows.Cast<DataRow>().Single(r => (int)r["xMatter_"] == MatterId("1002"));
            Assert.Equal(Convert.ToInt64(chair["xTotalFinishedPrice"]), long.Parse(App.Get<MslPrice>(f, "tbPrice").Price));
            // The amount box must show the row's amount in GUI.DecimalFormat.
            Assert.Equal(Convert.ToDecimal(chair["xAmount"]).ToString(GUI.DecimalFormat), App.Get<TextBox>(f, "tbAmount").Text);
            f.Close();
        }

        /// <summary>A new calculation from the date to 1405/09/22 over every group and the overhead accounts 8201-8203; returns their keys.</summary>
        static string ShowCostSharing(frmProductCostSharingReport f, string from)
        {
            // Insert opens a new record. Show then computes and stores it, so each call adds one
            // calculation.
            App.Click(App.Get<vshNavigator>(f, "nvgtrMain"), "btnInsert");
            // The accounts are passed by their tCode keys, ascending and joined with ';', the same
            // text the first test finds stored in the system setting.
            string codes = string.Join(";", DataTier.GetTableData("select x_ from tCode where xCode in ('8201', '8202', '8203') order by x_").Rows.Cast<DataRow>().Select(r => r["x_"].ToString()));
            App.Get<vshDateTextbox>(f, "tbDate1").Date = from;
            App.Get<vshDateTextbox>(f, "tbDate2").Date = "1405/09/22";
            App.Get<Accounting.SelectMatterGoups>(f, "selectMatterGoups1").xOrders = "-2";
            App.Get<SelectCodes>(f, "cmxCodes").xCodes = codes;
            App.Get<vshShowButton>(f, "btnShow").PerformClick();
            return codes;
        }

        [Fact]
        public void BoundFieldsFollowTheRecordInAFormOpenedAfterAnother()
        {
            // The inquiry form stays open, so the report is opened after another form while the
            // test checks that its bound fields still follow the navigator.
            var first = App.Open<frmContractorBuyPrice>("استعلام قیمت از پیمانکار");
            var f = App.Open<frmProductCostSharingReport>("گزارش تسهیم هزینه محصولات");
            var navigator = App.Get<vshNavigator>(f, "nvgtrMain");
            ShowCostSharing(f, "1405/01/01");
            // The question shown when the edit ends is answered No, and the calculation that Show
            // stored stays, as Curx_ is read next.
            App.Answering("No", () => App.Click(navigator, "btnEdit"));
            // The first calculation's key is kept, and a second one from 1405/03/01 is added after
            // it.
            int older = navigator.Curx_.Value;
            ShowCostSharing(f, "1405/03/01");
            App.Answering("No", () => App.Click(navigator, "btnEdit"));
            // Previous returns to the first calculation, and its start date must come back with
            // it, which shows the fields are rebound to the current record.
            App.Click(navigator, "btnPrevious");
            Assert.Equal(older, navigator.Curx_);
            Assert.Equal("1405/01/01", App.Get<vshDateTextbox>(f, "tbDate1").Date);
            Assert.Equal(Util.xCurUser_, App.Get<vshComboBoxPro>(f, "cmxUser").SelectedValue);
            Assert.NotEqual("", App.Get<vshDateTimeLabel>(f, "vshDateTimeLabel1").Text);
            f.Close();
            first.Close();
        }

        [Fact]
        public void DeleteRemovesACalculationOrAnEstimateWithItsRows()
        {
            var f = App.Open<frmProductCostSharingReport>("گزارش تسهیم هزینه محصولات");
            var navigator = App.Get<vshNavigator>(f, "nvgtrMain");
            ShowCostSharing(f, "1405/01/01");
            App.Answering("No", () => App.Click(navigator, "btnEdit"));
            int x_ = navigator.Curx_.Value;
            // Delete asks exactly one question, and answering Yes must remove the calculation
            // together with its detail rows.
            Assert.Equal(new[] { "آیا رکورد جاری حذف شود؟" }, App.Answering("Yes", () => App.Click(navigator, "btnDelete")));
            Assert.Equal(0, DataTier.Query("select x_ from tProductCostSharing where x_ = @x", "@x", x_).Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from tProductCostSharingDetails where xProductCostSharing_ = @x", "@x", x_).Rows.Count);
            f.Close();

            var e = App.Open<frmPrdEstimationAndDetailsShortage>("برآورد تولید و کسری مواد");
            navigator = App.Get<vshNavigator>(e, "nvgtrMain");
            x_ = ShowEstimate(e, false);
            App.Answering("No", () => App.Click(navigator, "btnEdit"));
            App.Answering("Yes", () => App.Click(navigator, "btnDelete"));
            // An estimate is removed in three tables: its header, its product rows and its
            // material rows.
            Assert.Equal(0, DataTier.Query("select x_ from PrdEstimationAndDetailsShortage where x_ = @x", "@x", x_).Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from PrdEstimationAndDetailsShortageMaster where xPrdEstimationAndDetailsShortage_ = @x", "@x", x_).Rows.Count);
            Assert.Equal(0, DataTier.Query("select x_ from PrdEstimationAndDetailsShortageDetails where xPrdEstimationAndDetailsShortage_ = @x", "@x", x_).Rows.Count);
            e.Close();
        }

        /// <summary>
        /// Returns the text App.Printed collects while Print runs. Any message box shown on the way
        /// is answered OK.
        /// </summary>
        static string Printed(vshNavigator navigator)
        {
            string printed = null;
            // A missing report is a note, answered here.
            App.Answering("OK", () => printed = App.Printed(() => App.Click(navigator, "btnPrint")));
            return printed;
        }

        [Fact]
        public void InquiryAndEstimatePrintFromTheirMainToolbars()
        {
            var f = App.Open<frmContractorBuyPrice>("استعلام قیمت از پیمانکار");
            var master = App.Get<vshNavigator>(f, "nvgtrMaster");
            // The inquiry is printed from its first record, and the print's header is checked
            // against that record's date and contractor.
            App.Click(master, "btnFirst");
            string printed = Printed(master);
            DataRow inquiry = DataTier.Query("select b.xDate, c.xName from tContractorBuyPrice b join tCode c on c.x_ = b.xContractor_ where b.x_ = @x", "@x", master.Curx_.Value).Rows[0];
            Assert.Contains("تاریخ: " + inquiry["xDate"] + "    پیمانکار: " + inquiry["xName"], printed);
            foreach (DataRowView row in App.Get<BindingSource>(f, "bsDetails"))
                Assert.Contains(row["xMatterName"] + "|" + row["xUnit_Name"] + "|" + Convert.ToInt64(row["xBuyPrice"]).ToString("#,0"), printed);
            f.Close();

            var e = App.Open<frmPrdEstimationAndDetailsShortage>("برآورد تولید و کسری مواد");
            int x_ = ShowEstimate(e, false);
            var main = App.Get<vshNavigator>(e, "nvgtrMain");
            App.Answering("No", () => App.Click(main, "btnEdit"));
            printed = Printed(main);
            Assert.Contains("تاریخ: 1405/09/22", printed);
            Assert.Contains("میز اداری", printed);
            Assert.Contains("ورق فولادی", printed);
            // 275.00 is the must-order amount of material 2002 that the sales test expects in an
            // estimate with the same settings.
            Assert.Contains("275.00", printed);
            e.Close();
        }

        /// <summary>
        /// Returns the estimate's product row for a matter code, or null when the estimate has
        /// none. SingleOrDefault throws if there are two.
        /// </summary>
        DataRow Product(int estimate, string code)
        {
            return DataTier.Query("select r.* from PrdEstimationAndDetailsShortageMaster r inner join tMatter m on m.x_ = r.xMatter_ where r.xPrdEstimationAndDetailsShortage_ = @x and m.xMatterCode = @c",
                "@x", estimate, "@c", code).Rows.Cast<DataRow>().SingleOrDefault();
        }

        /// <summary>
        /// Starts a new estimate dated 1405/09/22 and runs Show. bySellOrder ticks the box that
        /// takes the sums from sale orders. The key of the stored estimate is read from the
        /// navigator afterwards.
        /// </summary>
        static int ShowEstimate(frmPrdEstimationAndDetailsShortage f, bool bySellOrder)
        {
            var navigator = App.Get<vshNavigator>(f, "nvgtrMain");
            App.Click(navigator, "btnInsert");
            App.Get<vshDateTextbox>(f, "tbDate").Date = "1405/09/22";
            App.Get<Accounting.SelectMatterGoups>(f, "selectMatterGoups1").xOrders = "-2";
            App.Get<CheckBox>(f, "checkBox1").Checked = bySellOrder;
            App.Get<vshShowButton>(f, "btnShow").PerformClick();
            return navigator.Curx_.Value;
        }

        [Fact]
        public void EstimateHeaderShowsItsNumbersAndNoEditorWhereNoneIsStored()
        {
            var e = App.Open<frmPrdEstimationAndDetailsShortage>("برآورد تولید و کسری مواد");
            int x_ = ShowEstimate(e, false);
            App.Answering("No", () => App.Click(App.Get<vshNavigator>(e, "nvgtrMain"), "btnEdit"));
            // No editor is stored for a new estimate, so the editor box must be empty while the
            // creator box shows the user by name.
            Assert.Equal(DBNull.Value, DataTier.Query("select xUser_Editor_ from PrdEstimationAndDetailsShortage where x_ = @x", "@x", x_).Rows[0][0]);
            Assert.Equal("", App.Get<vshComboBoxPro>(e, "vshComboBoxPro1").Text);
            Assert.Equal("admin", App.Get<vshComboBoxPro>(e, "cmxUser").Text);

            // Each number box draws its value where it can be seen, left of its buttons.
            foreach (string name in new[] { "numericUpDown1", "numericUpDown2", "numericUpDown3", "numericUpDown4", "numericUpDown5" })
            {
                // Each box is redrawn, and its screen area left of the up/down buttons, the only
                // child that is not a TextBox, is captured from the screen. The form must
                // therefore be visible and uncovered.
                var box = App.Get<NumericUpDown>(e, name);
                box.Refresh();
                Control buttons = box.Controls.Cast<Control>().Single(c => !(c is TextBox));
                Point at = box.PointToScreen(Point.Empty);
                using (var shot = new Bitmap(box.Width, box.Height))
                {
                    using (Graphics g = Graphics.FromImage(shot))
                        g.CopyFromScreen(at, Point.Empty, box.Size);
                    int textWidth = buttons.PointToScreen(Point.Empty).X - at.X;
                    // Index i scans the area row by row as (i % textWidth, i / textWidth). The box
                    // passes if any pixel there is darker than brightness 0.3, meaning its value
                    // was drawn in view.
                    Assert.True(Enumerable.Range(0, textWidth * shot.Height).Any(i => shot.GetPixel(i % textWidth, i / textWidth).GetBrightness() < 0.3), name);
                }
            }
            e.Close();
        }

        [Fact]
        public void EstimateComesFromOldAndCurrentSalesLeavingOutTheExceptions()
        {
            var f = App.Open<frmPrdEstimationAndDetailsShortage>("برآورد تولید و کسری مواد");
            // The exception list is cleared first so that every product can take part. The test
            // ends by leaving matter 1003 in it.
            DataTier.GetTableData("delete from PrdEstimationException");
            int x_ = ShowEstimate(f, false);
            Assert.Equal("مقدار فروش کل", App.Get<DataGridViewColumn>(f, "xSumAmount").HeaderText);
            // These amounts come from the sales in the database: 1001 sold 170 in all and needs
            // 36, 1002 needs 40 and is marked best, and the stopped product 1004 needs nothing.
            Assert.Equal(170m, Product(x_, "1001").Field<decimal>("xSumAmount"));
            Assert.Equal(36m, Convert.ToDecimal(Product(x_, "1001")["xNeededCount"]));
            Assert.Equal(40m, Convert.ToDecimal(Product(x_, "1002")["xNeededCount"]));
            Assert.True(Convert.ToBoolean(Product(x_, "1002")["xIsBest"]));
            Assert.True(Convert.ToBoolean(Product(x_, "1004")["xStopProduct"]));
            Assert.Equal(0m, Convert.ToDecimal(Product(x_, "1004")["xNeededCount"]));
            DataRow material = DataTier.Query("select r.* from PrdEstimationAndDetailsShortageDetails r inner join tMatter m on m.x_ = r.xMatter_ where r.xPrdEstimationAndDetailsShortage_ = @x and m.xMatterCode = '2002'", "@x", x_).Rows[0];
            Assert.Equal(275m, Convert.ToDecimal(material["xMustOrder"]));

            // By sale order the sums come from the orders, and the headers say so.
            int byOrder = ShowEstimate(f, true);
            Assert.Equal("مقدار سفارش فروش کل", App.Get<DataGridViewColumn>(f, "xSumAmount").HeaderText);
            Assert.Equal(245m, Convert.ToDecimal(Product(byOrder, "1001")["xSumAmount"]));

            // Ticked matters become the exceptions on confirm; cancel keeps the list as it was.
            Action<frmDialog, string, DialogResult> tick = (d, code, result) =>
            {
                var source = App.Get<BindingSource>(d, "source");
                foreach (DataRowView r in source)
                    r["xIsSelected"] = (string)r["xMatterCode"] == code;
                d.DialogResult = result;
            };
            // OnDialog runs the handler on the matter dialog that the Exception button opens. With
            // OK, the ticked 1003 becomes the only exception.
            App.OnDialog<frmDialog>(d => tick(d, "1003", DialogResult.OK), () => App.Get<ToolStripButton>(f, "btnException").PerformClick());
            DataTable exceptions = DataTier.GetTableData("select xMatter_ from PrdEstimationException");
            Assert.Equal(new[] { MatterId("1003") }, exceptions.Rows.Cast<DataRow>().Select(r => (int)r["xMatter_"]));
            App.OnDialog<frmDialog>(d => tick(d, "1001", DialogResult.Cancel), () => App.Get<ToolStripButton>(f, "btnException").PerformClick());
            // Cancel, after ticking 1001 instead, leaves the one stored exception as it was.
            Assert.Equal(1, DataTier.GetTableData("select xMatter_ from PrdEstimationException").Rows.Count);

            int without = ShowEstimate(f, false);
            // The exception is left out of a new estimate, while the other products stay.
            Assert.Null(Product(without, "1003"));
            Assert.NotNull(Product(without, "1001"));

            // The products print through their report, and export to a file.
            var products = App.Get<vshNavigator>(f, "nvgtrMaster1");
            Assert.Contains("میز اداری", Printed(products));
            // GetTempFileName creates an empty file. Adding ".csv" gives a new path for the export
            // to write.
            products.ExportFilePath = System.IO.Path.GetTempFileName() + ".csv";
            App.Click(products, "btnExport");
            string[] lines = System.IO.File.ReadAllLines(products.ExportFilePath);
            Assert.Contains("مقدار فروش کل", lines[0]);
            // The export has one header line plus one line per product row in bsMaster, which
            // holds only while no field contains a line break.
            Assert.Equal(App.Get<BindingSource>(f, "bsMaster").Count + 1, lines.Length);
            f.Close();
        }

        [Fact]
        public void InquiryRowsComeFromCodeBarcodeOrPickerAndAreSaved()
        {
            var f = App.Open<frmContractorBuyPrice>("استعلام قیمت از پیمانکار");
            var master = App.Get<vshNavigator>(f, "nvgtrMaster");
            var grid = App.Get<DataGridViewMrg>(f, "dgDetails");
            // Grid columns are found by their designer names, and their indexes are used for
            // typing and for cursor checks.
            int code = App.Get<DataGridViewColumn>(f, "xMatterCodeDataGridViewTextBoxColumn").Index;
            int price = App.Get<DataGridViewColumn>(f, "xBuyPriceDataGridViewTextBoxColumn").Index;
            // The same first person that NewInquiry picks, which is later expected as the saved
            // contractor.
            int contractor = (int)DataTier.GetTableData("select top 1 x_ from tCode where xIsPerson = 1 order by x_").Rows[0]["x_"];

            NewInquiry(f);
            // A new inquiry is dated today and offers one empty row.
            Assert.Equal(Util.xCurDate, App.Get<vshDateTextbox>(f, "tbFromDate").Date);
            Assert.Equal(1, grid.Rows.Count);

            // A matter code fills the name, unit and the last-buy and last-inquiry columns.
            App.Type(grid, code, 0, "3002");
            Assert.Equal(price, grid.CurrentCell.ColumnIndex);
            // The procedure's last row holds the last buy and the last inquiry price, which the
            // grid copies for comparison.
            DataRow last = DataTier.Query("exec LastBuyAndContractorBuyPrice @xMatter_", "@xMatter_", MatterId("3002")).Rows.Cast<DataRow>().Last();
            Assert.Equal(DataTier.Query("select xMatterName from tMatter where xMatterCode = '3002'").Rows[0][0], grid["xMatterNameDataGridViewTextBoxColumn", 0].Value);
            Assert.Equal(last["xLastBuyDate"], grid["xLastBuyDate", 0].Value);
            Assert.Equal(Convert.ToInt64(last["xEstelamPrice"]), Convert.ToInt64(grid["xOldPrice", 0].Value));
            App.Type(grid, price, 0, "160000");

            // A barcode finds its matter; an unknown code alarms and keeps the cell.
            App.Click(App.Get<vshNavigator>(f, "nvgtrDetails"), "btnInsert");
            // The 13-digit barcode must resolve to matter 1002 in the second detail row.
            App.Type(grid, code, 1, "6260000010022");
            Assert.Equal(MatterId("1002").ToString(), ((DataRowView)App.Get<BindingSource>(f, "bsDetails")[1])["xMatter_"].ToString());
            App.Click(App.Get<vshNavigator>(f, "nvgtrDetails"), "btnInsert");
            // An unknown code raises one message, answered OK, and the cursor stays in the code
            // cell of row 2 so the code can be fixed.
            var alarms = App.Answering("OK", () => App.Type(grid, code, 2, "9999"));
            Assert.Contains("كد كالاي وارد شده وجود ندارد.", alarms);
            Assert.Equal(code, grid.CurrentCell.ColumnIndex);
            Assert.Equal(2, grid.CurrentCell.RowIndex);

            // '+' opens the matter picker and the chosen matter fills the row.
            grid.EditingControl.Text = "";
            App.OnDialog<Accounting.frmMatterList>(d => App.Choose(d, "2003"), () => App.Char(grid, '+'));
            Assert.Equal(MatterId("2003").ToString(), ((DataRowView)App.Get<BindingSource>(f, "bsDetails")[2])["xMatter_"].ToString());

            // Ending the edit saves the inquiry with its rows and their comparison columns.
            App.Answering("Yes", () => App.Click(master, "btnEdit"));
            int x_ = master.Curx_.Value;
            Assert.True(x_ > 0);
            Assert.Equal(contractor, DataTier.Query("select xContractor_ from tContractorBuyPrice where x_ = @x", "@x", x_).Rows[0][0]);
            DataTable rows = DataTier.Query("select * from tContractorBuyPriceDetails where xContractorBuyPrice_ = @x order by x_", "@x", x_);
            Assert.Equal(new[] { MatterId("3002"), MatterId("1002"), MatterId("2003") }, rows.Rows.Cast<DataRow>().Select(r => (int)r["xMatter_"]));
            Assert.Equal(160000L, Convert.ToInt64(rows.Rows[0]["xBuyPrice"]));
            Assert.Equal(last["xLastBuyDate"], rows.Rows[0]["xLastBuyDate"]);

            // The filter keeps the rows of one matter code.
            var filter = App.Get<vshFilterView>(f, "filterView1");
            // The filter text must leave only the detail row of matter 1002 in bsDetails.
            App.AllControls(filter).OfType<TextBox>().First().Text = "1002";
            Application.DoEvents();
            Assert.Equal(1, App.Get<BindingSource>(f, "bsDetails").Count);
            f.Close();
        }

        /// <summary>A new inquiry of the first contractor, with the focus in the code cell of its first row.</summary>
        static DataGridViewMrg NewInquiry(frmContractorBuyPrice f)
        {
            App.Click(App.Get<vshNavigator>(f, "nvgtrMaster"), "btnInsert");
            var contractorBox = App.Get<Accounting.SelectCodeNew>(f, "cmxFactorCode");
            contractorBox.SelectedValue = (int)DataTier.GetTableData("select top 1 x_ from tCode where xIsPerson = 1 order by x_").Rows[0]["x_"];
            // Setting SelectedValue in code does not validate the control, so WriteValue pushes
            // the contractor into the bound record at once.
            contractorBox.DataBindings["SelectedValue"].WriteValue();
            var grid = App.Get<DataGridViewMrg>(f, "dgDetails");
            grid.Focus();
            // DoEvents handles the pending focus and layout messages before the caller starts
            // typing.
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void PickedMatterShowsInItsRowWhichStaysAndTheFocusGoesOnInTheGrid()
        {
            var f = App.Open<frmContractorBuyPrice>("استعلام قیمت از پیمانکار");
            var master = App.Get<vshNavigator>(f, "nvgtrMaster");
            var grid = NewInquiry(f);
            int code = App.Get<DataGridViewColumn>(f, "xMatterCodeDataGridViewTextBoxColumn").Index;
            grid.CurrentCell = grid[code, 0];
            App.OnDialog<Accounting.frmMatterList>(d => App.Choose(d, "3003"), () => App.Char(grid, '+'));
            // The picked code stays in its cell, the cursor moves on to the price, and the grid
            // keeps the focus.
            Assert.Equal("3003", grid[code, 0].Value);
            Assert.Equal(App.Get<DataGridViewColumn>(f, "xBuyPriceDataGridViewTextBoxColumn").Index, grid.CurrentCell.ColumnIndex);
            Assert.True(grid.ContainsFocus);
            App.Answering("Yes", () => App.Click(master, "btnEdit"));
            // Saving stores exactly one detail row, the picked matter.
            Assert.Equal(new[] { MatterId("3003") }, DataTier.Query("select xMatter_ from tContractorBuyPriceDetails where xContractorBuyPrice_ = @x", "@x", master.Curx_.Value)
                .Rows.Cast<DataRow>().Select(r => (int)r["xMatter_"]));
            f.Close();
        }

        [Fact]
        public void UnknownCodeAlarmsOnceWhenTheMainWindowIsActivatedAgain()
        {
            var f = App.Open<frmContractorBuyPrice>("استعلام قیمت از پیمانکار");
            var grid = NewInquiry(f);
            int code = App.Get<DataGridViewColumn>(f, "xMatterCodeDataGridViewTextBoxColumn").Index;
            // The unknown code is typed, then the main window is made active again while the
            // message is still being answered.
            var alarms = App.Answering("OK", () =>
            {
                App.Type(grid, code, 0, "9999");
                // What Mono does when the main window is active again after the alarm.
                App.SignIn().ActiveControl = f;
                Application.DoEvents();
            });
            // Reactivation must not raise the message a second time, and the code cell must still
            // be in edit mode.
            Assert.Equal(new[] { "كد كالاي وارد شده وجود ندارد." }, alarms);
            Assert.True(grid.IsCurrentCellInEditMode);
            // The edit is ended answering No, so the form can close.
            App.Answering("No", () => App.Click(App.Get<vshNavigator>(f, "nvgtrMaster"), "btnEdit"));
            f.Close();
        }
    }
}
