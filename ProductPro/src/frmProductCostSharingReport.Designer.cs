namespace ProductPro
{
    partial class frmProductCostSharingReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Lib.Permission.CanUser canUser1 = new Lib.Permission.CanUser();
            Lib.Permission.CanUser canUser2 = new Lib.Permission.CanUser();
            this.dgvRequest = new Components.vshDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xAmountDataGridViewTextBoxColumn = new Components.vshDataGridViewTextBoxColumn();
            this.xFinishedPriceDataGridViewTextBoxColumn = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xCostSharedUnitDataGridViewTextBoxColumn = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xFinalPriceUnitDataGridViewTextBoxColumn = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xSellPrice1DataGridViewTextBoxColumn = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xBenefitPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xBenefitPercent = new Components.vshDataGridViewTextBoxColumn();
            this.xTotalAmount = new Components.vshDataGridViewTextBoxColumn();
            this.xTotalFinishedPriceDataGridViewTextBoxColumn = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xTotalCostShared = new Components.MslDataGridViewPriceTextBoxColumn();
            this.xTotalFinalPrice = new Components.MslDataGridViewPriceTextBoxColumn();
            this.bsLetterBook = new System.Windows.Forms.BindingSource(this.components);
            this.bsMaster = new System.Windows.Forms.BindingSource(this.components);
            this.dsFactorSummeryWithMatter1 = new ProductPro.Input.ds.dsProductFactor();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nvgtrMain = new Lib.vshNavigator();
            this.filterView1 = new Lib.vshFilterView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vshComboBoxPro1 = new Components.vshComboBoxPro(this.components);
            this.bsUserEditor = new System.Windows.Forms.BindingSource(this.components);
            this.vshDateTimeLabel1 = new Components.vshDateTimeLabel();
            this.cmxUser = new Components.vshComboBoxPro(this.components);
            this.bsUser = new System.Windows.Forms.BindingSource(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new Components.vshDateTimeLabel();
            this.cmxCodes = new Components.SelectCodes();
            this.label15 = new System.Windows.Forms.Label();
            this.selectMatterGoups1 = new Accounting.SelectMatterGoups();
            this.tbDate2 = new Components.vshDateTextbox();
            this.tbDate1 = new Components.vshDateTextbox();
            this.btnShow = new Components.vshShowButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.vshNavigator1 = new Lib.vshNavigator();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbFinal = new Components.MslPrice();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCost = new Components.MslPrice();
            this.label9 = new System.Windows.Forms.Label();
            this.tbAmount = new System.Windows.Forms.TextBox();
            this.tbPrice = new Components.MslPrice();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.spProductCostSharing_ReportTableAdapter = new ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_ReportTableAdapter();
            this.spProductCostSharing_SelectTableAdapter = new ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_SelectTableAdapter();
            this.spProductCostSharingPrices_SelectTableAdapter = new ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharingPrices_SelectTableAdapter();
            this.spProductCostSharing_RegTableAdapter = new ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_RegTableAdapter();
            this.secUser_ComboTableAdapter = new ProductPro.Input.ds.dsProductFactorTableAdapters.SecUser_ComboTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLetterBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFactorSummeryWithMatter1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nvgtrMain)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vshNavigator1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvRequest
            // 
            this.dgvRequest.AllowUserToAddRows = false;
            this.dgvRequest.AllowUserToDeleteRows = false;
            this.dgvRequest.AllowUserToResizeRows = false;
            this.dgvRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRequest.AutoGenerateColumns = false;
            this.dgvRequest.AutoNavigateToNextControlOnLastRow = false;
            this.dgvRequest.AutoSizeHeight = false;
            this.dgvRequest.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRequest.ColumnHeadersHeight = 30;
            this.dgvRequest.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.xDate,
            this.xAmountDataGridViewTextBoxColumn,
            this.xFinishedPriceDataGridViewTextBoxColumn,
            this.xCostSharedUnitDataGridViewTextBoxColumn,
            this.xFinalPriceUnitDataGridViewTextBoxColumn,
            this.xSellPrice1DataGridViewTextBoxColumn,
            this.xBenefitPrice,
            this.xBenefitPercent,
            this.xTotalAmount,
            this.xTotalFinishedPriceDataGridViewTextBoxColumn,
            this.xTotalCostShared,
            this.xTotalFinalPrice});
            this.dgvRequest.DataSource = this.bsLetterBook;
            this.dgvRequest.DeSelectAfterLostFocus = false;
            this.dgvRequest.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvRequest.Font = new System.Drawing.Font("B Yekan", 10F);
            this.dgvRequest.Location = new System.Drawing.Point(0, 76);
            this.dgvRequest.Name = "dgvRequest";
            this.dgvRequest.NextControl = null;
            this.dgvRequest.PerControl = null;
            this.dgvRequest.RowHeadersWidth = 40;
            this.dgvRequest.RowTemplate.Height = 26;
            this.dgvRequest.Size = new System.Drawing.Size(1132, 445);
            this.dgvRequest.TabIndex = 6;
            this.dgvRequest.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRequest_RowHeaderMouseDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "xMatterCode";
            this.dataGridViewTextBoxColumn1.HeaderText = "کد کالا";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "xMatterName";
            this.dataGridViewTextBoxColumn2.HeaderText = "نام کالا";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // xDate
            // 
            this.xDate.DataPropertyName = "xLastDateIn";
            this.xDate.HeaderText = "تاریخ";
            this.xDate.Name = "xDate";
            this.xDate.ReadOnly = true;
            // 
            // xAmountDataGridViewTextBoxColumn
            // 
            this.xAmountDataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xAmountDataGridViewTextBoxColumn.DataPropertyName = "xAmount";
            this.xAmountDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xAmountDataGridViewTextBoxColumn.HeaderText = "مقدار (خرید/تولید)";
            this.xAmountDataGridViewTextBoxColumn.Name = "xAmountDataGridViewTextBoxColumn";
            this.xAmountDataGridViewTextBoxColumn.ReadOnly = true;
            this.xAmountDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xAmountDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // xFinishedPriceDataGridViewTextBoxColumn
            // 
            this.xFinishedPriceDataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xFinishedPriceDataGridViewTextBoxColumn.DataPropertyName = "xFinishedPrice";
            this.xFinishedPriceDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xFinishedPriceDataGridViewTextBoxColumn.HeaderText = "آخرین مبلغ خرید/تولید";
            this.xFinishedPriceDataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xFinishedPriceDataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xFinishedPriceDataGridViewTextBoxColumn.IsSellPrice = false;
            this.xFinishedPriceDataGridViewTextBoxColumn.Name = "xFinishedPriceDataGridViewTextBoxColumn";
            this.xFinishedPriceDataGridViewTextBoxColumn.ReadOnly = true;
            this.xFinishedPriceDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xFinishedPriceDataGridViewTextBoxColumn.Show4User = true;
            this.xFinishedPriceDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xFinishedPriceDataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xFinishedPriceDataGridViewTextBoxColumn.WithDecimal = false;
            // 
            // xCostSharedUnitDataGridViewTextBoxColumn
            // 
            this.xCostSharedUnitDataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xCostSharedUnitDataGridViewTextBoxColumn.DataPropertyName = "xCostSharedUnit";
            this.xCostSharedUnitDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xCostSharedUnitDataGridViewTextBoxColumn.HeaderText = "سربار واحد";
            this.xCostSharedUnitDataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xCostSharedUnitDataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xCostSharedUnitDataGridViewTextBoxColumn.IsSellPrice = false;
            this.xCostSharedUnitDataGridViewTextBoxColumn.Name = "xCostSharedUnitDataGridViewTextBoxColumn";
            this.xCostSharedUnitDataGridViewTextBoxColumn.ReadOnly = true;
            this.xCostSharedUnitDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xCostSharedUnitDataGridViewTextBoxColumn.Show4User = true;
            this.xCostSharedUnitDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xCostSharedUnitDataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xCostSharedUnitDataGridViewTextBoxColumn.WithDecimal = false;
            // 
            // xFinalPriceUnitDataGridViewTextBoxColumn
            // 
            this.xFinalPriceUnitDataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.DataPropertyName = "xFinalPriceUnit";
            this.xFinalPriceUnitDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.HeaderText = "مبلغ بعد تسهیم";
            this.xFinalPriceUnitDataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.IsSellPrice = false;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.Name = "xFinalPriceUnitDataGridViewTextBoxColumn";
            this.xFinalPriceUnitDataGridViewTextBoxColumn.ReadOnly = true;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.Show4User = true;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xFinalPriceUnitDataGridViewTextBoxColumn.WithDecimal = false;
            // 
            // xSellPrice1DataGridViewTextBoxColumn
            // 
            this.xSellPrice1DataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xSellPrice1DataGridViewTextBoxColumn.DataPropertyName = "xSellPrice1";
            this.xSellPrice1DataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xSellPrice1DataGridViewTextBoxColumn.HeaderText = "مبلغ فروش";
            this.xSellPrice1DataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xSellPrice1DataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xSellPrice1DataGridViewTextBoxColumn.IsSellPrice = false;
            this.xSellPrice1DataGridViewTextBoxColumn.Name = "xSellPrice1DataGridViewTextBoxColumn";
            this.xSellPrice1DataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xSellPrice1DataGridViewTextBoxColumn.Show4User = true;
            this.xSellPrice1DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xSellPrice1DataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xSellPrice1DataGridViewTextBoxColumn.WithDecimal = false;
            // 
            // xBenefitPrice
            // 
            this.xBenefitPrice.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xBenefitPrice.DataPropertyName = "xBenefitPrice";
            this.xBenefitPrice.GroupHeaderText = null;
            this.xBenefitPrice.HeaderText = "سود ناخالص";
            this.xBenefitPrice.IsBenefitPrice = false;
            this.xBenefitPrice.IsBuyPrice = false;
            this.xBenefitPrice.IsSellPrice = false;
            this.xBenefitPrice.Name = "xBenefitPrice";
            this.xBenefitPrice.ReadOnly = true;
            this.xBenefitPrice.Show4User = true;
            this.xBenefitPrice.UseStarCaracter = false;
            this.xBenefitPrice.WithDecimal = false;
            // 
            // xBenefitPercent
            // 
            this.xBenefitPercent.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xBenefitPercent.DataPropertyName = "xBenefitPercent";
            this.xBenefitPercent.GroupHeaderText = null;
            this.xBenefitPercent.HeaderText = "%";
            this.xBenefitPercent.Name = "xBenefitPercent";
            this.xBenefitPercent.ReadOnly = true;
            this.xBenefitPercent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xBenefitPercent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xBenefitPercent.Width = 30;
            // 
            // xTotalAmount
            // 
            this.xTotalAmount.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xTotalAmount.DataPropertyName = "xTotalAmount";
            this.xTotalAmount.GroupHeaderText = null;
            this.xTotalAmount.HeaderText = "تعداد کل خرید/تولید";
            this.xTotalAmount.Name = "xTotalAmount";
            this.xTotalAmount.ReadOnly = true;
            // 
            // xTotalFinishedPriceDataGridViewTextBoxColumn
            // 
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.DataPropertyName = "xTotalFinishedPrice";
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.GroupHeaderText = null;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.HeaderText = "بهای تمام شده کل";
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.IsBenefitPrice = false;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.IsBuyPrice = false;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.IsSellPrice = false;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.Name = "xTotalFinishedPriceDataGridViewTextBoxColumn";
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.ReadOnly = true;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.Show4User = true;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.UseStarCaracter = false;
            this.xTotalFinishedPriceDataGridViewTextBoxColumn.WithDecimal = false;
            // 
            // xTotalCostShared
            // 
            this.xTotalCostShared.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xTotalCostShared.DataPropertyName = "xTotalCostShared";
            this.xTotalCostShared.GroupHeaderText = null;
            this.xTotalCostShared.HeaderText = "سربار کل";
            this.xTotalCostShared.IsBenefitPrice = false;
            this.xTotalCostShared.IsBuyPrice = false;
            this.xTotalCostShared.IsSellPrice = false;
            this.xTotalCostShared.Name = "xTotalCostShared";
            this.xTotalCostShared.ReadOnly = true;
            this.xTotalCostShared.Show4User = true;
            this.xTotalCostShared.UseStarCaracter = false;
            this.xTotalCostShared.WithDecimal = false;
            // 
            // xTotalFinalPrice
            // 
            this.xTotalFinalPrice.CellKeyPress = Components.CMP.CellKeyPress.None;
            this.xTotalFinalPrice.DataPropertyName = "xTotalFinalPrice";
            this.xTotalFinalPrice.GroupHeaderText = null;
            this.xTotalFinalPrice.HeaderText = "بهای کل بعد تسهیم";
            this.xTotalFinalPrice.IsBenefitPrice = false;
            this.xTotalFinalPrice.IsBuyPrice = false;
            this.xTotalFinalPrice.IsSellPrice = false;
            this.xTotalFinalPrice.Name = "xTotalFinalPrice";
            this.xTotalFinalPrice.ReadOnly = true;
            this.xTotalFinalPrice.Show4User = true;
            this.xTotalFinalPrice.UseStarCaracter = false;
            this.xTotalFinalPrice.WithDecimal = false;
            // 
            // bsLetterBook
            // 
            this.bsLetterBook.DataMember = "spProductCostSharing_Select_spProductCostSharing_Report";
            this.bsLetterBook.DataSource = this.bsMaster;
            // 
            // bsMaster
            // 
            this.bsMaster.DataMember = "spProductCostSharing_Select";
            this.bsMaster.DataSource = this.dsFactorSummeryWithMatter1;
            // Mono drops the relation member above, set before its parent source was bound.
            this.bsLetterBook.DataMember = "spProductCostSharing_Select_spProductCostSharing_Report";
            // 
            // dsFactorSummeryWithMatter1
            // 
            this.dsFactorSummeryWithMatter1.DataSetName = "dsFactorSummeryWithMatter";
            this.dsFactorSummeryWithMatter1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.nvgtrMain, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterView1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.vshNavigator1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1138, 668);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // nvgtrMain
            // 
            this.nvgtrMain.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.nvgtrMain.AddNewItem = null;
            this.nvgtrMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nvgtrMain.AskBeforeSave = true;
            this.nvgtrMain.AutoSaveAndInsertNewRowOnLastRow = false;
            this.nvgtrMain.AutoSize = false;
            this.nvgtrMain.Bindingsrc = this.bsMaster;
            this.nvgtrMain.btnInsertIsClickedNow = false;
            this.nvgtrMain.BtnPading = 0;
            this.nvgtrMain.ButtonsDisplayStyle = Lib.vshNavigator.NavigatorDisplayStyle.Default;
            this.nvgtrMain.CanUser = canUser1;
            this.nvgtrMain.CheckBeforeArticlePermission = false;
            this.nvgtrMain.CheckDeleteLastArticle = null;
            this.nvgtrMain.CountItemFormat = " از ";
            this.nvgtrMain.Dock = System.Windows.Forms.DockStyle.None;
            this.nvgtrMain.ds = this.dsFactorSummeryWithMatter1;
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
            this.nvgtrMain.ExportGridView = this.dgvRequest;
            this.nvgtrMain.ExportKindFormat = Lib.vshNavigator.ExportKind.Excel;
            this.nvgtrMain.ExportRadGridView = null;
            this.nvgtrMain.FilterForExport = null;
            this.nvgtrMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.nvgtrMain.GridView = this.dgvRequest;
            this.nvgtrMain.GridViewIsReadOnly = false;
            this.nvgtrMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.nvgtrMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nvgtrMain.LableMessage = "";
            this.nvgtrMain.Location = new System.Drawing.Point(3, 4);
            this.nvgtrMain.MaintblName = null;
            this.nvgtrMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nvgtrMain.Name = "nvgtrMain";
            this.nvgtrMain.NotWorkInGrid = false;
            this.nvgtrMain.PositionItem = null;
            this.nvgtrMain.RecordFarsi = "رکورد";
            this.nvgtrMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nvgtrMain.SelectPrintKey = null;
            this.nvgtrMain.ShowCount = true;
            this.nvgtrMain.ShowDelete = true;
            this.nvgtrMain.ShowEdit = false;
            this.nvgtrMain.ShowInsert = true;
            this.nvgtrMain.ShowIObuttons = Lib.vshNavigator.ShowIOKind.Hide;
            this.nvgtrMain.ShowNavigationButtons = true;
            this.nvgtrMain.ShowPrint = true;
            this.nvgtrMain.ShowRefresh = true;
            this.nvgtrMain.ShowRepeat = false;
            this.nvgtrMain.ShowSave = false;
            this.nvgtrMain.ShowSearch = false;
            this.nvgtrMain.Size = new System.Drawing.Size(1132, 31);
            this.nvgtrMain.Sort = "";
            this.nvgtrMain.State = Lib.vshNavigator.NavigatorState.None;
            this.nvgtrMain.TabIndex = 1000000035;
            this.nvgtrMain.Text = "bindingNavigator1";
            this.nvgtrMain.BeforeInsert += new System.ComponentModel.CancelEventHandler(this.nvgtrMain_BeforeInsert);
            this.nvgtrMain.AfterEditableChange += new System.EventHandler(this.nvgtrMain_AfterEditableChange);
            // 
            // filterView1
            // 
            this.filterView1.AutoSize = true;
            this.filterView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterView1.FilterColoumn = null;
            this.filterView1.FilterOperator = "LIKE";
            this.filterView1.FilterSuffixTextAnd = "";
            this.filterView1.FilterSuffixTextOR = "";
            this.filterView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterView1.Location = new System.Drawing.Point(3, 638);
            this.filterView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterView1.Name = "filterView1";
            this.filterView1.Navigator = null;
            this.filterView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.filterView1.Size = new System.Drawing.Size(1132, 26);
            this.filterView1.TabIndex = 0;
            this.filterView1.AfterFilterChange += new System.EventHandler(this.filterView1_AfterFilterChange);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.vshComboBoxPro1);
            this.panel1.Controls.Add(this.vshDateTimeLabel1);
            this.panel1.Controls.Add(this.cmxUser);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.cmxCodes);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.selectMatterGoups1);
            this.panel1.Controls.Add(this.tbDate2);
            this.panel1.Controls.Add(this.tbDate1);
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.dgvRequest);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.panel1.Location = new System.Drawing.Point(3, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1132, 524);
            this.panel1.TabIndex = 0;
            // 
            // vshComboBoxPro1
            // 
            this.vshComboBoxPro1.AutoDropDown = false;
            this.vshComboBoxPro1.BackColor = System.Drawing.SystemColors.Control;
            this.vshComboBoxPro1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsMaster, "xUser_Editor_", true));
            this.vshComboBoxPro1.DataSource = this.bsUserEditor;
            this.vshComboBoxPro1.DisplayMember = "xUserName";
            this.vshComboBoxPro1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.vshComboBoxPro1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vshComboBoxPro1.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.vshComboBoxPro1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.vshComboBoxPro1.FormattingEnabled = true;
            this.vshComboBoxPro1.InFiltering = false;
            this.vshComboBoxPro1.IntegralHeight = false;
            this.vshComboBoxPro1.Location = new System.Drawing.Point(224, 38);
            this.vshComboBoxPro1.Name = "vshComboBoxPro1";
            this.vshComboBoxPro1.ReadOnly = true;
            this.vshComboBoxPro1.Size = new System.Drawing.Size(109, 28);
            this.vshComboBoxPro1.TabIndex = 1000000140;
            this.vshComboBoxPro1.ValueMember = "x_";
            this.vshComboBoxPro1.WithEmptyRow = false;
            // 
            // bsUserEditor
            // 
            this.bsUserEditor.DataMember = "SecUser_Combo";
            this.bsUserEditor.DataSource = this.dsFactorSummeryWithMatter1;
            // 
            // vshDateTimeLabel1
            // 
            this.vshDateTimeLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsMaster, "xRegistrationDate", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "H:mm yyyy/MM/dd"));
            this.vshDateTimeLabel1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.vshDateTimeLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.vshDateTimeLabel1.Location = new System.Drawing.Point(90, 6);
            this.vshDateTimeLabel1.Name = "vshDateTimeLabel1";
            this.vshDateTimeLabel1.Size = new System.Drawing.Size(132, 20);
            this.vshDateTimeLabel1.TabIndex = 1000000139;
            // 
            // cmxUser
            // 
            this.cmxUser.AutoDropDown = false;
            this.cmxUser.BackColor = System.Drawing.SystemColors.Control;
            this.cmxUser.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsMaster, "xUser_Creator_", true));
            this.cmxUser.DataSource = this.bsUser;
            this.cmxUser.DisplayMember = "xUserName";
            this.cmxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmxUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmxUser.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmxUser.ForeColor = System.Drawing.SystemColors.InfoText;
            this.cmxUser.FormattingEnabled = true;
            this.cmxUser.InFiltering = false;
            this.cmxUser.IntegralHeight = false;
            this.cmxUser.Location = new System.Drawing.Point(224, 5);
            this.cmxUser.Name = "cmxUser";
            this.cmxUser.ReadOnly = true;
            this.cmxUser.Size = new System.Drawing.Size(109, 28);
            this.cmxUser.TabIndex = 1000000135;
            this.cmxUser.ValueMember = "x_";
            this.cmxUser.WithEmptyRow = false;
            // 
            // bsUser
            // 
            this.bsUser.DataMember = "SecUser_Combo";
            this.bsUser.DataSource = this.dsFactorSummeryWithMatter1;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label19.Location = new System.Drawing.Point(326, 41);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 21);
            this.label19.TabIndex = 1000000137;
            this.label19.Text = "ویرایش:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label13.Location = new System.Drawing.Point(340, 9);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 20);
            this.label13.TabIndex = 1000000136;
            this.label13.Text = "ثبت:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsMaster, "xModifyDate", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "H:mm yyyy/MM/dd"));
            this.label17.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label17.ForeColor = System.Drawing.Color.Maroon;
            this.label17.Location = new System.Drawing.Point(90, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(132, 20);
            this.label17.TabIndex = 1000000138;
            // 
            // cmxCodes
            // 
            this.cmxCodes._WhichList = Accounting.frmCodeListBase.WhichList.All;
            this.cmxCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmxCodes.AutoSize = true;
            this.cmxCodes.BackColor = System.Drawing.Color.Transparent;
            this.cmxCodes.DataBindings.Add(new System.Windows.Forms.Binding("xCodes", this.bsMaster, "xCodes", true));
            this.cmxCodes.Font = new System.Drawing.Font("B Yekan", 10F);
            this.cmxCodes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmxCodes.Location = new System.Drawing.Point(416, 9);
            this.cmxCodes.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.cmxCodes.Name = "cmxCodes";
            this.cmxCodes.ReadOnly = false;
            this.cmxCodes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmxCodes.Size = new System.Drawing.Size(173, 55);
            this.cmxCodes.TabIndex = 1000000087;
            this.cmxCodes.xCodes = "-2";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label15.Location = new System.Drawing.Point(901, 9);
            this.label15.Name = "label15";
            this.label15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label15.Size = new System.Drawing.Size(62, 26);
            this.label15.TabIndex = 1000000086;
            this.label15.Text = "گروه کالا:";
            // 
            // selectMatterGoups1
            // 
            this.selectMatterGoups1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectMatterGoups1.AutoSize = true;
            this.selectMatterGoups1.BackColor = System.Drawing.SystemColors.Window;
            this.selectMatterGoups1.DataBindings.Add(new System.Windows.Forms.Binding("xOrders", this.bsMaster, "xGroups", true));
            this.selectMatterGoups1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.selectMatterGoups1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.selectMatterGoups1.Location = new System.Drawing.Point(706, 6);
            this.selectMatterGoups1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.selectMatterGoups1.Name = "selectMatterGoups1";
            this.selectMatterGoups1.ReadOnly = false;
            this.selectMatterGoups1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.selectMatterGoups1.Size = new System.Drawing.Size(186, 58);
            this.selectMatterGoups1.TabIndex = 1000000085;
            this.selectMatterGoups1.xOrders = "-2";
            this.selectMatterGoups1.xPrdFactorType = Accounting.MatterGroupsPrdFactorType.AllFactors;
            // 
            // tbDate2
            // 
            this.tbDate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDate2.DataBindings.Add(new System.Windows.Forms.Binding("Date", this.bsMaster, "xToDate", true));
            this.tbDate2.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbDate2.ForeColor = System.Drawing.Color.Black;
            this.tbDate2.Location = new System.Drawing.Point(969, 38);
            this.tbDate2.Name = "tbDate2";
            this.tbDate2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tbDate2.Size = new System.Drawing.Size(96, 28);
            this.tbDate2.TabIndex = 1;
            this.tbDate2.Tag = 9999;
            this.tbDate2.Text = "0001/01/01";
            this.tbDate2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbDate2.TextChanged += new System.EventHandler(this.ClearDetails);
            // 
            // tbDate1
            // 
            this.tbDate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDate1.DataBindings.Add(new System.Windows.Forms.Binding("Date", this.bsMaster, "xFromDate", true));
            this.tbDate1.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbDate1.ForeColor = System.Drawing.Color.Black;
            this.tbDate1.Location = new System.Drawing.Point(969, 6);
            this.tbDate1.Name = "tbDate1";
            this.tbDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tbDate1.Size = new System.Drawing.Size(96, 28);
            this.tbDate1.TabIndex = 0;
            this.tbDate1.Tag = 9999;
            this.tbDate1.Text = "0001/01/01";
            this.tbDate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbDate1.TextChanged += new System.EventHandler(this.ClearDetails);
            // 
            // btnShow
            // 
            this.btnShow.BackColorCustom = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnShow.BorderColorCustom = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(142)))));
            this.btnShow.buttomText = "";
            this.btnShow.Font = new System.Drawing.Font("B Yekan", 10F);
            this.btnShow.ForeColorCustom = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(142)))));
            this.btnShow.Location = new System.Drawing.Point(3, 3);
            this.btnShow.Name = "btnShow";
            this.btnShow.NotChangeBakColorOnFocus = false;
            this.btnShow.NotChangeBakColorOnLeave = false;
            this.btnShow.Size = new System.Drawing.Size(84, 67);
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "نمایش";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label2.Location = new System.Drawing.Point(1068, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 26);
            this.label2.TabIndex = 1000000011;
            this.label2.Text = "تا تاریخ :";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label1.Location = new System.Drawing.Point(1071, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 26);
            this.label1.TabIndex = 1000000010;
            this.label1.Text = "تاریخ از:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label3.Location = new System.Drawing.Point(580, 9);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(119, 26);
            this.label3.TabIndex = 1000000088;
            this.label3.Text = "حساب های سربار:";
            // 
            // vshNavigator1
            // 
            this.vshNavigator1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.vshNavigator1.AddNewItem = null;
            this.vshNavigator1.AskBeforeSave = true;
            this.vshNavigator1.AutoSaveAndInsertNewRowOnLastRow = false;
            this.vshNavigator1.AutoSize = false;
            this.vshNavigator1.BackColor = System.Drawing.SystemColors.Control;
            this.vshNavigator1.Bindingsrc = this.bsLetterBook;
            this.vshNavigator1.btnInsertIsClickedNow = false;
            this.vshNavigator1.BtnPading = 0;
            this.vshNavigator1.ButtonsDisplayStyle = Lib.vshNavigator.NavigatorDisplayStyle.Default;
            this.vshNavigator1.CanUser = canUser2;
            this.vshNavigator1.CheckBeforeArticlePermission = false;
            this.vshNavigator1.CheckDeleteLastArticle = null;
            this.vshNavigator1.CountItemFormat = " از ";
            this.vshNavigator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vshNavigator1.ds = this.dsFactorSummeryWithMatter1;
            this.vshNavigator1.Editable = false;
            this.vshNavigator1.EnableDelete = false;
            this.vshNavigator1.EnableEdit = false;
            this.vshNavigator1.EnableFirst = false;
            this.vshNavigator1.EnableInsert = false;
            this.vshNavigator1.EnableLast = false;
            this.vshNavigator1.EnableNext = false;
            this.vshNavigator1.EnableOnView = true;
            this.vshNavigator1.EnablePrevious = false;
            this.vshNavigator1.EnablePrint = true;
            this.vshNavigator1.EnableRefresh = false;
            this.vshNavigator1.EnableSave = false;
            this.vshNavigator1.ExportFilePath = null;
            this.vshNavigator1.ExportGridView = this.dgvRequest;
            this.vshNavigator1.ExportKindFormat = Lib.vshNavigator.ExportKind.Excel;
            this.vshNavigator1.ExportRadGridView = null;
            this.vshNavigator1.FilterForExport = null;
            this.vshNavigator1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.vshNavigator1.GridView = this.dgvRequest;
            this.vshNavigator1.GridViewIsReadOnly = false;
            this.vshNavigator1.GripMargin = new System.Windows.Forms.Padding(0);
            this.vshNavigator1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.vshNavigator1.LableMessage = "";
            this.vshNavigator1.Location = new System.Drawing.Point(0, 569);
            this.vshNavigator1.MaintblName = null;
            this.vshNavigator1.Name = "vshNavigator1";
            this.vshNavigator1.NotWorkInGrid = false;
            this.vshNavigator1.PositionItem = null;
            this.vshNavigator1.RecordFarsi = "رکورد";
            this.vshNavigator1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vshNavigator1.SelectPrintKey = null;
            this.vshNavigator1.ShowCount = true;
            this.vshNavigator1.ShowDelete = false;
            this.vshNavigator1.ShowEdit = false;
            this.vshNavigator1.ShowInsert = false;
            this.vshNavigator1.ShowIObuttons = Lib.vshNavigator.ShowIOKind.Hide;
            this.vshNavigator1.ShowNavigationButtons = true;
            this.vshNavigator1.ShowPrint = true;
            this.vshNavigator1.ShowRefresh = true;
            this.vshNavigator1.ShowRepeat = false;
            this.vshNavigator1.ShowSave = false;
            this.vshNavigator1.ShowSearch = false;
            this.vshNavigator1.Size = new System.Drawing.Size(1138, 25);
            this.vshNavigator1.Sort = "";
            this.vshNavigator1.State = Lib.vshNavigator.NavigatorState.OnView;
            this.vshNavigator1.TabIndex = 999999996;
            this.vshNavigator1.Text = "bindingNavigator1";
            this.vshNavigator1.OnView += new System.EventHandler(this.vshNavigator1_OnView);
            this.vshNavigator1.AfterEditableChange += new System.EventHandler(this.vshNavigator1_AfterEditableChange);
            this.vshNavigator1.OnViewReport += new System.ComponentModel.CancelEventHandler(this.vshNavigator1_OnViewReport);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.tbFinal);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tbCost);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.tbAmount);
            this.panel2.Controls.Add(this.tbPrice);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("B Yekan", 10F);
            this.panel2.Location = new System.Drawing.Point(0, 594);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1138, 40);
            this.panel2.TabIndex = 999999997;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // tbFinal
            // 
            this.tbFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFinal.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbFinal.ForeColor = System.Drawing.Color.Black;
            this.tbFinal.IsBenefitPrice = false;
            this.tbFinal.IsBuyPrice = false;
            this.tbFinal.IsSellPrice = false;
            this.tbFinal.Location = new System.Drawing.Point(16, 7);
            this.tbFinal.MaxLength = 23;
            this.tbFinal.Name = "tbFinal";
            this.tbFinal.Price = "0";
            this.tbFinal.ReadOnly = true;
            this.tbFinal.Show4User = true;
            this.tbFinal.Size = new System.Drawing.Size(123, 28);
            this.tbFinal.TabIndex = 1000000047;
            this.tbFinal.Tag = "B";
            this.tbFinal.Text = "0";
            this.toolTip1.SetToolTip(this.tbFinal, "جمع مانده");
            this.tbFinal.WithDecimal = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label4.Location = new System.Drawing.Point(127, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 22);
            this.label4.TabIndex = 1000000054;
            this.label4.Text = " بهای تمام شده بعد تسهیم:";
            // 
            // tbCost
            // 
            this.tbCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCost.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbCost.ForeColor = System.Drawing.Color.Black;
            this.tbCost.IsBenefitPrice = false;
            this.tbCost.IsBuyPrice = false;
            this.tbCost.IsSellPrice = false;
            this.tbCost.Location = new System.Drawing.Point(310, 7);
            this.tbCost.MaxLength = 23;
            this.tbCost.Name = "tbCost";
            this.tbCost.Price = "0";
            this.tbCost.ReadOnly = true;
            this.tbCost.Show4User = true;
            this.tbCost.Size = new System.Drawing.Size(110, 28);
            this.tbCost.TabIndex = 1000000052;
            this.tbCost.Tag = "B";
            this.tbCost.Text = "0";
            this.toolTip1.SetToolTip(this.tbCost, "جمع مبلغ");
            this.tbCost.WithDecimal = false;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label9.Location = new System.Drawing.Point(410, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 22);
            this.label9.TabIndex = 1000000053;
            this.label9.Text = "سربار تسهیم شده:";
            // 
            // tbAmount
            // 
            this.tbAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAmount.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbAmount.ForeColor = System.Drawing.Color.Black;
            this.tbAmount.Location = new System.Drawing.Point(804, 7);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.ReadOnly = true;
            this.tbAmount.Size = new System.Drawing.Size(60, 28);
            this.tbAmount.TabIndex = 1000000044;
            this.toolTip1.SetToolTip(this.tbAmount, "جمع مقدار");
            // 
            // tbPrice
            // 
            this.tbPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPrice.Font = new System.Drawing.Font("B Yekan", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tbPrice.ForeColor = System.Drawing.Color.Black;
            this.tbPrice.IsBenefitPrice = false;
            this.tbPrice.IsBuyPrice = false;
            this.tbPrice.IsSellPrice = false;
            this.tbPrice.Location = new System.Drawing.Point(545, 7);
            this.tbPrice.MaxLength = 23;
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Price = "0";
            this.tbPrice.ReadOnly = true;
            this.tbPrice.Show4User = true;
            this.tbPrice.Size = new System.Drawing.Size(110, 28);
            this.tbPrice.TabIndex = 1000000046;
            this.tbPrice.Tag = "B";
            this.tbPrice.Text = "0";
            this.toolTip1.SetToolTip(this.tbPrice, "جمع مبلغ");
            this.tbPrice.WithDecimal = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label7.Location = new System.Drawing.Point(652, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(143, 22);
            this.label7.TabIndex = 1000000050;
            this.label7.Text = "جمع مبلغ بهای تمام شده:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Font = new System.Drawing.Font("B Yekan", 10F);
            this.label6.Location = new System.Drawing.Point(867, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 22);
            this.label6.TabIndex = 1000000049;
            this.label6.Text = "مقدار:";
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "Data Source=.\\sql2008;Initial Catalog=_AccTreeCodingNew;Integrated Security=True";
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // spProductCostSharing_ReportTableAdapter
            // 
            this.spProductCostSharing_ReportTableAdapter.ClearBeforeFill = true;
            // 
            // spProductCostSharing_SelectTableAdapter
            // 
            this.spProductCostSharing_SelectTableAdapter.ClearBeforeFill = true;
            // 
            // spProductCostSharingPrices_SelectTableAdapter
            // 
            this.spProductCostSharingPrices_SelectTableAdapter.ClearBeforeFill = true;
            // 
            // spProductCostSharing_RegTableAdapter
            // 
            this.spProductCostSharing_RegTableAdapter.ClearBeforeFill = true;
            // 
            // secUser_ComboTableAdapter
            // 
            this.secUser_ComboTableAdapter.ClearBeforeFill = true;
            // 
            // frmProductCostSharingReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1138, 668);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmProductCostSharingReport";
            this.Navigator = this.vshNavigator1;
            this.ShowButton = this.btnShow;
            this.Tag = "frmProductCostSharingReport";
            this.Text = "محاسبه بهای محصول پس از تسهیم هزینه";
            this.Load += new System.EventHandler(this.frmUser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLetterBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFactorSummeryWithMatter1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nvgtrMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vshNavigator1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bsLetterBook;
        private Components.vshDataGridView dgvRequest;
        private Lib.vshNavigator vshNavigator1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Components.vshDateTextbox tbDate2;
        private Components.vshDateTextbox tbDate1;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private Lib.vshFilterView filterView1;
        private Components.vshShowButton btnShow;
        private ProductPro.Input.ds.dsProductFactor dsFactorSummeryWithMatter1;
        private Components.MslPrice tbFinal;
        private Components.MslPrice tbPrice;
        private System.Windows.Forms.TextBox tbAmount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel2;
        private Components.MslPrice tbCost;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label15;
        private Accounting.SelectMatterGoups selectMatterGoups1;
        private System.Windows.Forms.Label label3;
        private Components.SelectCodes cmxCodes;
        private ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_ReportTableAdapter spProductCostSharing_ReportTableAdapter;
        private Components.MslDataGridViewPriceTextBoxColumn xFinalPriceDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label label4;
        private Components.MslDataGridViewPriceTextBoxColumn xCostSharedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn xDate;
        private Components.vshDataGridViewTextBoxColumn xAmountDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xFinishedPriceDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xCostSharedUnitDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xFinalPriceUnitDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xSellPrice1DataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xBenefitPrice;
        private Components.vshDataGridViewTextBoxColumn xBenefitPercent;
        private Components.vshDataGridViewTextBoxColumn xTotalAmount;
        private Components.MslDataGridViewPriceTextBoxColumn xTotalFinishedPriceDataGridViewTextBoxColumn;
        private Components.MslDataGridViewPriceTextBoxColumn xTotalCostShared;
        private Components.MslDataGridViewPriceTextBoxColumn xTotalFinalPrice;
        private System.Windows.Forms.BindingSource bsMaster;
        private ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_SelectTableAdapter spProductCostSharing_SelectTableAdapter;
        private ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharingPrices_SelectTableAdapter spProductCostSharingPrices_SelectTableAdapter;
        private Components.vshComboBoxPro vshComboBoxPro1;
        private Components.vshDateTimeLabel vshDateTimeLabel1;
        private Components.vshComboBoxPro cmxUser;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label13;
        private Components.vshDateTimeLabel label17;
        private Lib.vshNavigator nvgtrMain;
        private ProductPro.Input.ds.dsProductFactorTableAdapters.spProductCostSharing_RegTableAdapter spProductCostSharing_RegTableAdapter;
        private System.Windows.Forms.BindingSource bsUserEditor;
        private System.Windows.Forms.BindingSource bsUser;
        private ProductPro.Input.ds.dsProductFactorTableAdapters.SecUser_ComboTableAdapter secUser_ComboTableAdapter;
    }
}
