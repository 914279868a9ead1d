namespace rental.Master
{
    partial class CheckInOutMainScreen
    {
        private void InitializeComponent()
        {
            this.aSearchPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.aCustomerCode = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aCustomerTel = new System.Windows.Forms.TextBox();
            this.aSearch = new memdb.controls.button();
            this.aClear = new memdb.controls.button();
            this.aCurrentDateTime = new System.Windows.Forms.Label();
            this.aDateTime = new System.Windows.Forms.DateTimePicker();
            this.aEditMode = new System.Windows.Forms.Label();
            this.aChangeDate = new memdb.controls.button();
            this.aReport = new memdb.controls.button();
            this.aMainCommand = new System.Windows.Forms.Panel();
            this.aButtonBooking = new memdb.controls.button();
            this.aButtonBookingTime = new memdb.controls.button();
            this.aButtonInvoice = new memdb.controls.button();
            this.aButtonCustomer = new memdb.controls.button();
            this.aButtonCoach = new memdb.controls.button();
            this.aButtonCourse = new memdb.controls.button();
            this.aButtonProduct = new memdb.controls.button();
            this.aButtonLocker = new memdb.controls.button();
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aLogGroupPanel = new System.Windows.Forms.GroupBox();
            this.aLogCommandPanel = new System.Windows.Forms.Panel();
            this.aLogShowCustomer = new memdb.controls.button();
            this.aLogShowSchedule = new memdb.controls.button();
            this.aLogPanel = new System.Windows.Forms.Panel();
            this.aCustomerDetails = new rental.Master.CustomerDetailsEdit();
            this.aSideSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aImage = new System.Windows.Forms.PictureBox();
            this.aCustomerMembershipInfo = new System.Windows.Forms.Label();
            this.aOldRecordMessage = new System.Windows.Forms.Label();
            this.aCheckOutImage = new System.Windows.Forms.PictureBox();
            this.aCustomerRemark = new System.Windows.Forms.TextBox();
            this.aCommandGroup = new System.Windows.Forms.GroupBox();
            this.aLockerCaption = new System.Windows.Forms.Label();
            this.aLocker = new System.Windows.Forms.TextBox();
            this.aLockerStatus = new System.Windows.Forms.Label();
            this.aCheckIn = new memdb.controls.button();
            this.aCheckOut = new memdb.controls.button();
            this.aCustomerSign = new memdb.controls.button();
            this.aChangeKey = new memdb.controls.button();
            this.aReturnKey = new memdb.controls.button();
            this.aCustomerTab = new DevExpress.XtraTab.XtraTabControl();
            this.aCustomerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCustomerCourseTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCustomerCourseRemainTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCustomerEventTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCoursePanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.aScheduleCommandPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.aCouponCount = new System.Windows.Forms.Label();
            this.aCourseAdd = new memdb.controls.button();
            this.aCourseListPanel = new System.Windows.Forms.Panel();
            this.aCustomerSchedulePanel = new System.Windows.Forms.Panel();
            this.aCustomerScheduleCommandPanel = new System.Windows.Forms.Panel();
            this.aCustomerScheduleEdit = new memdb.controls.button();
            this.aCustomerScheduleDelete = new memdb.controls.button();
            this.aHistoryCommandPanel = new System.Windows.Forms.Panel();
            this.aHistoryDateRange = new rental.Master.DateRangeControl();
            this.aHistorySearch = new memdb.controls.button();
            this.aLoadImage = new memdb.controls.button();
            this.aAddOldCourse = new memdb.controls.button();
            this.aDeleteOldCourse = new memdb.controls.button();
            this.aSignOldCourse = new memdb.controls.button();
            this.aCustomerEventPanel = new System.Windows.Forms.Panel();
            this.aEventAdd = new memdb.controls.button();
            this.aEventEdit = new memdb.controls.button();
            this.aEventDelete = new memdb.controls.button();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aSideSplit)).BeginInit();
            this.aSideSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aCustomerTab)).BeginInit();
            this.aCustomerTab.SuspendLayout();
            this.aCommandGroup.SuspendLayout();
            this.aCoursePanel.SuspendLayout();
            this.aCustomerCourseTabPage.SuspendLayout();
            this.aCustomerEventPanel.SuspendLayout();
            this.aCustomerEventTabPage.SuspendLayout();
            this.aCustomerScheduleCommandPanel.SuspendLayout();
            this.aCustomerSchedulePanel.SuspendLayout();
            this.aCustomerTabPage.SuspendLayout();
            this.aHistoryCommandPanel.SuspendLayout();
            this.aLogCommandPanel.SuspendLayout();
            this.aLogGroupPanel.SuspendLayout();
            this.aMainCommand.SuspendLayout();
            this.aScheduleCommandPanel.SuspendLayout();
            this.aSearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aSearchPanel
            // 
            this.aSearchPanel.Controls.Add(this.aReport);
            this.aSearchPanel.Controls.Add(this.aChangeDate);
            this.aSearchPanel.Controls.Add(this.aEditMode);
            this.aSearchPanel.Controls.Add(this.aDateTime);
            this.aSearchPanel.Controls.Add(this.aCurrentDateTime);
            this.aSearchPanel.Controls.Add(this.aClear);
            this.aSearchPanel.Controls.Add(this.aSearch);
            this.aSearchPanel.Controls.Add(this.aCustomerTel);
            this.aSearchPanel.Controls.Add(this.label1);
            this.aSearchPanel.Controls.Add(this.aCustomerName);
            this.aSearchPanel.Controls.Add(this.label18);
            this.aSearchPanel.Controls.Add(this.aCustomerCode);
            this.aSearchPanel.Controls.Add(this.label25);
            this.aSearchPanel.Controls.Add(this.aBarCode);
            this.aSearchPanel.Controls.Add(this.label4);
            this.aSearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSearchPanel.Location = new System.Drawing.Point(0, 0);
            this.aSearchPanel.Name = "aSearchPanel";
            this.aSearchPanel.Size = new System.Drawing.Size(1280, 80);
            this.aSearchPanel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 10);
            this.label4.Name = "label4";
            this.label4.TabIndex = 50;
            this.label4.Text = "會員條碼:";
            // 
            // aBarCode
            // 
            this.aBarCode.Location = new System.Drawing.Point(90, 6);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(130, 28);
            this.aBarCode.TabIndex = 0;
            this.aBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.aBarCode.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(228, 10);
            this.label25.Name = "label25";
            this.label25.TabIndex = 51;
            this.label25.Text = "會員編號:";
            // 
            // aCustomerCode
            // 
            this.aCustomerCode.Location = new System.Drawing.Point(310, 6);
            this.aCustomerCode.Name = "aCustomerCode";
            this.aCustomerCode.Size = new System.Drawing.Size(130, 28);
            this.aCustomerCode.TabIndex = 1;
            this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.aCustomerCode.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(448, 10);
            this.label18.Name = "label18";
            this.label18.TabIndex = 52;
            this.label18.Text = "會員名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(530, 6);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(130, 28);
            this.aCustomerName.TabIndex = 2;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.aCustomerName.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(668, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 53;
            this.label1.Text = "會員電話:";
            // 
            // aCustomerTel
            // 
            this.aCustomerTel.Location = new System.Drawing.Point(750, 6);
            this.aCustomerTel.Name = "aCustomerTel";
            this.aCustomerTel.Size = new System.Drawing.Size(130, 28);
            this.aCustomerTel.TabIndex = 3;
            this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.aCustomerTel.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // aSearch
            // 
            this.aSearch.Caption = "搜尋";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(890, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(90, 32);
            this.aSearch.TabIndex = 4;
            this.aSearch.TabStop = false;
            this.aSearch.Text = "搜尋";
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            this.aSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            // 
            // aClear
            // 
            this.aClear.Caption = "清除 Esc";
            this.aClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aClear.Key = null;
            this.aClear.Location = new System.Drawing.Point(985, 4);
            this.aClear.Name = "aClear";
            this.aClear.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aClear.Size = new System.Drawing.Size(100, 32);
            this.aClear.TabIndex = 5;
            this.aClear.TabStop = false;
            this.aClear.Text = "清除 Esc";
            this.aClear.UseVisualStyleBackColor = false;
            this.aClear.WidthCount = 1;
            this.aClear.Click += new System.EventHandler(this.aClear_Click);
            // 
            // aCurrentDateTime
            // 
            this.aCurrentDateTime.AutoSize = true;
            this.aCurrentDateTime.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14F, System.Drawing.FontStyle.Bold);
            this.aCurrentDateTime.Location = new System.Drawing.Point(8, 46);
            this.aCurrentDateTime.Name = "aCurrentDateTime";
            this.aCurrentDateTime.TabIndex = 54;
            this.aCurrentDateTime.Text = "-";
            // 
            // aDateTime
            // 
            this.aDateTime.CustomFormat = "yyyy/MM/dd";
            this.aDateTime.Enabled = false;
            this.aDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateTime.Location = new System.Drawing.Point(8, 42);
            this.aDateTime.Name = "aDateTime";
            this.aDateTime.Size = new System.Drawing.Size(150, 28);
            this.aDateTime.TabIndex = 6;
            this.aDateTime.Visible = false;
            this.aDateTime.ValueChanged += new System.EventHandler(this.aDateTime_ValueChanged);
            // 
            // aEditMode
            // 
            this.aEditMode.AutoSize = true;
            this.aEditMode.ForeColor = System.Drawing.Color.Red;
            this.aEditMode.Location = new System.Drawing.Point(165, 46);
            this.aEditMode.Name = "aEditMode";
            this.aEditMode.TabIndex = 55;
            this.aEditMode.Text = "(修改模式)";
            this.aEditMode.Visible = false;
            // 
            // aChangeDate
            // 
            this.aChangeDate.Caption = "更改日期";
            this.aChangeDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aChangeDate.Key = null;
            this.aChangeDate.Location = new System.Drawing.Point(270, 40);
            this.aChangeDate.Name = "aChangeDate";
            this.aChangeDate.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aChangeDate.Size = new System.Drawing.Size(110, 32);
            this.aChangeDate.TabIndex = 7;
            this.aChangeDate.TabStop = false;
            this.aChangeDate.Text = "更改日期";
            this.aChangeDate.UseVisualStyleBackColor = false;
            this.aChangeDate.WidthCount = 1;
            this.aChangeDate.Click += new System.EventHandler(this.aChangeDate_Click);
            // 
            // aReport
            // 
            this.aReport.Caption = "報表";
            this.aReport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aReport.Key = null;
            this.aReport.Location = new System.Drawing.Point(385, 40);
            this.aReport.Name = "aReport";
            this.aReport.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aReport.Size = new System.Drawing.Size(90, 32);
            this.aReport.TabIndex = 8;
            this.aReport.TabStop = false;
            this.aReport.Text = "報表";
            this.aReport.UseVisualStyleBackColor = false;
            this.aReport.WidthCount = 1;
            this.aReport.Click += new System.EventHandler(this.aReport_Click);
            // 
            // aMainCommand
            // 
            this.aMainCommand.Controls.Add(this.aButtonLocker);
            this.aMainCommand.Controls.Add(this.aButtonProduct);
            this.aMainCommand.Controls.Add(this.aButtonCourse);
            this.aMainCommand.Controls.Add(this.aButtonCoach);
            this.aMainCommand.Controls.Add(this.aButtonCustomer);
            this.aMainCommand.Controls.Add(this.aButtonInvoice);
            this.aMainCommand.Controls.Add(this.aButtonBookingTime);
            this.aMainCommand.Controls.Add(this.aButtonBooking);
            this.aMainCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aMainCommand.Location = new System.Drawing.Point(0, 710);
            this.aMainCommand.Name = "aMainCommand";
            this.aMainCommand.Size = new System.Drawing.Size(1280, 50);
            this.aMainCommand.TabIndex = 3;
            // 
            // aButtonBooking
            // 
            this.aButtonBooking.Caption = "課程預約";
            this.aButtonBooking.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonBooking.Key = null;
            this.aButtonBooking.Location = new System.Drawing.Point(5, 5);
            this.aButtonBooking.Name = "aButtonBooking";
            this.aButtonBooking.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonBooking.Size = new System.Drawing.Size(110, 40);
            this.aButtonBooking.TabIndex = 0;
            this.aButtonBooking.TabStop = false;
            this.aButtonBooking.Text = "課程預約";
            this.aButtonBooking.UseVisualStyleBackColor = false;
            this.aButtonBooking.WidthCount = 1;
            this.aButtonBooking.Click += new System.EventHandler(this.aButtonBooking_Click);
            // 
            // aButtonBookingTime
            // 
            this.aButtonBookingTime.Caption = "課程預約 (時間)";
            this.aButtonBookingTime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonBookingTime.Key = null;
            this.aButtonBookingTime.Location = new System.Drawing.Point(120, 5);
            this.aButtonBookingTime.Name = "aButtonBookingTime";
            this.aButtonBookingTime.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonBookingTime.Size = new System.Drawing.Size(150, 40);
            this.aButtonBookingTime.TabIndex = 1;
            this.aButtonBookingTime.TabStop = false;
            this.aButtonBookingTime.Text = "課程預約 (時間)";
            this.aButtonBookingTime.UseVisualStyleBackColor = false;
            this.aButtonBookingTime.WidthCount = 1;
            this.aButtonBookingTime.Click += new System.EventHandler(this.aButtonBookingTime_Click);
            // 
            // aButtonInvoice
            // 
            this.aButtonInvoice.Caption = "發票";
            this.aButtonInvoice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonInvoice.Key = null;
            this.aButtonInvoice.Location = new System.Drawing.Point(275, 5);
            this.aButtonInvoice.Name = "aButtonInvoice";
            this.aButtonInvoice.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonInvoice.Size = new System.Drawing.Size(110, 40);
            this.aButtonInvoice.TabIndex = 2;
            this.aButtonInvoice.TabStop = false;
            this.aButtonInvoice.Text = "發票";
            this.aButtonInvoice.UseVisualStyleBackColor = false;
            this.aButtonInvoice.WidthCount = 1;
            this.aButtonInvoice.Click += new System.EventHandler(this.aButtonInvoice_Click);
            // 
            // aButtonCustomer
            // 
            this.aButtonCustomer.Caption = "會員資料";
            this.aButtonCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonCustomer.Key = null;
            this.aButtonCustomer.Location = new System.Drawing.Point(390, 5);
            this.aButtonCustomer.Name = "aButtonCustomer";
            this.aButtonCustomer.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonCustomer.Size = new System.Drawing.Size(110, 40);
            this.aButtonCustomer.TabIndex = 3;
            this.aButtonCustomer.TabStop = false;
            this.aButtonCustomer.Text = "會員資料";
            this.aButtonCustomer.UseVisualStyleBackColor = false;
            this.aButtonCustomer.WidthCount = 1;
            this.aButtonCustomer.Click += new System.EventHandler(this.aButtonCustomer_Click);
            // 
            // aButtonCoach
            // 
            this.aButtonCoach.Caption = "導師資料";
            this.aButtonCoach.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonCoach.Key = null;
            this.aButtonCoach.Location = new System.Drawing.Point(505, 5);
            this.aButtonCoach.Name = "aButtonCoach";
            this.aButtonCoach.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonCoach.Size = new System.Drawing.Size(110, 40);
            this.aButtonCoach.TabIndex = 4;
            this.aButtonCoach.TabStop = false;
            this.aButtonCoach.Text = "導師資料";
            this.aButtonCoach.UseVisualStyleBackColor = false;
            this.aButtonCoach.WidthCount = 1;
            this.aButtonCoach.Click += new System.EventHandler(this.aButtonCoach_Click);
            // 
            // aButtonCourse
            // 
            this.aButtonCourse.Caption = "課程資料";
            this.aButtonCourse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonCourse.Key = null;
            this.aButtonCourse.Location = new System.Drawing.Point(620, 5);
            this.aButtonCourse.Name = "aButtonCourse";
            this.aButtonCourse.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonCourse.Size = new System.Drawing.Size(110, 40);
            this.aButtonCourse.TabIndex = 5;
            this.aButtonCourse.TabStop = false;
            this.aButtonCourse.Text = "課程資料";
            this.aButtonCourse.UseVisualStyleBackColor = false;
            this.aButtonCourse.WidthCount = 1;
            this.aButtonCourse.Click += new System.EventHandler(this.aButtonCourse_Click);
            // 
            // aButtonProduct
            // 
            this.aButtonProduct.Caption = "貨品資料";
            this.aButtonProduct.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonProduct.Key = null;
            this.aButtonProduct.Location = new System.Drawing.Point(735, 5);
            this.aButtonProduct.Name = "aButtonProduct";
            this.aButtonProduct.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonProduct.Size = new System.Drawing.Size(110, 40);
            this.aButtonProduct.TabIndex = 6;
            this.aButtonProduct.TabStop = false;
            this.aButtonProduct.Text = "貨品資料";
            this.aButtonProduct.UseVisualStyleBackColor = false;
            this.aButtonProduct.WidthCount = 1;
            this.aButtonProduct.Click += new System.EventHandler(this.aButtonProduct_Click);
            // 
            // aButtonLocker
            // 
            this.aButtonLocker.Caption = "儲物櫃";
            this.aButtonLocker.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aButtonLocker.Key = null;
            this.aButtonLocker.Location = new System.Drawing.Point(850, 5);
            this.aButtonLocker.Name = "aButtonLocker";
            this.aButtonLocker.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aButtonLocker.Size = new System.Drawing.Size(110, 40);
            this.aButtonLocker.TabIndex = 7;
            this.aButtonLocker.TabStop = false;
            this.aButtonLocker.Text = "儲物櫃";
            this.aButtonLocker.UseVisualStyleBackColor = false;
            this.aButtonLocker.WidthCount = 1;
            this.aButtonLocker.Click += new System.EventHandler(this.aButtonLocker_Click);
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.aMainSplit.Location = new System.Drawing.Point(0, 80);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Size = new System.Drawing.Size(1280, 630);
            this.aMainSplit.SplitterPosition = 420;
            this.aMainSplit.TabIndex = 1;
            this.aMainSplit.Text = "aMainSplit";
            this.aMainSplit.Panel1.Controls.Add(this.aSideSplit);
            this.aMainSplit.Panel1.Controls.Add(this.aCustomerDetails);
            this.aMainSplit.Panel2.Controls.Add(this.aLogGroupPanel);
            // 
            // aLogGroupPanel
            // 
            this.aLogGroupPanel.Controls.Add(this.aLogPanel);
            this.aLogGroupPanel.Controls.Add(this.aLogCommandPanel);
            this.aLogGroupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aLogGroupPanel.Location = new System.Drawing.Point(0, 0);
            this.aLogGroupPanel.Name = "aLogGroupPanel";
            this.aLogGroupPanel.Size = new System.Drawing.Size(420, 630);
            this.aLogGroupPanel.TabIndex = 0;
            this.aLogGroupPanel.TabStop = false;
            this.aLogGroupPanel.Text = "今日出入記錄";
            // 
            // aLogCommandPanel
            // 
            this.aLogCommandPanel.Controls.Add(this.aLogShowSchedule);
            this.aLogCommandPanel.Controls.Add(this.aLogShowCustomer);
            this.aLogCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aLogCommandPanel.Location = new System.Drawing.Point(3, 583);
            this.aLogCommandPanel.Name = "aLogCommandPanel";
            this.aLogCommandPanel.Size = new System.Drawing.Size(414, 44);
            this.aLogCommandPanel.TabIndex = 1;
            // 
            // aLogShowCustomer
            // 
            this.aLogShowCustomer.Caption = "會員資料 F4";
            this.aLogShowCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aLogShowCustomer.Key = null;
            this.aLogShowCustomer.Location = new System.Drawing.Point(3, 3);
            this.aLogShowCustomer.Name = "aLogShowCustomer";
            this.aLogShowCustomer.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aLogShowCustomer.Size = new System.Drawing.Size(140, 38);
            this.aLogShowCustomer.TabIndex = 0;
            this.aLogShowCustomer.TabStop = false;
            this.aLogShowCustomer.Text = "會員資料 F4";
            this.aLogShowCustomer.UseVisualStyleBackColor = false;
            this.aLogShowCustomer.WidthCount = 1;
            this.aLogShowCustomer.Click += new System.EventHandler(this.aLogShowCustomer_Click);
            // 
            // aLogShowSchedule
            // 
            this.aLogShowSchedule.Caption = "上課記錄 F6";
            this.aLogShowSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aLogShowSchedule.Key = null;
            this.aLogShowSchedule.Location = new System.Drawing.Point(148, 3);
            this.aLogShowSchedule.Name = "aLogShowSchedule";
            this.aLogShowSchedule.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aLogShowSchedule.Size = new System.Drawing.Size(140, 38);
            this.aLogShowSchedule.TabIndex = 1;
            this.aLogShowSchedule.TabStop = false;
            this.aLogShowSchedule.Text = "上課記錄 F6";
            this.aLogShowSchedule.UseVisualStyleBackColor = false;
            this.aLogShowSchedule.WidthCount = 1;
            this.aLogShowSchedule.Click += new System.EventHandler(this.aLogShowSchedule_Click);
            // 
            // aLogPanel
            // 
            this.aLogPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aLogPanel.Location = new System.Drawing.Point(3, 24);
            this.aLogPanel.Name = "aLogPanel";
            this.aLogPanel.Size = new System.Drawing.Size(414, 559);
            this.aLogPanel.TabIndex = 0;
            // 
            // aCustomerDetails
            // 
            this.aCustomerDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCustomerDetails.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerDetails.Location = new System.Drawing.Point(0, 380);
            this.aCustomerDetails.Margin = new System.Windows.Forms.Padding(5);
            this.aCustomerDetails.Name = "aCustomerDetails";
            this.aCustomerDetails.Size = new System.Drawing.Size(855, 250);
            this.aCustomerDetails.TabIndex = 1;
            // 
            // aSideSplit
            // 
            this.aSideSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aSideSplit.Location = new System.Drawing.Point(0, 0);
            this.aSideSplit.Name = "aSideSplit";
            this.aSideSplit.Size = new System.Drawing.Size(855, 380);
            this.aSideSplit.SplitterPosition = 230;
            this.aSideSplit.TabIndex = 0;
            this.aSideSplit.Text = "aSideSplit";
            this.aSideSplit.Panel1.Controls.Add(this.aCustomerRemark);
            this.aSideSplit.Panel1.Controls.Add(this.aCheckOutImage);
            this.aSideSplit.Panel1.Controls.Add(this.aOldRecordMessage);
            this.aSideSplit.Panel1.Controls.Add(this.aCustomerMembershipInfo);
            this.aSideSplit.Panel1.Controls.Add(this.aImage);
            this.aSideSplit.Panel2.Controls.Add(this.aCustomerTab);
            this.aSideSplit.Panel2.Controls.Add(this.aCommandGroup);
            // 
            // aSideSplit.Panel2
            // 
            this.aSideSplit.Panel2.Text = "-";
            // 
            // aImage
            // 
            this.aImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.aImage.Location = new System.Drawing.Point(0, 0);
            this.aImage.Name = "aImage";
            this.aImage.Size = new System.Drawing.Size(230, 170);
            this.aImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.aImage.TabIndex = 0;
            this.aImage.TabStop = false;
            this.aImage.SizeChanged += new System.EventHandler(this.aImage_SizeChanged);
            // 
            // aCustomerMembershipInfo
            // 
            this.aCustomerMembershipInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCustomerMembershipInfo.Location = new System.Drawing.Point(0, 170);
            this.aCustomerMembershipInfo.Name = "aCustomerMembershipInfo";
            this.aCustomerMembershipInfo.Size = new System.Drawing.Size(230, 48);
            this.aCustomerMembershipInfo.TabIndex = 1;
            this.aCustomerMembershipInfo.Text = "";
            this.aCustomerMembershipInfo.Visible = false;
            // 
            // aOldRecordMessage
            // 
            this.aOldRecordMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.aOldRecordMessage.ForeColor = System.Drawing.Color.Red;
            this.aOldRecordMessage.Location = new System.Drawing.Point(0, 218);
            this.aOldRecordMessage.Name = "aOldRecordMessage";
            this.aOldRecordMessage.Size = new System.Drawing.Size(230, 48);
            this.aOldRecordMessage.TabIndex = 2;
            this.aOldRecordMessage.Text = "";
            this.aOldRecordMessage.Visible = false;
            // 
            // aCheckOutImage
            // 
            this.aCheckOutImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aCheckOutImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCheckOutImage.Location = new System.Drawing.Point(0, 266);
            this.aCheckOutImage.Name = "aCheckOutImage";
            this.aCheckOutImage.Size = new System.Drawing.Size(230, 80);
            this.aCheckOutImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.aCheckOutImage.TabIndex = 3;
            this.aCheckOutImage.TabStop = false;
            this.aCheckOutImage.Visible = false;
            // 
            // aCustomerRemark
            // 
            this.aCustomerRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCustomerRemark.Location = new System.Drawing.Point(0, 346);
            this.aCustomerRemark.Multiline = true;
            this.aCustomerRemark.Name = "aCustomerRemark";
            this.aCustomerRemark.ReadOnly = true;
            this.aCustomerRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aCustomerRemark.Size = new System.Drawing.Size(230, 34);
            this.aCustomerRemark.TabIndex = 4;
            this.aCustomerRemark.TabStop = false;
            // 
            // aCommandGroup
            // 
            this.aCommandGroup.Controls.Add(this.aReturnKey);
            this.aCommandGroup.Controls.Add(this.aChangeKey);
            this.aCommandGroup.Controls.Add(this.aCustomerSign);
            this.aCommandGroup.Controls.Add(this.aCheckOut);
            this.aCommandGroup.Controls.Add(this.aCheckIn);
            this.aCommandGroup.Controls.Add(this.aLockerStatus);
            this.aCommandGroup.Controls.Add(this.aLocker);
            this.aCommandGroup.Controls.Add(this.aLockerCaption);
            this.aCommandGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCommandGroup.Enabled = false;
            this.aCommandGroup.Location = new System.Drawing.Point(0, 0);
            this.aCommandGroup.Name = "aCommandGroup";
            this.aCommandGroup.Size = new System.Drawing.Size(620, 110);
            this.aCommandGroup.TabIndex = 0;
            this.aCommandGroup.TabStop = false;
            this.aCommandGroup.Text = "報到";
            // 
            // aLockerCaption
            // 
            this.aLockerCaption.AutoSize = true;
            this.aLockerCaption.Location = new System.Drawing.Point(8, 30);
            this.aLockerCaption.Name = "aLockerCaption";
            this.aLockerCaption.TabIndex = 10;
            this.aLockerCaption.Text = "借用儲物櫃:";
            // 
            // aLocker
            // 
            this.aLocker.Location = new System.Drawing.Point(105, 26);
            this.aLocker.Name = "aLocker";
            this.aLocker.Size = new System.Drawing.Size(110, 28);
            this.aLocker.TabIndex = 0;
            this.aLocker.Enter += new System.EventHandler(this.aLocker_Enter);
            this.aLocker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aLocker_KeyDown);
            this.aLocker.TextChanged += new System.EventHandler(this.aLocker_TextChanged);
            // 
            // aLockerStatus
            // 
            this.aLockerStatus.Location = new System.Drawing.Point(8, 62);
            this.aLockerStatus.Name = "aLockerStatus";
            this.aLockerStatus.Padding = new System.Windows.Forms.Padding(3);
            this.aLockerStatus.Size = new System.Drawing.Size(207, 36);
            this.aLockerStatus.TabIndex = 11;
            this.aLockerStatus.Text = "";
            this.aLockerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.aLockerStatus.Visible = false;
            // 
            // aCheckIn
            // 
            this.aCheckIn.Caption = "Check In F5";
            this.aCheckIn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCheckIn.Key = null;
            this.aCheckIn.Location = new System.Drawing.Point(225, 22);
            this.aCheckIn.Name = "aCheckIn";
            this.aCheckIn.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCheckIn.Size = new System.Drawing.Size(125, 76);
            this.aCheckIn.TabIndex = 1;
            this.aCheckIn.TabStop = false;
            this.aCheckIn.Text = "Check In F5";
            this.aCheckIn.UseVisualStyleBackColor = false;
            this.aCheckIn.WidthCount = 1;
            this.aCheckIn.Click += new System.EventHandler(this.aCheckIn_Click);
            // 
            // aCheckOut
            // 
            this.aCheckOut.Caption = "Check Out F7";
            this.aCheckOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCheckOut.Key = null;
            this.aCheckOut.Location = new System.Drawing.Point(225, 22);
            this.aCheckOut.Name = "aCheckOut";
            this.aCheckOut.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCheckOut.Size = new System.Drawing.Size(125, 76);
            this.aCheckOut.TabIndex = 2;
            this.aCheckOut.TabStop = false;
            this.aCheckOut.Text = "Check Out F7";
            this.aCheckOut.UseVisualStyleBackColor = false;
            this.aCheckOut.Visible = false;
            this.aCheckOut.WidthCount = 1;
            this.aCheckOut.Click += new System.EventHandler(this.aCheckOut_Click);
            // 
            // aCustomerSign
            // 
            this.aCustomerSign.Caption = "簽名";
            this.aCustomerSign.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCustomerSign.Key = null;
            this.aCustomerSign.Location = new System.Drawing.Point(355, 22);
            this.aCustomerSign.Name = "aCustomerSign";
            this.aCustomerSign.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCustomerSign.Size = new System.Drawing.Size(80, 76);
            this.aCustomerSign.TabIndex = 3;
            this.aCustomerSign.TabStop = false;
            this.aCustomerSign.Text = "簽名";
            this.aCustomerSign.UseVisualStyleBackColor = false;
            this.aCustomerSign.Visible = false;
            this.aCustomerSign.WidthCount = 1;
            this.aCustomerSign.Click += new System.EventHandler(this.aCustomerSign_Click);
            // 
            // aChangeKey
            // 
            this.aChangeKey.Caption = "借用/更換儲物櫃";
            this.aChangeKey.Enabled = false;
            this.aChangeKey.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aChangeKey.Key = null;
            this.aChangeKey.Location = new System.Drawing.Point(440, 22);
            this.aChangeKey.Name = "aChangeKey";
            this.aChangeKey.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aChangeKey.Size = new System.Drawing.Size(170, 36);
            this.aChangeKey.TabIndex = 4;
            this.aChangeKey.TabStop = false;
            this.aChangeKey.Text = "借用/更換儲物櫃";
            this.aChangeKey.UseVisualStyleBackColor = false;
            this.aChangeKey.WidthCount = 1;
            this.aChangeKey.Click += new System.EventHandler(this.aChangeKey_Click);
            // 
            // aReturnKey
            // 
            this.aReturnKey.Caption = "退還儲物櫃";
            this.aReturnKey.Enabled = false;
            this.aReturnKey.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aReturnKey.Key = null;
            this.aReturnKey.Location = new System.Drawing.Point(440, 62);
            this.aReturnKey.Name = "aReturnKey";
            this.aReturnKey.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aReturnKey.Size = new System.Drawing.Size(170, 36);
            this.aReturnKey.TabIndex = 5;
            this.aReturnKey.TabStop = false;
            this.aReturnKey.Text = "退還儲物櫃";
            this.aReturnKey.UseVisualStyleBackColor = false;
            this.aReturnKey.WidthCount = 1;
            this.aReturnKey.Click += new System.EventHandler(this.aReturnKey_Click);
            // 
            // aCustomerTab
            // 
            this.aCustomerTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aCustomerTabPage,
            this.aCustomerCourseTabPage,
            this.aCustomerCourseRemainTabPage,
            this.aCustomerEventTabPage});
            this.aCustomerTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCustomerTab.Location = new System.Drawing.Point(0, 110);
            this.aCustomerTab.Name = "aCustomerTab";
            this.aCustomerTab.SelectedTabPage = this.aCustomerTabPage;
            this.aCustomerTab.Size = new System.Drawing.Size(620, 270);
            this.aCustomerTab.TabIndex = 1;
            // 
            // aCustomerTabPage
            // 
            this.aCustomerTabPage.Controls.Add(this.aCustomerSchedulePanel);
            this.aCustomerTabPage.Controls.Add(this.aCoursePanel);
            this.aCustomerTabPage.Name = "aCustomerTabPage";
            this.aCustomerTabPage.Size = new System.Drawing.Size(614, 236);
            this.aCustomerTabPage.Text = "會員上課記錄";
            // 
            // aCustomerCourseTabPage
            // 
            this.aCustomerCourseTabPage.Controls.Add(this.aHistoryCommandPanel);
            this.aCustomerCourseTabPage.Name = "aCustomerCourseTabPage";
            this.aCustomerCourseTabPage.Size = new System.Drawing.Size(614, 236);
            this.aCustomerCourseTabPage.Text = "上課記錄";
            // 
            // aCustomerCourseRemainTabPage
            // 
            this.aCustomerCourseRemainTabPage.Name = "aCustomerCourseRemainTabPage";
            this.aCustomerCourseRemainTabPage.Size = new System.Drawing.Size(614, 236);
            this.aCustomerCourseRemainTabPage.Text = "課程餘數";
            // 
            // aCustomerEventTabPage
            // 
            this.aCustomerEventTabPage.Controls.Add(this.aCustomerEventPanel);
            this.aCustomerEventTabPage.Name = "aCustomerEventTabPage";
            this.aCustomerEventTabPage.Size = new System.Drawing.Size(614, 236);
            this.aCustomerEventTabPage.Text = "會員事件";
            // 
            // aCoursePanel
            // 
            this.aCoursePanel.Controls.Add(this.aCourseListPanel);
            this.aCoursePanel.Controls.Add(this.aScheduleCommandPanel);
            this.aCoursePanel.Controls.Add(this.label2);
            this.aCoursePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCoursePanel.Location = new System.Drawing.Point(0, 0);
            this.aCoursePanel.Name = "aCoursePanel";
            this.aCoursePanel.Size = new System.Drawing.Size(614, 130);
            this.aCoursePanel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(614, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "今日課程:";
            // 
            // aScheduleCommandPanel
            // 
            this.aScheduleCommandPanel.Controls.Add(this.aCourseAdd);
            this.aScheduleCommandPanel.Controls.Add(this.aCouponCount);
            this.aScheduleCommandPanel.Controls.Add(this.label3);
            this.aScheduleCommandPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.aScheduleCommandPanel.Location = new System.Drawing.Point(474, 26);
            this.aScheduleCommandPanel.Name = "aScheduleCommandPanel";
            this.aScheduleCommandPanel.Size = new System.Drawing.Size(140, 104);
            this.aScheduleCommandPanel.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 50);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "Coupon:";
            // 
            // aCouponCount
            // 
            this.aCouponCount.AutoSize = true;
            this.aCouponCount.Location = new System.Drawing.Point(75, 50);
            this.aCouponCount.Name = "aCouponCount";
            this.aCouponCount.TabIndex = 3;
            this.aCouponCount.Text = "0";
            // 
            // aCourseAdd
            // 
            this.aCourseAdd.Caption = "加入課程";
            this.aCourseAdd.Enabled = false;
            this.aCourseAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCourseAdd.Key = null;
            this.aCourseAdd.Location = new System.Drawing.Point(5, 5);
            this.aCourseAdd.Name = "aCourseAdd";
            this.aCourseAdd.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCourseAdd.Size = new System.Drawing.Size(130, 38);
            this.aCourseAdd.TabIndex = 0;
            this.aCourseAdd.TabStop = false;
            this.aCourseAdd.Text = "加入課程";
            this.aCourseAdd.UseVisualStyleBackColor = false;
            this.aCourseAdd.WidthCount = 1;
            this.aCourseAdd.Click += new System.EventHandler(this.aCourseAdd_Click);
            // 
            // aCourseListPanel
            // 
            this.aCourseListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCourseListPanel.Location = new System.Drawing.Point(0, 26);
            this.aCourseListPanel.Name = "aCourseListPanel";
            this.aCourseListPanel.Size = new System.Drawing.Size(474, 104);
            this.aCourseListPanel.TabIndex = 0;
            // 
            // aCustomerSchedulePanel
            // 
            this.aCustomerSchedulePanel.Controls.Add(this.aCustomerScheduleCommandPanel);
            this.aCustomerSchedulePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCustomerSchedulePanel.Location = new System.Drawing.Point(0, 130);
            this.aCustomerSchedulePanel.Name = "aCustomerSchedulePanel";
            this.aCustomerSchedulePanel.Size = new System.Drawing.Size(614, 106);
            this.aCustomerSchedulePanel.TabIndex = 1;
            // 
            // aCustomerScheduleCommandPanel
            // 
            this.aCustomerScheduleCommandPanel.Controls.Add(this.aCustomerScheduleDelete);
            this.aCustomerScheduleCommandPanel.Controls.Add(this.aCustomerScheduleEdit);
            this.aCustomerScheduleCommandPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.aCustomerScheduleCommandPanel.Location = new System.Drawing.Point(474, 0);
            this.aCustomerScheduleCommandPanel.Name = "aCustomerScheduleCommandPanel";
            this.aCustomerScheduleCommandPanel.Size = new System.Drawing.Size(140, 106);
            this.aCustomerScheduleCommandPanel.TabIndex = 0;
            // 
            // aCustomerScheduleEdit
            // 
            this.aCustomerScheduleEdit.Caption = "修改";
            this.aCustomerScheduleEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCustomerScheduleEdit.Key = null;
            this.aCustomerScheduleEdit.Location = new System.Drawing.Point(5, 5);
            this.aCustomerScheduleEdit.Name = "aCustomerScheduleEdit";
            this.aCustomerScheduleEdit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCustomerScheduleEdit.Size = new System.Drawing.Size(130, 38);
            this.aCustomerScheduleEdit.TabIndex = 0;
            this.aCustomerScheduleEdit.TabStop = false;
            this.aCustomerScheduleEdit.Text = "修改";
            this.aCustomerScheduleEdit.UseVisualStyleBackColor = false;
            this.aCustomerScheduleEdit.WidthCount = 1;
            this.aCustomerScheduleEdit.Click += new System.EventHandler(this.aCustomerScheduleEdit_Click);
            // 
            // aCustomerScheduleDelete
            // 
            this.aCustomerScheduleDelete.Caption = "刪除";
            this.aCustomerScheduleDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCustomerScheduleDelete.Key = null;
            this.aCustomerScheduleDelete.Location = new System.Drawing.Point(5, 48);
            this.aCustomerScheduleDelete.Name = "aCustomerScheduleDelete";
            this.aCustomerScheduleDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCustomerScheduleDelete.Size = new System.Drawing.Size(130, 38);
            this.aCustomerScheduleDelete.TabIndex = 1;
            this.aCustomerScheduleDelete.TabStop = false;
            this.aCustomerScheduleDelete.Text = "刪除";
            this.aCustomerScheduleDelete.UseVisualStyleBackColor = false;
            this.aCustomerScheduleDelete.WidthCount = 1;
            this.aCustomerScheduleDelete.Click += new System.EventHandler(this.aCustomerScheduleDelete_Click);
            // 
            // aHistoryCommandPanel
            // 
            this.aHistoryCommandPanel.Controls.Add(this.aSignOldCourse);
            this.aHistoryCommandPanel.Controls.Add(this.aDeleteOldCourse);
            this.aHistoryCommandPanel.Controls.Add(this.aAddOldCourse);
            this.aHistoryCommandPanel.Controls.Add(this.aLoadImage);
            this.aHistoryCommandPanel.Controls.Add(this.aHistorySearch);
            this.aHistoryCommandPanel.Controls.Add(this.aHistoryDateRange);
            this.aHistoryCommandPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aHistoryCommandPanel.Location = new System.Drawing.Point(0, 0);
            this.aHistoryCommandPanel.Name = "aHistoryCommandPanel";
            this.aHistoryCommandPanel.Size = new System.Drawing.Size(614, 84);
            this.aHistoryCommandPanel.TabIndex = 0;
            // 
            // aHistoryDateRange
            // 
            this.aHistoryDateRange.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aHistoryDateRange.Location = new System.Drawing.Point(3, 4);
            this.aHistoryDateRange.Margin = new System.Windows.Forms.Padding(5);
            this.aHistoryDateRange.Name = "aHistoryDateRange";
            this.aHistoryDateRange.Size = new System.Drawing.Size(330, 34);
            this.aHistoryDateRange.TabIndex = 0;
            // 
            // aHistorySearch
            // 
            this.aHistorySearch.Caption = "搜尋";
            this.aHistorySearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aHistorySearch.Key = null;
            this.aHistorySearch.Location = new System.Drawing.Point(340, 4);
            this.aHistorySearch.Name = "aHistorySearch";
            this.aHistorySearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aHistorySearch.Size = new System.Drawing.Size(70, 36);
            this.aHistorySearch.TabIndex = 1;
            this.aHistorySearch.TabStop = false;
            this.aHistorySearch.Text = "搜尋";
            this.aHistorySearch.UseVisualStyleBackColor = false;
            this.aHistorySearch.WidthCount = 1;
            this.aHistorySearch.Click += new System.EventHandler(this.aHistorySearch_Click);
            // 
            // aLoadImage
            // 
            this.aLoadImage.Caption = "載入簽名";
            this.aLoadImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aLoadImage.Key = null;
            this.aLoadImage.Location = new System.Drawing.Point(414, 4);
            this.aLoadImage.Name = "aLoadImage";
            this.aLoadImage.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aLoadImage.Size = new System.Drawing.Size(95, 36);
            this.aLoadImage.TabIndex = 2;
            this.aLoadImage.TabStop = false;
            this.aLoadImage.Text = "載入簽名";
            this.aLoadImage.UseVisualStyleBackColor = false;
            this.aLoadImage.WidthCount = 1;
            this.aLoadImage.Click += new System.EventHandler(this.aLoadImage_Click);
            // 
            // aAddOldCourse
            // 
            this.aAddOldCourse.Caption = "新增 *";
            this.aAddOldCourse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aAddOldCourse.Key = null;
            this.aAddOldCourse.Location = new System.Drawing.Point(3, 44);
            this.aAddOldCourse.Name = "aAddOldCourse";
            this.aAddOldCourse.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aAddOldCourse.Size = new System.Drawing.Size(80, 36);
            this.aAddOldCourse.TabIndex = 3;
            this.aAddOldCourse.TabStop = false;
            this.aAddOldCourse.Text = "新增 *";
            this.aAddOldCourse.UseVisualStyleBackColor = false;
            this.aAddOldCourse.WidthCount = 1;
            this.aAddOldCourse.Click += new System.EventHandler(this.aAddOldCourse_Click);
            // 
            // aDeleteOldCourse
            // 
            this.aDeleteOldCourse.Caption = "刪除 *";
            this.aDeleteOldCourse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDeleteOldCourse.Key = null;
            this.aDeleteOldCourse.Location = new System.Drawing.Point(87, 44);
            this.aDeleteOldCourse.Name = "aDeleteOldCourse";
            this.aDeleteOldCourse.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDeleteOldCourse.Size = new System.Drawing.Size(80, 36);
            this.aDeleteOldCourse.TabIndex = 4;
            this.aDeleteOldCourse.TabStop = false;
            this.aDeleteOldCourse.Text = "刪除 *";
            this.aDeleteOldCourse.UseVisualStyleBackColor = false;
            this.aDeleteOldCourse.WidthCount = 1;
            this.aDeleteOldCourse.Click += new System.EventHandler(this.aDeleteOldCourse_Click);
            // 
            // aSignOldCourse
            // 
            this.aSignOldCourse.Caption = "簽名";
            this.aSignOldCourse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSignOldCourse.Key = null;
            this.aSignOldCourse.Location = new System.Drawing.Point(171, 44);
            this.aSignOldCourse.Name = "aSignOldCourse";
            this.aSignOldCourse.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSignOldCourse.Size = new System.Drawing.Size(70, 36);
            this.aSignOldCourse.TabIndex = 5;
            this.aSignOldCourse.TabStop = false;
            this.aSignOldCourse.Text = "簽名";
            this.aSignOldCourse.UseVisualStyleBackColor = false;
            this.aSignOldCourse.WidthCount = 1;
            this.aSignOldCourse.Click += new System.EventHandler(this.aSignOldCourse_Click);
            // 
            // aCustomerEventPanel
            // 
            this.aCustomerEventPanel.Controls.Add(this.aEventDelete);
            this.aCustomerEventPanel.Controls.Add(this.aEventEdit);
            this.aCustomerEventPanel.Controls.Add(this.aEventAdd);
            this.aCustomerEventPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCustomerEventPanel.Location = new System.Drawing.Point(0, 0);
            this.aCustomerEventPanel.Name = "aCustomerEventPanel";
            this.aCustomerEventPanel.Size = new System.Drawing.Size(614, 44);
            this.aCustomerEventPanel.TabIndex = 0;
            // 
            // aEventAdd
            // 
            this.aEventAdd.Caption = "新增";
            this.aEventAdd.Enabled = false;
            this.aEventAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aEventAdd.Key = null;
            this.aEventAdd.Location = new System.Drawing.Point(3, 4);
            this.aEventAdd.Name = "aEventAdd";
            this.aEventAdd.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aEventAdd.Size = new System.Drawing.Size(90, 36);
            this.aEventAdd.TabIndex = 0;
            this.aEventAdd.TabStop = false;
            this.aEventAdd.Text = "新增";
            this.aEventAdd.UseVisualStyleBackColor = false;
            this.aEventAdd.WidthCount = 1;
            this.aEventAdd.Click += new System.EventHandler(this.aEventAdd_Click);
            // 
            // aEventEdit
            // 
            this.aEventEdit.Caption = "修改";
            this.aEventEdit.Enabled = false;
            this.aEventEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aEventEdit.Key = null;
            this.aEventEdit.Location = new System.Drawing.Point(98, 4);
            this.aEventEdit.Name = "aEventEdit";
            this.aEventEdit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aEventEdit.Size = new System.Drawing.Size(90, 36);
            this.aEventEdit.TabIndex = 1;
            this.aEventEdit.TabStop = false;
            this.aEventEdit.Text = "修改";
            this.aEventEdit.UseVisualStyleBackColor = false;
            this.aEventEdit.WidthCount = 1;
            this.aEventEdit.Click += new System.EventHandler(this.aEventEdit_Click);
            // 
            // aEventDelete
            // 
            this.aEventDelete.Caption = "刪除";
            this.aEventDelete.Enabled = false;
            this.aEventDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aEventDelete.Key = null;
            this.aEventDelete.Location = new System.Drawing.Point(193, 4);
            this.aEventDelete.Name = "aEventDelete";
            this.aEventDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aEventDelete.Size = new System.Drawing.Size(90, 36);
            this.aEventDelete.TabIndex = 2;
            this.aEventDelete.TabStop = false;
            this.aEventDelete.Text = "刪除";
            this.aEventDelete.UseVisualStyleBackColor = false;
            this.aEventDelete.WidthCount = 1;
            this.aEventDelete.Click += new System.EventHandler(this.aEventDelete_Click);
            // 
            // CheckInOutMainScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Controls.Add(this.aMainCommand);
            this.Controls.Add(this.aSearchPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CheckInOutMainScreen";
            this.Size = new System.Drawing.Size(1280, 760);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aSideSplit)).EndInit();
            this.aSideSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aCustomerTab)).EndInit();
            this.aCustomerTab.ResumeLayout(false);
            this.aCommandGroup.ResumeLayout(false);
            this.aCommandGroup.PerformLayout();
            this.aCoursePanel.ResumeLayout(false);
            this.aCustomerCourseTabPage.ResumeLayout(false);
            this.aCustomerEventPanel.ResumeLayout(false);
            this.aCustomerEventTabPage.ResumeLayout(false);
            this.aCustomerScheduleCommandPanel.ResumeLayout(false);
            this.aCustomerSchedulePanel.ResumeLayout(false);
            this.aCustomerTabPage.ResumeLayout(false);
            this.aHistoryCommandPanel.ResumeLayout(false);
            this.aLogCommandPanel.ResumeLayout(false);
            this.aLogGroupPanel.ResumeLayout(false);
            this.aMainCommand.ResumeLayout(false);
            this.aScheduleCommandPanel.ResumeLayout(false);
            this.aScheduleCommandPanel.PerformLayout();
            this.aSearchPanel.ResumeLayout(false);
            this.aSearchPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
