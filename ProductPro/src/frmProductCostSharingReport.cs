/*
 * Registers a product cost-sharing run for a date range, goods groups and overhead codes, then
 * shows the per-item report rows of the current run with footer totals. btnShow_Click sends the
 * filter values to a registration procedure, reads back the run key and calls the navigator's GetX
 * delegate built in the constructor. That delegate asks the database for the count, position and
 * key of the requested record, then refills the master and report tables. SetSum totals the
 * visible report rows after each fill, show and filter change. UpdateAction writes master edits on
 * Save, and FillAction loads the users shown in the creator and editor combos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Lib;
using Accounting;
using Components;

namespace ProductPro 
{
    public partial class frmProductCostSharingReport : frmBase
    {
        /// <summary>
        /// When above zero, GetX uses this key instead of the navigator's current key; at -1,
        /// SetPositionWithKey passes the form's open state to GetX.
        /// </summary>
        int xCurFactor_ = -1;

        #region 0) cunstructionArea

        public frmProductCostSharingReport()
        {
            InitializeComponent();
            cmxCodes.ShowParentCode = true;
            //نام گشت روی ناوبر
base.Navigator = nvgtrMain;
            base.Navigator.pdats = pdats;
            //لیست کنترل هایی که باید به ترتیب فوکوس داشته باشند در واسط کاربر
            ControlArray = new List<Control>() { tbDate1, tbDate2, selectMatterGoups1, cmxCodes, btnShow, dgvRequest };

            //مقدار
            GUI.SetAmountColumn(xAmountDataGridViewTextBoxColumn, true, "مقدار", GUI.W050);
            GUI.SetAmountColumn(xTotalAmount, true, "مقدار کل", GUI.W050);
            GUI.SetAmountColumn(xBenefitPercent, true, "سود %", 30);
            GUI.SetDataGridView(dgvRequest, true, Color.WhiteSmoke);

            #region NewNavigator 
            //فانکشن فراخوانی اطلاعات ناوبری و سمت چپ گزارش که من به شکل زیر تعریف کردم
            base.Navigator.GetX = delegate(int i)
            {
                //صفر مادر باشد و مادر تغییر نکرده باشد انتخابش خالی است
                //اگر صفر فرزند باشد و فرزند تغییر نکرده باشد-2 است
                string xCode = (Navigator.Curx_ ?? -1).ToString();
                // Example: with Curx_ null and xCurFactor_ at -1 the key is "-1"; with xCurFactor_
                // at 7 it becomes "7".
                if (xCurFactor_ > 0) xCode = xCurFactor_.ToString();
                // A key of "-2" with command 0 is turned into command 2 before the command text is
                // built.
                if (xCode == "-2" && i == 0) i = 2;
                //فیلتر دوره که باید درون گزارش اضافه شود
                string xPeriod = " xPeriod_ = " + Util.xCurPeriod_.ToString();
                //فیلتر مرتب سازی که باید درون گزارش اضافه شود
                string xSortFilter =
                    Navigator.Sort == "x_" ? "" : //کلید اصلی باشد همه را می خواهیم در واقع اینجا نگفتیم که الزامیکه همزمان دوره ویا کد مادر را بدیم
                    Navigator.Sort == "xDate" ? "'" + Navigator["xDate"]?.ToString() + "'" : //اگر فیلد تاریخ باشد کوتیشن گذاشته می شود
                    Navigator.Sort == "xNo" ? Navigator["xNo"].ToString() : ""; ///در غیر اینصورت شماره که ردیفیست کوتیشن ندارد

                // Example: an empty Sort gives "Order by x_", "xDate" gives "Order by xDate, x_"
                // so x_ breaks ties, and "x_" gives "Order by x_".
                string xOrder = "Order by " +
                ((Navigator.Sort ?? "") == "" ? "x_" :
                Navigator.Sort == "x_" ? Navigator.Sort :
                Navigator.Sort + ", x_");
                Navigator.MaintblName = "tProductCostSharing";
                string Command = Navigator.GetfxCommand(xPeriod, xOrder, i, xCode, xSortFilter);
                Navigator.DurringFillPosition = true;
                // The command returns one row holding xCount, xPos and x_; Rows[0] throws if it
                // returns none.
                DataRow dr = DataTier.GetTableData(Command, CommandType.Text).Rows[0];
                Navigator.Count = int.Parse(dr["xCount"].ToString());
                Navigator.Position = int.Parse(dr["xPos"].ToString());
                Navigator.SetPositionLable();
                Navigator.SetEnablityButtons();
                // For Insert, only the count, position and buttons are updated and the navigator's
                // insert handler takes over, so no data is loaded.
                if (i == (int)vshNavigator.CommandKind.Insert)
                {
                    Navigator.btnInsert_Click(null, null);
                    return;
                }
                // A null key means no record at that position, so both tables keep their previous
                // contents.
                if (dr["x_"] == DBNull.Value) return;
                Navigator.Curx_ = int.Parse(dr["x_"].ToString());
                //قسمت مربوط به پر کردن گزارش
                dsFactorSummeryWithMatter1.EnforceConstraints = false;
                // Constraints stay off while the report rows, children of the select rows through
                // the relation bound by bsLetterBook, are cleared and refilled, so the order of
                // clears and fills cannot break the relation; re-enabling them checks the refilled
                // rows.
                dsFactorSummeryWithMatter1.spProductCostSharing_Report.Clear();
                dsFactorSummeryWithMatter1.spProductCostSharing_Select.Clear();
                // Both adapters get the organisation's connection string before every fill.
                spProductCostSharing_SelectTableAdapter.Connection.ConnectionString = spProductCostSharing_ReportTableAdapter.Connection.ConnectionString =
                    Datum.Organ.GetConnectionStr();
                spProductCostSharing_SelectTableAdapter.Fill(dsFactorSummeryWithMatter1.spProductCostSharing_Select, Navigator.Curx_.Value);
                spProductCostSharing_ReportTableAdapter.Fill(dsFactorSummeryWithMatter1.spProductCostSharing_Report, Navigator.Curx_.Value);

                dsFactorSummeryWithMatter1.EnforceConstraints = true;
                // Totals are recomputed only when the navigator has at least one record.
                if (Navigator.Count > 0)
                    SetSum();
                // Reapplies the current filter to the freshly loaded report rows.
                filterView1.SetFilter();
            };
            #endregion
            // All five permission flags are true; SetPositionWithKey later copies this object to
            // nvgtrMain.
            base.can = new Permission.CanUser(true, true, true, true, true);
        }
        #endregion










        #region 1)Form - Events


        /// <summary>
        /// Bound to TextChanged of both date boxes, so editing a date empties the report grid until
        /// Show is pressed again, while the master row stays.
        /// </summary>
        private void ClearDetails(object sender, EventArgs e)
        {
            dsFactorSummeryWithMatter1.spProductCostSharing_Report.Clear();

        }

        #region 1-1)frmUser_Load


        private void frmUser_Load(object sender, EventArgs e)
        {
            // The report navigator shares the main navigator's permissions, and the filter works
            // through it on the item code column.
            vshNavigator1.CanUser = nvgtrMain.CanUser;
            filterView1.Navigator = vshNavigator1;
            filterView1.Enabled = true;
            filterView1.FilterColoumn = "xMatterCode";
            // The dates come from values kept in Util, which btnShow_Click updates on each run.
            tbDate1.Date = Util.xUserStartDate;
            tbDate2.Date = Util.xUserLastDate;
            tbDate1.Select();

        }
        #endregion


        #region 1-2)vshNavigator1

        private void vshNavigator1_AfterEditableChange(object sender, EventArgs e)
        {
            dgvRequest.Focus();
        }
        #endregion

        #region dgvRequest_RowHeaderMouseDoubleClick

        private void dgvRequest_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        #endregion

        #region vshNavigatorDetails

        private void vshNavigator1_OnView(object sender, EventArgs e)
        {

        }
        #endregion

        #region vshNavigator1_OnViewReport

        private void vshNavigator1_OnViewReport(object sender, CancelEventArgs e)
        {

        }
        #endregion





        #region filterView1

        private void filterView1_AfterFilterChange(object sender, EventArgs e)
        {
            SetSum();
        }
        #endregion



        #endregion

        private void btnShow_Click(object sender, EventArgs e)
        {
            ClearDetails(sender, e);
            Util.xUserStartDate = tbDate1.Date;
            Util.xUserEndDate = tbDate2.Date;
            spProductCostSharing_RegTableAdapter.Connection.ConnectionString = Datum.Organ.GetConnectionStr();
            // If the current key is not numeric, x_ stays 0 and that 0 is passed to the
            // registration procedure.
            int x_ = 0; int.TryParse(nvgtrMain["x_"].ToString(), out x_);
            // The procedure gets the dates, groups, codes, period, existing run key (0 for a new
            // run) and current user, and returns its rows in spProductCostSharing_Reg.
            this.spProductCostSharing_RegTableAdapter.Fill(this.dsFactorSummeryWithMatter1.spProductCostSharing_Reg, tbDate1.Date, tbDate2.Date, selectMatterGoups1.xOrders, Util.xCurPeriod_, cmxCodes.xCodes, x_, Util.xCurUser_);
            // First() throws if the procedure returned no rows; the first row's x_ becomes the run
            // key.
            x_ = dsFactorSummeryWithMatter1.spProductCostSharing_Reg.First().x_;
            // A negative key, or a position equal to the count, calls GetX with command 2;
            // otherwise GetX uses command 0.
            if (x_ < 0 || Navigator.Position == navigator.Count) navigator.GetX(2);
            else navigator.GetX(0);
            filterView1.Enabled = true;
            SetSum();
            // The codes are stored so nvgtrMain_BeforeInsert can use them as the default for the
            // next new run.
            Registery.SystemRecord[Registery.SR.آخرین_کد_مشخص_شده_در_گزارش_تسهیم] = cmxCodes.xCodes;
        }
        public override bool FillAction()
        {
            secUser_ComboTableAdapter.Connection.ConnectionString = Datum.Organ.GetConnectionStr();
            this.secUser_ComboTableAdapter.Fill(this.dsFactorSummeryWithMatter1.SecUser_Combo, 0, 0);
            return true;
        }
        public override bool UpdateAction(vshNavigator.CommandKind command)
        {
            // Only Save writes master changes back; every other command returns true without
            // touching the database.
            if (command == vshNavigator.CommandKind.Save)
                spProductCostSharing_SelectTableAdapter.Update(dsFactorSummeryWithMatter1.spProductCostSharing_Select);
            return true;
        }
        private void SetSum()
        {
            // ToTable copies just the rows the view exposes, so rows hidden by the filter are left
            // out of the totals.
            DataTable dt = (bsLetterBook.List as System.Data.DataView).ToTable();

            // Each total sums the rows left visible by filterView1.
            tbAmount.Text = dt.AsEnumerable().Sum(x => x.Field<decimal?>("xAmount") ?? 0).ToString(GUI.DecimalFormat);
            // Nulls count as zero; amounts are summed as decimal and prices as long. Example:
            // xTotalCostShared values 1200, null and 300 give tbCost 1500.
            tbPrice.Price = dt.AsEnumerable().Sum(x => x.Field<long?>("xTotalFinishedPrice") ?? 0).ToString();
            tbCost.Price = dt.AsEnumerable().Sum(x => x.Field<long?>("xTotalCostShared") ?? 0).ToString();
            tbFinal.Price = dt.AsEnumerable().Sum(x => x.Field<long?>("xTotalFinalPrice") ?? 0).ToString();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void nvgtrMain_AfterEditableChange(object sender, EventArgs e)
        {
            tbDate1.Focus();
        }


        private void nvgtrMain_BeforeInsert(object sender, CancelEventArgs e)
        {
            // New master rows default to the last stored groups and codes, the user's start date,
            // the current date and the current user as both creator and editor.
            dsFactorSummeryWithMatter1.spProductCostSharing_Select.xGroupsColumn.DefaultValue = Registery.SystemRecord[Registery.SR.آخرین_گروه_مشخص_شده_در_گزارش_تسهیم];
            dsFactorSummeryWithMatter1.spProductCostSharing_Select.xCodesColumn.DefaultValue = Registery.SystemRecord[Registery.SR.آخرین_کد_مشخص_شده_در_گزارش_تسهیم];
            dsFactorSummeryWithMatter1.spProductCostSharing_Select.xFromDateColumn.DefaultValue = Util.xUserStartDate;
            dsFactorSummeryWithMatter1.spProductCostSharing_Select.xToDateColumn.DefaultValue = Util.xCurDate;
            dsFactorSummeryWithMatter1.spProductCostSharing_Select.xUser_Creator_Column.DefaultValue = dsFactorSummeryWithMatter1.spProductCostSharing_Select.xUser_Editor_Column.DefaultValue = Util.xCurUser_;
        }

        protected override void SetPositionWithKey()
        {
            nvgtrMain.CanUser = base.can;
            int stat = 0;
            // With xCurFactor_ at -1 the open state's value becomes the command, and an Insert
            // open state always overrides it with the Insert command.
            if (xCurFactor_ == -1) stat = (int)base.xOpenState;
            if (base.xOpenState == frmBase.OpenState.Insert) stat = (int)vshNavigator.CommandKind.Insert;
            Navigator.GetX(stat);
        }


    }
}
