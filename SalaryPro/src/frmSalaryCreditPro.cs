/*
 * A Windows Forms screen for viewing and editing salary credit documents of the current period:
 * one header row in spSalaryCreditPro_Select and one detail row per person in
 * spSalaryCreditDetailsPro_Select. The navigator's GetX callback finds the record to show and its
 * position and count. It then refills the header, the details and the item rows, and calls
 * SetSumDetails to write the totals into the labels and the header's xSumPrice. Edits to detail
 * columns pass through two steps: ColumnChanging handlers set change flags, and ColumnChanged
 * handlers clear each flag and recalculate the row. A closed period removes insert, update and
 * delete rights.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Lib;
using static Lib.Datum;
using Components;
using SalaryPro.dsSalaryCreditProTableAdapters;
using System.Data.SqlClient;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : Lib.frmBase
    {
        private SqlConnection sqlConnection1;
        private BindingSource bsSalaryCreditPro;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private GroupBox groupBox1;
        private Label label7;
        private Components.vshDateTextbox tbDate;
        private Components.vshDateTextbox vshDateTextbox1;
        private Lib.vshNavigator vshNavigator1;
        private OpenFileDialog openFileDialog1;
        private Components.DataGridViewMrg dg;
        private Lib.vshNavigator vshNavigator2;
        private Button btnInsert;
        private Components.MslPrice tbSum;
        private Label label1;
        private BindingSource bsPerson;
        private BindingSource bsSalaryCreditDetailsPro;
        private dsSalaryCreditPro dsSalaryCreditPro1;
        private spSalaryCreditPro_SelectTableAdapter spSalaryCreditPro_SelectTableAdapter;
        private spSalaryCreditDetailsPro_SelectTableAdapter spSalaryCreditDetailsPro_SelectTableAdapter;
        private TextBox tbArticleNo;
        private Label lbArticleNo;
        private Label label21;
        private TextBox tbComments;
        private Label label15;
        private BindingSource bsCode;
        private Components.vshComboBox xMonthTextBox;
        private TextBox xYearTextBox;
        private BindingSource bsMonth;
        private BindingSource bsShowPersons;
        private Components.MslPrice tbFreedomTax;
        private Button btnCols;
        private BindingSource bsTaxRates;
        private Label label4;
        private Label lbsumtax;
        private Components.UCostCenter cmxCenter;
        private Components.vshComboBoxPro comboBox1;
        private Lib.vshMultiFilterViewPro tbFilter;
        private Label label5;
        private Label label3;
        private Panel panel2;
        protected Components.vshNumericLabel lbTotalInsurance;
        protected Components.vshNumericLabel lbMasterInsurance;
        protected Components.vshNumericLabel lbInsurance;
        protected Components.vshNumericLabel lbTaxPrice;
        private Panel panel3;
        protected Components.vshNumericLabel lbUnemploymentPrice;
        private Label label16;
        protected Components.vshNumericLabel lbTaxPriceablePrice;
        protected Components.vshNumericLabel lbInsuranceablePrice;
        private Label label18;
        private Label label17;
        private BindingSource bsSalaryItem;
        private tSalaryItemTableAdapter tSalaryItemTableAdapter;
        private spSalaryCreditDetailsProItems_SelectTableAdapter spSalaryCreditDetailsProItems_SelectTableAdapter;
        private vShowPersonsTableAdapter vShowPersonsTableAdapter;
        private _SearchTitle_SelectTableAdapter _SearchTitle_SelectTableAdapter;
        private BindingSource bindingSource1;
        private tSalaryContractItemsTableAdapter tSalaryContractItemsTableAdapter;
        private tSalaryItemFormulaTableAdapter tSalaryItemFormulaTableAdapter;
        private spSalaryTax_SelectTableAdapter spSalaryTax_SelectTableAdapter;
        private spSalaryCreditPro_RegArticleTableAdapter spSalaryCreditPro_RegArticleTableAdapter;
        private ToolStripButton btnReCalcSalary;
        protected Components.vshNumericLabel lbMasterInsuranceWithOff;
        private Label label6;
        private BindingSource bindingSource3;
        private spSalaryExmptionOfEmployersInsu_CalcTableAdapter spSalaryExmptionOfEmployersInsu_CalcTableAdapter;
        private GroupBox groupBox2;
        private RadioButton rbShowYears;
        private RadioButton rbShowEadi;
        private RadioButton rbShowSalary;
        private RadioButton rbShowBuyBackLeave;
        private ToolStripButton btnResetArticle;
        private spSalaryContract_LastForPersonsTableAdapter spSalaryContract_LastForPersonsTableAdapter;
        private Components.vshDataGridViewTextBoxColumn xRow;
        private Components.vshDataGridViewTextAndButtonColumn xCodeDataGridViewTextBoxColumn1;
        private Components.vshDataGridViewTextBoxColumn xPersonelNo;
        private Components.vshDataGridViewTextBoxColumn xCodeNameDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xSumIncrement;
        private Components.MslDataGridViewPriceTextBoxColumn xDutyWithInsurance;
        private Components.MslDataGridViewPriceTextBoxColumn xInsurancePrice;
        private Components.MslDataGridViewPriceTextBoxColumn xMasterInsurance20PercentPrice;
        private Components.MslDataGridViewPriceTextBoxColumn xUnemploymentPrice;
        private Components.MslDataGridViewPriceTextBoxColumn xMasterInsurancePrice;
        private Components.MslDataGridViewPriceTextBoxColumn xDutyWithTax;
        private Components.MslDataGridViewPriceTextBoxColumn xTaxPrice;
        private Components.MslDataGridViewPriceTextBoxColumn SumDecrement;
        private Components.MslDataGridViewPriceTextBoxColumn xCreditPrice;
        private DataGridViewButtonColumn PtinPrint;
        private DataGridViewTextBoxColumn xSalaryContract_;

        /// <summary>
        /// Passing -1 means no record is requested, so the navigator picks the first record by its
        /// own key.
        /// </summary>
        public frmSalaryCreditPro()
            : this(-1)
        {

        }
        public int xCode_ = -1;
        /// <summary>
        /// Record id given to the constructor; -1 when none was given.
        /// </summary>
        int _xSalaryCreditPro = -1;
        /// <summary>
        /// KarkerdHasChange and MazayaHasChange are set by the detail ColumnChanging handler and
        /// cleared by the ColumnChanged handler just before it calls CalcPrice, so each pair of
        /// events triggers at most one recalculation per branch.
        /// </summary>
        bool KarkerdHasChange = false;
        bool MazayaHasChange = false;
        bool MazayaIsCalcing = false;
        bool DuctyWithInsuranceHasChanged = false;
        bool BasePriceHasChanged = false;
        bool salaryDayPriceChanged = false;
        bool AddHourChanged = false;
        bool dutyAndIncPriceChanged = false;
        bool DutyPriceChanged = false;
        bool DecPriceChanged = false;
        bool CreditPriceChanged = false;
        bool finePricechanged = false;

        Dictionary<string, string> Items = new Dictionary<string, string>();
        private System.ComponentModel.IContainer components = null;

        public frmSalaryCreditPro(int SalaryCreditPro_)
        {

            InitializeComponent();

            vshNavigator1.ShowRepeat = true;
            cmxCenter.Visible = Util.xEnableCostCenter;
            _xSalaryCreditPro = SalaryCreditPro_;

            // Assignment runs right to left, so all five adapters get the same connection string
            // from Organ.GetConnectionStr().
            spSalaryCreditPro_SelectTableAdapter.Connection.ConnectionString = spSalaryCreditDetailsPro_SelectTableAdapter.Connection.ConnectionString =
                                spSalaryCreditDetailsProItems_SelectTableAdapter.Connection.ConnectionString = spSalaryContract_LastForPersonsTableAdapter.Connection.ConnectionString =
                                spSalaryCreditPro_RegArticleTableAdapter.Connection.ConnectionString = Organ.GetConnectionStr();

            // Computed column: 3 percent of the insured amount when xHasUnemployment is true,
            // otherwise 0; for example 10,000,000 gives 300,000.
            dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xUnemploymentPriceColumn.Expression = "xDutyWithInsurance *  iif(xHasUnemployment,3,0)/ 100";

            Navigator = vshNavigator1;
            Navigator.pdats = pdats;
            ControlArray = new List<System.Windows.Forms.Control>() { tbDate, xMonthTextBox, tbComments, cmxCenter, dg };

            // New header rows default to the current period and to a date inside that period.
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xPeriod_Column.DefaultValue = Util.xCurPeriod_;
            string curDate = Util.xCurDate;
            // The dates are compared as strings. If today lies before the period start or after
            // its end, the period end date is used instead.
            if (Util.xCurPeriodStartDate.CompareTo(Util.xCurDate) > 0 || Util.xCurPeriodEndDate.CompareTo(Util.xCurDate) < 0)
            {
                curDate = Util.xCurPeriodEndDate;
            }
            else
                curDate = Util.xCurDate;
            dsSalaryCreditPro1.spSalaryCreditPro_Select.xDateColumn.DefaultValue = curDate;

            // Runs on every navigation. i selects the navigator action, and Insert starts an insert
            // after the counts are refreshed.
            Navigator.GetX = (int i) =>
            {

                // The navigator's current id is the key, or "-1" when no record is loaded yet.
                string key = Navigator.Curx_ != null ? Navigator.Curx_.ToString() : "-1";

                // A positive id given to the constructor is the key until the navigator holds a
                // record.
                if (_xSalaryCreditPro > 0 && Navigator.Curx_ == null)
                    key = _xSalaryCreditPro.ToString();


                // Only documents of the current period with xIsCredit set are browsed; a null
                // xIsCredit counts as 0 and is excluded.
                string where = "(xPeriod_ = " + Util.xCurPeriod_ + ") and isnull(xIsCredit, 0) = 1";
                string order = "Order by xDate";
                string colID = "xDate";
                Navigator.MaintblName = "tSalaryCreditPro";
                // The navigator builds the position query from the filter, the order, the
                // requested action i, the key and the ordering column xDate.
                string fxCommand = Navigator.GetfxCommand(where, order, i, key, colID);

                Navigator.DurringFillPosition = true;
                // The query's first row carries xCount, xPos and x_. Both counts must parse as
                // integers, or int.Parse throws.
                DataRow dr = DataTier.GetTableData(fxCommand).Rows[0];
                Navigator.Count = int.Parse(dr["xCount"].ToString());
                Navigator.Position = int.Parse(dr["xPos"].ToString());
                Navigator.SetPositionLable();
                Navigator.SetEnablityButtons();

                // In a closed period these three rights are turned off, whatever they were before.
                can.CanUpdate = can.CanUpdate && !Util.xIsClosedPeriod;
                can.CanInsert = can.CanInsert && !Util.xIsClosedPeriod;
                can.CanDelete = can.CanDelete && !Util.xIsClosedPeriod;
                Navigator.CanUser = Navigator.CanUser & can;


                // Insert returns once the counts and rights are refreshed, so no existing record
                // is reloaded.
                if (i == (int)vshNavigator.CommandKind.Insert)
                {
                    Navigator.btnInsert_Click(null, null);
                    return;
                }

                // A null x_ means there is no record at the requested position, and the form keeps
                // what it shows.
                if (dr["x_"] == DBNull.Value)
                    return;
                Navigator.Curx_ = int.Parse(dr["x_"].ToString());

                // Both tables are cleared so that no rows from the record shown before are left
                // behind.
                dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Clear();
                dsSalaryCreditPro1.spSalaryCreditPro_Select.Clear();
                spSalaryCreditPro_SelectTableAdapter.Fill(dsSalaryCreditPro1.spSalaryCreditPro_Select, Navigator.Curx_);
                // A failure while loading details is shown, and the totals are not written from
                // the rows that were loaded.
                try
                {
                    spSalaryCreditDetailsPro_SelectTableAdapter.Fill(dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select, Navigator.Curx_, -2);
                }
                catch (Exception ex)
                {
                    Error.Handle("اشکال در دریافت اطلاعات از سرور", ex);
                    return;
                }
                // FillSalaryCreditDetailsProItems is called only after the header and the details
                // load without error.
                FillSalaryCreditDetailsProItems(Navigator.Curx_.Value);
                bsSalaryCreditPro.MoveNext();
                // Totals are recomputed from the freshly loaded rows and written back to the
                // header.
                SetSumDetails();

            };
            // Detail rows are shown by xRow, with x_ breaking ties.
            bsSalaryCreditDetailsPro.Sort = "xRow, x_";
            if (Util.xIsClosedPeriod)
                Navigator.EnableEdit = Navigator.EnableEdit && !Util.xIsClosedPeriod;

            SetColumns();
            SetVisible();


            // Clicking the code cell's button runs the same handler as pressing '+' in the grid.
            GUI.SetTextAndButtonColumn(xCodeDataGridViewTextBoxColumn1, false, "کد", 80, CMP.CellKeyPress.NoPerson, 25, (o, r) =>
            {
                dataGridView1_OnKeyPlusPress(null, new KeyPressEventArgs('+'));
            }
            );
            xRow.ReadOnly = true;
            GUI.SetDataGridView(dg, false, System.Drawing.Color.WhiteSmoke);

            dsSalaryCreditPro1.spSalaryCreditPro_Select.ColumnChanging += new DataColumnChangeEventHandler(spSalaryCreditPro_Select_ColumnChanging);
            dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.ColumnChanging += new DataColumnChangeEventHandler(SpSalaryCreditDetailsPro_Select_ColumnChanging);
            // Handlers run in the order they were added, so the recalculation handler runs before
            // the header handler on the same detail change.
            dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.ColumnChanged += new DataColumnChangeEventHandler(spSalaryCreditDetailsPro_Select_ColumnChanged);
            // The insured-amount branch of the header handler acts on a detail row once its new value is set.
            dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.ColumnChanged += new DataColumnChangeEventHandler(spSalaryCreditPro_Select_ColumnChanging);
            // Alt+F1 opens the document's accounting article, if the header has one.
            PrivateShortcuts = new List<GeneralMenu.mnItem>
                ()
                              {
                                      new GeneralMenu.mnItem("نمایش سند ریالی",(a,b)=>{
                                                                   if(Navigator["xArticle_"]==DBNull.Value)
                                                                       return;
                                                                    ShowForms.ShowArticle(((int)Navigator["xArticle_"]));

                                      }, Keys.F1 | Keys.Alt, GeneralMenu.Enablity.jAlways)
                              };


        }

        /// <summary>
        /// Runs before a detail value is stored and only records what is about to change. The
        /// recalculation happens later, in the ColumnChanged handlers.
        /// </summary>
        void SpSalaryCreditDetailsPro_Select_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {

            // Values are compared as text, so rewriting an equal value does not set the flag.
            if (e.Column == dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xDutyWithInsuranceColumn && e.Row[e.Column].ToString() != e.ProposedValue.ToString())
            {
                DuctyWithInsuranceHasChanged = true;
            }

            // Applies only to columns named after a salary item of class 1.
            if (dsSalaryCreditPro1.tSalaryItem.Any(x => x.xClass == 1 && e.Column.ColumnName == x.xENName) && e.Row[e.Column] != e.ProposedValue)
            {
                KarkerdHasChange = true;
            }

            // This test does not look at which column changes. Any change of a value's text sets
            // the flag, as long as some salary item has a type whose text "3" contains.
            if (dsSalaryCreditPro1.tSalaryItem.Any(x => "3".Contains(x.xType.ToString()) && e.Row[e.Column].ToString() != e.ProposedValue.ToString()))
            {
                MazayaHasChange = true;
            }
        }
        /// <summary>
        /// Serves two events: ColumnChanging of the header table and ColumnChanged of the detail
        /// table. Each branch checks the column, so only the matching table acts.
        /// </summary>
        void spSalaryCreditPro_Select_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {

            // Reached from the detail ColumnChanged event, so e.Row already holds the new insured
            // amount.
            if (e.Column == dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xDutyWithInsuranceColumn && DuctyWithInsuranceHasChanged)
            {
                // The flag is cleared before the write below, which raises ColumnChanged again.
                // With the flag cleared, that second call does not recompute.
                DuctyWithInsuranceHasChanged = false;

                if (e.Row["xDutyWithInsurance"] != DBNull.Value)
                {

                    decimal d = Convert.ToDecimal(e.Row["xDutyWithInsurance"]);
                    // The employer share is 20 percent, rounded to a whole amount; for example
                    // 1,000,003 gives 200,000.6, rounded to 200,001.
                    decimal res = Math.Round(d * 20 / 100, 0);
                    e.Row["xMasterInsurance20PercentPrice"] = res;
                }
                else
                {

                    e.Row["xMasterInsurance20PercentPrice"] = 0;
                }
            }

            // Header month change, reached through the ColumnChanging event: the proposed month is
            // compared as text with the current month.
            if (e.Column == dsSalaryCreditPro1.spSalaryCreditPro_Select.xMonthColumn && e.ProposedValue.ToString() != e.Row[e.Column].ToString())
            {
                // With no detail rows, nothing is asked or changed, not even the default day
                // count.
                if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Count == 0)
                    return;
                // Days per month: months 1 to 6 have 31, months 7 to 11 have 30, and month 12 has
                // 29, or 30 in a leap year. For example, month 12 in a non-leap year gives 29. The
                // proposed value must be a boxed int, or the cast throws.
                if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns["xActivityDays"].DefaultValue.ToString() != (((int)e.ProposedValue) <= 6 ? 31 : ((int)e.ProposedValue) >= 12 && !(Util.CurYearIsLeapYear) ? 29 : 30).ToString())
                {
                    // The new default applies to detail rows added later, whatever the user
                    // answers below.
                    dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns["xActivityDays"].DefaultValue = (((int)e.ProposedValue) <= 6 ? 31 : ((int)e.ProposedValue) >= 12 && !(Util.CurYearIsLeapYear) ? 29 : 30);
                    if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Count > 0 && MsgLib.Question("آیا تعداد روز کارکرد در لیست حقوق زیر ، متناسب با تعداد روز ماه انتخاب شده تغییر کند؟") == System.Windows.Forms.DialogResult.Yes)
                    {

                        // Only rows visible through the binding source are updated, and each write
                        // can trigger the detail change handlers.
                        foreach (DataRow dr in bsSalaryCreditDetailsPro.Cast<DataRowView>().Select(x => x.Row))
                        {
                            dr["xActivityDays"] = dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Columns["xActivityDays"].DefaultValue;

                        }
                        bsSalaryCreditDetailsPro.EndEdit();
                    }
                }
            }
        }


        /// <summary>
        /// Runs after a detail value is stored and recalculates the row when the matching flag was
        /// set in ColumnChanging.
        /// </summary>
        void spSalaryCreditDetailsPro_Select_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (dsSalaryCreditPro1.tSalaryItem.Any(x => x.xClass == 1 && e.Column.ColumnName == x.xENName) && KarkerdHasChange)
            {
                KarkerdHasChange = false;
                CalcPrice(e.Row as dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow, false, true);
            }

            if (dsSalaryCreditPro1.tSalaryItem.Any(x => "3".Contains(x.xType.ToString()) && MazayaHasChange))
            {
                MazayaHasChange = false;
                // The third argument is false only when the changed column is xTaxPrice.
                CalcPrice(e.Row as dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow, true, e.Column != dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.xTaxPriceColumn);
            }
        }

        private void frmUser_Load(object sender, EventArgs e)
        {
            Navigator.EnablePrevious = true;
            // The tax-free amount shown comes from the system record setting.
            tbFreedomTax.Price = Registery.SystemRecord[Registery.SR.OtaqeAzadForKarmandan];

        }


        /// <summary>
        /// Recomputes every total from the detail rows and pushes the credit total into the header
        /// through the navigator.
        /// </summary>
        void SetSumDetails()
        {

            // Pending grid edits are committed first, so the sums include the value being typed.
            bsSalaryCreditDetailsPro.EndEdit();
            List<dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow> list =
                dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(r => r.RowState != DataRowState.Deleted).ToList();
            long x = 0;
            // A value whose text does not parse as a whole number, including DBNull, counts as 0.
            // All the lambdas reuse the same out variable x.
            long sumIns = list.Sum(y => long.TryParse(y["xInsurancePrice"].ToString(), out x) ? x : 0);
            long sumMaster = list.Sum(y => long.TryParse(y["xMasterInsurance20PercentPrice"].ToString(), out x) ? x : 0);
            long sumMasterFinal = list.Sum(y => long.TryParse(y["xFinalMasterInsurance20PercentPrice"].ToString(), out x) ? x : 0);
            long sumTax = list.Sum(y => long.TryParse(y["xTaxPrice"].ToString(), out x) ? x : 0);
            long sumCredit = list.Sum(y => long.TryParse(y["xCreditPrice"].ToString(), out x) ? x : 0);
            long sumUn = list.Sum(y => long.TryParse(y["xUnemploymentPrice"].ToString(), out x) ? x : 0);
            long sumInsAble = list.Sum(y => long.TryParse(y["xDutyWithInsurance"].ToString(), out x) ? x : 0);
            long sumTaxAble = list.Sum(y => long.TryParse(y["xDutyWithTax"].ToString(), out x) ? x : 0);
            lbInsuranceablePrice.Text = sumInsAble.ToString();
            lbInsurance.Text = sumIns.ToString();
            lbUnemploymentPrice.Text = sumUn.ToString();
            lbMasterInsurance.Text = sumMaster.ToString();
            lbMasterInsuranceWithOff.Text = sumMasterFinal.ToString();
            // The insurance total uses the final employer share, not the 20 percent one; for
            // example 500,000 + 1,000,000 + 150,000 gives 1,650,000.
            lbTotalInsurance.Text = (sumIns + sumMasterFinal + sumUn).ToString();

            lbTaxPrice.Text = sumTax.ToString();
            lbTaxPriceablePrice.Text = sumTaxAble.ToString();
            tbSum.Text = sumCredit.ToString();
            // Writing xSumPrice keeps the stored header total equal to the sum shown in tbSum.
            Navigator["xSumPrice"] = sumCredit;

        }


    }
}
