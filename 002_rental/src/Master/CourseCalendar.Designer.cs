namespace rental.Master
{
    partial class CourseCalendar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseCalendar));
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aCalendarTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aBookingCalendar = new rental.General.BookingCalendar();
            this.aDatePanel = new System.Windows.Forms.Panel();
            this.aDateNext = new System.Windows.Forms.Button();
            this.aDatePrevious = new System.Windows.Forms.Button();
            this.aDateCaption = new System.Windows.Forms.Label();
            this.aScheduleTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aBookingSchedule = new rental.General.BookingSchedule();
            this.aCourseTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aCalendarTabPage.SuspendLayout();
            this.aDatePanel.SuspendLayout();
            this.aScheduleTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainTab
            // 
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTab.Location = new System.Drawing.Point(0, 0);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aCalendarTabPage;
            this.aMainTab.Size = new System.Drawing.Size(469, 419);
            this.aMainTab.TabIndex = 2;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aCalendarTabPage,
            this.aScheduleTabPage,
            this.aCourseTabPage});
            // 
            // aCalendarTabPage
            // 
            this.aCalendarTabPage.Controls.Add(this.aBookingCalendar);
            this.aCalendarTabPage.Controls.Add(this.aDatePanel);
            this.aCalendarTabPage.Name = "aCalendarTabPage";
            this.aCalendarTabPage.Size = new System.Drawing.Size(463, 390);
            this.aCalendarTabPage.Text = "日期";
            // 
            // aBookingCalendar
            // 
            this.aBookingCalendar.BackColor = System.Drawing.Color.White;
            this.aBookingCalendar.Date = new System.DateTime(2017, 11, 16, 0, 0, 0, 0);
            this.aBookingCalendar.DayBoxSize = 25;
            this.aBookingCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aBookingCalendar.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aBookingCalendar.Location = new System.Drawing.Point(0, 50);
            this.aBookingCalendar.Margin = new System.Windows.Forms.Padding(4);
            this.aBookingCalendar.Name = "aBookingCalendar";
            this.aBookingCalendar.SelectedDate = null;
            this.aBookingCalendar.ShowIsDone = false;
            this.aBookingCalendar.Size = new System.Drawing.Size(463, 340);
            this.aBookingCalendar.TabIndex = 0;
            this.aBookingCalendar.Today = new System.DateTime(2017, 11, 16, 0, 0, 0, 0);
            this.aBookingCalendar.WeeknameList = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("aBookingCalendar.WeeknameList"))) ?? this.aBookingCalendar.WeeknameList;
            this.aBookingCalendar.OnEventMouseHover += new System.EventHandler<rental.General.EventCalendar.CellInfoArgs>(this.aBookingCalendar_OnEventMouseHover);
            this.aBookingCalendar.OnEventMouseClick += new System.EventHandler<rental.General.EventCalendar.CellInfoArgs>(this.aBookingCalendar_OnEventMouseClick);
            this.aBookingCalendar.OnDateMouseClick += new System.EventHandler<rental.General.EventCalendar.DateArgs>(this.aBookingCalendar_OnDateMouseClick);
            this.aBookingCalendar.OnBeforeCellDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aBookingCalendar_OnBeforeCellDraw);
            this.aBookingCalendar.OnAfterCellDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aBookingCalendar_OnAfterCellDraw);
            this.aBookingCalendar.OnBeforeCellEventDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aBookingCalendar_OnBeforeCellEventDraw);
            this.aBookingCalendar.OnAfterCellEventDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aBookingCalendar_OnAfterCellEventDraw);
            this.aBookingCalendar.OnBeforePaint += new System.EventHandler(this.aBookingCalendar_OnBeforePaint);
            this.aBookingCalendar.OnAfterPaint += new System.EventHandler(this.aBookingCalendar_OnAfterPaint);
            // 
            // aDatePanel
            // 
            this.aDatePanel.Controls.Add(this.aDateNext);
            this.aDatePanel.Controls.Add(this.aDatePrevious);
            this.aDatePanel.Controls.Add(this.aDateCaption);
            this.aDatePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aDatePanel.Location = new System.Drawing.Point(0, 0);
            this.aDatePanel.Name = "aDatePanel";
            this.aDatePanel.Size = new System.Drawing.Size(463, 50);
            this.aDatePanel.TabIndex = 81;
            // 
            // aDateNext
            // 
            this.aDateNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDateNext.Location = new System.Drawing.Point(413, 9);
            this.aDateNext.Name = "aDateNext";
            this.aDateNext.Size = new System.Drawing.Size(39, 33);
            this.aDateNext.TabIndex = 1;
            this.aDateNext.TabStop = false;
            this.aDateNext.Text = ">";
            this.aDateNext.UseVisualStyleBackColor = true;
            this.aDateNext.Click += new System.EventHandler(this.aDateNext_Click);
            // 
            // aDatePrevious
            // 
            this.aDatePrevious.Location = new System.Drawing.Point(13, 9);
            this.aDatePrevious.Name = "aDatePrevious";
            this.aDatePrevious.Size = new System.Drawing.Size(39, 33);
            this.aDatePrevious.TabIndex = 0;
            this.aDatePrevious.TabStop = false;
            this.aDatePrevious.Text = "<";
            this.aDatePrevious.UseVisualStyleBackColor = true;
            this.aDatePrevious.Click += new System.EventHandler(this.aDatePrevious_Click);
            // 
            // aDateCaption
            // 
            this.aDateCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aDateCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aDateCaption.Location = new System.Drawing.Point(0, 0);
            this.aDateCaption.Name = "aDateCaption";
            this.aDateCaption.Size = new System.Drawing.Size(463, 50);
            this.aDateCaption.TabIndex = 80;
            this.aDateCaption.Text = "-";
            this.aDateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.aDateCaption.Click += new System.EventHandler(this.aDateCaption_Click);
            // 
            // aScheduleTabPage
            // 
            this.aScheduleTabPage.Controls.Add(this.aBookingSchedule);
            this.aScheduleTabPage.Name = "aScheduleTabPage";
            this.aScheduleTabPage.Size = new System.Drawing.Size(463, 390);
            this.aScheduleTabPage.Text = "時間";
            // 
            // aBookingSchedule
            // 
            this.aBookingSchedule.CoachPerPage = 4;
            this.aBookingSchedule.CourseAutoID = ((long)(-1));
            this.aBookingSchedule.CustomerAutoID = ((long)(-1));
            this.aBookingSchedule.Date = new System.DateTime(2017, 12, 14, 0, 0, 0, 0);
            this.aBookingSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aBookingSchedule.EndTime = new System.DateTime(2017, 12, 13, 9, 30, 0, 0);
            this.aBookingSchedule.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aBookingSchedule.Location = new System.Drawing.Point(0, 0);
            this.aBookingSchedule.Margin = new System.Windows.Forms.Padding(5);
            this.aBookingSchedule.Name = "aBookingSchedule";
            this.aBookingSchedule.Size = new System.Drawing.Size(463, 390);
            this.aBookingSchedule.StartTime = new System.DateTime(2017, 12, 13, 9, 0, 0, 0);
            this.aBookingSchedule.TabIndex = 0;
            this.aBookingSchedule.TimeSelectionChanged += new System.EventHandler(this.aBookingSchedule_TimeSelectionChanged);
            // 
            // aCourseTabPage
            // 
            this.aCourseTabPage.Name = "aCourseTabPage";
            this.aCourseTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aCourseTabPage.Size = new System.Drawing.Size(463, 390);
            this.aCourseTabPage.Text = "課程資料";
            // 
            // CourseCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CourseCalendar";
            this.Size = new System.Drawing.Size(469, 419);
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aCalendarTabPage.ResumeLayout(false);
            this.aDatePanel.ResumeLayout(false);
            this.aScheduleTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aCalendarTabPage;
        private rental.General.BookingCalendar aBookingCalendar;
        private System.Windows.Forms.Panel aDatePanel;
        private System.Windows.Forms.Button aDateNext;
        private System.Windows.Forms.Button aDatePrevious;
        private System.Windows.Forms.Label aDateCaption;
        private DevExpress.XtraTab.XtraTabPage aCourseTabPage;
        private DevExpress.XtraTab.XtraTabPage aScheduleTabPage;
        private rental.General.BookingSchedule aBookingSchedule;
    }
}
