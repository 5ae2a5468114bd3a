/*
 * Browses and creates header rows of the PrdEstimationAndDetailsShortage table for the current
 * period, each shown with a product grid and a material grid below it. The main navigator's GetX
 * delegate runs a count-and-position query, then refills three tables of one shared typed dataset
 * for the chosen key. Three binding sources feed those tables to the header controls, dgvRequest
 * and dataGridViewMrg1. The show button first rebuilds the zPrdMatterSellStatistic table from
 * earlier periods' databases. It then calls the registration adapter with the header settings and
 * repositions the navigator on the result. A toolbar button rewrites the PrdEstimationException
 * rows from a selection dialog.
 */
using Accounting;
using Components;
using Lib;
using static Lib.GeneralMenu;
using ProductPro.Output.ds;
using ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using static Lib.ControlEnums;

namespace ProductPro {
    public class frmPrdEstimationAndDetailsShortage : frmBase {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private vshDateTextbox tbDate;
        private System.Windows.Forms.Label label5;
        private vshDataGridView vshDataGridView1;
        private vshDataGridViewTextBoxColumn xConsume;
        private vshNavigator nvgtrMain;
        private SelectMatterGoups selectMatterGoups1;
        private System.Windows.Forms.Label label1;
        private vshShowButton btnShow;
        private vshNavigator nvgtrMaster1;
        private System.Windows.Forms.BindingSource bsMaster;
        /// <summary>
        /// One dataset instance shared by every binding source and adapter on the form, so clearing
        /// or filling a table here changes what the bound grids and controls show.
        /// </summary>
        private dsProductDetailsInventory dsProductDetailsInventory;
        private System.Windows.Forms.BindingSource bsDetails;
        private vshNavigator nvgtrDetails;
        private DataGridViewMrg dgvRequest;
        /// <summary>
        /// Each of these three select adapters is filled with the single key chosen in GetX: master
        /// rows feed dgvRequest, details rows feed dataGridViewMrg1, and the header table feeds
        /// bsMain.
        /// </summary>
        private spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter;
        private spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter;
        private System.Windows.Forms.BindingSource bsMain;
        private spPrdEstimationAndDetailsShortage_SelectTableAdapter spPrdEstimationAndDetailsShortage_SelectTableAdapter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label4;
        private vshFilterView vshFilterView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label2;
        private DataGridViewMrg dataGridViewMrg1;
        private vshDataGridViewTextBoxColumn xMatterCodeDataGridViewTextBoxColumn1;
        private vshDataGridViewTextBoxColumn xMatterNameDataGridViewTextBoxColumn1;
        private vshDataGridViewTextBoxColumn xUnitNameDataGridViewTextBoxColumn1;
        private vshDataGridViewTextBoxColumn xProductionNeedDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xRemainDataGridViewTextBoxColumn1;
        private vshDataGridViewTextBoxColumn xOrderRemain;
        private vshDataGridViewTextBoxColumn xMustOrderDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn xODate;
        private vshDataGridViewTextBoxColumn xOAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn xOFullName;
        private vshFilterView filterView1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripButton btnException;
        private vshDataGridViewTextBoxColumn xMatterCodeDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xMatterNameDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xUnitNameDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xSumAmount;
        private MslDataGridViewPriceTextBoxColumn xSumSellPrice;
        private vshDataGridViewTextBoxColumn xAvgAmountDataGridViewTextBoxColumn;
        private MslDataGridViewPriceTextBoxColumn xAvgPriceDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn xIsBestDataGridViewCheckBoxColumn;
        private vshDataGridViewTextBoxColumn xOrderPointDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xProductCountDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xOrderRemDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xRemainDataGridViewTextBoxColumn;
        private vshDataGridViewTextBoxColumn xNeededCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn xStopProduct;
        private System.Windows.Forms.BindingSource bindingSource1;
        private spPrdEstimationException_SelectTableAdapter spPrdEstimationException_SelectTableAdapter;
        /// <summary>
        /// Called only from btnShow_Click with the current header settings; the x_ of its first
        /// returned row decides how the navigator moves afterwards.
        /// </summary>
        private spPrdEstimationAndDetailsShortage_RegTableAdapter spPrdEstimationAndDetailsShortage_RegTableAdapter;
        private System.Windows.Forms.CheckBox checkBox1;
        private vshComboBoxPro vshComboBoxPro1;
        private vshDateTimeLabel vshDateTimeLabel1;
        private vshComboBoxPro cmxUser;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label13;
        private vshDateTimeLabel label17;
        private System.Windows.Forms.BindingSource bsUser;
        private SecUser_ComboTableAdapter secUser_ComboTableAdapter;
        /// <summary>
        /// Starts at -1. GetX uses it as the record key only when it is positive, and
        /// SetPositionWithKey gives the value -2 special handling.
        /// </summary>
        private int xCurFactor_ = -1;
        private System.ComponentModel.IContainer components = null;

        public frmPrdEstimationAndDetailsShortage() {
            InitializeComponent();

            base.Navigator = this.nvgtrMain;

            base.Navigator.pdats = this.pdats;
            nvgtrMaster1.SelectPrintKey = "PrdEstimation";
            nvgtrDetails.SelectPrintKey = "PrdEstimationDetails";

            ControlArray = new List<System.Windows.Forms.Control>
            {
                tbDate, selectMatterGoups1, checkBox1, btnShow, dgvRequest
            };

            // Amount formatting for the numeric columns of the master grid; the group below covers
            // the details grid.
            GUI.SetAmountColumn(xSumAmount, true);
            GUI.SetAmountColumn(xAvgAmountDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xOrderPointDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xProductCountDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xOrderRemDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xRemainDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xNeededCountDataGridViewTextBoxColumn, true);

            GUI.SetAmountColumn(xOrderRemain, true);
            GUI.SetAmountColumn(xProductionNeedDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xRemainDataGridViewTextBoxColumn1, true);

            GUI.SetAmountColumn(xProductionNeedDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xMustOrderDataGridViewTextBoxColumn, true);
            GUI.SetAmountColumn(xOAmount, true);

            GUI.SetDataGridView(dgvRequest, true, Color.Aqua, false);
            GUI.SetDataGridView(dataGridViewMrg1, true, Color.WhiteSmoke, false);

            // All five permission flags are granted to the form.
            base.can = new Permission.CanUser(true, true, true, true, true);

            PrivateShortcuts = new List<mnItem>()
            {
                new mnItem("تعویض مبلغ روی اقلام", CalcDeficit, Keys.S | Keys.Control, Enablity.Always),
            };

            // Navigation callback: i is the navigator command. It builds a position query for the
            // current key, updates count, position and button state from the single returned row,
            // then reloads all three tables for the resulting x_.
            base.Navigator.GetX = (i) =>
            {
                string x;
                // The key is xCurFactor_ when positive, otherwise the navigator's current key, or
                // "-1" when there is none; for example xCurFactor_ = -1 and Curx_ = 15 gives x =
                // "15".
                if (xCurFactor_ <= 0)
                    x = base.Navigator.Curx_ == null ? "-1" : base.Navigator.Curx_.ToString();
                else
                    x = xCurFactor_.ToString();

                // A key of "-2" with command 0 is handled as command 2.
                if (x == "-2" && i == 0) i = 2;

                // Restricts the count and position query to rows of the current period.
                string faxSel = " xPeriod_ = " + Util.xCurPeriod_;

                // The anchor value follows the sort column: sorting by xDate yields the quoted
                // date of the current row, sorting by xNo yields its number, and sorting by x_ or
                // anything else yields an empty anchor.
                string position = base.Navigator.Sort == "x_" ? "" :
                    base.Navigator.Sort == "xDate" ? "'" + base.Navigator["xDate"]?.ToString() + "'" :
                    base.Navigator.Sort == "xNo" ? base.Navigator["xNo"].ToString() : "";

                // Sort "" or "x_" gives "Order by x_"; Sort "xDate" gives "Order by xDate, x_", so
                // rows with the same date keep a fixed order by key.
                string orderby = (base.Navigator.Sort ?? "") == "" ? "x_" : base.Navigator.Sort == "x_" ? base.Navigator.Sort : (base.Navigator.Sort + ", x_");
                string fxOrder = "Order by " + orderby;

                base.Navigator.MaintblName = "PrdEstimationAndDetailsShortage";
                string s = base.Navigator.GetfxCommand(faxSel, fxOrder, i, x, position);

                base.Navigator.DurringFillPosition = true;
                // Rows[0] requires the query to return at least one row; xCount, xPos and x_ are
                // all read from that row.
                System.Data.DataRow r = Lib.DataTier.GetTableData(s, System.Data.CommandType.Text).Rows[0];


                base.Navigator.Count = int.Parse(r["xCount"].ToString());
                base.Navigator.Position = int.Parse(r["xPos"].ToString());

                base.Navigator.SetPositionLable();
                base.Navigator.SetEnablityButtons();
                // Insert starts an insert after count and position are updated, and skips the
                // reload.
                if (i == (int)vshNavigator.CommandKind.Insert)
                {
                    base.Navigator.btnInsert_Click(null, null);
                    return;
                }

                // DBNull means no row matched, so the method stops after updating count and
                // position and leaves the three tables as they were.
                if (r["x_"] == DBNull.Value)
                    return;

                base.Navigator.Curx_ = int.Parse(r["x_"].ToString());

                // The tables are cleared before the new connection string is applied and the fills
                // run, so rows of the previous key do not stay visible.
                dsProductDetailsInventory.spPrdEstimationAndDetailsShortageMaster_Select.Clear();
                dsProductDetailsInventory.spPrdEstimationAndDetailsShortageDetails_Select.Clear();
                dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.Clear();
                // A chained assignment gives all three adapters the same connection string as the
                // current organisation.
                spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter.Connection.ConnectionString =
                    spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter.Connection.ConnectionString =
                        spPrdEstimationAndDetailsShortage_SelectTableAdapter.Connection.ConnectionString = Lib.Datum.Organ.GetConnectionStr();

                spPrdEstimationAndDetailsShortage_SelectTableAdapter.Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select, base.Navigator.Curx_.Value);
                spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter.Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortageMaster_Select, base.Navigator.Curx_.Value);
                spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter.Fill(dsProductDetailsInventory.spPrdEstimationAndDetailsShortageDetails_Select, base.Navigator.Curx_.Value);

                // After the master fill, dgvRequest rows whose xStopProduct cell is "True" are
                // painted slate gray.
                dgvRequest.SetRowBackColor(Color.SlateGray, xStopProduct.Index, "True");
            };


            vshFilterView1.Navigator = nvgtrMaster1;
            filterView1.Navigator = nvgtrDetails;

            // Applies the header texts for the checkbox's starting state, since CheckedChanged has
            // not fired yet.
            checkBox1_CheckedChanged(null, null);
        }

        void ClearDetails(object sender, EventArgs e) {
        }

        /// <summary>
        /// Sets tbDate to the current date and gives both read-only navigators the main navigator's
        /// permissions.
        /// </summary>
        private void frmUser_Load(object sender, EventArgs e) {
            nvgtrMaster1.EnableInsert = true;
            tbDate.Date = Util.xCurDate;

            nvgtrMaster1.CanUser = nvgtrDetails.CanUser = this.nvgtrMain.CanUser;
        }

        private void nvgtrMaster_AfterEditableChange(object sender, EventArgs e) {
            tbDate.Focus();
        }

        private void dgvRequest_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
        }

        private void vshNavigator1_OnViewReport(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        /// <summary>
        /// Rebuilds zPrdMatterSellStatistic in the current database from the factor rows of earlier
        /// periods. Each earlier period's tables are read through the database name it reports.
        /// </summary>
        void ReadOldPeriods() {
            string s1;

            Period.GetOldPeriodDBName();

            // Dropping the table first means every run starts empty, so lines from an earlier run
            // are never mixed in.
            s1 = @"
                    if EXISTS (SELECT * from sys.objects WHERE name = 'zPrdMatterSellStatistic' and type = 'u')
                        DROP TABLE zPrdMatterSellStatistic;
                     
                        ";
            DataTier.GetTableData(s1, CommandType.Text);

            // Single quotes are doubled so the group list can sit inside a T-SQL string literal; a
            // null selection becomes an empty list.
            string groups = (selectMatterGoups1.xOrders ?? "").Replace("'", "''");

            // Only periods other than the current one whose start date is before the current
            // period's start are read, oldest first.
            foreach (var p in Period.GetPeriodsOfTimePeriod("0", tbDate.Date).OrderBy(x => x.xStartDate).Where(x => x.xPeriod_ != Util.xCurPeriod_ && x.xStartDate.CompareTo(Util.xCurPeriodStartDate) < 0))
            {
                // The first period creates the table with SELECT INTO and later periods insert
                // into it. Factor type 6 is read when checkBox1 is checked, otherwise type 2. A
                // group list of "-2" matches every item; otherwise an item's xMatterHeader_ (null
                // counted as 0) must equal one entry of the ';'-split list.
                s1 = @"
                     declare @xFt_ int
                     set @xFt_ = "+ (checkBox1.Checked ? "6" : "2") + @"
                     declare @xGroups nvarchar(3000)
                     set @xGroups = '" + groups + @"'
                    if Not EXISTS (SELECT * from sys.objects WHERE name = 'zPrdMatterSellStatistic' and type = 'u')

                    SELECT     m.x_, 
		                       xAmount, 
		                       isnull(xPriceSum, 0) - ISNULL(fd.xDiscountPrice, 0) AS xPurePriceSum, f.xDate 
                     into zPrdMatterSellStatistic
	                    FROM         " + p.xDbName + @".dbo.tFactor AS f 
		                    INNER JOIN	"+ p.xDbName + @".dbo.tFactorDetails AS fd ON f.x_ = fd.xFactor_ 
		                    INNER JOIN	"+ p.xDbName + @".dbo.tMatter AS m ON fd.xMatter_ = m.x_
		                    inner join "+ p.xDbName + @".dbo.Split(@xGroups, ';') c on @xGroups = '-2' or cast(c.items as int) = isnull(xMatterHeader_, 0)
		                    WHERE     (f.xFactorType_ in (@xFt_))
                              and f.xPeriod_ =" + p.xPeriod_ + @"

                    else
                        insert into zPrdMatterSellStatistic(x_,xAmount, xPurePriceSum, xDate)
                        SELECT     m.x_, 
		                       xAmount, 
		                       isnull(xPriceSum, 0) - ISNULL(fd.xDiscountPrice, 0) AS xPurePriceSum, f.xDate 
	                    FROM         " + p.xDbName + @".dbo.tFactor AS f 
		                    INNER JOIN	"+ p.xDbName + @".dbo.tFactorDetails AS fd ON f.x_ = fd.xFactor_ 
		                    INNER JOIN	"+ p.xDbName + @".dbo.tMatter AS m ON fd.xMatter_ = m.x_
		                    inner join "+ p.xDbName + @".dbo.Split(@xGroups, ';') c on @xGroups = '-2' or cast(c.items as int) = isnull(xMatterHeader_, 0)
		                    WHERE     (f.xFactorType_ in (@xFt_))
                              and f.xPeriod_ =" + p.xPeriod_;

                DataTier.GetTableData(s1, CommandType.Text);
            }

            // When no earlier period exists, this creates the table empty, so the table exists
            // after every call.
            s1 = @"
                    if Not EXISTS (SELECT * from sys.objects WHERE name = 'zPrdMatterSellStatistic' and type = 'u')
                       CREATE TABLE [dbo].[zPrdMatterSellStatistic](
	                        [x_] [int] NOT NULL,
	                        [xAmount] [decimal](24, 10) NULL,
	                        [xPurePriceSum] [bigint] NULL,
	                        [xDate] [nvarchar](10) NOT NULL
                        ) ON [PRIMARY]
                        ";
            DataTier.GetTableData(s1, CommandType.Text);
        }

        /// <summary>
        /// Stores the group selection, rebuilds the statistic table, then registers a header with
        /// the form's settings and moves the navigator.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e) {
            // The stored selection is what nvgtrMaster_BeforeInsert later puts into new header
            // rows as the default xGroups.
            Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup] = selectMatterGoups1.xOrders;

            ReadOldPeriods();

            spPrdEstimationAndDetailsShortage_RegTableAdapter.Connection.ConnectionString = Lib.Datum.Organ.GetConnectionStr();
            int x_ = 0;
            // If the navigator's x_ is null text or not a number, TryParse leaves x_ at 0.
            int.TryParse(nvgtrMain["x_"].ToString(), out x_);


            // The numeric settings are passed in the order 1, 3, 2, 4, 5, not in field-name order,
            // so keep that order when changing the parameter list.
            spPrdEstimationAndDetailsShortage_RegTableAdapter.Fill(
                dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Reg,
                Util.xCurPeriod_,
                tbDate.Date,
                selectMatterGoups1.xOrders,
                x_,
                (int)numericUpDown1.Value,
                (int)numericUpDown3.Value,
                (int)numericUpDown2.Value,
                (int)numericUpDown4.Value,
                (int)numericUpDown5.Value,
                checkBox1.Checked,
                Util.xCurUser_);

            // First() throws if the adapter returns no rows.
            x_ = dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Reg.First().x_;

            // A negative result key, or a navigator sitting at its last position, sends command 2;
            // otherwise command 0 reloads through GetX.
            if (x_ < 0 || base.Navigator.Position == navigator.Count)
                navigator.GetX(2);
            else
                navigator.GetX(0);
        }

        private void dgvRequest_Click(object sender, EventArgs e) {
        }


        /// <summary>
        /// Loads the user list behind bsUser, which both read-only combos use to show the creator
        /// and editor of the header row.
        /// </summary>
        public override bool FillAction() {
            this.secUser_ComboTableAdapter.Connection.ConnectionString = Lib.Datum.Organ.GetConnectionStr();
            this.secUser_ComboTableAdapter.Fill(this.dsProductDetailsInventory.SecUser_Combo, 0, 0);
            return true;
        }

        private void DataGridView1_Enter(object sender, EventArgs e) {
        }

        private void mslDatagrid1_Enter(object sender, EventArgs e) {
        }

        private void nvgtrMaster_BeforeSave(object sender, CancelEventArgs e) {

        }

        void CalcDeficit(object sender, EventArgs e) {
        }

        /// <summary>
        /// Starts with command 0; a -2 key uses the form's open state as the command, but a
        /// one-record open with insert enabled always falls back to 0.
        /// </summary>
        protected override void SetPositionWithKey()
        {
            int i = 0;
            if (xCurFactor_ == -2)
                i = (int)base.xOpenState;
            if (base.xOpenState == frmBase.OpenState.OneFactor && base.Navigator.EnableInsert)
                i = 0;
            base.Navigator.GetX(i);
        }

        /// <summary>
        /// Before a new header row is created, its columns default to the current date and to the
        /// settings last saved in the system registry, so the bound numeric boxes and the group
        /// selector start from those values.
        /// </summary>
        private void nvgtrMaster_BeforeInsert(object sender, System.ComponentModel.CancelEventArgs e) {
            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xDateColumn.DefaultValue = Lib.Util.xCurDate;

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xMatterIsBestSellerPeriodColumn.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_MatterIsBestSellerPeriod];

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xMatterIsBestSellerRateColumn.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_MatterIsBestSellerRate];

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xMatterOrderPointIncRateColumn.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_MatterOrderPointIncRate];

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xMatterProductionIncRateColumn.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_MatterProductionIncRate];

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xBestSellerProductionIncRate2Column.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_BestSellerProductionIncRate2];

            dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select.xGroupsColumn.DefaultValue =
                Registery.SystemRecord[Registery.SR.PrdEstimationAndDetails_xGroup];
        }

        private void vshDataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
        }

        /// <summary>
        /// Only the Save command writes the header table back; any other command returns true
        /// without touching the database.
        /// </summary>
        public override bool UpdateAction(vshNavigator.CommandKind command) {
            if (command == vshNavigator.CommandKind.Save)
                this.spPrdEstimationAndDetailsShortage_SelectTableAdapter.Update(dsProductDetailsInventory.spPrdEstimationAndDetailsShortage_Select);
            return true;
        }

        /// <summary>
        /// One-column row shape turned into a DataTable for the bulk copy; SqlBulkCopy without
        /// column mappings matches columns by position.
        /// </summary>
        public class PrdExpetion {
            public int xMatter_ { get; set; }

            public PrdExpetion(int m) {
                this.xMatter_ = m;
            }
        }

        /// <summary>
        /// Lets the user tick items in a dialog and replaces the whole PrdEstimationException table
        /// with the ticked item keys.
        /// </summary>
        private void btnException_Click(object sender, EventArgs e) {
            spPrdEstimationException_SelectTableAdapter.Connection.ConnectionString = Lib.Datum.Organ.GetConnectionStr();
            spPrdEstimationException_SelectTableAdapter.Fill(dsProductDetailsInventory.spPrdEstimationException_Select);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("xIsSelected", "انتخاب");
            dic.Add("xMatterCode", "کد کالا");
            dic.Add("xMatterName", "نام کالا");


            var f = new frmDialog(bindingSource1, dic, "x_", "انتخاب اقلام مستثنا"
                , null
                , null
                , new int[]{
                50, 150, 250
                }
            );

            f.AllowSort = true;
            f.CanSelectRecord = true;

            // Cancel leaves the stored exception rows unchanged.
            if (f.ShowDialog() == DialogResult.Cancel)
                return;

            // The delete and the bulk copy are separate operations, so if the copy fails the table
            // is left empty. FireTriggers makes insert triggers on the destination table run.
            Lib.DataTier.GetTableData("delete from PrdEstimationException", CommandType.Text);

            using var bulkCopy = new SqlBulkCopy(Lib.Datum.Organ.ConnectionStr, SqlBulkCopyOptions.FireTriggers)
            {
                DestinationTableName = "dbo.PrdEstimationException"
            };

            // Only rows whose xIsSelected is true are copied, keyed by their x_.
            List<PrdExpetion> l = (from x in dsProductDetailsInventory.spPrdEstimationException_Select.Where(x => x.xIsSelected) select new PrdExpetion(x.x_)).ToList();

            DataTable value = ListToTable.ToDataTable<PrdExpetion>(l);
            bulkCopy.WriteToServer(value);

        }



        /// <summary>
        /// The two sum column headers switch between sales-order and sales wording, matching the
        /// factor type that ReadOldPeriods reads for the same checkbox.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            xSumAmount.HeaderText = checkBox1.Checked ? "مقدار سفارش فروش کل" : "مقدار فروش کل";
            xSumSellPrice.HeaderText = checkBox1.Checked ? "مبلغ سفارش فروش کل" : "مبلغ فروش کل";


        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the eight-row layout: main navigator, parameter panel, master grid, master
        /// navigator, master filter, details grid, details navigator and details filter. The header
        /// controls are bound to bsMain columns, so edits go straight into the header row.
        /// numericUpDown2 and numericUpDown3 accept values down to -100.
        /// </summary>
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::Lib.Permission.CanUser canUser = new global::Lib.Permission.CanUser();
            global::Lib.Permission.CanUser canUser2 = new global::Lib.Permission.CanUser();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::Lib.Permission.CanUser canUser3 = new global::Lib.Permission.CanUser();
            global::System.ComponentModel.ComponentResourceManager resourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(frmPrdEstimationAndDetailsShortage));
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.filterView1 = new global::Lib.vshFilterView();
            this.dataGridViewMrg1 = new global::Components.DataGridViewMrg();
            this.xMatterCodeDataGridViewTextBoxColumn1 = new global::Components.vshDataGridViewTextBoxColumn();
            this.xMatterNameDataGridViewTextBoxColumn1 = new global::Components.vshDataGridViewTextBoxColumn();
            this.xUnitNameDataGridViewTextBoxColumn1 = new global::Components.vshDataGridViewTextBoxColumn();
            this.xProductionNeedDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xRemainDataGridViewTextBoxColumn1 = new global::Components.vshDataGridViewTextBoxColumn();
            this.xOrderRemain = new global::Components.vshDataGridViewTextBoxColumn();
            this.xMustOrderDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xODate = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xOAmount = new global::Components.vshDataGridViewTextBoxColumn();
            this.xOFullName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsDetails = new global::System.Windows.Forms.BindingSource(this.components);
            this.dsProductDetailsInventory = new global::ProductPro.Output.ds.dsProductDetailsInventory();
            this.vshFilterView1 = new global::Lib.vshFilterView();
            this.nvgtrDetails = new global::Lib.vshNavigator();
            this.nvgtrMaster1 = new global::Lib.vshNavigator();
            this.bsMaster = new global::System.Windows.Forms.BindingSource(this.components);
            this.dgvRequest = new global::Components.DataGridViewMrg();
            this.xMatterCodeDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xMatterNameDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xUnitNameDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xSumAmount = new global::Components.vshDataGridViewTextBoxColumn();
            this.xSumSellPrice = new global::Components.MslDataGridViewPriceTextBoxColumn();
            this.xAvgAmountDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xAvgPriceDataGridViewTextBoxColumn = new global::Components.MslDataGridViewPriceTextBoxColumn();
            this.xIsBestDataGridViewCheckBoxColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.xOrderPointDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xProductCountDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xOrderRemDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xRemainDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xNeededCountDataGridViewTextBoxColumn = new global::Components.vshDataGridViewTextBoxColumn();
            this.xStopProduct = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nvgtrMain = new global::Lib.vshNavigator();
            this.bsMain = new global::System.Windows.Forms.BindingSource(this.components);
            this.btnException = new global::System.Windows.Forms.ToolStripButton();
            this.panel2 = new global::System.Windows.Forms.Panel();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.vshComboBoxPro1 = new global::Components.vshComboBoxPro(this.components);
            this.vshDateTimeLabel1 = new global::Components.vshDateTimeLabel();
            this.cmxUser = new global::Components.vshComboBoxPro(this.components);
            this.label19 = new global::System.Windows.Forms.Label();
            this.label13 = new global::System.Windows.Forms.Label();
            this.label17 = new global::Components.vshDateTimeLabel();
            this.checkBox1 = new global::System.Windows.Forms.CheckBox();
            this.label11 = new global::System.Windows.Forms.Label();
            this.label12 = new global::System.Windows.Forms.Label();
            this.numericUpDown5 = new global::System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new global::System.Windows.Forms.NumericUpDown();
            this.label10 = new global::System.Windows.Forms.Label();
            this.label9 = new global::System.Windows.Forms.Label();
            this.label8 = new global::System.Windows.Forms.Label();
            this.numericUpDown3 = new global::System.Windows.Forms.NumericUpDown();
            this.label6 = new global::System.Windows.Forms.Label();
            this.numericUpDown2 = new global::System.Windows.Forms.NumericUpDown();
            this.label4 = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.numericUpDown1 = new global::System.Windows.Forms.NumericUpDown();
            this.btnShow = new global::Components.vshShowButton();
            this.selectMatterGoups1 = new global::Accounting.SelectMatterGoups();
            this.tbDate = new global::Components.vshDateTextbox();
            this.label5 = new global::System.Windows.Forms.Label();
            this.label1 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.label7 = new global::System.Windows.Forms.Label();
            this.vshDataGridView1 = new global::Components.vshDataGridView();
            this.xConsume = new global::Components.vshDataGridViewTextBoxColumn();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.sqlConnection1 = new global::System.Data.SqlClient.SqlConnection();
            this.spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter();
            this.spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter();
            this.spPrdEstimationAndDetailsShortage_SelectTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.spPrdEstimationAndDetailsShortage_SelectTableAdapter();
            this.bindingSource1 = new global::System.Windows.Forms.BindingSource(this.components);
            this.spPrdEstimationException_SelectTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.spPrdEstimationException_SelectTableAdapter();
            this.spPrdEstimationAndDetailsShortage_RegTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.spPrdEstimationAndDetailsShortage_RegTableAdapter();
            this.bsUser = new global::System.Windows.Forms.BindingSource(this.components);
            this.secUser_ComboTableAdapter = new global::ProductPro.Output.ds.dsProductDetailsInventoryTableAdapters.SecUser_ComboTableAdapter();
            this.tableLayoutPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.dataGridViewMrg1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsDetails).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dsProductDetailsInventory).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrDetails).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrMaster1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsMaster).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvRequest).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrMain).BeginInit();
            this.nvgtrMain.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.bsMain).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown5).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown4).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown3).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown2).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.btnShow).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.vshDataGridView1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bindingSource1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsUser).BeginInit();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.filterView1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewMrg1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.vshFilterView1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.nvgtrDetails, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.nvgtrMaster1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.nvgtrMain, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.tableLayoutPanel1.Location = new global::System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50f));
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 33f));
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50f));
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 33f));
            this.tableLayoutPanel1.Size = new global::System.Drawing.Size(1104, 572);
            this.tableLayoutPanel1.TabIndex = 0;
            this.filterView1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.filterView1.FilterColoumn = null;
            this.filterView1.FilterOperator = "LIKE";
            this.filterView1.FilterSuffixTextAnd = "";
            this.filterView1.FilterSuffixTextOR = "";
            this.filterView1.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.filterView1.Location = new global::System.Drawing.Point(3, 542);
            this.filterView1.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterView1.Name = "filterView1";
            this.filterView1.Navigator = null;
            this.filterView1.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.filterView1.Size = new global::System.Drawing.Size(1098, 26);
            this.filterView1.TabIndex = 1000000037;
            this.dataGridViewMrg1.AllowUserToAddRows = false;
            this.dataGridViewMrg1.AllowUserToDeleteRows = false;
            this.dataGridViewMrg1.AllowUserToResizeRows = false;
            this.dataGridViewMrg1.AutoGenerateColumns = false;
            this.dataGridViewMrg1.AutoNavigateToNextControlOnLastRow = false;
            this.dataGridViewMrg1.AutoSizeHeight = false;
            this.dataGridViewMrg1.BackgroundColor = global::System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new global::System.Drawing.Font("B Yekan", 10f);
            dataGridViewCellStyle.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMrg1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dataGridViewMrg1.ColumnHeadersHeight = 30;
            this.dataGridViewMrg1.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
            {
                this.xMatterCodeDataGridViewTextBoxColumn1,
                this.xMatterNameDataGridViewTextBoxColumn1,
                this.xUnitNameDataGridViewTextBoxColumn1,
                this.xProductionNeedDataGridViewTextBoxColumn,
                this.xRemainDataGridViewTextBoxColumn1,
                this.xOrderRemain,
                this.xMustOrderDataGridViewTextBoxColumn,
                this.xODate,
                this.xOAmount,
                this.xOFullName
            });
            this.dataGridViewMrg1.DataSource = this.bsDetails;
            this.dataGridViewMrg1.DeSelectAfterLostFocus = false;
            this.dataGridViewMrg1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMrg1.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewMrg1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.dataGridViewMrg1.HandleInputKeyInEditingControl = true;
            this.dataGridViewMrg1.Location = new global::System.Drawing.Point(3, 378);
            this.dataGridViewMrg1.MergedColomns = null;
            this.dataGridViewMrg1.Name = "dataGridViewMrg1";
            this.dataGridViewMrg1.NextControl = null;
            this.dataGridViewMrg1.PerControl = null;
            this.dataGridViewMrg1.ReadOnly = true;
            this.dataGridViewMrg1.RowHeadersWidth = 40;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f);
            this.dataGridViewMrg1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMrg1.RowTemplate.Height = 26;
            this.dataGridViewMrg1.Size = new global::System.Drawing.Size(1098, 137);
            this.dataGridViewMrg1.TabIndex = 1000000036;
            this.xMatterCodeDataGridViewTextBoxColumn1.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xMatterCodeDataGridViewTextBoxColumn1.DataPropertyName = "xMatterCode";
            this.xMatterCodeDataGridViewTextBoxColumn1.GroupHeaderText = null;
            this.xMatterCodeDataGridViewTextBoxColumn1.HeaderText = "کد قطعه/مواد";
            this.xMatterCodeDataGridViewTextBoxColumn1.Name = "xMatterCodeDataGridViewTextBoxColumn1";
            this.xMatterNameDataGridViewTextBoxColumn1.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xMatterNameDataGridViewTextBoxColumn1.DataPropertyName = "xMatterName";
            this.xMatterNameDataGridViewTextBoxColumn1.GroupHeaderText = null;
            this.xMatterNameDataGridViewTextBoxColumn1.HeaderText = "نام";
            this.xMatterNameDataGridViewTextBoxColumn1.Name = "xMatterNameDataGridViewTextBoxColumn1";
            this.xMatterNameDataGridViewTextBoxColumn1.Width = 250;
            this.xUnitNameDataGridViewTextBoxColumn1.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xUnitNameDataGridViewTextBoxColumn1.DataPropertyName = "xUnit_Name";
            this.xUnitNameDataGridViewTextBoxColumn1.GroupHeaderText = null;
            this.xUnitNameDataGridViewTextBoxColumn1.HeaderText = "واحد";
            this.xUnitNameDataGridViewTextBoxColumn1.Name = "xUnitNameDataGridViewTextBoxColumn1";
            this.xUnitNameDataGridViewTextBoxColumn1.Width = 60;
            this.xProductionNeedDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xProductionNeedDataGridViewTextBoxColumn.DataPropertyName = "xProductionNeed";
            this.xProductionNeedDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xProductionNeedDataGridViewTextBoxColumn.HeaderText = "مورد نیاز تولید";
            this.xProductionNeedDataGridViewTextBoxColumn.Name = "xProductionNeedDataGridViewTextBoxColumn";
            this.xRemainDataGridViewTextBoxColumn1.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xRemainDataGridViewTextBoxColumn1.DataPropertyName = "xRemain";
            this.xRemainDataGridViewTextBoxColumn1.GroupHeaderText = null;
            this.xRemainDataGridViewTextBoxColumn1.HeaderText = "موجودی";
            this.xRemainDataGridViewTextBoxColumn1.Name = "xRemainDataGridViewTextBoxColumn1";
            this.xOrderRemain.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xOrderRemain.DataPropertyName = "xOrderRemain";
            this.xOrderRemain.GroupHeaderText = null;
            this.xOrderRemain.HeaderText = "مانده سفارش";
            this.xOrderRemain.Name = "xOrderRemain";
            this.xOrderRemain.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.xOrderRemain.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xMustOrderDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xMustOrderDataGridViewTextBoxColumn.DataPropertyName = "xMustOrder";
            this.xMustOrderDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xMustOrderDataGridViewTextBoxColumn.HeaderText = "کسری (تعداد سفارش)";
            this.xMustOrderDataGridViewTextBoxColumn.Name = "xMustOrderDataGridViewTextBoxColumn";
            this.xODate.DataPropertyName = "xODate";
            this.xODate.HeaderText = "آخرین سفارش";
            this.xODate.Name = "xODate";
            this.xOAmount.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xOAmount.DataPropertyName = "xOAmount";
            this.xOAmount.GroupHeaderText = null;
            this.xOAmount.HeaderText = "آخرین تعداد سفارش";
            this.xOAmount.Name = "xOAmount";
            this.xOAmount.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.xOAmount.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xOFullName.DataPropertyName = "xOFullName";
            this.xOFullName.HeaderText = "پیمانکار";
            this.xOFullName.Name = "xOFullName";
            this.xOFullName.Width = 200;
            this.bsDetails.DataMember = "spPrdEstimationAndDetailsShortageDetails_Select";
            this.bsDetails.DataSource = this.dsProductDetailsInventory;
            this.dsProductDetailsInventory.DataSetName = "dsProductDetailsInventory";
            this.dsProductDetailsInventory.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.vshFilterView1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.vshFilterView1.FilterColoumn = null;
            this.vshFilterView1.FilterOperator = "LIKE";
            this.vshFilterView1.FilterSuffixTextAnd = "";
            this.vshFilterView1.FilterSuffixTextOR = "";
            this.vshFilterView1.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.vshFilterView1.Location = new global::System.Drawing.Point(3, 346);
            this.vshFilterView1.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.vshFilterView1.Name = "vshFilterView1";
            this.vshFilterView1.Navigator = null;
            this.vshFilterView1.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.vshFilterView1.Size = new global::System.Drawing.Size(1098, 25);
            this.vshFilterView1.TabIndex = 1000000035;
            this.nvgtrDetails.AccessibleRole = global::System.Windows.Forms.AccessibleRole.None;
            this.nvgtrDetails.AddNewItem = null;
            this.nvgtrDetails.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.nvgtrDetails.AskBeforeSave = true;
            this.nvgtrDetails.AutoSaveAndInsertNewRowOnLastRow = false;
            this.nvgtrDetails.AutoSize = false;
            this.nvgtrDetails.BackColor = global::System.Drawing.SystemColors.Control;
            this.nvgtrDetails.Bindingsrc = this.bsDetails;
            this.nvgtrDetails.btnInsertIsClickedNow = false;
            this.nvgtrDetails.BtnPading = 0;
            this.nvgtrDetails.ButtonsDisplayStyle = global::Lib.vshNavigator.NavigatorDisplayStyle.Both;
            this.nvgtrDetails.CanUser = canUser;
            this.nvgtrDetails.CheckBeforeArticlePermission = false;
            this.nvgtrDetails.CheckDeleteLastArticle = null;
            this.nvgtrDetails.CountItemFormat = " از ";
            this.nvgtrDetails.Dock = global::System.Windows.Forms.DockStyle.None;
            this.nvgtrDetails.ds = this.dsProductDetailsInventory;
            this.nvgtrDetails.Editable = false;
            this.nvgtrDetails.EnableDelete = false;
            this.nvgtrDetails.EnableEdit = false;
            this.nvgtrDetails.EnableFirst = false;
            this.nvgtrDetails.EnableInsert = false;
            this.nvgtrDetails.EnableLast = false;
            this.nvgtrDetails.EnableNext = false;
            this.nvgtrDetails.EnableOnView = false;
            this.nvgtrDetails.EnablePrevious = false;
            this.nvgtrDetails.EnablePrint = true;
            this.nvgtrDetails.EnableRefresh = false;
            this.nvgtrDetails.EnableSave = false;
            this.nvgtrDetails.ExportFilePath = null;
            this.nvgtrDetails.ExportGridView = this.dataGridViewMrg1;
            this.nvgtrDetails.ExportKindFormat = global::Lib.vshNavigator.ExportKind.OnlyGridView;
            this.nvgtrDetails.ExportRadGridView = null;
            this.nvgtrDetails.FilterForExport = "";
            this.nvgtrDetails.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.nvgtrDetails.GridView = this.dataGridViewMrg1;
            this.nvgtrDetails.GridViewIsReadOnly = false;
            this.nvgtrDetails.GripMargin = new global::System.Windows.Forms.Padding(0);
            this.nvgtrDetails.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nvgtrDetails.LableMessage = "";
            this.nvgtrDetails.Location = new global::System.Drawing.Point(0, 518);
            this.nvgtrDetails.MaintblName = null;
            this.nvgtrDetails.Name = "nvgtrDetails";
            this.nvgtrDetails.NotWorkInGrid = false;
            this.nvgtrDetails.PositionItem = null;
            this.nvgtrDetails.RecordFarsi = "رکورد";
            this.nvgtrDetails.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.nvgtrDetails.SelectPrintKey = null;
            this.nvgtrDetails.ShowCount = true;
            this.nvgtrDetails.ShowDelete = false;
            this.nvgtrDetails.ShowEdit = false;
            this.nvgtrDetails.ShowInsert = false;
            this.nvgtrDetails.ShowIObuttons = global::Lib.vshNavigator.ShowIOKind.OnlyOutput;
            this.nvgtrDetails.ShowNavigationButtons = true;
            this.nvgtrDetails.ShowPrint = true;
            this.nvgtrDetails.ShowRefresh = true;
            this.nvgtrDetails.ShowRepeat = false;
            this.nvgtrDetails.ShowSave = false;
            this.nvgtrDetails.ShowSearch = false;
            this.nvgtrDetails.Size = new global::System.Drawing.Size(1104, 20);
            this.nvgtrDetails.Sort = "";
            this.nvgtrDetails.State = global::Lib.vshNavigator.NavigatorState.None;
            this.nvgtrDetails.TabIndex = 1000000002;
            this.nvgtrDetails.Text = "bindingNavigator1";
            this.nvgtrMaster1.AccessibleRole = global::System.Windows.Forms.AccessibleRole.None;
            this.nvgtrMaster1.AddNewItem = null;
            this.nvgtrMaster1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.nvgtrMaster1.AskBeforeSave = true;
            this.nvgtrMaster1.AutoSaveAndInsertNewRowOnLastRow = false;
            this.nvgtrMaster1.AutoSize = false;
            this.nvgtrMaster1.BackColor = global::System.Drawing.SystemColors.Control;
            this.nvgtrMaster1.Bindingsrc = this.bsMaster;
            this.nvgtrMaster1.btnInsertIsClickedNow = false;
            this.nvgtrMaster1.BtnPading = 0;
            this.nvgtrMaster1.ButtonsDisplayStyle = global::Lib.vshNavigator.NavigatorDisplayStyle.Both;
            this.nvgtrMaster1.CanUser = canUser2;
            this.nvgtrMaster1.CheckBeforeArticlePermission = false;
            this.nvgtrMaster1.CheckDeleteLastArticle = null;
            this.nvgtrMaster1.CountItemFormat = " از ";
            this.nvgtrMaster1.Dock = global::System.Windows.Forms.DockStyle.None;
            this.nvgtrMaster1.ds = this.dsProductDetailsInventory;
            this.nvgtrMaster1.Editable = false;
            this.nvgtrMaster1.EnableDelete = false;
            this.nvgtrMaster1.EnableEdit = false;
            this.nvgtrMaster1.EnableFirst = false;
            this.nvgtrMaster1.EnableInsert = false;
            this.nvgtrMaster1.EnableLast = false;
            this.nvgtrMaster1.EnableNext = false;
            this.nvgtrMaster1.EnableOnView = false;
            this.nvgtrMaster1.EnablePrevious = false;
            this.nvgtrMaster1.EnablePrint = true;
            this.nvgtrMaster1.EnableRefresh = false;
            this.nvgtrMaster1.EnableSave = false;
            this.nvgtrMaster1.ExportFilePath = null;
            this.nvgtrMaster1.ExportGridView = this.dgvRequest;
            this.nvgtrMaster1.ExportKindFormat = global::Lib.vshNavigator.ExportKind.OnlyGridView;
            this.nvgtrMaster1.ExportRadGridView = null;
            this.nvgtrMaster1.FilterForExport = null;
            this.nvgtrMaster1.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.nvgtrMaster1.GridView = this.dgvRequest;
            this.nvgtrMaster1.GridViewIsReadOnly = false;
            this.nvgtrMaster1.GripMargin = new global::System.Windows.Forms.Padding(0);
            this.nvgtrMaster1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nvgtrMaster1.LableMessage = "";
            this.nvgtrMaster1.Location = new global::System.Drawing.Point(0, 322);
            this.nvgtrMaster1.MaintblName = null;
            this.nvgtrMaster1.Name = "nvgtrMaster1";
            this.nvgtrMaster1.NotWorkInGrid = false;
            this.nvgtrMaster1.PositionItem = null;
            this.nvgtrMaster1.RecordFarsi = "رکورد";
            this.nvgtrMaster1.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.nvgtrMaster1.SelectPrintKey = null;
            this.nvgtrMaster1.ShowCount = true;
            this.nvgtrMaster1.ShowDelete = false;
            this.nvgtrMaster1.ShowEdit = false;
            this.nvgtrMaster1.ShowInsert = false;
            this.nvgtrMaster1.ShowIObuttons = global::Lib.vshNavigator.ShowIOKind.OnlyOutput;
            this.nvgtrMaster1.ShowNavigationButtons = true;
            this.nvgtrMaster1.ShowPrint = true;
            this.nvgtrMaster1.ShowRefresh = true;
            this.nvgtrMaster1.ShowRepeat = false;
            this.nvgtrMaster1.ShowSave = false;
            this.nvgtrMaster1.ShowSearch = false;
            this.nvgtrMaster1.Size = new global::System.Drawing.Size(1104, 20);
            this.nvgtrMaster1.Sort = "";
            this.nvgtrMaster1.State = global::Lib.vshNavigator.NavigatorState.None;
            this.nvgtrMaster1.TabIndex = 1000000001;
            this.nvgtrMaster1.Text = "bindingNavigator1";
            this.bsMaster.DataMember = "spPrdEstimationAndDetailsShortageMaster_Select";
            this.bsMaster.DataSource = this.dsProductDetailsInventory;
            this.dgvRequest.AllowUserToAddRows = false;
            this.dgvRequest.AllowUserToDeleteRows = false;
            this.dgvRequest.AllowUserToResizeRows = false;
            this.dgvRequest.AutoGenerateColumns = false;
            this.dgvRequest.AutoNavigateToNextControlOnLastRow = false;
            this.dgvRequest.AutoSizeHeight = false;
            this.dgvRequest.BackgroundColor = global::System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font("B Yekan", 10f);
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRequest.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRequest.ColumnHeadersHeight = 50;
            this.dgvRequest.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
            {
                this.xMatterCodeDataGridViewTextBoxColumn,
                this.xMatterNameDataGridViewTextBoxColumn,
                this.xUnitNameDataGridViewTextBoxColumn,
                this.xSumAmount,
                this.xSumSellPrice,
                this.xAvgAmountDataGridViewTextBoxColumn,
                this.xAvgPriceDataGridViewTextBoxColumn,
                this.xIsBestDataGridViewCheckBoxColumn,
                this.xOrderPointDataGridViewTextBoxColumn,
                this.xProductCountDataGridViewTextBoxColumn,
                this.xOrderRemDataGridViewTextBoxColumn,
                this.xRemainDataGridViewTextBoxColumn,
                this.xNeededCountDataGridViewTextBoxColumn,
                this.xStopProduct
            });
            this.dgvRequest.DataSource = this.bsMaster;
            this.dgvRequest.DeSelectAfterLostFocus = false;
            this.dgvRequest.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvRequest.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvRequest.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.dgvRequest.HandleInputKeyInEditingControl = true;
            this.dgvRequest.Location = new global::System.Drawing.Point(0, 0);
            this.dgvRequest.MergedColomns = null;
            this.dgvRequest.Name = "dgvRequest";
            this.dgvRequest.NextControl = null;
            this.dgvRequest.PerControl = null;
            this.dgvRequest.ReadOnly = true;
            this.dgvRequest.RowHeadersWidth = 40;
            dataGridViewCellStyle4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f);
            this.dgvRequest.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRequest.RowTemplate.Height = 26;
            this.dgvRequest.Size = new global::System.Drawing.Size(1104, 143);
            this.dgvRequest.TabIndex = 5;
            this.xMatterCodeDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xMatterCodeDataGridViewTextBoxColumn.DataPropertyName = "xMatterCode";
            this.xMatterCodeDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xMatterCodeDataGridViewTextBoxColumn.HeaderText = "کد محصول";
            this.xMatterCodeDataGridViewTextBoxColumn.Name = "xMatterCodeDataGridViewTextBoxColumn";
            this.xMatterNameDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xMatterNameDataGridViewTextBoxColumn.DataPropertyName = "xMatterName";
            this.xMatterNameDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xMatterNameDataGridViewTextBoxColumn.HeaderText = "نام محصول";
            this.xMatterNameDataGridViewTextBoxColumn.Name = "xMatterNameDataGridViewTextBoxColumn";
            this.xMatterNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.xMatterNameDataGridViewTextBoxColumn.Width = 250;
            this.xUnitNameDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xUnitNameDataGridViewTextBoxColumn.DataPropertyName = "xUnit_Name";
            this.xUnitNameDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xUnitNameDataGridViewTextBoxColumn.HeaderText = "واحد";
            this.xUnitNameDataGridViewTextBoxColumn.Name = "xUnitNameDataGridViewTextBoxColumn";
            this.xUnitNameDataGridViewTextBoxColumn.Width = 60;
            this.xSumAmount.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xSumAmount.DataPropertyName = "xSumAmount";
            this.xSumAmount.GroupHeaderText = null;
            this.xSumAmount.HeaderText = "مقدار فروش کل";
            this.xSumAmount.Name = "xSumAmount";
            this.xSumSellPrice.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xSumSellPrice.DataPropertyName = "xSumSellPrice";
            this.xSumSellPrice.GroupHeaderText = null;
            this.xSumSellPrice.HeaderText = "مبلغ فروش کل";
            this.xSumSellPrice.IsBenefitPrice = false;
            this.xSumSellPrice.IsBuyPrice = false;
            this.xSumSellPrice.IsSellPrice = false;
            this.xSumSellPrice.Name = "xSumSellPrice";
            this.xSumSellPrice.Show4User = true;
            this.xSumSellPrice.UseStarCaracter = false;
            this.xSumSellPrice.WithDecimal = false;
            this.xAvgAmountDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xAvgAmountDataGridViewTextBoxColumn.DataPropertyName = "xAvgAmount";
            this.xAvgAmountDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xAvgAmountDataGridViewTextBoxColumn.HeaderText = "تقاضا ماهیانه";
            this.xAvgAmountDataGridViewTextBoxColumn.Name = "xAvgAmountDataGridViewTextBoxColumn";
            this.xAvgAmountDataGridViewTextBoxColumn.Width = 80;
            this.xAvgPriceDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xAvgPriceDataGridViewTextBoxColumn.DataPropertyName = "xAvgPrice";
            this.xAvgPriceDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xAvgPriceDataGridViewTextBoxColumn.HeaderText = "مبلغ میانگین فروش ماهیانه";
            this.xAvgPriceDataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xAvgPriceDataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xAvgPriceDataGridViewTextBoxColumn.IsSellPrice = false;
            this.xAvgPriceDataGridViewTextBoxColumn.Name = "xAvgPriceDataGridViewTextBoxColumn";
            this.xAvgPriceDataGridViewTextBoxColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.xAvgPriceDataGridViewTextBoxColumn.Show4User = true;
            this.xAvgPriceDataGridViewTextBoxColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xAvgPriceDataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xAvgPriceDataGridViewTextBoxColumn.WithDecimal = false;
            this.xIsBestDataGridViewCheckBoxColumn.DataPropertyName = "xIsBest";
            this.xIsBestDataGridViewCheckBoxColumn.HeaderText = "پر مصرف";
            this.xIsBestDataGridViewCheckBoxColumn.Name = "xIsBestDataGridViewCheckBoxColumn";
            this.xIsBestDataGridViewCheckBoxColumn.Width = 50;
            this.xOrderPointDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xOrderPointDataGridViewTextBoxColumn.DataPropertyName = "xOrderPoint";
            this.xOrderPointDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xOrderPointDataGridViewTextBoxColumn.HeaderText = "نقطه سفارش";
            this.xOrderPointDataGridViewTextBoxColumn.Name = "xOrderPointDataGridViewTextBoxColumn";
            this.xOrderPointDataGridViewTextBoxColumn.Width = 80;
            this.xProductCountDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xProductCountDataGridViewTextBoxColumn.DataPropertyName = "xProductCount";
            this.xProductCountDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xProductCountDataGridViewTextBoxColumn.HeaderText = "تعداد تولید";
            this.xProductCountDataGridViewTextBoxColumn.Name = "xProductCountDataGridViewTextBoxColumn";
            this.xProductCountDataGridViewTextBoxColumn.Width = 80;
            this.xOrderRemDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xOrderRemDataGridViewTextBoxColumn.DataPropertyName = "xOrderRem";
            this.xOrderRemDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xOrderRemDataGridViewTextBoxColumn.HeaderText = "مانده سفارش";
            this.xOrderRemDataGridViewTextBoxColumn.Name = "xOrderRemDataGridViewTextBoxColumn";
            this.xOrderRemDataGridViewTextBoxColumn.Width = 80;
            this.xRemainDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xRemainDataGridViewTextBoxColumn.DataPropertyName = "xRemain";
            this.xRemainDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xRemainDataGridViewTextBoxColumn.HeaderText = "موجودی";
            this.xRemainDataGridViewTextBoxColumn.Name = "xRemainDataGridViewTextBoxColumn";
            this.xRemainDataGridViewTextBoxColumn.Width = 80;
            this.xNeededCountDataGridViewTextBoxColumn.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xNeededCountDataGridViewTextBoxColumn.DataPropertyName = "xNeededCount";
            this.xNeededCountDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xNeededCountDataGridViewTextBoxColumn.HeaderText = "تعداد سفارش تولید";
            this.xNeededCountDataGridViewTextBoxColumn.Name = "xNeededCountDataGridViewTextBoxColumn";
            this.xNeededCountDataGridViewTextBoxColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.xNeededCountDataGridViewTextBoxColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xNeededCountDataGridViewTextBoxColumn.Width = 80;
            this.xStopProduct.DataPropertyName = "xStopProduct";
            this.xStopProduct.HeaderText = "توقف تولید";
            this.xStopProduct.Name = "xStopProduct";
            this.xStopProduct.ReadOnly = true;
            this.nvgtrMain.AccessibleRole = global::System.Windows.Forms.AccessibleRole.None;
            this.nvgtrMain.AddNewItem = null;
            this.nvgtrMain.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.nvgtrMain.AskBeforeSave = true;
            this.nvgtrMain.AutoSaveAndInsertNewRowOnLastRow = false;
            this.nvgtrMain.AutoSize = false;
            this.nvgtrMain.Bindingsrc = this.bsMain;
            this.nvgtrMain.btnInsertIsClickedNow = false;
            this.nvgtrMain.BtnPading = 0;
            this.nvgtrMain.ButtonsDisplayStyle = global::Lib.vshNavigator.NavigatorDisplayStyle.Both;
            this.nvgtrMain.CanUser = canUser3;
            this.nvgtrMain.CheckBeforeArticlePermission = false;
            this.nvgtrMain.CheckDeleteLastArticle = null;
            this.nvgtrMain.CountItemFormat = " از ";
            this.nvgtrMain.Dock = global::System.Windows.Forms.DockStyle.None;
            this.nvgtrMain.ds = this.dsProductDetailsInventory;
            this.nvgtrMain.Editable = false;
            this.nvgtrMain.EnableDelete = true;
            this.nvgtrMain.EnableEdit = true;
            this.nvgtrMain.EnableFirst = true;
            this.nvgtrMain.EnableInsert = true;
            this.nvgtrMain.EnableLast = true;
            this.nvgtrMain.EnableNext = true;
            this.nvgtrMain.EnableOnView = false;
            this.nvgtrMain.EnablePrevious = true;
            this.nvgtrMain.EnablePrint = false;
            this.nvgtrMain.EnableRefresh = false;
            this.nvgtrMain.EnableSave = false;
            this.nvgtrMain.ExportFilePath = null;
            this.nvgtrMain.ExportGridView = null;
            this.nvgtrMain.ExportKindFormat = global::Lib.vshNavigator.ExportKind.OnlyGridView;
            this.nvgtrMain.ExportRadGridView = null;
            this.nvgtrMain.FilterForExport = null;
            this.nvgtrMain.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.nvgtrMain.GridViewIsReadOnly = false;
            this.nvgtrMain.GripMargin = new global::System.Windows.Forms.Padding(0);
            this.nvgtrMain.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nvgtrMain.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
            {
                this.btnException
            });
            this.nvgtrMain.LableMessage = "";
            this.nvgtrMain.Location = new global::System.Drawing.Point(3, 4);
            this.nvgtrMain.MaintblName = null;
            this.nvgtrMain.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nvgtrMain.Name = "nvgtrMain";
            this.nvgtrMain.NotWorkInGrid = false;
            this.nvgtrMain.PositionItem = null;
            this.nvgtrMain.RecordFarsi = "رکورد";
            this.nvgtrMain.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.nvgtrMain.SelectPrintKey = null;
            this.nvgtrMain.ShowCount = true;
            this.nvgtrMain.ShowDelete = true;
            this.nvgtrMain.ShowEdit = false;
            this.nvgtrMain.ShowInsert = true;
            this.nvgtrMain.ShowIObuttons = global::Lib.vshNavigator.ShowIOKind.OnlyInput;
            this.nvgtrMain.ShowNavigationButtons = true;
            this.nvgtrMain.ShowPrint = true;
            this.nvgtrMain.ShowRefresh = true;
            this.nvgtrMain.ShowRepeat = false;
            this.nvgtrMain.ShowSave = false;
            this.nvgtrMain.ShowSearch = false;
            this.nvgtrMain.Size = new global::System.Drawing.Size(1098, 31);
            this.nvgtrMain.Sort = "";
            this.nvgtrMain.State = global::Lib.vshNavigator.NavigatorState.Insert;
            this.nvgtrMain.TabIndex = 1000000034;
            this.nvgtrMain.Text = "bindingNavigator1";
            this.nvgtrMain.BeforeInsert += new global::System.ComponentModel.CancelEventHandler(this.nvgtrMaster_BeforeInsert);
            this.nvgtrMain.AfterEditableChange += new global::System.EventHandler(this.nvgtrMaster_AfterEditableChange);
            this.bsMain.DataMember = "spPrdEstimationAndDetailsShortage_Select";
            this.bsMain.DataSource = this.dsProductDetailsInventory;
            this.btnException.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnException.Image = (global::System.Drawing.Image)resourceManager.GetObject("btnException.Image");
            this.btnException.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnException.Name = "btnException";
            this.btnException.Size = new global::System.Drawing.Size(23, 28);
            this.btnException.Text = "toolStripButton1";
            this.btnException.ToolTipText = "انتخاب اقلام مستثتی از براورد";
            this.btnException.Click += new global::System.EventHandler(this.btnException_Click);
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.dgvRequest);
            this.panel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.panel2.Location = new global::System.Drawing.Point(0, 179);
            this.panel2.Margin = new global::System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new global::System.Drawing.Size(1104, 143);
            this.panel2.TabIndex = 1;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.vshComboBoxPro1);
            this.panel1.Controls.Add(this.vshDateTimeLabel1);
            this.panel1.Controls.Add(this.cmxUser);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.numericUpDown5);
            this.panel1.Controls.Add(this.numericUpDown4);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.numericUpDown3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.numericUpDown2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.selectMatterGoups1);
            this.panel1.Controls.Add(this.tbDate);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.panel1.Location = new global::System.Drawing.Point(3, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(1098, 134);
            this.panel1.TabIndex = 0;
            this.vshComboBoxPro1.AutoDropDown = false;
            this.vshComboBoxPro1.BackColor = global::System.Drawing.SystemColors.Control;
            this.vshComboBoxPro1.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsMain, "xUser_Editor_", true));
            this.vshComboBoxPro1.DataSource = this.bsUser;
            this.vshComboBoxPro1.DisplayMember = "xUserName";
            this.vshComboBoxPro1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.Simple;
            this.vshComboBoxPro1.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.vshComboBoxPro1.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.vshComboBoxPro1.ForeColor = global::System.Drawing.SystemColors.InfoText;
            this.vshComboBoxPro1.FormattingEnabled = true;
            this.vshComboBoxPro1.InFiltering = false;
            this.vshComboBoxPro1.IntegralHeight = false;
            this.vshComboBoxPro1.Location = new global::System.Drawing.Point(137, 103);
            this.vshComboBoxPro1.Name = "vshComboBoxPro1";
            this.vshComboBoxPro1.ReadOnly = true;
            this.vshComboBoxPro1.Size = new global::System.Drawing.Size(109, 28);
            this.vshComboBoxPro1.TabIndex = 1000000134;
            this.vshComboBoxPro1.ValueMember = "x_";
            this.vshComboBoxPro1.WithEmptyRow = false;
            this.vshDateTimeLabel1.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMain, "xRegistrationDate", true));
            this.vshDateTimeLabel1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.vshDateTimeLabel1.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 192);
            this.vshDateTimeLabel1.Location = new global::System.Drawing.Point(3, 79);
            this.vshDateTimeLabel1.Name = "vshDateTimeLabel1";
            this.vshDateTimeLabel1.Size = new global::System.Drawing.Size(132, 20);
            this.vshDateTimeLabel1.TabIndex = 1000000133;
            this.cmxUser.AutoDropDown = false;
            this.cmxUser.BackColor = global::System.Drawing.SystemColors.Control;
            this.cmxUser.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsMain, "xUser_Creator_", true));
            this.cmxUser.DataSource = this.bsUser;
            this.cmxUser.DisplayMember = "xUserName";
            this.cmxUser.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmxUser.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.cmxUser.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.cmxUser.ForeColor = global::System.Drawing.SystemColors.InfoText;
            this.cmxUser.FormattingEnabled = true;
            this.cmxUser.InFiltering = false;
            this.cmxUser.IntegralHeight = false;
            this.cmxUser.Location = new global::System.Drawing.Point(137, 78);
            this.cmxUser.Name = "cmxUser";
            this.cmxUser.ReadOnly = true;
            this.cmxUser.Size = new global::System.Drawing.Size(109, 28);
            this.cmxUser.TabIndex = 1000000129;
            this.cmxUser.ValueMember = "x_";
            this.cmxUser.WithEmptyRow = false;
            this.label19.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label19.Location = new global::System.Drawing.Point(239, 106);
            this.label19.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new global::System.Drawing.Size(69, 21);
            this.label19.TabIndex = 1000000131;
            this.label19.Text = "ویرایش:";
            this.label19.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label13.Location = new global::System.Drawing.Point(253, 82);
            this.label13.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new global::System.Drawing.Size(55, 20);
            this.label13.TabIndex = 1000000130;
            this.label13.Text = "ثبت:";
            this.label13.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMain, "xModifyDate", true));
            this.label17.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label17.ForeColor = global::System.Drawing.Color.Maroon;
            this.label17.Location = new global::System.Drawing.Point(3, 103);
            this.label17.Name = "label17";
            this.label17.Size = new global::System.Drawing.Size(132, 20);
            this.label17.TabIndex = 1000000132;
            this.checkBox1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.checkBox1.AutoSize = true;
            this.checkBox1.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsMain, "xCalcBySellOrder", true));
            this.checkBox1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.checkBox1.Location = new global::System.Drawing.Point(122, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new global::System.Drawing.Size(194, 25);
            this.checkBox1.TabIndex = 1000000128;
            this.checkBox1.Text = "محاسبه بر اساس سفارش فروش";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new global::System.EventHandler(this.checkBox1_CheckedChanged);
            this.label11.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label11.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label11.Location = new global::System.Drawing.Point(319, 100);
            this.label11.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(29, 26);
            this.label11.TabIndex = 1000000127;
            this.label11.Text = "%";
            this.label11.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label12.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label12.Location = new global::System.Drawing.Point(319, 72);
            this.label12.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new global::System.Drawing.Size(29, 26);
            this.label12.TabIndex = 5;
            this.label12.Text = "%";
            this.label12.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.numericUpDown5.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDown5.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMain, "xBestSellerProductionIncRate2", true));
            this.numericUpDown5.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.numericUpDown5.Location = new global::System.Drawing.Point(355, 100);
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new global::System.Drawing.Size(50, 28);
            this.numericUpDown5.TabIndex = 6;
            this.numericUpDown4.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDown4.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMain, "xMatterProductionIncRate", true));
            this.numericUpDown4.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.numericUpDown4.Location = new global::System.Drawing.Point(355, 71);
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new global::System.Drawing.Size(50, 28);
            this.numericUpDown4.TabIndex = 1000000124;
            this.label10.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label10.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label10.Location = new global::System.Drawing.Point(382, 100);
            this.label10.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(277, 26);
            this.label10.TabIndex = 1000000123;
            this.label10.Text = "ضریب دوم تعداد تولید برای محصول پرفروش:";
            this.label10.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label9.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label9.Location = new global::System.Drawing.Point(425, 72);
            this.label9.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new global::System.Drawing.Size(234, 26);
            this.label9.TabIndex = 1000000122;
            this.label9.Text = "ضریب تعداد تولید نسبت به نقطه سفارش:";
            this.label9.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label8.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label8.Location = new global::System.Drawing.Point(752, 72);
            this.label8.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(29, 26);
            this.label8.TabIndex = 3;
            this.label8.Text = "%";
            this.label8.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.numericUpDown3.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDown3.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMain, "xMatterIsBestSellerRate", true));
            this.numericUpDown3.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.numericUpDown3.Location = new global::System.Drawing.Point(788, 71);
            this.numericUpDown3.Minimum = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new global::System.Drawing.Size(50, 28);
            this.numericUpDown3.TabIndex = 1000000120;
            this.label6.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label6.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label6.Location = new global::System.Drawing.Point(752, 100);
            this.label6.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(29, 26);
            this.label6.TabIndex = 4;
            this.label6.Text = "%";
            this.label6.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.numericUpDown2.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDown2.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMain, "xMatterOrderPointIncRate", true));
            this.numericUpDown2.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.numericUpDown2.Location = new global::System.Drawing.Point(788, 100);
            this.numericUpDown2.Minimum = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new global::System.Drawing.Size(50, 28);
            this.numericUpDown2.TabIndex = 1000000117;
            this.label4.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label4.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label4.Location = new global::System.Drawing.Point(889, 72);
            this.label4.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(194, 26);
            this.label4.TabIndex = 1000000116;
            this.label4.Text = "درصد شناسایی محصول پرفروش:";
            this.label4.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label3.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label3.Location = new global::System.Drawing.Point(311, 8);
            this.label3.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(93, 26);
            this.label3.TabIndex = 1000000115;
            this.label3.Text = "ماه";
            this.label3.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.numericUpDown1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDown1.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMain, "xMatterIsBestSellerPeriod", true));
            this.numericUpDown1.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.numericUpDown1.Location = new global::System.Drawing.Point(411, 6);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new global::System.Drawing.Size(50, 28);
            this.numericUpDown1.TabIndex = 2;
            this.btnShow.BackColorCustom = global::System.Drawing.Color.FromArgb(240, 244, 244);
            this.btnShow.BorderColorCustom = global::System.Drawing.Color.FromArgb(122, 122, 142);
            this.btnShow.buttomText = "";
            this.btnShow.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.btnShow.ForeColorCustom = global::System.Drawing.Color.FromArgb(122, 122, 142);
            this.btnShow.Location = new global::System.Drawing.Point(3, 3);
            this.btnShow.Name = "btnShow";
            this.btnShow.NotChangeBakColorOnFocus = false;
            this.btnShow.NotChangeBakColorOnLeave = false;
            this.btnShow.Size = new global::System.Drawing.Size(93, 58);
            this.btnShow.TabIndex = 1000000112;
            this.btnShow.Text = "درج برآورد تولید";
            this.btnShow.Click += new global::System.EventHandler(this.btnShow_Click);
            this.selectMatterGoups1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.selectMatterGoups1.AutoSize = true;
            this.selectMatterGoups1.BackColor = global::System.Drawing.SystemColors.Window;
            this.selectMatterGoups1.DataBindings.Add(new global::System.Windows.Forms.Binding("xOrders", this.bsMain, "xGroups", true));
            this.selectMatterGoups1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.selectMatterGoups1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.selectMatterGoups1.Location = new global::System.Drawing.Point(550, 6);
            this.selectMatterGoups1.Margin = new global::System.Windows.Forms.Padding(4, 2, 4, 2);
            this.selectMatterGoups1.Name = "selectMatterGoups1";
            this.selectMatterGoups1.ReadOnly = false;
            this.selectMatterGoups1.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
            this.selectMatterGoups1.Size = new global::System.Drawing.Size(279, 55);
            this.selectMatterGoups1.TabIndex = 1;
            this.selectMatterGoups1.xOrders = "-2";
            this.selectMatterGoups1.xPrdFactorType = MatterGroupsPrdFactorType.AllFactors;
            this.tbDate.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.tbDate.DataBindings.Add(new global::System.Windows.Forms.Binding("Date", this.bsMain, "xDate", true));
            this.tbDate.Font = new global::System.Drawing.Font("B Yekan", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)178);
            this.tbDate.ForeColor = global::System.Drawing.Color.Black;
            this.tbDate.Location = new global::System.Drawing.Point(914, 6);
            this.tbDate.Name = "tbDate";
            this.tbDate.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
            this.tbDate.Size = new global::System.Drawing.Size(124, 28);
            this.tbDate.TabIndex = 0;
            this.tbDate.Tag = "";
            this.tbDate.Text = "0001/01/01";
            this.tbDate.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            this.label5.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label5.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label5.Location = new global::System.Drawing.Point(1030, 9);
            this.label5.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(53, 26);
            this.label5.TabIndex = 1000000038;
            this.label5.Text = "تاریخ:";
            this.label5.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label1.Location = new global::System.Drawing.Point(833, 9);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(70, 23);
            this.label1.TabIndex = 1000000110;
            this.label1.Text = "گروه کالا:";
            this.label2.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label2.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label2.Location = new global::System.Drawing.Point(449, 8);
            this.label2.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(93, 26);
            this.label2.TabIndex = 1000000114;
            this.label2.Text = "دوره محاسبه:";
            this.label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label7.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.label7.Location = new global::System.Drawing.Point(836, 100);
            this.label7.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(247, 26);
            this.label7.TabIndex = 1000000119;
            this.label7.Text = "ضریب نقطه سفارش نسبت به میانگین فروش:";
            this.label7.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.vshDataGridView1.AllowUserToAddRows = false;
            this.vshDataGridView1.AllowUserToDeleteRows = false;
            this.vshDataGridView1.AutoGenerateColumns = false;
            this.vshDataGridView1.AutoNavigateToNextControlOnLastRow = false;
            this.vshDataGridView1.AutoSizeHeight = false;
            this.vshDataGridView1.BackgroundColor = global::System.Drawing.SystemColors.Control;
            this.vshDataGridView1.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.vshDataGridView1.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
            {
                this.xConsume
            });
            this.vshDataGridView1.DeSelectAfterLostFocus = false;
            this.vshDataGridView1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.vshDataGridView1.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.vshDataGridView1.Font = new global::System.Drawing.Font("B Yekan", 10f);
            this.vshDataGridView1.Location = new global::System.Drawing.Point(0, 0);
            this.vshDataGridView1.Margin = new global::System.Windows.Forms.Padding(4);
            this.vshDataGridView1.Name = "vshDataGridView1";
            this.vshDataGridView1.NextControl = null;
            this.vshDataGridView1.PerControl = null;
            this.vshDataGridView1.RowHeadersWidth = 40;
            this.vshDataGridView1.RowTemplate.Height = 26;
            this.vshDataGridView1.Size = new global::System.Drawing.Size(1046, 79);
            this.vshDataGridView1.TabIndex = 1000000033;
            this.vshDataGridView1.CellFormatting += new global::System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.vshDataGridView1_CellFormatting);
            this.xConsume.CellKeyPress = global::Components.CMP.CellKeyPress.None;
            this.xConsume.DataPropertyName = "xConsume";
            this.xConsume.GroupHeaderText = null;
            this.xConsume.HeaderText = "مصرف";
            this.xConsume.Name = "xConsume";
            this.xConsume.ReadOnly = true;
            this.groupBox1.Location = new global::System.Drawing.Point(0, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(1089, 172);
            this.groupBox1.TabIndex = 1000000034;
            this.groupBox1.TabStop = false;
            this.sqlConnection1.ConnectionString = "Data Source=.\\sql2008;Initial Catalog=_AccTreeCodingNew;Integrated Security=True";
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            this.spPrdEstimationAndDetailsShortageMaster_SelectTableAdapter.ClearBeforeFill = true;
            this.spPrdEstimationAndDetailsShortageDetails_SelectTableAdapter.ClearBeforeFill = true;
            this.spPrdEstimationAndDetailsShortage_SelectTableAdapter.ClearBeforeFill = true;
            this.bindingSource1.DataMember = "spPrdEstimationException_Select";
            this.bindingSource1.DataSource = this.dsProductDetailsInventory;
            this.spPrdEstimationException_SelectTableAdapter.ClearBeforeFill = true;
            this.spPrdEstimationAndDetailsShortage_RegTableAdapter.ClearBeforeFill = true;
            this.bsUser.DataMember = "SecUser_Combo";
            this.bsUser.DataSource = this.dsProductDetailsInventory;
            this.secUser_ComboTableAdapter.ClearBeforeFill = true;
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
            base.ClientSize = new global::System.Drawing.Size(1104, 572);
            base.Controls.Add(this.tableLayoutPanel1);
            base.Margin = new global::System.Windows.Forms.Padding(4, 5, 4, 5);
            base.Name = "frmPrdEstimationAndDetailsShortage";
            base.Navigator = this.nvgtrMain;
            base.ShowEditionMode = global::Lib.Info.EditionMode.OnlyPackageEdition;
            base.Tag = "frmPrdEstimationAndDetailsShortage";
            this.Text = "برآورد تولید مورد نیاز و کسری مواد";
            base.Load += new global::System.EventHandler(this.frmUser_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.dataGridViewMrg1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsDetails).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dsProductDetailsInventory).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrDetails).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrMaster1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsMaster).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvRequest).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nvgtrMain).EndInit();
            this.nvgtrMain.ResumeLayout(false);
            this.nvgtrMain.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.bsMain).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown5).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown4).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown3).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown2).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDown1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.btnShow).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.vshDataGridView1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bindingSource1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.bsUser).EndInit();
            base.ResumeLayout(false);
        }
    }
}
