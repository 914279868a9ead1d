namespace rental.Master
{
    partial class CourseEdit
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aLocation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aSize = new memdb.controls.numberinput();
            this.label7 = new System.Windows.Forms.Label();
            this.aRegisterStart = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.aRegisterEnd = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.aStartTime = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.aEndTime = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.aTotalCount = new memdb.controls.numberinput();
            this.label14 = new System.Windows.Forms.Label();
            this.aCountSection = new memdb.controls.numberinput();
            this.label15 = new System.Windows.Forms.Label();
            this.aDays = new memdb.controls.numberinput();
            this.label16 = new System.Windows.Forms.Label();
            this.aWeeks = new memdb.controls.numberinput();
            this.label17 = new System.Windows.Forms.Label();
            this.aMonths = new memdb.controls.numberinput();
            this.label18 = new System.Windows.Forms.Label();
            this.aYears = new memdb.controls.numberinput();
            this.label19 = new System.Windows.Forms.Label();
            this.aWeekdayGroup = new System.Windows.Forms.GroupBox();
            this.aWeekday0 = new System.Windows.Forms.CheckBox();
            this.aWeekStart0 = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.aWeekEnd0 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday1 = new System.Windows.Forms.CheckBox();
            this.aWeekStart1 = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.aWeekEnd1 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday2 = new System.Windows.Forms.CheckBox();
            this.aWeekStart2 = new System.Windows.Forms.DateTimePicker();
            this.label22 = new System.Windows.Forms.Label();
            this.aWeekEnd2 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday3 = new System.Windows.Forms.CheckBox();
            this.aWeekStart3 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.aWeekEnd3 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday4 = new System.Windows.Forms.CheckBox();
            this.aWeekStart4 = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.aWeekEnd4 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday5 = new System.Windows.Forms.CheckBox();
            this.aWeekStart5 = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.aWeekEnd5 = new System.Windows.Forms.DateTimePicker();
            this.aWeekday6 = new System.Windows.Forms.CheckBox();
            this.aWeekStart6 = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.aWeekEnd6 = new System.Windows.Forms.DateTimePicker();
            this.aCustomTime = new System.Windows.Forms.CheckBox();
            this.aCoachGroup = new System.Windows.Forms.GroupBox();
            this.aCoach = new System.Windows.Forms.CheckedListBox();
            this.aPriceGroup = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.aPrice1 = new memdb.controls.numberinput();
            this.aPriceClass1 = new memdb.controls.numberinput();
            this.label30 = new System.Windows.Forms.Label();
            this.aPrice2 = new memdb.controls.numberinput();
            this.aPriceClass2 = new memdb.controls.numberinput();
            this.label31 = new System.Windows.Forms.Label();
            this.aPrice3 = new memdb.controls.numberinput();
            this.aPriceClass3 = new memdb.controls.numberinput();
            this.label32 = new System.Windows.Forms.Label();
            this.aPrice4 = new memdb.controls.numberinput();
            this.aPriceClass4 = new memdb.controls.numberinput();
            this.aEnabled = new System.Windows.Forms.CheckBox();
            this.aSign = new System.Windows.Forms.CheckBox();
            this.aAllowCoupon = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.aDescription = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aWeekdayGroup.SuspendLayout();
            this.aCoachGroup.SuspendLayout();
            this.aPriceGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.MaxLength = 50;
            this.aCode.Location = new System.Drawing.Point(65, 13);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(120, 28);
            this.aCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 16);
            this.label2.Name = "label2";
            this.label2.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.MaxLength = 255;
            this.aName.Location = new System.Drawing.Point(250, 13);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(250, 28);
            this.aName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(510, 16);
            this.label3.Name = "label3";
            this.label3.Text = "條碼:";
            // 
            // aBarCode
            // 
            this.aBarCode.MaxLength = 255;
            this.aBarCode.Location = new System.Drawing.Point(565, 13);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(150, 28);
            this.aBarCode.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 51);
            this.label4.Name = "label4";
            this.label4.Text = "類別:";
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.Location = new System.Drawing.Point(65, 48);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(150, 28);
            this.aType.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(225, 51);
            this.label5.Name = "label5";
            this.label5.Text = "地點:";
            // 
            // aLocation
            // 
            this.aLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aLocation.Location = new System.Drawing.Point(280, 48);
            this.aLocation.Name = "aLocation";
            this.aLocation.Size = new System.Drawing.Size(150, 28);
            this.aLocation.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(440, 51);
            this.label6.Name = "label6";
            this.label6.Text = "人數:";
            // 
            // aSize
            // 
            this.aSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aSize.Location = new System.Drawing.Point(495, 48);
            this.aSize.Name = "aSize";
            this.aSize.Size = new System.Drawing.Size(80, 28);
            this.aSize.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 86);
            this.label7.Name = "label7";
            this.label7.Text = "報名日期:";
            // 
            // aRegisterStart
            // 
            this.aRegisterStart.CustomFormat = "yyyy/MM/dd";
            this.aRegisterStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRegisterStart.ShowCheckBox = true;
            this.aRegisterStart.Location = new System.Drawing.Point(97, 83);
            this.aRegisterStart.Name = "aRegisterStart";
            this.aRegisterStart.Size = new System.Drawing.Size(145, 28);
            this.aRegisterStart.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(252, 86);
            this.label8.Name = "label8";
            this.label8.Text = "至";
            // 
            // aRegisterEnd
            // 
            this.aRegisterEnd.CustomFormat = "yyyy/MM/dd";
            this.aRegisterEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRegisterEnd.ShowCheckBox = true;
            this.aRegisterEnd.Location = new System.Drawing.Point(283, 83);
            this.aRegisterEnd.Name = "aRegisterEnd";
            this.aRegisterEnd.Size = new System.Drawing.Size(145, 28);
            this.aRegisterEnd.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(438, 86);
            this.label9.Name = "label9";
            this.label9.Text = "課程日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.ShowCheckBox = true;
            this.aStartDate.Location = new System.Drawing.Point(525, 83);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(145, 28);
            this.aStartDate.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(680, 86);
            this.label10.Name = "label10";
            this.label10.Text = "至";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.ShowCheckBox = true;
            this.aEndDate.Location = new System.Drawing.Point(711, 83);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(145, 28);
            this.aEndDate.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 121);
            this.label11.Name = "label11";
            this.label11.Text = "時間:";
            // 
            // aStartTime
            // 
            this.aStartTime.CustomFormat = "HH:mm";
            this.aStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartTime.ShowUpDown = true;
            this.aStartTime.Location = new System.Drawing.Point(65, 118);
            this.aStartTime.Name = "aStartTime";
            this.aStartTime.Size = new System.Drawing.Size(90, 28);
            this.aStartTime.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(165, 121);
            this.label12.Name = "label12";
            this.label12.Text = "至";
            // 
            // aEndTime
            // 
            this.aEndTime.CustomFormat = "HH:mm";
            this.aEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndTime.ShowUpDown = true;
            this.aEndTime.Location = new System.Drawing.Point(196, 118);
            this.aEndTime.Name = "aEndTime";
            this.aEndTime.Size = new System.Drawing.Size(90, 28);
            this.aEndTime.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(296, 121);
            this.label13.Name = "label13";
            this.label13.Text = "堂數:";
            // 
            // aTotalCount
            // 
            this.aTotalCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aTotalCount.Location = new System.Drawing.Point(351, 118);
            this.aTotalCount.Name = "aTotalCount";
            this.aTotalCount.Size = new System.Drawing.Size(80, 28);
            this.aTotalCount.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(441, 121);
            this.label14.Name = "label14";
            this.label14.Text = "每堂計算:";
            // 
            // aCountSection
            // 
            this.aCountSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aCountSection.Location = new System.Drawing.Point(528, 118);
            this.aCountSection.Name = "aCountSection";
            this.aCountSection.Size = new System.Drawing.Size(80, 28);
            this.aCountSection.TabIndex = 13;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 156);
            this.label15.Name = "label15";
            this.label15.Text = "有效期:";
            // 
            // aDays
            // 
            this.aDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aDays.Location = new System.Drawing.Point(81, 153);
            this.aDays.Name = "aDays";
            this.aDays.Size = new System.Drawing.Size(60, 28);
            this.aDays.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(151, 156);
            this.label16.Name = "label16";
            this.label16.Text = "日";
            // 
            // aWeeks
            // 
            this.aWeeks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aWeeks.Location = new System.Drawing.Point(182, 153);
            this.aWeeks.Name = "aWeeks";
            this.aWeeks.Size = new System.Drawing.Size(60, 28);
            this.aWeeks.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(252, 156);
            this.label17.Name = "label17";
            this.label17.Text = "週";
            // 
            // aMonths
            // 
            this.aMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aMonths.Location = new System.Drawing.Point(283, 153);
            this.aMonths.Name = "aMonths";
            this.aMonths.Size = new System.Drawing.Size(60, 28);
            this.aMonths.TabIndex = 16;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(353, 156);
            this.label18.Name = "label18";
            this.label18.Text = "月";
            // 
            // aYears
            // 
            this.aYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aYears.Location = new System.Drawing.Point(384, 153);
            this.aYears.Name = "aYears";
            this.aYears.Size = new System.Drawing.Size(60, 28);
            this.aYears.TabIndex = 17;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(454, 156);
            this.label19.Name = "label19";
            this.label19.Text = "年";
            // 
            // aWeekdayGroup
            // 
            this.aWeekdayGroup.Controls.Add(this.aWeekday0);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart0);
            this.aWeekdayGroup.Controls.Add(this.label20);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd0);
            this.aWeekdayGroup.Controls.Add(this.aWeekday1);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart1);
            this.aWeekdayGroup.Controls.Add(this.label21);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd1);
            this.aWeekdayGroup.Controls.Add(this.aWeekday2);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart2);
            this.aWeekdayGroup.Controls.Add(this.label22);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd2);
            this.aWeekdayGroup.Controls.Add(this.aWeekday3);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart3);
            this.aWeekdayGroup.Controls.Add(this.label23);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd3);
            this.aWeekdayGroup.Controls.Add(this.aWeekday4);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart4);
            this.aWeekdayGroup.Controls.Add(this.label24);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd4);
            this.aWeekdayGroup.Controls.Add(this.aWeekday5);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart5);
            this.aWeekdayGroup.Controls.Add(this.label25);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd5);
            this.aWeekdayGroup.Controls.Add(this.aWeekday6);
            this.aWeekdayGroup.Controls.Add(this.aWeekStart6);
            this.aWeekdayGroup.Controls.Add(this.label26);
            this.aWeekdayGroup.Controls.Add(this.aWeekEnd6);
            this.aWeekdayGroup.Controls.Add(this.aCustomTime);
            this.aWeekdayGroup.Location = new System.Drawing.Point(10, 190);
            this.aWeekdayGroup.Name = "aWeekdayGroup";
            this.aWeekdayGroup.Size = new System.Drawing.Size(330, 330);
            this.aWeekdayGroup.TabStop = false;
            this.aWeekdayGroup.Text = "上課日";
            // 
            // aWeekday0
            // 
            this.aWeekday0.AutoSize = true;
            this.aWeekday0.Location = new System.Drawing.Point(10, 28);
            this.aWeekday0.Name = "aWeekday0";
            this.aWeekday0.TabIndex = 18;
            this.aWeekday0.Text = "星期日";
            // 
            // aWeekStart0
            // 
            this.aWeekStart0.CustomFormat = "HH:mm";
            this.aWeekStart0.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart0.ShowUpDown = true;
            this.aWeekStart0.Location = new System.Drawing.Point(110, 25);
            this.aWeekStart0.Name = "aWeekStart0";
            this.aWeekStart0.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart0.TabIndex = 19;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(205, 28);
            this.label20.Name = "label20";
            this.label20.Text = "至";
            // 
            // aWeekEnd0
            // 
            this.aWeekEnd0.CustomFormat = "HH:mm";
            this.aWeekEnd0.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd0.ShowUpDown = true;
            this.aWeekEnd0.Location = new System.Drawing.Point(235, 25);
            this.aWeekEnd0.Name = "aWeekEnd0";
            this.aWeekEnd0.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd0.TabIndex = 20;
            // 
            // aWeekday1
            // 
            this.aWeekday1.AutoSize = true;
            this.aWeekday1.Location = new System.Drawing.Point(10, 63);
            this.aWeekday1.Name = "aWeekday1";
            this.aWeekday1.TabIndex = 21;
            this.aWeekday1.Text = "星期一";
            // 
            // aWeekStart1
            // 
            this.aWeekStart1.CustomFormat = "HH:mm";
            this.aWeekStart1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart1.ShowUpDown = true;
            this.aWeekStart1.Location = new System.Drawing.Point(110, 60);
            this.aWeekStart1.Name = "aWeekStart1";
            this.aWeekStart1.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart1.TabIndex = 22;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(205, 63);
            this.label21.Name = "label21";
            this.label21.Text = "至";
            // 
            // aWeekEnd1
            // 
            this.aWeekEnd1.CustomFormat = "HH:mm";
            this.aWeekEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd1.ShowUpDown = true;
            this.aWeekEnd1.Location = new System.Drawing.Point(235, 60);
            this.aWeekEnd1.Name = "aWeekEnd1";
            this.aWeekEnd1.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd1.TabIndex = 23;
            // 
            // aWeekday2
            // 
            this.aWeekday2.AutoSize = true;
            this.aWeekday2.Location = new System.Drawing.Point(10, 98);
            this.aWeekday2.Name = "aWeekday2";
            this.aWeekday2.TabIndex = 24;
            this.aWeekday2.Text = "星期二";
            // 
            // aWeekStart2
            // 
            this.aWeekStart2.CustomFormat = "HH:mm";
            this.aWeekStart2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart2.ShowUpDown = true;
            this.aWeekStart2.Location = new System.Drawing.Point(110, 95);
            this.aWeekStart2.Name = "aWeekStart2";
            this.aWeekStart2.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart2.TabIndex = 25;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(205, 98);
            this.label22.Name = "label22";
            this.label22.Text = "至";
            // 
            // aWeekEnd2
            // 
            this.aWeekEnd2.CustomFormat = "HH:mm";
            this.aWeekEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd2.ShowUpDown = true;
            this.aWeekEnd2.Location = new System.Drawing.Point(235, 95);
            this.aWeekEnd2.Name = "aWeekEnd2";
            this.aWeekEnd2.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd2.TabIndex = 26;
            // 
            // aWeekday3
            // 
            this.aWeekday3.AutoSize = true;
            this.aWeekday3.Location = new System.Drawing.Point(10, 133);
            this.aWeekday3.Name = "aWeekday3";
            this.aWeekday3.TabIndex = 27;
            this.aWeekday3.Text = "星期三";
            // 
            // aWeekStart3
            // 
            this.aWeekStart3.CustomFormat = "HH:mm";
            this.aWeekStart3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart3.ShowUpDown = true;
            this.aWeekStart3.Location = new System.Drawing.Point(110, 130);
            this.aWeekStart3.Name = "aWeekStart3";
            this.aWeekStart3.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart3.TabIndex = 28;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(205, 133);
            this.label23.Name = "label23";
            this.label23.Text = "至";
            // 
            // aWeekEnd3
            // 
            this.aWeekEnd3.CustomFormat = "HH:mm";
            this.aWeekEnd3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd3.ShowUpDown = true;
            this.aWeekEnd3.Location = new System.Drawing.Point(235, 130);
            this.aWeekEnd3.Name = "aWeekEnd3";
            this.aWeekEnd3.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd3.TabIndex = 29;
            // 
            // aWeekday4
            // 
            this.aWeekday4.AutoSize = true;
            this.aWeekday4.Location = new System.Drawing.Point(10, 168);
            this.aWeekday4.Name = "aWeekday4";
            this.aWeekday4.TabIndex = 30;
            this.aWeekday4.Text = "星期四";
            // 
            // aWeekStart4
            // 
            this.aWeekStart4.CustomFormat = "HH:mm";
            this.aWeekStart4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart4.ShowUpDown = true;
            this.aWeekStart4.Location = new System.Drawing.Point(110, 165);
            this.aWeekStart4.Name = "aWeekStart4";
            this.aWeekStart4.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart4.TabIndex = 31;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(205, 168);
            this.label24.Name = "label24";
            this.label24.Text = "至";
            // 
            // aWeekEnd4
            // 
            this.aWeekEnd4.CustomFormat = "HH:mm";
            this.aWeekEnd4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd4.ShowUpDown = true;
            this.aWeekEnd4.Location = new System.Drawing.Point(235, 165);
            this.aWeekEnd4.Name = "aWeekEnd4";
            this.aWeekEnd4.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd4.TabIndex = 32;
            // 
            // aWeekday5
            // 
            this.aWeekday5.AutoSize = true;
            this.aWeekday5.Location = new System.Drawing.Point(10, 203);
            this.aWeekday5.Name = "aWeekday5";
            this.aWeekday5.TabIndex = 33;
            this.aWeekday5.Text = "星期五";
            // 
            // aWeekStart5
            // 
            this.aWeekStart5.CustomFormat = "HH:mm";
            this.aWeekStart5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart5.ShowUpDown = true;
            this.aWeekStart5.Location = new System.Drawing.Point(110, 200);
            this.aWeekStart5.Name = "aWeekStart5";
            this.aWeekStart5.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart5.TabIndex = 34;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(205, 203);
            this.label25.Name = "label25";
            this.label25.Text = "至";
            // 
            // aWeekEnd5
            // 
            this.aWeekEnd5.CustomFormat = "HH:mm";
            this.aWeekEnd5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd5.ShowUpDown = true;
            this.aWeekEnd5.Location = new System.Drawing.Point(235, 200);
            this.aWeekEnd5.Name = "aWeekEnd5";
            this.aWeekEnd5.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd5.TabIndex = 35;
            // 
            // aWeekday6
            // 
            this.aWeekday6.AutoSize = true;
            this.aWeekday6.Location = new System.Drawing.Point(10, 238);
            this.aWeekday6.Name = "aWeekday6";
            this.aWeekday6.TabIndex = 36;
            this.aWeekday6.Text = "星期六";
            // 
            // aWeekStart6
            // 
            this.aWeekStart6.CustomFormat = "HH:mm";
            this.aWeekStart6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekStart6.ShowUpDown = true;
            this.aWeekStart6.Location = new System.Drawing.Point(110, 235);
            this.aWeekStart6.Name = "aWeekStart6";
            this.aWeekStart6.Size = new System.Drawing.Size(90, 28);
            this.aWeekStart6.TabIndex = 37;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(205, 238);
            this.label26.Name = "label26";
            this.label26.Text = "至";
            // 
            // aWeekEnd6
            // 
            this.aWeekEnd6.CustomFormat = "HH:mm";
            this.aWeekEnd6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aWeekEnd6.ShowUpDown = true;
            this.aWeekEnd6.Location = new System.Drawing.Point(235, 235);
            this.aWeekEnd6.Name = "aWeekEnd6";
            this.aWeekEnd6.Size = new System.Drawing.Size(90, 28);
            this.aWeekEnd6.TabIndex = 38;
            // 
            // aCustomTime
            // 
            this.aCustomTime.AutoSize = true;
            this.aCustomTime.Location = new System.Drawing.Point(10, 273);
            this.aCustomTime.Name = "aCustomTime";
            this.aCustomTime.TabIndex = 39;
            this.aCustomTime.Text = "可自訂時間";
            // 
            // aCoachGroup
            // 
            this.aCoachGroup.Controls.Add(this.aCoach);
            this.aCoachGroup.Location = new System.Drawing.Point(350, 190);
            this.aCoachGroup.Name = "aCoachGroup";
            this.aCoachGroup.Size = new System.Drawing.Size(220, 330);
            this.aCoachGroup.TabStop = false;
            this.aCoachGroup.Text = "導師";
            // 
            // aCoach
            // 
            this.aCoach.CheckOnClick = true;
            this.aCoach.Location = new System.Drawing.Point(10, 28);
            this.aCoach.Name = "aCoach";
            this.aCoach.Size = new System.Drawing.Size(200, 290);
            this.aCoach.TabIndex = 40;
            // 
            // aPriceGroup
            // 
            this.aPriceGroup.Controls.Add(this.label27);
            this.aPriceGroup.Controls.Add(this.label28);
            this.aPriceGroup.Controls.Add(this.label29);
            this.aPriceGroup.Controls.Add(this.aPrice1);
            this.aPriceGroup.Controls.Add(this.aPriceClass1);
            this.aPriceGroup.Controls.Add(this.label30);
            this.aPriceGroup.Controls.Add(this.aPrice2);
            this.aPriceGroup.Controls.Add(this.aPriceClass2);
            this.aPriceGroup.Controls.Add(this.label31);
            this.aPriceGroup.Controls.Add(this.aPrice3);
            this.aPriceGroup.Controls.Add(this.aPriceClass3);
            this.aPriceGroup.Controls.Add(this.label32);
            this.aPriceGroup.Controls.Add(this.aPrice4);
            this.aPriceGroup.Controls.Add(this.aPriceClass4);
            this.aPriceGroup.Location = new System.Drawing.Point(580, 190);
            this.aPriceGroup.Name = "aPriceGroup";
            this.aPriceGroup.Size = new System.Drawing.Size(300, 190);
            this.aPriceGroup.TabStop = false;
            this.aPriceGroup.Text = "價格";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(95, 25);
            this.label27.Name = "label27";
            this.label27.Text = "全期";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(195, 25);
            this.label28.Name = "label28";
            this.label28.Text = "每堂";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 53);
            this.label29.Name = "label29";
            this.label29.Text = "價格 1:";
            // 
            // aPrice1
            // 
            this.aPrice1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice1.Location = new System.Drawing.Point(90, 50);
            this.aPrice1.Name = "aPrice1";
            this.aPrice1.Size = new System.Drawing.Size(90, 28);
            this.aPrice1.TabIndex = 41;
            // 
            // aPriceClass1
            // 
            this.aPriceClass1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPriceClass1.Location = new System.Drawing.Point(190, 50);
            this.aPriceClass1.Name = "aPriceClass1";
            this.aPriceClass1.Size = new System.Drawing.Size(90, 28);
            this.aPriceClass1.TabIndex = 42;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 86);
            this.label30.Name = "label30";
            this.label30.Text = "價格 2:";
            // 
            // aPrice2
            // 
            this.aPrice2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice2.Location = new System.Drawing.Point(90, 83);
            this.aPrice2.Name = "aPrice2";
            this.aPrice2.Size = new System.Drawing.Size(90, 28);
            this.aPrice2.TabIndex = 43;
            // 
            // aPriceClass2
            // 
            this.aPriceClass2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPriceClass2.Location = new System.Drawing.Point(190, 83);
            this.aPriceClass2.Name = "aPriceClass2";
            this.aPriceClass2.Size = new System.Drawing.Size(90, 28);
            this.aPriceClass2.TabIndex = 44;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 119);
            this.label31.Name = "label31";
            this.label31.Text = "價格 3:";
            // 
            // aPrice3
            // 
            this.aPrice3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice3.Location = new System.Drawing.Point(90, 116);
            this.aPrice3.Name = "aPrice3";
            this.aPrice3.Size = new System.Drawing.Size(90, 28);
            this.aPrice3.TabIndex = 45;
            // 
            // aPriceClass3
            // 
            this.aPriceClass3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPriceClass3.Location = new System.Drawing.Point(190, 116);
            this.aPriceClass3.Name = "aPriceClass3";
            this.aPriceClass3.Size = new System.Drawing.Size(90, 28);
            this.aPriceClass3.TabIndex = 46;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 152);
            this.label32.Name = "label32";
            this.label32.Text = "價格 4:";
            // 
            // aPrice4
            // 
            this.aPrice4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice4.Location = new System.Drawing.Point(90, 149);
            this.aPrice4.Name = "aPrice4";
            this.aPrice4.Size = new System.Drawing.Size(90, 28);
            this.aPrice4.TabIndex = 47;
            // 
            // aPriceClass4
            // 
            this.aPriceClass4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPriceClass4.Location = new System.Drawing.Point(190, 149);
            this.aPriceClass4.Name = "aPriceClass4";
            this.aPriceClass4.Size = new System.Drawing.Size(90, 28);
            this.aPriceClass4.TabIndex = 48;
            // 
            // aEnabled
            // 
            this.aEnabled.AutoSize = true;
            this.aEnabled.Location = new System.Drawing.Point(590, 395);
            this.aEnabled.Name = "aEnabled";
            this.aEnabled.TabIndex = 49;
            this.aEnabled.Text = "可用";
            // 
            // aSign
            // 
            this.aSign.AutoSize = true;
            this.aSign.Location = new System.Drawing.Point(590, 430);
            this.aSign.Name = "aSign";
            this.aSign.TabIndex = 50;
            this.aSign.Text = "需要簽名";
            // 
            // aAllowCoupon
            // 
            this.aAllowCoupon.AutoSize = true;
            this.aAllowCoupon.Location = new System.Drawing.Point(590, 465);
            this.aAllowCoupon.Name = "aAllowCoupon";
            this.aAllowCoupon.TabIndex = 51;
            this.aAllowCoupon.Text = "可用 Coupon";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(10, 536);
            this.label33.Name = "label33";
            this.label33.Text = "描述:";
            // 
            // aDescription
            // 
            this.aDescription.Multiline = true;
            this.aDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aDescription.Location = new System.Drawing.Point(80, 530);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(800, 55);
            this.aDescription.TabIndex = 52;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 596);
            this.label34.Name = "label34";
            this.label34.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aRemark.Location = new System.Drawing.Point(80, 590);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(800, 55);
            this.aRemark.TabIndex = 53;
            // 
            // CourseEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aBarCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aLocation);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aSize);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aRegisterStart);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aRegisterEnd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aStartTime);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.aEndTime);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.aTotalCount);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.aCountSection);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.aDays);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.aWeeks);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.aMonths);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.aYears);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.aWeekdayGroup);
            this.Controls.Add(this.aCoachGroup);
            this.Controls.Add(this.aPriceGroup);
            this.Controls.Add(this.aEnabled);
            this.Controls.Add(this.aSign);
            this.Controls.Add(this.aAllowCoupon);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.aDescription);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.aRemark);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CourseEdit";
            this.Size = new System.Drawing.Size(895, 655);
            this.aWeekdayGroup.ResumeLayout(false);
            this.aWeekdayGroup.PerformLayout();
            this.aCoachGroup.ResumeLayout(false);
            this.aCoachGroup.PerformLayout();
            this.aPriceGroup.ResumeLayout(false);
            this.aPriceGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aBarCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox aType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox aLocation;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aSize;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker aRegisterStart;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker aRegisterEnd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker aStartTime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker aEndTime;
        private System.Windows.Forms.Label label13;
        private memdb.controls.numberinput aTotalCount;
        private System.Windows.Forms.Label label14;
        private memdb.controls.numberinput aCountSection;
        private System.Windows.Forms.Label label15;
        private memdb.controls.numberinput aDays;
        private System.Windows.Forms.Label label16;
        private memdb.controls.numberinput aWeeks;
        private System.Windows.Forms.Label label17;
        private memdb.controls.numberinput aMonths;
        private System.Windows.Forms.Label label18;
        private memdb.controls.numberinput aYears;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox aWeekdayGroup;
        private System.Windows.Forms.CheckBox aWeekday0;
        private System.Windows.Forms.DateTimePicker aWeekStart0;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker aWeekEnd0;
        private System.Windows.Forms.CheckBox aWeekday1;
        private System.Windows.Forms.DateTimePicker aWeekStart1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker aWeekEnd1;
        private System.Windows.Forms.CheckBox aWeekday2;
        private System.Windows.Forms.DateTimePicker aWeekStart2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.DateTimePicker aWeekEnd2;
        private System.Windows.Forms.CheckBox aWeekday3;
        private System.Windows.Forms.DateTimePicker aWeekStart3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker aWeekEnd3;
        private System.Windows.Forms.CheckBox aWeekday4;
        private System.Windows.Forms.DateTimePicker aWeekStart4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker aWeekEnd4;
        private System.Windows.Forms.CheckBox aWeekday5;
        private System.Windows.Forms.DateTimePicker aWeekStart5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker aWeekEnd5;
        private System.Windows.Forms.CheckBox aWeekday6;
        private System.Windows.Forms.DateTimePicker aWeekStart6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker aWeekEnd6;
        private System.Windows.Forms.CheckBox aCustomTime;
        private System.Windows.Forms.GroupBox aCoachGroup;
        private System.Windows.Forms.CheckedListBox aCoach;
        private System.Windows.Forms.GroupBox aPriceGroup;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private memdb.controls.numberinput aPrice1;
        private memdb.controls.numberinput aPriceClass1;
        private System.Windows.Forms.Label label30;
        private memdb.controls.numberinput aPrice2;
        private memdb.controls.numberinput aPriceClass2;
        private System.Windows.Forms.Label label31;
        private memdb.controls.numberinput aPrice3;
        private memdb.controls.numberinput aPriceClass3;
        private System.Windows.Forms.Label label32;
        private memdb.controls.numberinput aPrice4;
        private memdb.controls.numberinput aPriceClass4;
        private System.Windows.Forms.CheckBox aEnabled;
        private System.Windows.Forms.CheckBox aSign;
        private System.Windows.Forms.CheckBox aAllowCoupon;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox aDescription;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox aRemark;
    }
}
