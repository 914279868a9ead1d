namespace rental.Master
{
    partial class BookingEdit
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookingEdit));
            this.label25 = new System.Windows.Forms.Label();
            this.aCustomerCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aCountCaption = new System.Windows.Forms.Label();
            this.aCount = new System.Windows.Forms.TextBox();
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aCustomerTel = new System.Windows.Forms.TextBox();
            this.aCourse = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aFindCustomer = new memdb.controls.button();
            this.aCourseSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aCustomerScheduleGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aScheduleBookingInfo = new rental.General.ScheduleBookingInfoControl();
            this.drawline1 = new memdb.controls.drawline();
            this.aCoursePanel = new System.Windows.Forms.Panel();
            this.aMoveLastDate = new memdb.controls.button();
            this.aMoveFirstDate = new memdb.controls.button();
            this.aCourseCalendarPanel = new System.Windows.Forms.Panel();
            this.aClear = new memdb.controls.button();
            ((System.ComponentModel.ISupportInitialize)(this.aCourseSplit)).BeginInit();
            this.aCourseSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aCustomerScheduleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.aCoursePanel.SuspendLayout();
            this.aCourseCalendarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(453, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 20);
            this.label25.TabIndex = 59;
            this.label25.Text = "會員編號:";
            // 
            // aCustomerCode
            // 
            this.aCustomerCode.Location = new System.Drawing.Point(536, 5);
            this.aCustomerCode.Name = "aCustomerCode";
            this.aCustomerCode.Size = new System.Drawing.Size(132, 28);
            this.aCustomerCode.TabIndex = 2;
            this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 55;
            this.label4.Text = "會員條碼:";
            // 
            // aCountCaption
            // 
            this.aCountCaption.AutoSize = true;
            this.aCountCaption.Location = new System.Drawing.Point(288, 11);
            this.aCountCaption.Name = "aCountCaption";
            this.aCountCaption.Size = new System.Drawing.Size(93, 20);
            this.aCountCaption.TabIndex = 56;
            this.aCountCaption.Text = "已預約堂數:";
            // 
            // aCount
            // 
            this.aCount.Enabled = false;
            this.aCount.Location = new System.Drawing.Point(387, 7);
            this.aCount.Name = "aCount";
            this.aCount.Size = new System.Drawing.Size(127, 28);
            this.aCount.TabIndex = 1;
            this.aCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // aBarCode
            // 
            this.aBarCode.Location = new System.Drawing.Point(92, 5);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(132, 28);
            this.aBarCode.TabIndex = 0;
            this.aBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(233, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 20);
            this.label18.TabIndex = 58;
            this.label18.Text = "會員名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(315, 5);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(132, 28);
            this.aCustomerName.TabIndex = 1;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(676, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 61;
            this.label1.Text = "會員電話:";
            // 
            // aCustomerTel
            // 
            this.aCustomerTel.Location = new System.Drawing.Point(759, 5);
            this.aCustomerTel.Name = "aCustomerTel";
            this.aCustomerTel.Size = new System.Drawing.Size(132, 28);
            this.aCustomerTel.TabIndex = 3;
            this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCourse
            // 
            this.aCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCourse.FormattingEnabled = true;
            this.aCourse.Location = new System.Drawing.Point(68, 7);
            this.aCourse.Name = "aCourse";
            this.aCourse.Size = new System.Drawing.Size(204, 28);
            this.aCourse.TabIndex = 0;
            this.aCourse.SelectedIndexChanged += new System.EventHandler(this.aCourse_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.TabIndex = 63;
            this.label11.Text = "課程:";
            // 
            // aFindCustomer
            // 
            this.aFindCustomer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aFindCustomer.BackgroundImage")));
            this.aFindCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aFindCustomer.Caption = "尋找";
            this.aFindCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aFindCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aFindCustomer.Image = global::rental.Properties.Resources.query;
            this.aFindCustomer.Key = null;
            this.aFindCustomer.Location = new System.Drawing.Point(897, 4);
            this.aFindCustomer.Name = "aFindCustomer";
            this.aFindCustomer.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aFindCustomer.Size = new System.Drawing.Size(82, 30);
            this.aFindCustomer.TabIndex = 4;
            this.aFindCustomer.TabStop = false;
            this.aFindCustomer.Text = "尋找";
            this.aFindCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aFindCustomer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aFindCustomer.UseVisualStyleBackColor = false;
            this.aFindCustomer.WidthCount = 1;
            this.aFindCustomer.Click += new System.EventHandler(this.aFindCustomer_Click);
            // 
            // aCourseSplit
            // 
            this.aCourseSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCourseSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.aCourseSplit.Location = new System.Drawing.Point(0, 0);
            this.aCourseSplit.Name = "aCourseSplit";
            this.aCourseSplit.Panel1.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCourseSplit.Panel1.Appearance.Options.UseFont = true;
            this.aCourseSplit.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.aCourseSplit.Panel1.Text = "Panel1";
            this.aCourseSplit.Panel2.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCourseSplit.Panel2.Appearance.Options.UseFont = true;
            this.aCourseSplit.Panel2.Controls.Add(this.aCustomerScheduleGrid);
            this.aCourseSplit.Panel2.Controls.Add(this.aScheduleBookingInfo);
            this.aCourseSplit.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.aCourseSplit.Panel2.Text = "Panel2";
            this.aCourseSplit.Size = new System.Drawing.Size(1042, 431);
            this.aCourseSplit.SplitterPosition = 290;
            this.aCourseSplit.TabIndex = 0;
            this.aCourseSplit.Text = "splitContainerControl1";
            // 
            // aCustomerScheduleGrid
            // 
            this.aCustomerScheduleGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCustomerScheduleGrid.Location = new System.Drawing.Point(0, 207);
            this.aCustomerScheduleGrid.MainView = this.gridView1;
            this.aCustomerScheduleGrid.Name = "aCustomerScheduleGrid";
            this.aCustomerScheduleGrid.Size = new System.Drawing.Size(285, 224);
            this.aCustomerScheduleGrid.TabIndex = 65;
            this.aCustomerScheduleGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.aCustomerScheduleGrid;
            this.gridView1.Name = "gridView1";
            // 
            // aScheduleBookingInfo
            // 
            this.aScheduleBookingInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.aScheduleBookingInfo.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aScheduleBookingInfo.Location = new System.Drawing.Point(0, 0);
            this.aScheduleBookingInfo.Margin = new System.Windows.Forms.Padding(5);
            this.aScheduleBookingInfo.Name = "aScheduleBookingInfo";
            this.aScheduleBookingInfo.Size = new System.Drawing.Size(285, 207);
            this.aScheduleBookingInfo.TabIndex = 66;
            this.aScheduleBookingInfo.RefreshDataRequest += new System.EventHandler(this.aScheduleBookingInfo_RefreshDataRequest);
            // 
            // drawline1
            // 
            this.drawline1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drawline1.Location = new System.Drawing.Point(10, 33);
            this.drawline1.Margin = new System.Windows.Forms.Padding(5);
            this.drawline1.Name = "drawline1";
            this.drawline1.Size = new System.Drawing.Size(1031, 10);
            this.drawline1.TabIndex = 65;
            // 
            // aCoursePanel
            // 
            this.aCoursePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aCoursePanel.Controls.Add(this.aMoveLastDate);
            this.aCoursePanel.Controls.Add(this.aMoveFirstDate);
            this.aCoursePanel.Controls.Add(this.label11);
            this.aCoursePanel.Controls.Add(this.aCount);
            this.aCoursePanel.Controls.Add(this.aCountCaption);
            this.aCoursePanel.Controls.Add(this.aCourse);
            this.aCoursePanel.Controls.Add(this.aCourseCalendarPanel);
            this.aCoursePanel.Enabled = false;
            this.aCoursePanel.Location = new System.Drawing.Point(0, 39);
            this.aCoursePanel.Name = "aCoursePanel";
            this.aCoursePanel.Size = new System.Drawing.Size(1048, 472);
            this.aCoursePanel.TabIndex = 66;
            // 
            // aMoveLastDate
            // 
            this.aMoveLastDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aMoveLastDate.BackgroundImage")));
            this.aMoveLastDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aMoveLastDate.Caption = "最後一堂";
            this.aMoveLastDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aMoveLastDate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMoveLastDate.Key = null;
            this.aMoveLastDate.Location = new System.Drawing.Point(639, 6);
            this.aMoveLastDate.Name = "aMoveLastDate";
            this.aMoveLastDate.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aMoveLastDate.Size = new System.Drawing.Size(97, 30);
            this.aMoveLastDate.TabIndex = 66;
            this.aMoveLastDate.TabStop = false;
            this.aMoveLastDate.Text = "最後一堂";
            this.aMoveLastDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aMoveLastDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aMoveLastDate.UseVisualStyleBackColor = false;
            this.aMoveLastDate.WidthCount = 1;
            this.aMoveLastDate.Click += new System.EventHandler(this.aMoveLastDate_Click);
            // 
            // aMoveFirstDate
            // 
            this.aMoveFirstDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aMoveFirstDate.BackgroundImage")));
            this.aMoveFirstDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aMoveFirstDate.Caption = "第一堂";
            this.aMoveFirstDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aMoveFirstDate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMoveFirstDate.Key = null;
            this.aMoveFirstDate.Location = new System.Drawing.Point(536, 6);
            this.aMoveFirstDate.Name = "aMoveFirstDate";
            this.aMoveFirstDate.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aMoveFirstDate.Size = new System.Drawing.Size(97, 30);
            this.aMoveFirstDate.TabIndex = 65;
            this.aMoveFirstDate.TabStop = false;
            this.aMoveFirstDate.Text = "第一堂";
            this.aMoveFirstDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aMoveFirstDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aMoveFirstDate.UseVisualStyleBackColor = false;
            this.aMoveFirstDate.WidthCount = 1;
            this.aMoveFirstDate.Click += new System.EventHandler(this.aMoveFirstDate_Click);
            // 
            // aCourseCalendarPanel
            // 
            this.aCourseCalendarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aCourseCalendarPanel.Controls.Add(this.aCourseSplit);
            this.aCourseCalendarPanel.Location = new System.Drawing.Point(3, 41);
            this.aCourseCalendarPanel.Name = "aCourseCalendarPanel";
            this.aCourseCalendarPanel.Size = new System.Drawing.Size(1042, 431);
            this.aCourseCalendarPanel.TabIndex = 64;
            // 
            // aClear
            // 
            this.aClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aClear.BackgroundImage")));
            this.aClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aClear.Caption = "清除";
            this.aClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aClear.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aClear.Key = null;
            this.aClear.Location = new System.Drawing.Point(985, 4);
            this.aClear.Name = "aClear";
            this.aClear.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aClear.Size = new System.Drawing.Size(60, 30);
            this.aClear.TabIndex = 5;
            this.aClear.TabStop = false;
            this.aClear.Text = "清除";
            this.aClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aClear.UseVisualStyleBackColor = false;
            this.aClear.WidthCount = 1;
            this.aClear.Click += new System.EventHandler(this.aClear_Click);
            // 
            // BookingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aClear);
            this.Controls.Add(this.aCoursePanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCustomerTel);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.aCustomerCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aBarCode);
            this.Controls.Add(this.aFindCustomer);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.drawline1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BookingEdit";
            this.Size = new System.Drawing.Size(1048, 516);
            ((System.ComponentModel.ISupportInitialize)(this.aCourseSplit)).EndInit();
            this.aCourseSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aCustomerScheduleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.aCoursePanel.ResumeLayout(false);
            this.aCoursePanel.PerformLayout();
            this.aCourseCalendarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox aCustomerCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label aCountCaption;
        private System.Windows.Forms.TextBox aCount;
        private System.Windows.Forms.TextBox aBarCode;
        private memdb.controls.button aFindCustomer;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCustomerTel;
        private System.Windows.Forms.ComboBox aCourse;
        private System.Windows.Forms.Label label11;
        private memdb.controls.drawline drawline1;
        private System.Windows.Forms.Panel aCoursePanel;
        private DevExpress.XtraEditors.SplitContainerControl aCourseSplit;
        private memdb.controls.button aClear;
        private System.Windows.Forms.Panel aCourseCalendarPanel;
        private DevExpress.XtraGrid.GridControl aCustomerScheduleGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private memdb.controls.button aMoveFirstDate;
        private memdb.controls.button aMoveLastDate;
        private rental.General.ScheduleBookingInfoControl aScheduleBookingInfo;
    }
}
