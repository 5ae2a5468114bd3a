namespace SalaryPro
{
    partial class frmSalaryCreditPro
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Data.DataTable dtMonth = new System.Data.DataTable("Month");
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.dsSalaryCreditPro1 = new SalaryPro.dsSalaryCreditPro();
            this.bsSalaryCreditPro = new System.Windows.Forms.BindingSource(this.components);
            this.bsSalaryCreditDetailsPro = new System.Windows.Forms.BindingSource(this.components);
            this.bsPerson = new System.Windows.Forms.BindingSource(this.components);
            this.bsShowPersons = new System.Windows.Forms.BindingSource(this.components);
            this.bsCode = new System.Windows.Forms.BindingSource(this.components);
            this.bsMonth = new System.Windows.Forms.BindingSource(this.components);
            this.bsTaxRates = new System.Windows.Forms.BindingSource(this.components);
            this.bsSalaryItem = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.vshNavigator1 = new Lib.vshNavigator();
            this.btnReCalcSalary = new System.Windows.Forms.ToolStripButton();
            this.btnResetArticle = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDate = new Components.vshDateTextbox();
            this.label21 = new System.Windows.Forms.Label();
            this.xMonthTextBox = new Components.vshComboBox();
            this.xYearTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmxCenter = new Components.UCostCenter();
            this.lbArticleNo = new System.Windows.Forms.Label();
            this.tbArticleNo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbComments = new System.Windows.Forms.TextBox();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnCols = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbShowSalary = new System.Windows.Forms.RadioButton();
            this.rbShowEadi = new System.Windows.Forms.RadioButton();
            this.rbShowYears = new System.Windows.Forms.RadioButton();
            this.rbShowBuyBackLeave = new System.Windows.Forms.RadioButton();
            this.vshDateTextbox1 = new Components.vshDateTextbox();
            this.comboBox1 = new Components.vshComboBoxPro(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dg = new Components.DataGridViewMrg();
            this.xRow = new Components.vshDataGridViewTextBoxColumn();
            this.xCodeDataGridViewTextBoxColumn1 = new Components.vshDataGridViewTextAndButtonColumn();
            this.xPersonelNo = new Components.vshDataGridViewTextBoxColumn();
            this.xCodeNameDataGridViewTextBoxColumn = new Components.vshDataGridViewTextBoxColumn();
            this.xSumIncrement = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xDutyWithInsurance = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xInsurancePrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xMasterInsurance20PercentPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xUnemploymentPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xMasterInsurancePrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xDutyWithTax = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xTaxPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.SumDecrement = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xCreditPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.PtinPrint = new System.Windows.Forms.DataGridViewButtonColumn();
            this.xSalaryContract_ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vshNavigator2 = new Lib.vshNavigator();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.lbInsuranceablePrice = new Components.vshNumericLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.lbInsurance = new Components.vshNumericLabel();
            this.label18 = new System.Windows.Forms.Label();
            this.lbMasterInsurance = new Components.vshNumericLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.lbMasterInsuranceWithOff = new Components.vshNumericLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.lbUnemploymentPrice = new Components.vshNumericLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.lbTotalInsurance = new Components.vshNumericLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFreedomTax = new Components.MslPrice();
            this.lbsumtax = new System.Windows.Forms.Label();
            this.lbTaxPriceablePrice = new Components.vshNumericLabel();
            this.lbTaxPrice = new Components.vshNumericLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSum = new Components.MslPrice();
            this.tbFilter = new Lib.vshMultiFilterViewPro();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.spSalaryCreditPro_SelectTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryCreditPro_SelectTableAdapter();
            this.spSalaryCreditDetailsPro_SelectTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryCreditDetailsPro_SelectTableAdapter();
            this.spSalaryCreditDetailsProItems_SelectTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryCreditDetailsProItems_SelectTableAdapter();
            this.spSalaryContract_LastForPersonsTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryContract_LastForPersonsTableAdapter();
            this.spSalaryCreditPro_RegArticleTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryCreditPro_RegArticleTableAdapter();
            this.spSalaryExmptionOfEmployersInsu_CalcTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryExmptionOfEmployersInsu_CalcTableAdapter();
            this.spSalaryTax_SelectTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.spSalaryTax_SelectTableAdapter();
            this.tSalaryContractItemsTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.tSalaryContractItemsTableAdapter();
            this.tSalaryItemTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.tSalaryItemTableAdapter();
            this.tSalaryItemFormulaTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.tSalaryItemFormulaTableAdapter();
            this.vShowPersonsTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters.vShowPersonsTableAdapter();
            this._SearchTitle_SelectTableAdapter = new SalaryPro.dsSalaryCreditProTableAdapters._SearchTitle_SelectTableAdapter();
            this.tableLayoutPanel1.SuspendLayout();
            this.vshNavigator1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsSalaryCreditPro
            // 
            this.bsSalaryCreditPro.DataMember = "spSalaryCreditPro_Select";
            this.bsSalaryCreditPro.DataSource = this.dsSalaryCreditPro1;
            // 
            // bsSalaryCreditDetailsPro
            // 
            this.bsSalaryCreditDetailsPro.DataMember = "spSalaryCreditDetailsPro_Select";
            this.bsSalaryCreditDetailsPro.DataSource = this.dsSalaryCreditPro1;
            // 
            // bsShowPersons
            // 
            this.bsShowPersons.DataMember = "vShowPersons";
            this.bsShowPersons.DataSource = this.dsSalaryCreditPro1;
            // 
            // dtMonth
            // 
            dtMonth.Columns.Add("x_", typeof(int));
            dtMonth.Columns.Add("xName", typeof(string));
            dtMonth.Rows.Add(1, "فروردین");
            dtMonth.Rows.Add(2, "اردیبهشت");
            dtMonth.Rows.Add(3, "خرداد");
            dtMonth.Rows.Add(4, "تیر");
            dtMonth.Rows.Add(5, "مرداد");
            dtMonth.Rows.Add(6, "شهریور");
            dtMonth.Rows.Add(7, "مهر");
            dtMonth.Rows.Add(8, "آبان");
            dtMonth.Rows.Add(9, "آذر");
            dtMonth.Rows.Add(10, "دی");
            dtMonth.Rows.Add(11, "بهمن");
            dtMonth.Rows.Add(12, "اسفند");
            // 
            // bsMonth
            // 
            this.bsMonth.DataSource = dtMonth;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.vshNavigator1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbFilter, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1184, 661);
            // 
            // vshNavigator1
            // 
            this.vshNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vshNavigator1.AutoSize = false;
            this.vshNavigator1.Bindingsrc = this.bsSalaryCreditPro;
            this.vshNavigator1.Dock = System.Windows.Forms.DockStyle.None;
            this.vshNavigator1.ds = this.dsSalaryCreditPro1;
            this.vshNavigator1.ExportGridView = this.dg;
            this.vshNavigator1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.vshNavigator1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.vshNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnReCalcSalary,
            this.btnResetArticle});
            this.vshNavigator1.Location = new System.Drawing.Point(3, 4);
            this.vshNavigator1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.vshNavigator1.nvgtrDetails = this.vshNavigator2;
            this.vshNavigator1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vshNavigator1.ShowIObuttons = Lib.vshNavigator.ShowIOKind.OnlyOutput;
            this.vshNavigator1.ShowRepeat = true;
            this.vshNavigator1.Size = new System.Drawing.Size(1178, 31);
            this.vshNavigator1.State = Lib.vshNavigator.NavigatorState.Master;
            this.vshNavigator1.BeforeSave += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_BeforeSave);
            this.vshNavigator1.AfterSave += new System.EventHandler(this.vshNavigator1_AfterSave);
            this.vshNavigator1.BeforeEditableChange += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_BeforeEditableChange);
            this.vshNavigator1.AfterEditableChange += new System.EventHandler(this.vshNavigator1_AfterEditableChange);
            this.vshNavigator1.BeforeInsert += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_BeforeInsert);
            this.vshNavigator1.AfterPositionChange += new System.EventHandler(this.vshNavigator1_AfterPositionChange);
            this.vshNavigator1.OnViewReport += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_OnViewReport);
            this.vshNavigator1.OnRepeat += new System.EventHandler(this.vshNavigator1_OnRepeat);
            this.vshNavigator1.BeforeImport += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_BeforeImport);
            // 
            // btnReCalcSalary
            // 
            this.btnReCalcSalary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnReCalcSalary.Text = "محاسبه مجدد";
            this.btnReCalcSalary.ToolTipText = "محاسبه مجدد حقوق و مزایا";
            this.btnReCalcSalary.Click += new System.EventHandler(this.btnReCalcSalary_Click);
            // 
            // btnResetArticle
            // 
            this.btnResetArticle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // A closed period's article stays as it is.
            this.btnResetArticle.Enabled = !Lib.Util.xIsClosedPeriod;
            this.btnResetArticle.Text = "بازنشانی سند";
            this.btnResetArticle.ToolTipText = "بازنشانی سند حسابداری لیست حقوق";
            this.btnResetArticle.Click += new System.EventHandler(this.btnResetArticle_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.tbDate);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.xMonthTextBox);
            this.panel1.Controls.Add(this.xYearTextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmxCenter);
            this.panel1.Controls.Add(this.lbArticleNo);
            this.panel1.Controls.Add(this.tbArticleNo);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.tbComments);
            this.panel1.Controls.Add(this.btnInsert);
            this.panel1.Controls.Add(this.btnCols);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.vshDateTextbox1);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Size = new System.Drawing.Size(1178, 74);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(1110, 7);
            this.label7.Size = new System.Drawing.Size(62, 26);
            this.label7.Text = "تاریخ:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDate
            // 
            this.tbDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDate.DataBindings.Add(new System.Windows.Forms.Binding("Date", this.bsSalaryCreditPro, "xDate", true));
            this.tbDate.Location = new System.Drawing.Point(986, 5);
            this.tbDate.Size = new System.Drawing.Size(120, 28);
            this.tbDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.Location = new System.Drawing.Point(904, 7);
            this.label21.Size = new System.Drawing.Size(76, 26);
            this.label21.Text = "ماه / سال:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xMonthTextBox
            // 
            this.xMonthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xMonthTextBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsSalaryCreditPro, "xMonth", true));
            this.xMonthTextBox.DataSource = this.bsMonth;
            this.xMonthTextBox.DisplayMember = "xName";
            this.xMonthTextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xMonthTextBox.Location = new System.Drawing.Point(796, 5);
            this.xMonthTextBox.ReadOnly = true;
            this.xMonthTextBox.Size = new System.Drawing.Size(104, 28);
            this.xMonthTextBox.ValueMember = "x_";
            this.xMonthTextBox.SelectedIndexChanged += new System.EventHandler(this.xMonthTextBox_SelectedIndexChanged);
            // 
            // xYearTextBox
            // 
            this.xYearTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xYearTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSalaryCreditPro, "xYear", true));
            this.xYearTextBox.Location = new System.Drawing.Point(738, 5);
            this.xYearTextBox.ReadOnly = true;
            this.xYearTextBox.Size = new System.Drawing.Size(54, 28);
            this.xYearTextBox.TabStop = false;
            this.xYearTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(648, 7);
            this.label2.Size = new System.Drawing.Size(84, 26);
            this.label2.Text = "مرکز هزینه:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmxCenter
            // 
            this.cmxCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmxCenter.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsSalaryCreditPro, "xCostCenter_", true));
            this.cmxCenter.Location = new System.Drawing.Point(430, 5);
            this.cmxCenter.ReadOnly = true;
            this.cmxCenter.Size = new System.Drawing.Size(214, 28);
            // 
            // lbArticleNo
            // 
            this.lbArticleNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbArticleNo.Location = new System.Drawing.Point(350, 7);
            this.lbArticleNo.Size = new System.Drawing.Size(74, 26);
            this.lbArticleNo.Text = "شماره سند:";
            this.lbArticleNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbArticleNo
            // 
            this.tbArticleNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbArticleNo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSalaryCreditPro, "xArticleNo", true));
            this.tbArticleNo.ForeColor = System.Drawing.Color.Maroon;
            this.tbArticleNo.Location = new System.Drawing.Point(276, 5);
            this.tbArticleNo.ReadOnly = true;
            this.tbArticleNo.Size = new System.Drawing.Size(70, 28);
            this.tbArticleNo.TabStop = false;
            this.tbArticleNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.Location = new System.Drawing.Point(1110, 41);
            this.label15.Size = new System.Drawing.Size(62, 26);
            this.label15.Text = "شرح:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbComments
            // 
            this.tbComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbComments.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSalaryCreditPro, "xComments", true));
            this.tbComments.Location = new System.Drawing.Point(540, 39);
            this.tbComments.MaxLength = 500;
            this.tbComments.ReadOnly = true;
            this.tbComments.Size = new System.Drawing.Size(566, 28);
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Enabled = false;
            this.btnInsert.Location = new System.Drawing.Point(410, 38);
            this.btnInsert.Size = new System.Drawing.Size(120, 30);
            this.btnInsert.TabStop = false;
            this.btnInsert.Text = "درج پرسنل";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnCols
            // 
            this.btnCols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCols.Location = new System.Drawing.Point(284, 38);
            this.btnCols.Size = new System.Drawing.Size(120, 30);
            this.btnCols.TabStop = false;
            this.btnCols.Text = "ستون ها";
            this.btnCols.Click += new System.EventHandler(this.btnCols_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbShowSalary);
            this.groupBox2.Controls.Add(this.rbShowEadi);
            this.groupBox2.Controls.Add(this.rbShowYears);
            this.groupBox2.Controls.Add(this.rbShowBuyBackLeave);
            this.groupBox2.Location = new System.Drawing.Point(6, 0);
            this.groupBox2.Size = new System.Drawing.Size(262, 72);
            this.groupBox2.Text = "نمایش";
            // 
            // rbShowSalary
            // 
            this.rbShowSalary.Checked = true;
            this.rbShowSalary.Location = new System.Drawing.Point(136, 18);
            this.rbShowSalary.Size = new System.Drawing.Size(120, 25);
            this.rbShowSalary.Text = "حقوق";
            this.rbShowSalary.CheckedChanged += new System.EventHandler(this.rbShowSalary_CheckedChanged);
            // 
            // rbShowEadi
            // 
            this.rbShowEadi.Location = new System.Drawing.Point(8, 18);
            this.rbShowEadi.Size = new System.Drawing.Size(120, 25);
            this.rbShowEadi.Text = "عیدی";
            this.rbShowEadi.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            // 
            // rbShowYears
            // 
            this.rbShowYears.Location = new System.Drawing.Point(136, 44);
            this.rbShowYears.Size = new System.Drawing.Size(120, 25);
            this.rbShowYears.Text = "سنوات";
            this.rbShowYears.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            // 
            // rbShowBuyBackLeave
            // 
            this.rbShowBuyBackLeave.Location = new System.Drawing.Point(8, 44);
            this.rbShowBuyBackLeave.Size = new System.Drawing.Size(120, 25);
            this.rbShowBuyBackLeave.Text = "بازخرید مرخصی";
            this.rbShowBuyBackLeave.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            // 
            // vshDateTextbox1
            // 
            this.vshDateTextbox1.Location = new System.Drawing.Point(276, 39);
            this.vshDateTextbox1.Size = new System.Drawing.Size(96, 28);
            this.vshDateTextbox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vshDateTextbox1.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(276, 5);
            this.comboBox1.Size = new System.Drawing.Size(109, 28);
            this.comboBox1.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dg);
            this.groupBox1.Controls.Add(this.vshNavigator2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Size = new System.Drawing.Size(1178, 391);
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.AutoGenerateColumns = false;
            this.dg.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("B Yekan", 10F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 44;
            this.dg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xRow,
            this.xCodeDataGridViewTextBoxColumn1,
            this.xPersonelNo,
            this.xCodeNameDataGridViewTextBoxColumn,
            this.xSumIncrement,
            this.xDutyWithInsurance,
            this.xInsurancePrice,
            this.xMasterInsurance20PercentPrice,
            this.xUnemploymentPrice,
            this.xMasterInsurancePrice,
            this.xDutyWithTax,
            this.xTaxPrice,
            this.SumDecrement,
            this.xCreditPrice,
            this.PtinPrint,
            this.xSalaryContract_});
            this.dg.DataSource = this.bsSalaryCreditDetailsPro;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dg.Font = new System.Drawing.Font("B Yekan", 10F);
            this.dg.RowHeadersWidth = 40;
            this.dg.RowTemplate.Height = 26;
            this.dg.Size = new System.Drawing.Size(1172, 339);
            this.dg.OnKeyPlusPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_OnKeyPlusPress);
            this.dg.OnKeyInsertPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_OnKeyInsertPress);
            this.dg.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dg.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dg.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dg.Enter += new System.EventHandler(this.dataGridView1_Enter);
            // 
            // xRow
            // 
            this.xRow.DataPropertyName = "xRow";
            this.xRow.HeaderText = "ردیف";
            this.xRow.Name = "xRow";
            this.xRow.ReadOnly = true;
            this.xRow.Width = 45;
            // 
            // xCodeDataGridViewTextBoxColumn1
            // 
            this.xCodeDataGridViewTextBoxColumn1.CellKeyPress = Components.CMP.CellKeyPress.NoPerson;
            this.xCodeDataGridViewTextBoxColumn1.DataPropertyName = "xCode";
            this.xCodeDataGridViewTextBoxColumn1.HeaderText = "کد";
            this.xCodeDataGridViewTextBoxColumn1.Name = "xCodeDataGridViewTextBoxColumn1";
            this.xCodeDataGridViewTextBoxColumn1.Width = 80;
            // 
            // xPersonelNo
            // 
            this.xPersonelNo.DataPropertyName = "xPersonelNo";
            this.xPersonelNo.HeaderText = "شماره پرسنلی";
            this.xPersonelNo.Name = "xPersonelNo";
            this.xPersonelNo.ReadOnly = true;
            this.xPersonelNo.Width = 70;
            // 
            // xCodeNameDataGridViewTextBoxColumn
            // 
            this.xCodeNameDataGridViewTextBoxColumn.DataPropertyName = "xCode_Name";
            this.xCodeNameDataGridViewTextBoxColumn.HeaderText = "نام و نام خانوادگی";
            this.xCodeNameDataGridViewTextBoxColumn.Name = "xCodeNameDataGridViewTextBoxColumn";
            this.xCodeNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.xCodeNameDataGridViewTextBoxColumn.Width = 160;
            // 
            // xSumIncrement
            // 
            this.xSumIncrement.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xSumIncrement.DataPropertyName = "xSumIncrement";
            this.xSumIncrement.HeaderText = "جمع حقوق و مزایا";
            this.xSumIncrement.Name = "xSumIncrement";
            this.xSumIncrement.ReadOnly = true;
            // 
            // xDutyWithInsurance
            // 
            this.xDutyWithInsurance.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xDutyWithInsurance.DataPropertyName = "xDutyWithInsurance";
            this.xDutyWithInsurance.HeaderText = "حقوق مشمول بیمه";
            this.xDutyWithInsurance.Name = "xDutyWithInsurance";
            this.xDutyWithInsurance.ReadOnly = true;
            // 
            // xInsurancePrice
            // 
            this.xInsurancePrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xInsurancePrice.DataPropertyName = "xInsurancePrice";
            this.xInsurancePrice.HeaderText = "بیمه سهم کارگر (7%)";
            this.xInsurancePrice.Name = "xInsurancePrice";
            this.xInsurancePrice.ReadOnly = true;
            // 
            // xMasterInsurance20PercentPrice
            // 
            this.xMasterInsurance20PercentPrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xMasterInsurance20PercentPrice.DataPropertyName = "xMasterInsurance20PercentPrice";
            this.xMasterInsurance20PercentPrice.HeaderText = "بیمه سهم کارفرما (20%)";
            this.xMasterInsurance20PercentPrice.Name = "xMasterInsurance20PercentPrice";
            this.xMasterInsurance20PercentPrice.ReadOnly = true;
            // 
            // xUnemploymentPrice
            // 
            this.xUnemploymentPrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xUnemploymentPrice.DataPropertyName = "xUnemploymentPrice";
            this.xUnemploymentPrice.HeaderText = "بیمه بیکاری (3%)";
            this.xUnemploymentPrice.Name = "xUnemploymentPrice";
            this.xUnemploymentPrice.ReadOnly = true;
            // 
            // xMasterInsurancePrice
            // 
            this.xMasterInsurancePrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xMasterInsurancePrice.DataPropertyName = "xMasterInsurancePrice";
            this.xMasterInsurancePrice.HeaderText = "بیمه کارفرما و بیکاری";
            this.xMasterInsurancePrice.Name = "xMasterInsurancePrice";
            this.xMasterInsurancePrice.ReadOnly = true;
            // 
            // xDutyWithTax
            // 
            this.xDutyWithTax.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xDutyWithTax.DataPropertyName = "xDutyWithTax";
            this.xDutyWithTax.HeaderText = "حقوق مشمول مالیات";
            this.xDutyWithTax.Name = "xDutyWithTax";
            this.xDutyWithTax.ReadOnly = true;
            // 
            // xTaxPrice
            // 
            this.xTaxPrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xTaxPrice.DataPropertyName = "xTaxPrice";
            this.xTaxPrice.HeaderText = "مالیات";
            this.xTaxPrice.Name = "xTaxPrice";
            // 
            // SumDecrement
            // 
            this.SumDecrement.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.SumDecrement.DataPropertyName = "xSumDecrement";
            this.SumDecrement.HeaderText = "جمع کسور";
            this.SumDecrement.Name = "SumDecrement";
            this.SumDecrement.ReadOnly = true;
            // 
            // xCreditPrice
            // 
            this.xCreditPrice.CellKeyPress = Components.CMP.CellKeyPress.CurrencyCell;
            this.xCreditPrice.DataPropertyName = "xCreditPrice";
            this.xCreditPrice.HeaderText = "خالص پرداختی";
            this.xCreditPrice.Name = "xCreditPrice";
            this.xCreditPrice.ReadOnly = true;
            // 
            // PtinPrint
            // 
            this.PtinPrint.HeaderText = "فیش";
            this.PtinPrint.Name = "PtinPrint";
            this.PtinPrint.ReadOnly = true;
            this.PtinPrint.Text = "فیش";
            this.PtinPrint.UseColumnTextForButtonValue = true;
            this.PtinPrint.Width = 50;
            // 
            // xSalaryContract_
            // 
            this.xSalaryContract_.DataPropertyName = "xSalaryContract_";
            this.xSalaryContract_.HeaderText = "قرارداد";
            this.xSalaryContract_.Name = "xSalaryContract_";
            this.xSalaryContract_.ReadOnly = true;
            this.xSalaryContract_.Visible = false;
            // 
            // vshNavigator2
            // 
            this.vshNavigator2.AutoSize = false;
            this.vshNavigator2.Bindingsrc = this.bsSalaryCreditDetailsPro;
            this.vshNavigator2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vshNavigator2.ds = this.dsSalaryCreditPro1;
            this.vshNavigator2.EnableOnView = true;
            this.vshNavigator2.ExportGridView = this.dg;
            this.vshNavigator2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.vshNavigator2.GridView = this.dg;
            this.vshNavigator2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.vshNavigator2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vshNavigator2.ShowEdit = false;
            this.vshNavigator2.ShowIObuttons = Lib.vshNavigator.ShowIOKind.Hide;
            this.vshNavigator2.ShowPrint = false;
            this.vshNavigator2.ShowRefresh = false;
            this.vshNavigator2.ShowSave = false;
            this.vshNavigator2.Size = new System.Drawing.Size(1172, 25);
            this.vshNavigator2.State = Lib.vshNavigator.NavigatorState.Details;
            this.vshNavigator2.BeforeInsert += new System.ComponentModel.CancelEventHandler(this.vshNavigator2_BeforeInsert);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.lbInsuranceablePrice);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.lbInsurance);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.lbMasterInsurance);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.lbMasterInsuranceWithOff);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lbUnemploymentPrice);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lbTotalInsurance);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Size = new System.Drawing.Size(1184, 68);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.Location = new System.Drawing.Point(990, 6);
            this.label16.Size = new System.Drawing.Size(186, 24);
            this.label16.Text = "جمع حقوق مشمول بیمه:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbInsuranceablePrice
            // 
            this.lbInsuranceablePrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInsuranceablePrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbInsuranceablePrice.ForeColor = System.Drawing.Color.Navy;
            this.lbInsuranceablePrice.Location = new System.Drawing.Point(836, 5);
            this.lbInsuranceablePrice.Size = new System.Drawing.Size(150, 26);
            this.lbInsuranceablePrice.Text = "0";
            this.lbInsuranceablePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.Location = new System.Drawing.Point(600, 6);
            this.label17.Size = new System.Drawing.Size(186, 24);
            this.label17.Text = "بیمه سهم کارگر (7%):";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbInsurance
            // 
            this.lbInsurance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInsurance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbInsurance.ForeColor = System.Drawing.Color.Navy;
            this.lbInsurance.Location = new System.Drawing.Point(446, 5);
            this.lbInsurance.Size = new System.Drawing.Size(150, 26);
            this.lbInsurance.Text = "0";
            this.lbInsurance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.Location = new System.Drawing.Point(210, 6);
            this.label18.Size = new System.Drawing.Size(186, 24);
            this.label18.Text = "بیمه سهم کارفرما (20%):";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMasterInsurance
            // 
            this.lbMasterInsurance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMasterInsurance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMasterInsurance.ForeColor = System.Drawing.Color.Navy;
            this.lbMasterInsurance.Location = new System.Drawing.Point(56, 5);
            this.lbMasterInsurance.Size = new System.Drawing.Size(150, 26);
            this.lbMasterInsurance.Text = "0";
            this.lbMasterInsurance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(990, 37);
            this.label6.Size = new System.Drawing.Size(186, 24);
            this.label6.Text = "سهم کارفرما پس از معافیت:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMasterInsuranceWithOff
            // 
            this.lbMasterInsuranceWithOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMasterInsuranceWithOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMasterInsuranceWithOff.ForeColor = System.Drawing.Color.Navy;
            this.lbMasterInsuranceWithOff.Location = new System.Drawing.Point(836, 36);
            this.lbMasterInsuranceWithOff.Size = new System.Drawing.Size(150, 26);
            this.lbMasterInsuranceWithOff.Text = "0";
            this.lbMasterInsuranceWithOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(600, 37);
            this.label5.Size = new System.Drawing.Size(186, 24);
            this.label5.Text = "بیمه بیکاری (3%):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbUnemploymentPrice
            // 
            this.lbUnemploymentPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbUnemploymentPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbUnemploymentPrice.ForeColor = System.Drawing.Color.Navy;
            this.lbUnemploymentPrice.Location = new System.Drawing.Point(446, 36);
            this.lbUnemploymentPrice.Size = new System.Drawing.Size(150, 26);
            this.lbUnemploymentPrice.Text = "0";
            this.lbUnemploymentPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(210, 37);
            this.label3.Size = new System.Drawing.Size(186, 24);
            this.label3.Text = "جمع کل بیمه:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTotalInsurance
            // 
            this.lbTotalInsurance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTotalInsurance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTotalInsurance.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Bold);
            this.lbTotalInsurance.ForeColor = System.Drawing.Color.Navy;
            this.lbTotalInsurance.Location = new System.Drawing.Point(56, 36);
            this.lbTotalInsurance.Size = new System.Drawing.Size(150, 26);
            this.lbTotalInsurance.Text = "0";
            this.lbTotalInsurance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.tbFreedomTax);
            this.panel3.Controls.Add(this.lbsumtax);
            this.panel3.Controls.Add(this.lbTaxPriceablePrice);
            this.panel3.Controls.Add(this.lbTaxPrice);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.tbSum);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Size = new System.Drawing.Size(1184, 38);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(1050, 7);
            this.label4.Size = new System.Drawing.Size(126, 24);
            this.label4.Text = "معافیت مالیات:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFreedomTax
            // 
            this.tbFreedomTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFreedomTax.Location = new System.Drawing.Point(906, 5);
            this.tbFreedomTax.ReadOnly = true;
            this.tbFreedomTax.Size = new System.Drawing.Size(140, 28);
            this.tbFreedomTax.TabStop = false;
            this.tbFreedomTax.Text = "0";
            // 
            // lbsumtax
            // 
            this.lbsumtax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbsumtax.Location = new System.Drawing.Point(690, 7);
            this.lbsumtax.Size = new System.Drawing.Size(206, 24);
            this.lbsumtax.Text = "حقوق مشمول مالیات / مالیات:";
            this.lbsumtax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTaxPriceablePrice
            // 
            this.lbTaxPriceablePrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTaxPriceablePrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTaxPriceablePrice.ForeColor = System.Drawing.Color.Navy;
            this.lbTaxPriceablePrice.Location = new System.Drawing.Point(536, 6);
            this.lbTaxPriceablePrice.Size = new System.Drawing.Size(150, 26);
            this.lbTaxPriceablePrice.Text = "0";
            this.lbTaxPriceablePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTaxPrice
            // 
            this.lbTaxPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTaxPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTaxPrice.ForeColor = System.Drawing.Color.Navy;
            this.lbTaxPrice.Location = new System.Drawing.Point(380, 6);
            this.lbTaxPrice.Size = new System.Drawing.Size(150, 26);
            this.lbTaxPrice.Text = "0";
            this.lbTaxPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(200, 7);
            this.label1.Size = new System.Drawing.Size(150, 24);
            this.label1.Text = "جمع خالص پرداختی:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSum
            // 
            this.tbSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSum.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbSum.Location = new System.Drawing.Point(40, 5);
            this.tbSum.ReadOnly = true;
            this.tbSum.Size = new System.Drawing.Size(156, 28);
            this.tbSum.TabStop = false;
            this.tbSum.Text = "0";
            // 
            // tbFilter
            // 
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFilter.GridView = this.dg;
            this.tbFilter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbFilter.Navigator = this.vshNavigator2;
            this.tbFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbFilter.Size = new System.Drawing.Size(1178, 26);
            // 
            // frmSalaryCreditPro
            // 
            this.ClientSize = new System.Drawing.Size(1184, 661);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmSalaryCreditPro";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Tag = "frmSalaryCreditPro";
            this.Text = "لیست حقوق";
            this.Load += new System.EventHandler(this.frmUser_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.vshNavigator1.ResumeLayout(false);
            this.vshNavigator1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
    }
}
