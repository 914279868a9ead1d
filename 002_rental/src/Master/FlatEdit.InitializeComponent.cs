namespace rental.Master
{
    /// <summary>
    /// The designer half of FlatEdit: builds the fields declared in FlatEdit.cs and wires the
    /// handlers of FlatEdit.Designer.cs and FlatEdit.Handlers.cs.
    /// </summary>
    public partial class FlatEdit : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.aContactTabPage = new System.Windows.Forms.TabPage();
            this.aContact = new System.Windows.Forms.DataGridView();
            this.aContactName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aContactDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aContactTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aContactAdd = new memdb.controls.button();
            this.aContactEdit = new memdb.controls.button();
            this.aContactDelete = new memdb.controls.button();
            this.aAutoPaidTabPage = new System.Windows.Forms.TabPage();
            this.aRules = new RulesGridControl();
            this.aCostTabPage = new System.Windows.Forms.TabPage();
            this.aCost = new CostGridControl();
            this.aPaymentTabPage = new System.Windows.Forms.TabPage();
            this.aPaymentGrid = new PaymentGridControl();
            this.aFileTabPage = new System.Windows.Forms.TabPage();
            this.aFileGrid = new rental.General.FileGridControl();
            this.aExtraTab = new System.Windows.Forms.TabControl();
            this.aRemarkTabPage = new System.Windows.Forms.TabPage();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aFullAddressTabPage = new System.Windows.Forms.TabPage();
            this.aFullAddress = new System.Windows.Forms.TextBox();
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aFlatTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCarTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aMortgageTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.aArea = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aContract = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aFloor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aBlock = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label32 = new System.Windows.Forms.Label();
            this.aYears = new memdb.controls.numberinput();
            this.label16 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.aCustomeOtherName = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.aCustomeOtherName2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.aCompany = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.aTelephone = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.aCompnayFax = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.aAddress1 = new System.Windows.Forms.TextBox();
            this.aAddress2 = new System.Windows.Forms.TextBox();
            this.aAddress3 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.aIncrease = new memdb.controls.numberinput();
            this.label5 = new System.Windows.Forms.Label();
            this.aSize1 = new memdb.controls.numberinput();
            this.label9 = new System.Windows.Forms.Label();
            this.aSize2 = new memdb.controls.numberinput();
            this.label10 = new System.Windows.Forms.Label();
            this.aLenght = new memdb.controls.numberinput();
            this.label11 = new System.Windows.Forms.Label();
            this.aWidth = new memdb.controls.numberinput();
            this.label24 = new System.Windows.Forms.Label();
            this.aRentalSize1 = new memdb.controls.numberinput();
            this.label25 = new System.Windows.Forms.Label();
            this.aRentalSize2 = new memdb.controls.numberinput();
            this.label26 = new System.Windows.Forms.Label();
            this.aManageSize1 = new memdb.controls.numberinput();
            this.label27 = new System.Windows.Forms.Label();
            this.aManageSize2 = new memdb.controls.numberinput();
            this.label28 = new System.Windows.Forms.Label();
            this.aElectric = new memdb.controls.numberinput();
            this.label67 = new System.Windows.Forms.Label();
            this.aDateRegister = new System.Windows.Forms.DateTimePicker();
            this.label66 = new System.Windows.Forms.Label();
            this.aDateAudit = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.aRental = new memdb.controls.numberinput();
            this.label39 = new System.Windows.Forms.Label();
            this.aManage = new memdb.controls.numberinput();
            this.aExtraPanel = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.aAverageRent = new memdb.controls.numberinput();
            this.label35 = new System.Windows.Forms.Label();
            this.aAverageManage = new memdb.controls.numberinput();
            this.label4 = new System.Windows.Forms.Label();
            this.aSalesType = new ListingCommand();
            this.label30 = new System.Windows.Forms.Label();
            this.aAccount = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.aMaxLimit = new memdb.controls.numberinput();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.aAutopay = new System.Windows.Forms.CheckBox();
            this.aStopRent = new System.Windows.Forms.CheckBox();
            this.aStatus = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.aCode2 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.aOwner2 = new System.Windows.Forms.ComboBox();
            this.aCarMainTab = new System.Windows.Forms.TabControl();
            this.aCarInfoTabPage = new System.Windows.Forms.TabPage();
            this.aMainCaptionEdit = new rental.General.CaptionEdit();
            this.aCarContractTabPage = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.aAddContract = new memdb.controls.button();
            this.aEditContract = new memdb.controls.button();
            this.aDeleteContract = new memdb.controls.button();
            this.label42 = new System.Windows.Forms.Label();
            this.aBank = new ListingCommand();
            this.label41 = new System.Windows.Forms.Label();
            this.aMortgageNo = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.aMortgageAccount = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.aMortgagePrice = new memdb.controls.numberinput();
            this.label44 = new System.Windows.Forms.Label();
            this.aMortgageLoan = new memdb.controls.numberinput();
            this.label45 = new System.Windows.Forms.Label();
            this.aMortgagePeriod = new memdb.controls.numberinput();
            this.label46 = new System.Windows.Forms.Label();
            this.aMortgageEndDate = new System.Windows.Forms.DateTimePicker();
            this.label47 = new System.Windows.Forms.Label();
            this.aMortgageInterest = new memdb.controls.numberinput();
            this.label48 = new System.Windows.Forms.Label();
            this.aMortgageRate = new memdb.controls.numberinput();
            this.label49 = new System.Windows.Forms.Label();
            this.aMortgageLand = new memdb.controls.numberinput();
            this.label50 = new System.Windows.Forms.Label();
            this.aMortgageFee = new memdb.controls.numberinput();
            this.aMortgageDone = new System.Windows.Forms.CheckBox();
            this.aMortgagePaymentGroup = new System.Windows.Forms.GroupBox();
            this.aMortgageMonthlyPaymentGroup = new System.Windows.Forms.GroupBox();
            this.label57 = new System.Windows.Forms.Label();
            this.aMortgageMonthPaid = new memdb.controls.numberinput();
            this.label55 = new System.Windows.Forms.Label();
            this.aMortgageMonthOutstanding = new memdb.controls.numberinput();
            this.label56 = new System.Windows.Forms.Label();
            this.aMortgageMonthTotal = new memdb.controls.numberinput();
            this.label58 = new System.Windows.Forms.Label();
            this.aMortgageMonthPeriod = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.aMortgageInsuranceGroup = new System.Windows.Forms.GroupBox();
            this.aInsuranceTab = new System.Windows.Forms.TabControl();
            this.aInsuranceGeneral = new System.Windows.Forms.TabPage();
            this.label53 = new System.Windows.Forms.Label();
            this.aMortgageInsPolicy = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.aMortgageInsNo = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.aMortgageInsPrice = new memdb.controls.numberinput();
            this.label54 = new System.Windows.Forms.Label();
            this.aMortgageInsEndDate = new System.Windows.Forms.DateTimePicker();
            this.aInsuranceFire = new System.Windows.Forms.TabPage();
            this.label61 = new System.Windows.Forms.Label();
            this.aFirePolicy = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.aFireNo = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.aFirePrice = new memdb.controls.numberinput();
            this.label64 = new System.Windows.Forms.Label();
            this.aFireEndDate = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.aContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.aContactTabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.aAutoPaidTabPage.SuspendLayout();
            this.aCostTabPage.SuspendLayout();
            this.aPaymentTabPage.SuspendLayout();
            this.aFileTabPage.SuspendLayout();
            this.aExtraTab.SuspendLayout();
            this.aRemarkTabPage.SuspendLayout();
            this.aFullAddressTabPage.SuspendLayout();
            this.aMainTab.SuspendLayout();
            this.aFlatTabPage.SuspendLayout();
            this.aCarTabPage.SuspendLayout();
            this.aMortgageTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.aExtraPanel.SuspendLayout();
            this.aCarMainTab.SuspendLayout();
            this.aCarInfoTabPage.SuspendLayout();
            this.aCarContractTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.aMortgagePaymentGroup.SuspendLayout();
            this.aMortgageMonthlyPaymentGroup.SuspendLayout();
            this.aMortgageInsuranceGroup.SuspendLayout();
            this.aInsuranceTab.SuspendLayout();
            this.aInsuranceGeneral.SuspendLayout();
            this.aInsuranceFire.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.aContactTabPage);
            this.tabControl1.Controls.Add(this.aAutoPaidTabPage);
            this.tabControl1.Controls.Add(this.aCostTabPage);
            this.tabControl1.Controls.Add(this.aPaymentTabPage);
            this.tabControl1.Controls.Add(this.aFileTabPage);
            this.tabControl1.Location = new System.Drawing.Point(0, 470);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(670, 250);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aContactTabPage
            // 
            this.aContactTabPage.Controls.Add(this.aContact);
            this.aContactTabPage.Controls.Add(this.panel1);
            this.aContactTabPage.Location = new System.Drawing.Point(4, 29);
            this.aContactTabPage.Name = "aContactTabPage";
            this.aContactTabPage.Size = new System.Drawing.Size(662, 217);
            this.aContactTabPage.Text = "聯絡人";
            this.aContactTabPage.UseVisualStyleBackColor = true;
            // 
            // aContact
            // 
            this.aContact.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aContactName,
            this.aContactDepartment,
            this.aContactTel});
            this.aContact.AllowUserToAddRows = false;
            this.aContact.AllowUserToDeleteRows = false;
            this.aContact.AllowUserToResizeRows = false;
            this.aContact.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aContact.MultiSelect = false;
            this.aContact.RowHeadersVisible = false;
            this.aContact.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aContact.Location = new System.Drawing.Point(0, 0);
            this.aContact.Name = "aContact";
            this.aContact.Size = new System.Drawing.Size(562, 217);
            this.aContact.TabIndex = 1;
            this.aContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aContact.ReadOnly = true;
            this.aContact.RowTemplate.Height = 24;
            this.aContact.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.aContact_CellDoubleClick);
            // 
            // aContactName
            // 
            this.aContactName.Width = 150;
            this.aContactName.HeaderText = "聯絡人";
            this.aContactName.Name = "aContactName";
            // 
            // aContactDepartment
            // 
            this.aContactDepartment.Width = 150;
            this.aContactDepartment.HeaderText = "部門";
            this.aContactDepartment.Name = "aContactDepartment";
            // 
            // aContactTel
            // 
            this.aContactTel.Width = 150;
            this.aContactTel.HeaderText = "電話";
            this.aContactTel.Name = "aContactTel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aContactAdd);
            this.panel1.Controls.Add(this.aContactEdit);
            this.panel1.Controls.Add(this.aContactDelete);
            this.panel1.Location = new System.Drawing.Point(562, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 217);
            this.panel1.TabIndex = 2;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // aContactAdd
            // 
            this.aContactAdd.Location = new System.Drawing.Point(6, 6);
            this.aContactAdd.Name = "aContactAdd";
            this.aContactAdd.Size = new System.Drawing.Size(88, 31);
            this.aContactAdd.TabIndex = 3;
            this.aContactAdd.Caption = "加入";
            this.aContactAdd.Text = "加入";
            this.aContactAdd.Click += new System.EventHandler(this.aContactAdd_Click);
            // 
            // aContactEdit
            // 
            this.aContactEdit.Location = new System.Drawing.Point(6, 43);
            this.aContactEdit.Name = "aContactEdit";
            this.aContactEdit.Size = new System.Drawing.Size(88, 31);
            this.aContactEdit.TabIndex = 4;
            this.aContactEdit.Caption = "更改";
            this.aContactEdit.Text = "更改";
            this.aContactEdit.Click += new System.EventHandler(this.aContactEdit_Click);
            // 
            // aContactDelete
            // 
            this.aContactDelete.Location = new System.Drawing.Point(6, 80);
            this.aContactDelete.Name = "aContactDelete";
            this.aContactDelete.Size = new System.Drawing.Size(88, 31);
            this.aContactDelete.TabIndex = 5;
            this.aContactDelete.Caption = "刪除";
            this.aContactDelete.Text = "刪除";
            this.aContactDelete.Click += new System.EventHandler(this.aContactDelete_Click);
            // 
            // aAutoPaidTabPage
            // 
            this.aAutoPaidTabPage.Controls.Add(this.aRules);
            this.aAutoPaidTabPage.Location = new System.Drawing.Point(4, 29);
            this.aAutoPaidTabPage.Name = "aAutoPaidTabPage";
            this.aAutoPaidTabPage.Size = new System.Drawing.Size(662, 217);
            this.aAutoPaidTabPage.Text = "自動收費";
            this.aAutoPaidTabPage.UseVisualStyleBackColor = true;
            // 
            // aRules
            // 
            this.aRules.Location = new System.Drawing.Point(0, 0);
            this.aRules.Name = "aRules";
            this.aRules.Size = new System.Drawing.Size(662, 217);
            this.aRules.TabIndex = 6;
            this.aRules.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aCostTabPage
            // 
            this.aCostTabPage.Controls.Add(this.aCost);
            this.aCostTabPage.Location = new System.Drawing.Point(4, 29);
            this.aCostTabPage.Name = "aCostTabPage";
            this.aCostTabPage.Size = new System.Drawing.Size(662, 217);
            this.aCostTabPage.Text = "維修費用";
            this.aCostTabPage.UseVisualStyleBackColor = true;
            // 
            // aCost
            // 
            this.aCost.Location = new System.Drawing.Point(0, 0);
            this.aCost.Name = "aCost";
            this.aCost.Size = new System.Drawing.Size(662, 217);
            this.aCost.TabIndex = 7;
            this.aCost.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aPaymentTabPage
            // 
            this.aPaymentTabPage.Controls.Add(this.aPaymentGrid);
            this.aPaymentTabPage.Location = new System.Drawing.Point(4, 29);
            this.aPaymentTabPage.Name = "aPaymentTabPage";
            this.aPaymentTabPage.Size = new System.Drawing.Size(662, 217);
            this.aPaymentTabPage.Text = "付款記錄";
            this.aPaymentTabPage.UseVisualStyleBackColor = true;
            // 
            // aPaymentGrid
            // 
            this.aPaymentGrid.Location = new System.Drawing.Point(0, 0);
            this.aPaymentGrid.Name = "aPaymentGrid";
            this.aPaymentGrid.Size = new System.Drawing.Size(662, 217);
            this.aPaymentGrid.TabIndex = 8;
            this.aPaymentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aFileTabPage
            // 
            this.aFileTabPage.Controls.Add(this.aFileGrid);
            this.aFileTabPage.Location = new System.Drawing.Point(4, 29);
            this.aFileTabPage.Name = "aFileTabPage";
            this.aFileTabPage.Size = new System.Drawing.Size(662, 217);
            this.aFileTabPage.Text = "檔案";
            this.aFileTabPage.UseVisualStyleBackColor = true;
            // 
            // aFileGrid
            // 
            this.aFileGrid.Location = new System.Drawing.Point(0, 0);
            this.aFileGrid.Name = "aFileGrid";
            this.aFileGrid.Size = new System.Drawing.Size(662, 217);
            this.aFileGrid.TabIndex = 9;
            this.aFileGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aExtraTab
            // 
            this.aExtraTab.Controls.Add(this.aRemarkTabPage);
            this.aExtraTab.Controls.Add(this.aFullAddressTabPage);
            this.aExtraTab.Location = new System.Drawing.Point(670, 470);
            this.aExtraTab.Name = "aExtraTab";
            this.aExtraTab.Size = new System.Drawing.Size(330, 250);
            this.aExtraTab.TabIndex = 10;
            this.aExtraTab.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // aRemarkTabPage
            // 
            this.aRemarkTabPage.Controls.Add(this.aRemark);
            this.aRemarkTabPage.Location = new System.Drawing.Point(4, 29);
            this.aRemarkTabPage.Name = "aRemarkTabPage";
            this.aRemarkTabPage.Size = new System.Drawing.Size(322, 217);
            this.aRemarkTabPage.Text = "備註";
            this.aRemarkTabPage.UseVisualStyleBackColor = true;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(0, 0);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(322, 217);
            this.aRemark.TabIndex = 11;
            this.aRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // 
            // aFullAddressTabPage
            // 
            this.aFullAddressTabPage.Controls.Add(this.aFullAddress);
            this.aFullAddressTabPage.Location = new System.Drawing.Point(4, 29);
            this.aFullAddressTabPage.Name = "aFullAddressTabPage";
            this.aFullAddressTabPage.Size = new System.Drawing.Size(322, 217);
            this.aFullAddressTabPage.Text = "完整地址";
            this.aFullAddressTabPage.UseVisualStyleBackColor = true;
            // 
            // aFullAddress
            // 
            this.aFullAddress.Location = new System.Drawing.Point(0, 0);
            this.aFullAddress.Name = "aFullAddress";
            this.aFullAddress.Size = new System.Drawing.Size(322, 217);
            this.aFullAddress.TabIndex = 12;
            this.aFullAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aFullAddress.Multiline = true;
            this.aFullAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // 
            // aMainTab
            // 
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aFlatTabPage,
            this.aCarTabPage,
            this.aMortgageTabPage});
            this.aMainTab.Location = new System.Drawing.Point(0, 0);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.Size = new System.Drawing.Size(1000, 470);
            this.aMainTab.TabIndex = 13;
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.aMainTab.SelectedTabPage = this.aFlatTabPage;
            // 
            // aFlatTabPage
            // 
            this.aFlatTabPage.Controls.Add(this.label1);
            this.aFlatTabPage.Controls.Add(this.aArea);
            this.aFlatTabPage.Controls.Add(this.label2);
            this.aFlatTabPage.Controls.Add(this.aCode);
            this.aFlatTabPage.Controls.Add(this.label3);
            this.aFlatTabPage.Controls.Add(this.aContract);
            this.aFlatTabPage.Controls.Add(this.label8);
            this.aFlatTabPage.Controls.Add(this.aNumber);
            this.aFlatTabPage.Controls.Add(this.label6);
            this.aFlatTabPage.Controls.Add(this.aFloor);
            this.aFlatTabPage.Controls.Add(this.label7);
            this.aFlatTabPage.Controls.Add(this.aBlock);
            this.aFlatTabPage.Controls.Add(this.label36);
            this.aFlatTabPage.Controls.Add(this.aOwner);
            this.aFlatTabPage.Controls.Add(this.label14);
            this.aFlatTabPage.Controls.Add(this.aStartDate);
            this.aFlatTabPage.Controls.Add(this.label15);
            this.aFlatTabPage.Controls.Add(this.aEndDate);
            this.aFlatTabPage.Controls.Add(this.label32);
            this.aFlatTabPage.Controls.Add(this.aYears);
            this.aFlatTabPage.Controls.Add(this.label16);
            this.aFlatTabPage.Controls.Add(this.aCustomerName);
            this.aFlatTabPage.Controls.Add(this.label17);
            this.aFlatTabPage.Controls.Add(this.aCustomeOtherName);
            this.aFlatTabPage.Controls.Add(this.label19);
            this.aFlatTabPage.Controls.Add(this.aCustomeOtherName2);
            this.aFlatTabPage.Controls.Add(this.label21);
            this.aFlatTabPage.Controls.Add(this.aCompany);
            this.aFlatTabPage.Controls.Add(this.label23);
            this.aFlatTabPage.Controls.Add(this.aTelephone);
            this.aFlatTabPage.Controls.Add(this.label65);
            this.aFlatTabPage.Controls.Add(this.aCompnayFax);
            this.aFlatTabPage.Controls.Add(this.label29);
            this.aFlatTabPage.Controls.Add(this.aEmail);
            this.aFlatTabPage.Controls.Add(this.label22);
            this.aFlatTabPage.Controls.Add(this.aAddress1);
            this.aFlatTabPage.Controls.Add(this.aAddress2);
            this.aFlatTabPage.Controls.Add(this.aAddress3);
            this.aFlatTabPage.Controls.Add(this.label33);
            this.aFlatTabPage.Controls.Add(this.aIncrease);
            this.aFlatTabPage.Controls.Add(this.label5);
            this.aFlatTabPage.Controls.Add(this.aSize1);
            this.aFlatTabPage.Controls.Add(this.label9);
            this.aFlatTabPage.Controls.Add(this.aSize2);
            this.aFlatTabPage.Controls.Add(this.label10);
            this.aFlatTabPage.Controls.Add(this.aLenght);
            this.aFlatTabPage.Controls.Add(this.label11);
            this.aFlatTabPage.Controls.Add(this.aWidth);
            this.aFlatTabPage.Controls.Add(this.label24);
            this.aFlatTabPage.Controls.Add(this.aRentalSize1);
            this.aFlatTabPage.Controls.Add(this.label25);
            this.aFlatTabPage.Controls.Add(this.aRentalSize2);
            this.aFlatTabPage.Controls.Add(this.label26);
            this.aFlatTabPage.Controls.Add(this.aManageSize1);
            this.aFlatTabPage.Controls.Add(this.label27);
            this.aFlatTabPage.Controls.Add(this.aManageSize2);
            this.aFlatTabPage.Controls.Add(this.label28);
            this.aFlatTabPage.Controls.Add(this.aElectric);
            this.aFlatTabPage.Controls.Add(this.label67);
            this.aFlatTabPage.Controls.Add(this.aDateRegister);
            this.aFlatTabPage.Controls.Add(this.label66);
            this.aFlatTabPage.Controls.Add(this.aDateAudit);
            this.aFlatTabPage.Controls.Add(this.groupBox1);
            this.aFlatTabPage.Controls.Add(this.aExtraPanel);
            this.aFlatTabPage.Controls.Add(this.label4);
            this.aFlatTabPage.Controls.Add(this.aSalesType);
            this.aFlatTabPage.Controls.Add(this.label30);
            this.aFlatTabPage.Controls.Add(this.aAccount);
            this.aFlatTabPage.Controls.Add(this.label18);
            this.aFlatTabPage.Controls.Add(this.label31);
            this.aFlatTabPage.Controls.Add(this.aMaxLimit);
            this.aFlatTabPage.Controls.Add(this.label12);
            this.aFlatTabPage.Controls.Add(this.label13);
            this.aFlatTabPage.Controls.Add(this.aAutopay);
            this.aFlatTabPage.Controls.Add(this.aStopRent);
            this.aFlatTabPage.Controls.Add(this.aStatus);
            this.aFlatTabPage.Controls.Add(this.label20);
            this.aFlatTabPage.Location = new System.Drawing.Point(0, 0);
            this.aFlatTabPage.Name = "aFlatTabPage";
            this.aFlatTabPage.Size = new System.Drawing.Size(994, 440);
            this.aFlatTabPage.Text = "物業資料";
            // 
            // aCarTabPage
            // 
            this.aCarTabPage.Controls.Add(this.label40);
            this.aCarTabPage.Controls.Add(this.aCode2);
            this.aCarTabPage.Controls.Add(this.label37);
            this.aCarTabPage.Controls.Add(this.aOwner2);
            this.aCarTabPage.Controls.Add(this.aCarMainTab);
            this.aCarTabPage.Location = new System.Drawing.Point(0, 0);
            this.aCarTabPage.Name = "aCarTabPage";
            this.aCarTabPage.Size = new System.Drawing.Size(994, 440);
            this.aCarTabPage.Text = "車牌資料";
            // 
            // aMortgageTabPage
            // 
            this.aMortgageTabPage.Controls.Add(this.label42);
            this.aMortgageTabPage.Controls.Add(this.aBank);
            this.aMortgageTabPage.Controls.Add(this.label41);
            this.aMortgageTabPage.Controls.Add(this.aMortgageNo);
            this.aMortgageTabPage.Controls.Add(this.label43);
            this.aMortgageTabPage.Controls.Add(this.aMortgageAccount);
            this.aMortgageTabPage.Controls.Add(this.label60);
            this.aMortgageTabPage.Controls.Add(this.aMortgagePrice);
            this.aMortgageTabPage.Controls.Add(this.label44);
            this.aMortgageTabPage.Controls.Add(this.aMortgageLoan);
            this.aMortgageTabPage.Controls.Add(this.label45);
            this.aMortgageTabPage.Controls.Add(this.aMortgagePeriod);
            this.aMortgageTabPage.Controls.Add(this.label46);
            this.aMortgageTabPage.Controls.Add(this.aMortgageEndDate);
            this.aMortgageTabPage.Controls.Add(this.label47);
            this.aMortgageTabPage.Controls.Add(this.aMortgageInterest);
            this.aMortgageTabPage.Controls.Add(this.label48);
            this.aMortgageTabPage.Controls.Add(this.aMortgageRate);
            this.aMortgageTabPage.Controls.Add(this.label49);
            this.aMortgageTabPage.Controls.Add(this.aMortgageLand);
            this.aMortgageTabPage.Controls.Add(this.label50);
            this.aMortgageTabPage.Controls.Add(this.aMortgageFee);
            this.aMortgageTabPage.Controls.Add(this.aMortgageDone);
            this.aMortgageTabPage.Controls.Add(this.aMortgagePaymentGroup);
            this.aMortgageTabPage.Controls.Add(this.aMortgageInsuranceGroup);
            this.aMortgageTabPage.Location = new System.Drawing.Point(0, 0);
            this.aMortgageTabPage.Name = "aMortgageTabPage";
            this.aMortgageTabPage.Size = new System.Drawing.Size(994, 440);
            this.aMortgageTabPage.Text = "按揭資料";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 14;
            this.label1.Text = "大廈:";
            // 
            // aArea
            // 
            this.aArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aArea.Location = new System.Drawing.Point(108, 8);
            this.aArea.Name = "aArea";
            this.aArea.Size = new System.Drawing.Size(135, 28);
            this.aArea.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 46);
            this.label2.Name = "label2";
            this.label2.TabIndex = 16;
            this.label2.Text = "物業號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(108, 42);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(135, 28);
            this.aCode.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 80);
            this.label3.Name = "label3";
            this.label3.TabIndex = 18;
            this.label3.Text = "租約號碼:";
            // 
            // aContract
            // 
            this.aContract.Location = new System.Drawing.Point(108, 76);
            this.aContract.Name = "aContract";
            this.aContract.Size = new System.Drawing.Size(135, 28);
            this.aContract.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 114);
            this.label8.Name = "label8";
            this.label8.TabIndex = 20;
            this.label8.Text = "幢:";
            // 
            // aNumber
            // 
            this.aNumber.Location = new System.Drawing.Point(108, 110);
            this.aNumber.Name = "aNumber";
            this.aNumber.Size = new System.Drawing.Size(135, 28);
            this.aNumber.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 148);
            this.label6.Name = "label6";
            this.label6.TabIndex = 22;
            this.label6.Text = "樓:";
            // 
            // aFloor
            // 
            this.aFloor.Location = new System.Drawing.Point(108, 144);
            this.aFloor.Name = "aFloor";
            this.aFloor.Size = new System.Drawing.Size(135, 28);
            this.aFloor.TabIndex = 23;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 182);
            this.label7.Name = "label7";
            this.label7.TabIndex = 24;
            this.label7.Text = "物業:";
            // 
            // aBlock
            // 
            this.aBlock.Location = new System.Drawing.Point(108, 178);
            this.aBlock.Name = "aBlock";
            this.aBlock.Size = new System.Drawing.Size(135, 28);
            this.aBlock.TabIndex = 25;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 216);
            this.label36.Name = "label36";
            this.label36.TabIndex = 26;
            this.label36.Text = "業主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(108, 212);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(135, 28);
            this.aOwner.TabIndex = 27;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 250);
            this.label14.Name = "label14";
            this.label14.TabIndex = 28;
            this.label14.Text = "租約開始:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(108, 246);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(135, 28);
            this.aStartDate.TabIndex = 29;
            this.aStartDate.ValueChanged += new System.EventHandler(this.aStartDate_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 284);
            this.label15.Name = "label15";
            this.label15.TabIndex = 30;
            this.label15.Text = "租約結束:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(108, 280);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(135, 28);
            this.aEndDate.TabIndex = 31;
            this.aEndDate.ValueChanged += new System.EventHandler(this.aEndDate_ValueChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 318);
            this.label32.Name = "label32";
            this.label32.TabIndex = 32;
            this.label32.Text = "年期:";
            // 
            // aYears
            // 
            this.aYears.Location = new System.Drawing.Point(108, 314);
            this.aYears.Name = "aYears";
            this.aYears.Size = new System.Drawing.Size(135, 28);
            this.aYears.TabIndex = 33;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(253, 12);
            this.label16.Name = "label16";
            this.label16.TabIndex = 34;
            this.label16.Text = "名稱(中文):";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(353, 8);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(135, 28);
            this.aCustomerName.TabIndex = 35;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(253, 46);
            this.label17.Name = "label17";
            this.label17.TabIndex = 36;
            this.label17.Text = "名稱(英文):";
            // 
            // aCustomeOtherName
            // 
            this.aCustomeOtherName.Location = new System.Drawing.Point(353, 42);
            this.aCustomeOtherName.Name = "aCustomeOtherName";
            this.aCustomeOtherName.Size = new System.Drawing.Size(135, 28);
            this.aCustomeOtherName.TabIndex = 37;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(253, 80);
            this.label19.Name = "label19";
            this.label19.TabIndex = 38;
            this.label19.Text = "聯絡人:";
            // 
            // aCustomeOtherName2
            // 
            this.aCustomeOtherName2.Location = new System.Drawing.Point(353, 76);
            this.aCustomeOtherName2.Name = "aCustomeOtherName2";
            this.aCustomeOtherName2.Size = new System.Drawing.Size(135, 28);
            this.aCustomeOtherName2.TabIndex = 39;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(253, 114);
            this.label21.Name = "label21";
            this.label21.TabIndex = 40;
            this.label21.Text = "公司:";
            // 
            // aCompany
            // 
            this.aCompany.Location = new System.Drawing.Point(353, 110);
            this.aCompany.Name = "aCompany";
            this.aCompany.Size = new System.Drawing.Size(135, 28);
            this.aCompany.TabIndex = 41;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(253, 148);
            this.label23.Name = "label23";
            this.label23.TabIndex = 42;
            this.label23.Text = "電話:";
            // 
            // aTelephone
            // 
            this.aTelephone.Location = new System.Drawing.Point(353, 144);
            this.aTelephone.Name = "aTelephone";
            this.aTelephone.Size = new System.Drawing.Size(135, 28);
            this.aTelephone.TabIndex = 43;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(253, 182);
            this.label65.Name = "label65";
            this.label65.TabIndex = 44;
            this.label65.Text = "傳真:";
            // 
            // aCompnayFax
            // 
            this.aCompnayFax.Location = new System.Drawing.Point(353, 178);
            this.aCompnayFax.Name = "aCompnayFax";
            this.aCompnayFax.Size = new System.Drawing.Size(135, 28);
            this.aCompnayFax.TabIndex = 45;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(253, 216);
            this.label29.Name = "label29";
            this.label29.TabIndex = 46;
            this.label29.Text = "電郵:";
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(353, 212);
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(135, 28);
            this.aEmail.TabIndex = 47;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(253, 250);
            this.label22.Name = "label22";
            this.label22.TabIndex = 48;
            this.label22.Text = "地址:";
            // 
            // aAddress1
            // 
            this.aAddress1.Location = new System.Drawing.Point(353, 246);
            this.aAddress1.Name = "aAddress1";
            this.aAddress1.Size = new System.Drawing.Size(135, 28);
            this.aAddress1.TabIndex = 49;
            // 
            // aAddress2
            // 
            this.aAddress2.Location = new System.Drawing.Point(353, 280);
            this.aAddress2.Name = "aAddress2";
            this.aAddress2.Size = new System.Drawing.Size(135, 28);
            this.aAddress2.TabIndex = 50;
            // 
            // aAddress3
            // 
            this.aAddress3.Location = new System.Drawing.Point(353, 314);
            this.aAddress3.Name = "aAddress3";
            this.aAddress3.Size = new System.Drawing.Size(135, 28);
            this.aAddress3.TabIndex = 51;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(253, 352);
            this.label33.Name = "label33";
            this.label33.TabIndex = 52;
            this.label33.Text = "每年加幅(%):";
            // 
            // aIncrease
            // 
            this.aIncrease.Location = new System.Drawing.Point(353, 348);
            this.aIncrease.Name = "aIncrease";
            this.aIncrease.Size = new System.Drawing.Size(135, 28);
            this.aIncrease.TabIndex = 53;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(498, 12);
            this.label5.Name = "label5";
            this.label5.TabIndex = 54;
            this.label5.Text = "面積1:";
            // 
            // aSize1
            // 
            this.aSize1.Location = new System.Drawing.Point(598, 8);
            this.aSize1.Name = "aSize1";
            this.aSize1.Size = new System.Drawing.Size(135, 28);
            this.aSize1.TabIndex = 55;
            this.aSize1.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(498, 46);
            this.label9.Name = "label9";
            this.label9.TabIndex = 56;
            this.label9.Text = "面積2:";
            // 
            // aSize2
            // 
            this.aSize2.Location = new System.Drawing.Point(598, 42);
            this.aSize2.Name = "aSize2";
            this.aSize2.Size = new System.Drawing.Size(135, 28);
            this.aSize2.TabIndex = 57;
            this.aSize2.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(498, 80);
            this.label10.Name = "label10";
            this.label10.TabIndex = 58;
            this.label10.Text = "長:";
            // 
            // aLenght
            // 
            this.aLenght.Location = new System.Drawing.Point(598, 76);
            this.aLenght.Name = "aLenght";
            this.aLenght.Size = new System.Drawing.Size(135, 28);
            this.aLenght.TabIndex = 59;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(498, 114);
            this.label11.Name = "label11";
            this.label11.TabIndex = 60;
            this.label11.Text = "闊:";
            // 
            // aWidth
            // 
            this.aWidth.Location = new System.Drawing.Point(598, 110);
            this.aWidth.Name = "aWidth";
            this.aWidth.Size = new System.Drawing.Size(135, 28);
            this.aWidth.TabIndex = 61;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(498, 148);
            this.label24.Name = "label24";
            this.label24.TabIndex = 62;
            this.label24.Text = "租金1:";
            // 
            // aRentalSize1
            // 
            this.aRentalSize1.Location = new System.Drawing.Point(598, 144);
            this.aRentalSize1.Name = "aRentalSize1";
            this.aRentalSize1.Size = new System.Drawing.Size(135, 28);
            this.aRentalSize1.TabIndex = 63;
            this.aRentalSize1.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(498, 182);
            this.label25.Name = "label25";
            this.label25.TabIndex = 64;
            this.label25.Text = "租金2:";
            // 
            // aRentalSize2
            // 
            this.aRentalSize2.Location = new System.Drawing.Point(598, 178);
            this.aRentalSize2.Name = "aRentalSize2";
            this.aRentalSize2.Size = new System.Drawing.Size(135, 28);
            this.aRentalSize2.TabIndex = 65;
            this.aRentalSize2.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(498, 216);
            this.label26.Name = "label26";
            this.label26.TabIndex = 66;
            this.label26.Text = "管理費1:";
            // 
            // aManageSize1
            // 
            this.aManageSize1.Location = new System.Drawing.Point(598, 212);
            this.aManageSize1.Name = "aManageSize1";
            this.aManageSize1.Size = new System.Drawing.Size(135, 28);
            this.aManageSize1.TabIndex = 67;
            this.aManageSize1.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(498, 250);
            this.label27.Name = "label27";
            this.label27.TabIndex = 68;
            this.label27.Text = "管理費2:";
            // 
            // aManageSize2
            // 
            this.aManageSize2.Location = new System.Drawing.Point(598, 246);
            this.aManageSize2.Name = "aManageSize2";
            this.aManageSize2.Size = new System.Drawing.Size(135, 28);
            this.aManageSize2.TabIndex = 69;
            this.aManageSize2.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(498, 284);
            this.label28.Name = "label28";
            this.label28.TabIndex = 70;
            this.label28.Text = "電費:";
            // 
            // aElectric
            // 
            this.aElectric.Location = new System.Drawing.Point(598, 280);
            this.aElectric.Name = "aElectric";
            this.aElectric.Size = new System.Drawing.Size(135, 28);
            this.aElectric.TabIndex = 71;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(498, 318);
            this.label67.Name = "label67";
            this.label67.TabIndex = 72;
            this.label67.Text = "登記日期:";
            // 
            // aDateRegister
            // 
            this.aDateRegister.CustomFormat = "yyyy/MM/dd";
            this.aDateRegister.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateRegister.Location = new System.Drawing.Point(598, 314);
            this.aDateRegister.Name = "aDateRegister";
            this.aDateRegister.Size = new System.Drawing.Size(135, 28);
            this.aDateRegister.TabIndex = 73;
            this.aDateRegister.ShowCheckBox = true;
            this.aDateRegister.ValueChanged += new System.EventHandler(this.aDateRegister_ValueChanged);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(498, 352);
            this.label66.Name = "label66";
            this.label66.TabIndex = 74;
            this.label66.Text = "審計日期:";
            // 
            // aDateAudit
            // 
            this.aDateAudit.CustomFormat = "yyyy/MM/dd";
            this.aDateAudit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateAudit.Location = new System.Drawing.Point(598, 348);
            this.aDateAudit.Name = "aDateAudit";
            this.aDateAudit.Size = new System.Drawing.Size(135, 28);
            this.aDateAudit.TabIndex = 75;
            this.aDateAudit.ShowCheckBox = true;
            this.aDateAudit.ValueChanged += new System.EventHandler(this.aDateAudit_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.aRental);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.aManage);
            this.groupBox1.Location = new System.Drawing.Point(743, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 94);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.Text = "總數";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 28);
            this.label38.Name = "label38";
            this.label38.TabIndex = 77;
            this.label38.Text = "租金:";
            // 
            // aRental
            // 
            this.aRental.Location = new System.Drawing.Point(96, 24);
            this.aRental.Name = "aRental";
            this.aRental.Size = new System.Drawing.Size(130, 28);
            this.aRental.TabIndex = 78;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 62);
            this.label39.Name = "label39";
            this.label39.TabIndex = 79;
            this.label39.Text = "管理費:";
            // 
            // aManage
            // 
            this.aManage.Location = new System.Drawing.Point(96, 58);
            this.aManage.Name = "aManage";
            this.aManage.Size = new System.Drawing.Size(130, 28);
            this.aManage.TabIndex = 80;
            // 
            // aExtraPanel
            // 
            this.aExtraPanel.Controls.Add(this.label34);
            this.aExtraPanel.Controls.Add(this.aAverageRent);
            this.aExtraPanel.Controls.Add(this.label35);
            this.aExtraPanel.Controls.Add(this.aAverageManage);
            this.aExtraPanel.Location = new System.Drawing.Point(743, 100);
            this.aExtraPanel.Name = "aExtraPanel";
            this.aExtraPanel.Size = new System.Drawing.Size(240, 70);
            this.aExtraPanel.TabIndex = 81;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 6);
            this.label34.Name = "label34";
            this.label34.TabIndex = 82;
            this.label34.Text = "平均租金:";
            // 
            // aAverageRent
            // 
            this.aAverageRent.Location = new System.Drawing.Point(96, 2);
            this.aAverageRent.Name = "aAverageRent";
            this.aAverageRent.Size = new System.Drawing.Size(130, 28);
            this.aAverageRent.TabIndex = 83;
            this.aAverageRent.ReadOnly = true;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 40);
            this.label35.Name = "label35";
            this.label35.TabIndex = 84;
            this.label35.Text = "平均管理費:";
            // 
            // aAverageManage
            // 
            this.aAverageManage.Location = new System.Drawing.Point(96, 36);
            this.aAverageManage.Name = "aAverageManage";
            this.aAverageManage.Size = new System.Drawing.Size(130, 28);
            this.aAverageManage.TabIndex = 85;
            this.aAverageManage.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(743, 182);
            this.label4.Name = "label4";
            this.label4.TabIndex = 86;
            this.label4.Text = "銷售類別:";
            // 
            // aSalesType
            // 
            this.aSalesType.Location = new System.Drawing.Point(743, 200);
            this.aSalesType.Name = "aSalesType";
            this.aSalesType.Size = new System.Drawing.Size(240, 38);
            this.aSalesType.TabIndex = 87;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(743, 250);
            this.label30.Name = "label30";
            this.label30.TabIndex = 88;
            this.label30.Text = "銀行戶口:";
            // 
            // aAccount
            // 
            this.aAccount.Location = new System.Drawing.Point(843, 246);
            this.aAccount.Name = "aAccount";
            this.aAccount.Size = new System.Drawing.Size(135, 28);
            this.aAccount.TabIndex = 89;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(743, 284);
            this.label18.Name = "label18";
            this.label18.TabIndex = 90;
            this.label18.Text = "自動轉賬:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(743, 318);
            this.label31.Name = "label31";
            this.label31.TabIndex = 91;
            this.label31.Text = "上限:";
            // 
            // aMaxLimit
            // 
            this.aMaxLimit.Location = new System.Drawing.Point(843, 314);
            this.aMaxLimit.Name = "aMaxLimit";
            this.aMaxLimit.Size = new System.Drawing.Size(135, 28);
            this.aMaxLimit.TabIndex = 92;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(743, 352);
            this.label12.Name = "label12";
            this.label12.TabIndex = 93;
            this.label12.Text = "停租:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(743, 386);
            this.label13.Name = "label13";
            this.label13.TabIndex = 94;
            this.label13.Text = "狀態:";
            // 
            // aAutopay
            // 
            this.aAutopay.Location = new System.Drawing.Point(843, 284);
            this.aAutopay.Name = "aAutopay";
            this.aAutopay.Size = new System.Drawing.Size(24, 24);
            this.aAutopay.TabIndex = 95;
            // 
            // aStopRent
            // 
            this.aStopRent.Location = new System.Drawing.Point(843, 352);
            this.aStopRent.Name = "aStopRent";
            this.aStopRent.Size = new System.Drawing.Size(24, 24);
            this.aStopRent.TabIndex = 96;
            // 
            // aStatus
            // 
            this.aStatus.AutoSize = true;
            this.aStatus.Location = new System.Drawing.Point(843, 386);
            this.aStatus.Name = "aStatus";
            this.aStatus.TabIndex = 97;
            this.aStatus.TextChanged += new System.EventHandler(this.aStatus_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(743, 420);
            this.label20.Name = "label20";
            this.label20.TabIndex = 98;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 12);
            this.label40.Name = "label40";
            this.label40.TabIndex = 99;
            this.label40.Text = "車牌:";
            // 
            // aCode2
            // 
            this.aCode2.Location = new System.Drawing.Point(108, 8);
            this.aCode2.Name = "aCode2";
            this.aCode2.Size = new System.Drawing.Size(200, 28);
            this.aCode2.TabIndex = 100;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(338, 12);
            this.label37.Name = "label37";
            this.label37.TabIndex = 101;
            this.label37.Text = "車主:";
            // 
            // aOwner2
            // 
            this.aOwner2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner2.Location = new System.Drawing.Point(438, 8);
            this.aOwner2.Name = "aOwner2";
            this.aOwner2.Size = new System.Drawing.Size(200, 28);
            this.aOwner2.TabIndex = 102;
            // 
            // aCarMainTab
            // 
            this.aCarMainTab.Controls.Add(this.aCarInfoTabPage);
            this.aCarMainTab.Controls.Add(this.aCarContractTabPage);
            this.aCarMainTab.Location = new System.Drawing.Point(8, 44);
            this.aCarMainTab.Name = "aCarMainTab";
            this.aCarMainTab.Size = new System.Drawing.Size(978, 388);
            this.aCarMainTab.TabIndex = 103;
            this.aCarMainTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // aCarInfoTabPage
            // 
            this.aCarInfoTabPage.Controls.Add(this.aMainCaptionEdit);
            this.aCarInfoTabPage.Location = new System.Drawing.Point(4, 29);
            this.aCarInfoTabPage.Name = "aCarInfoTabPage";
            this.aCarInfoTabPage.Size = new System.Drawing.Size(970, 317);
            this.aCarInfoTabPage.Text = "車輛資料";
            this.aCarInfoTabPage.UseVisualStyleBackColor = true;
            // 
            // aMainCaptionEdit
            // 
            this.aMainCaptionEdit.Location = new System.Drawing.Point(0, 0);
            this.aMainCaptionEdit.Name = "aMainCaptionEdit";
            this.aMainCaptionEdit.Size = new System.Drawing.Size(970, 317);
            this.aMainCaptionEdit.TabIndex = 104;
            this.aMainCaptionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aCarContractTabPage
            // 
            this.aCarContractTabPage.Controls.Add(this.panel2);
            this.aCarContractTabPage.Location = new System.Drawing.Point(4, 29);
            this.aCarContractTabPage.Name = "aCarContractTabPage";
            this.aCarContractTabPage.Size = new System.Drawing.Size(970, 317);
            this.aCarContractTabPage.Text = "租約";
            this.aCarContractTabPage.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.aAddContract);
            this.panel2.Controls.Add(this.aEditContract);
            this.panel2.Controls.Add(this.aDeleteContract);
            this.panel2.Location = new System.Drawing.Point(0, 317);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(970, 40);
            this.panel2.TabIndex = 105;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // aAddContract
            // 
            this.aAddContract.Location = new System.Drawing.Point(6, 4);
            this.aAddContract.Name = "aAddContract";
            this.aAddContract.Size = new System.Drawing.Size(88, 31);
            this.aAddContract.TabIndex = 106;
            this.aAddContract.Caption = "新增";
            this.aAddContract.Text = "新增";
            this.aAddContract.Click += new System.EventHandler(this.aAddContract_Click);
            // 
            // aEditContract
            // 
            this.aEditContract.Location = new System.Drawing.Point(100, 4);
            this.aEditContract.Name = "aEditContract";
            this.aEditContract.Size = new System.Drawing.Size(88, 31);
            this.aEditContract.TabIndex = 107;
            this.aEditContract.Caption = "修改";
            this.aEditContract.Text = "修改";
            this.aEditContract.Click += new System.EventHandler(this.aEditContract_Click);
            // 
            // aDeleteContract
            // 
            this.aDeleteContract.Location = new System.Drawing.Point(194, 4);
            this.aDeleteContract.Name = "aDeleteContract";
            this.aDeleteContract.Size = new System.Drawing.Size(88, 31);
            this.aDeleteContract.TabIndex = 108;
            this.aDeleteContract.Caption = "刪除";
            this.aDeleteContract.Text = "刪除";
            this.aDeleteContract.Click += new System.EventHandler(this.aDeleteContract_Click);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 12);
            this.label42.Name = "label42";
            this.label42.TabIndex = 109;
            this.label42.Text = "按揭銀行:";
            // 
            // aBank
            // 
            this.aBank.Location = new System.Drawing.Point(108, 8);
            this.aBank.Name = "aBank";
            this.aBank.Size = new System.Drawing.Size(200, 28);
            this.aBank.TabIndex = 110;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 46);
            this.label41.Name = "label41";
            this.label41.TabIndex = 111;
            this.label41.Text = "按揭編號:";
            // 
            // aMortgageNo
            // 
            this.aMortgageNo.Location = new System.Drawing.Point(108, 42);
            this.aMortgageNo.Name = "aMortgageNo";
            this.aMortgageNo.Size = new System.Drawing.Size(200, 28);
            this.aMortgageNo.TabIndex = 112;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(8, 80);
            this.label43.Name = "label43";
            this.label43.TabIndex = 113;
            this.label43.Text = "按揭戶口:";
            // 
            // aMortgageAccount
            // 
            this.aMortgageAccount.Location = new System.Drawing.Point(108, 76);
            this.aMortgageAccount.Name = "aMortgageAccount";
            this.aMortgageAccount.Size = new System.Drawing.Size(200, 28);
            this.aMortgageAccount.TabIndex = 114;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(8, 114);
            this.label60.Name = "label60";
            this.label60.TabIndex = 115;
            this.label60.Text = "樓價:";
            // 
            // aMortgagePrice
            // 
            this.aMortgagePrice.Location = new System.Drawing.Point(108, 110);
            this.aMortgagePrice.Name = "aMortgagePrice";
            this.aMortgagePrice.Size = new System.Drawing.Size(200, 28);
            this.aMortgagePrice.TabIndex = 116;
            this.aMortgagePrice.TextChanged += new System.EventHandler(this.aMortgagePrice_TextChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(8, 148);
            this.label44.Name = "label44";
            this.label44.TabIndex = 117;
            this.label44.Text = "按揭金額:";
            // 
            // aMortgageLoan
            // 
            this.aMortgageLoan.Location = new System.Drawing.Point(108, 144);
            this.aMortgageLoan.Name = "aMortgageLoan";
            this.aMortgageLoan.Size = new System.Drawing.Size(200, 28);
            this.aMortgageLoan.TabIndex = 118;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(8, 182);
            this.label45.Name = "label45";
            this.label45.TabIndex = 119;
            this.label45.Text = "期數(月):";
            // 
            // aMortgagePeriod
            // 
            this.aMortgagePeriod.Location = new System.Drawing.Point(108, 178);
            this.aMortgagePeriod.Name = "aMortgagePeriod";
            this.aMortgagePeriod.Size = new System.Drawing.Size(200, 28);
            this.aMortgagePeriod.TabIndex = 120;
            this.aMortgagePeriod.TextChanged += new System.EventHandler(this.aMortgagePeriod_TextChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(8, 216);
            this.label46.Name = "label46";
            this.label46.TabIndex = 121;
            this.label46.Text = "完結日期:";
            // 
            // aMortgageEndDate
            // 
            this.aMortgageEndDate.CustomFormat = "yyyy/MM/dd";
            this.aMortgageEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aMortgageEndDate.Location = new System.Drawing.Point(108, 212);
            this.aMortgageEndDate.Name = "aMortgageEndDate";
            this.aMortgageEndDate.Size = new System.Drawing.Size(200, 28);
            this.aMortgageEndDate.TabIndex = 122;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 250);
            this.label47.Name = "label47";
            this.label47.TabIndex = 123;
            this.label47.Text = "利率(%):";
            // 
            // aMortgageInterest
            // 
            this.aMortgageInterest.Location = new System.Drawing.Point(108, 246);
            this.aMortgageInterest.Name = "aMortgageInterest";
            this.aMortgageInterest.Size = new System.Drawing.Size(200, 28);
            this.aMortgageInterest.TabIndex = 124;
            this.aMortgageInterest.TextChanged += new System.EventHandler(this.aMortgageInterest_TextChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(338, 12);
            this.label48.Name = "label48";
            this.label48.TabIndex = 125;
            this.label48.Text = "差餉:";
            // 
            // aMortgageRate
            // 
            this.aMortgageRate.Location = new System.Drawing.Point(438, 8);
            this.aMortgageRate.Name = "aMortgageRate";
            this.aMortgageRate.Size = new System.Drawing.Size(150, 28);
            this.aMortgageRate.TabIndex = 126;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(338, 46);
            this.label49.Name = "label49";
            this.label49.TabIndex = 127;
            this.label49.Text = "地租:";
            // 
            // aMortgageLand
            // 
            this.aMortgageLand.Location = new System.Drawing.Point(438, 42);
            this.aMortgageLand.Name = "aMortgageLand";
            this.aMortgageLand.Size = new System.Drawing.Size(150, 28);
            this.aMortgageLand.TabIndex = 128;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(338, 80);
            this.label50.Name = "label50";
            this.label50.TabIndex = 129;
            this.label50.Text = "管理費:";
            // 
            // aMortgageFee
            // 
            this.aMortgageFee.Location = new System.Drawing.Point(438, 76);
            this.aMortgageFee.Name = "aMortgageFee";
            this.aMortgageFee.Size = new System.Drawing.Size(150, 28);
            this.aMortgageFee.TabIndex = 130;
            // 
            // aMortgageDone
            // 
            this.aMortgageDone.Location = new System.Drawing.Point(438, 112);
            this.aMortgageDone.Name = "aMortgageDone";
            this.aMortgageDone.Size = new System.Drawing.Size(150, 24);
            this.aMortgageDone.TabIndex = 131;
            this.aMortgageDone.Text = "已供滿";
            // 
            // aMortgagePaymentGroup
            // 
            this.aMortgagePaymentGroup.Controls.Add(this.aMortgageMonthlyPaymentGroup);
            this.aMortgagePaymentGroup.Controls.Add(this.label59);
            this.aMortgagePaymentGroup.Location = new System.Drawing.Point(338, 144);
            this.aMortgagePaymentGroup.Name = "aMortgagePaymentGroup";
            this.aMortgagePaymentGroup.Size = new System.Drawing.Size(260, 170);
            this.aMortgagePaymentGroup.TabIndex = 132;
            this.aMortgagePaymentGroup.Text = "供款";
            // 
            // aMortgageMonthlyPaymentGroup
            // 
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.label57);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.aMortgageMonthPaid);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.label55);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.aMortgageMonthOutstanding);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.label56);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.aMortgageMonthTotal);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.label58);
            this.aMortgageMonthlyPaymentGroup.Controls.Add(this.aMortgageMonthPeriod);
            this.aMortgageMonthlyPaymentGroup.Location = new System.Drawing.Point(6, 22);
            this.aMortgageMonthlyPaymentGroup.Name = "aMortgageMonthlyPaymentGroup";
            this.aMortgageMonthlyPaymentGroup.Size = new System.Drawing.Size(248, 142);
            this.aMortgageMonthlyPaymentGroup.TabIndex = 133;
            this.aMortgageMonthlyPaymentGroup.Text = "每月供款";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 26);
            this.label57.Name = "label57";
            this.label57.TabIndex = 134;
            this.label57.Text = "已供:";
            // 
            // aMortgageMonthPaid
            // 
            this.aMortgageMonthPaid.Location = new System.Drawing.Point(96, 22);
            this.aMortgageMonthPaid.Name = "aMortgageMonthPaid";
            this.aMortgageMonthPaid.Size = new System.Drawing.Size(140, 28);
            this.aMortgageMonthPaid.TabIndex = 135;
            this.aMortgageMonthPaid.ReadOnly = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(6, 55);
            this.label55.Name = "label55";
            this.label55.TabIndex = 136;
            this.label55.Text = "未供:";
            // 
            // aMortgageMonthOutstanding
            // 
            this.aMortgageMonthOutstanding.Location = new System.Drawing.Point(96, 51);
            this.aMortgageMonthOutstanding.Name = "aMortgageMonthOutstanding";
            this.aMortgageMonthOutstanding.Size = new System.Drawing.Size(140, 28);
            this.aMortgageMonthOutstanding.TabIndex = 137;
            this.aMortgageMonthOutstanding.ReadOnly = true;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 84);
            this.label56.Name = "label56";
            this.label56.TabIndex = 138;
            this.label56.Text = "總數:";
            // 
            // aMortgageMonthTotal
            // 
            this.aMortgageMonthTotal.Location = new System.Drawing.Point(96, 80);
            this.aMortgageMonthTotal.Name = "aMortgageMonthTotal";
            this.aMortgageMonthTotal.Size = new System.Drawing.Size(140, 28);
            this.aMortgageMonthTotal.TabIndex = 139;
            this.aMortgageMonthTotal.ReadOnly = true;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(6, 113);
            this.label58.Name = "label58";
            this.label58.TabIndex = 140;
            this.label58.Text = "未供/總期:";
            // 
            // aMortgageMonthPeriod
            // 
            this.aMortgageMonthPeriod.Location = new System.Drawing.Point(96, 109);
            this.aMortgageMonthPeriod.Name = "aMortgageMonthPeriod";
            this.aMortgageMonthPeriod.Size = new System.Drawing.Size(140, 28);
            this.aMortgageMonthPeriod.TabIndex = 141;
            this.aMortgageMonthPeriod.ReadOnly = true;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(100, 2);
            this.label59.Name = "label59";
            this.label59.TabIndex = 142;
            // 
            // aMortgageInsuranceGroup
            // 
            this.aMortgageInsuranceGroup.Controls.Add(this.aInsuranceTab);
            this.aMortgageInsuranceGroup.Location = new System.Drawing.Point(608, 8);
            this.aMortgageInsuranceGroup.Name = "aMortgageInsuranceGroup";
            this.aMortgageInsuranceGroup.Size = new System.Drawing.Size(378, 200);
            this.aMortgageInsuranceGroup.TabIndex = 143;
            this.aMortgageInsuranceGroup.Text = "保險";
            // 
            // aInsuranceTab
            // 
            this.aInsuranceTab.Controls.Add(this.aInsuranceGeneral);
            this.aInsuranceTab.Controls.Add(this.aInsuranceFire);
            this.aInsuranceTab.Location = new System.Drawing.Point(6, 22);
            this.aInsuranceTab.Name = "aInsuranceTab";
            this.aInsuranceTab.Size = new System.Drawing.Size(366, 172);
            this.aInsuranceTab.TabIndex = 144;
            this.aInsuranceTab.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // aInsuranceGeneral
            // 
            this.aInsuranceGeneral.Controls.Add(this.label53);
            this.aInsuranceGeneral.Controls.Add(this.aMortgageInsPolicy);
            this.aInsuranceGeneral.Controls.Add(this.label52);
            this.aInsuranceGeneral.Controls.Add(this.aMortgageInsNo);
            this.aInsuranceGeneral.Controls.Add(this.label51);
            this.aInsuranceGeneral.Controls.Add(this.aMortgageInsPrice);
            this.aInsuranceGeneral.Controls.Add(this.label54);
            this.aInsuranceGeneral.Controls.Add(this.aMortgageInsEndDate);
            this.aInsuranceGeneral.Location = new System.Drawing.Point(4, 29);
            this.aInsuranceGeneral.Name = "aInsuranceGeneral";
            this.aInsuranceGeneral.Size = new System.Drawing.Size(358, 139);
            this.aInsuranceGeneral.Text = "按揭保險";
            this.aInsuranceGeneral.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(4, 8);
            this.label53.Name = "label53";
            this.label53.TabIndex = 145;
            this.label53.Text = "保險公司:";
            // 
            // aMortgageInsPolicy
            // 
            this.aMortgageInsPolicy.Location = new System.Drawing.Point(104, 4);
            this.aMortgageInsPolicy.Name = "aMortgageInsPolicy";
            this.aMortgageInsPolicy.Size = new System.Drawing.Size(200, 28);
            this.aMortgageInsPolicy.TabIndex = 146;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(4, 41);
            this.label52.Name = "label52";
            this.label52.TabIndex = 147;
            this.label52.Text = "保單編號:";
            // 
            // aMortgageInsNo
            // 
            this.aMortgageInsNo.Location = new System.Drawing.Point(104, 37);
            this.aMortgageInsNo.Name = "aMortgageInsNo";
            this.aMortgageInsNo.Size = new System.Drawing.Size(200, 28);
            this.aMortgageInsNo.TabIndex = 148;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(4, 74);
            this.label51.Name = "label51";
            this.label51.TabIndex = 149;
            this.label51.Text = "保費:";
            // 
            // aMortgageInsPrice
            // 
            this.aMortgageInsPrice.Location = new System.Drawing.Point(104, 70);
            this.aMortgageInsPrice.Name = "aMortgageInsPrice";
            this.aMortgageInsPrice.Size = new System.Drawing.Size(200, 28);
            this.aMortgageInsPrice.TabIndex = 150;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(4, 107);
            this.label54.Name = "label54";
            this.label54.TabIndex = 151;
            this.label54.Text = "到期日:";
            // 
            // aMortgageInsEndDate
            // 
            this.aMortgageInsEndDate.CustomFormat = "yyyy/MM/dd";
            this.aMortgageInsEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aMortgageInsEndDate.Location = new System.Drawing.Point(104, 103);
            this.aMortgageInsEndDate.Name = "aMortgageInsEndDate";
            this.aMortgageInsEndDate.Size = new System.Drawing.Size(200, 28);
            this.aMortgageInsEndDate.TabIndex = 152;
            // 
            // aInsuranceFire
            // 
            this.aInsuranceFire.Controls.Add(this.label61);
            this.aInsuranceFire.Controls.Add(this.aFirePolicy);
            this.aInsuranceFire.Controls.Add(this.label62);
            this.aInsuranceFire.Controls.Add(this.aFireNo);
            this.aInsuranceFire.Controls.Add(this.label63);
            this.aInsuranceFire.Controls.Add(this.aFirePrice);
            this.aInsuranceFire.Controls.Add(this.label64);
            this.aInsuranceFire.Controls.Add(this.aFireEndDate);
            this.aInsuranceFire.Location = new System.Drawing.Point(4, 29);
            this.aInsuranceFire.Name = "aInsuranceFire";
            this.aInsuranceFire.Size = new System.Drawing.Size(358, 139);
            this.aInsuranceFire.Text = "火險";
            this.aInsuranceFire.UseVisualStyleBackColor = true;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(4, 8);
            this.label61.Name = "label61";
            this.label61.TabIndex = 153;
            this.label61.Text = "保險公司:";
            // 
            // aFirePolicy
            // 
            this.aFirePolicy.Location = new System.Drawing.Point(104, 4);
            this.aFirePolicy.Name = "aFirePolicy";
            this.aFirePolicy.Size = new System.Drawing.Size(200, 28);
            this.aFirePolicy.TabIndex = 154;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(4, 41);
            this.label62.Name = "label62";
            this.label62.TabIndex = 155;
            this.label62.Text = "保單編號:";
            // 
            // aFireNo
            // 
            this.aFireNo.Location = new System.Drawing.Point(104, 37);
            this.aFireNo.Name = "aFireNo";
            this.aFireNo.Size = new System.Drawing.Size(200, 28);
            this.aFireNo.TabIndex = 156;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(4, 74);
            this.label63.Name = "label63";
            this.label63.TabIndex = 157;
            this.label63.Text = "保費:";
            // 
            // aFirePrice
            // 
            this.aFirePrice.Location = new System.Drawing.Point(104, 70);
            this.aFirePrice.Name = "aFirePrice";
            this.aFirePrice.Size = new System.Drawing.Size(200, 28);
            this.aFirePrice.TabIndex = 158;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(4, 107);
            this.label64.Name = "label64";
            this.label64.TabIndex = 159;
            this.label64.Text = "到期日:";
            // 
            // aFireEndDate
            // 
            this.aFireEndDate.CustomFormat = "yyyy/MM/dd";
            this.aFireEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aFireEndDate.Location = new System.Drawing.Point(104, 103);
            this.aFireEndDate.Name = "aFireEndDate";
            this.aFireEndDate.Size = new System.Drawing.Size(200, 28);
            this.aFireEndDate.TabIndex = 160;
            // 
            // FlatEdit
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.aExtraTab);
            this.Controls.Add(this.aMainTab);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatEdit";
            this.Size = new System.Drawing.Size(1000, 720);
            ((System.ComponentModel.ISupportInitialize)(this.aContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.aContactTabPage.ResumeLayout(false);
            this.aContactTabPage.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.aAutoPaidTabPage.ResumeLayout(false);
            this.aAutoPaidTabPage.PerformLayout();
            this.aCostTabPage.ResumeLayout(false);
            this.aCostTabPage.PerformLayout();
            this.aPaymentTabPage.ResumeLayout(false);
            this.aPaymentTabPage.PerformLayout();
            this.aFileTabPage.ResumeLayout(false);
            this.aFileTabPage.PerformLayout();
            this.aExtraTab.ResumeLayout(false);
            this.aExtraTab.PerformLayout();
            this.aRemarkTabPage.ResumeLayout(false);
            this.aRemarkTabPage.PerformLayout();
            this.aFullAddressTabPage.ResumeLayout(false);
            this.aFullAddressTabPage.PerformLayout();
            this.aMainTab.ResumeLayout(false);
            this.aMainTab.PerformLayout();
            this.aFlatTabPage.ResumeLayout(false);
            this.aFlatTabPage.PerformLayout();
            this.aCarTabPage.ResumeLayout(false);
            this.aCarTabPage.PerformLayout();
            this.aMortgageTabPage.ResumeLayout(false);
            this.aMortgageTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.aExtraPanel.ResumeLayout(false);
            this.aExtraPanel.PerformLayout();
            this.aCarMainTab.ResumeLayout(false);
            this.aCarMainTab.PerformLayout();
            this.aCarInfoTabPage.ResumeLayout(false);
            this.aCarInfoTabPage.PerformLayout();
            this.aCarContractTabPage.ResumeLayout(false);
            this.aCarContractTabPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.aMortgagePaymentGroup.ResumeLayout(false);
            this.aMortgagePaymentGroup.PerformLayout();
            this.aMortgageMonthlyPaymentGroup.ResumeLayout(false);
            this.aMortgageMonthlyPaymentGroup.PerformLayout();
            this.aMortgageInsuranceGroup.ResumeLayout(false);
            this.aMortgageInsuranceGroup.PerformLayout();
            this.aInsuranceTab.ResumeLayout(false);
            this.aInsuranceTab.PerformLayout();
            this.aInsuranceGeneral.ResumeLayout(false);
            this.aInsuranceGeneral.PerformLayout();
            this.aInsuranceFire.ResumeLayout(false);
            this.aInsuranceFire.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


    }
}
