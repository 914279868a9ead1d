namespace rental.Master
{
    partial class BookingSingleEdit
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
            this.label1 = new System.Windows.Forms.Label();
            this.aCustomer = new System.Windows.Forms.TextBox();
            this.aCustomerSelect = new memdb.controls.button();
            this.label2 = new System.Windows.Forms.Label();
            this.aCourse = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aCoach = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.aStartTime = new System.Windows.Forms.DateTimePicker();
            this.aEndTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.aCancel = new System.Windows.Forms.CheckBox();
            this.aSchedulePanel = new System.Windows.Forms.Panel();
            this.aActualTimeCaption = new System.Windows.Forms.Label();
            this.aActualTime = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aCouponPanel = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.aCoupon = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.aCouponNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aCouponRemark = new System.Windows.Forms.TextBox();
            this.aOk = new memdb.controls.button();
            this.aClose = new memdb.controls.button();
            this.aSchedulePanel.SuspendLayout();
            this.aCouponPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 20;
            this.label1.Text = "會員:";
            // 
            // aCustomer
            // 
            this.aCustomer.Location = new System.Drawing.Point(110, 8);
            this.aCustomer.Name = "aCustomer";
            this.aCustomer.ReadOnly = true;
            this.aCustomer.Size = new System.Drawing.Size(250, 28);
            this.aCustomer.TabIndex = 0;
            this.aCustomer.TabStop = false;
            // 
            // aCustomerSelect
            // 
            this.aCustomerSelect.Caption = "選擇";
            this.aCustomerSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCustomerSelect.Key = null;
            this.aCustomerSelect.Location = new System.Drawing.Point(365, 6);
            this.aCustomerSelect.Name = "aCustomerSelect";
            this.aCustomerSelect.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCustomerSelect.Size = new System.Drawing.Size(80, 32);
            this.aCustomerSelect.TabIndex = 1;
            this.aCustomerSelect.TabStop = false;
            this.aCustomerSelect.Text = "選擇";
            this.aCustomerSelect.UseVisualStyleBackColor = false;
            this.aCustomerSelect.WidthCount = 1;
            this.aCustomerSelect.Click += new System.EventHandler(this.aCustomerSelect_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 52);
            this.label2.Name = "label2";
            this.label2.TabIndex = 21;
            this.label2.Text = "課程:";
            // 
            // aCourse
            // 
            this.aCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCourse.Location = new System.Drawing.Point(110, 46);
            this.aCourse.Name = "aCourse";
            this.aCourse.Size = new System.Drawing.Size(335, 28);
            this.aCourse.TabIndex = 2;
            this.aCourse.SelectedIndexChanged += new System.EventHandler(this.aCourse_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 90);
            this.label3.Name = "label3";
            this.label3.TabIndex = 22;
            this.label3.Text = "導師:";
            // 
            // aCoach
            // 
            this.aCoach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCoach.Location = new System.Drawing.Point(110, 84);
            this.aCoach.Name = "aCoach";
            this.aCoach.Size = new System.Drawing.Size(335, 28);
            this.aCoach.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 128);
            this.label4.Name = "label4";
            this.label4.TabIndex = 23;
            this.label4.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(110, 122);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(150, 28);
            this.aDate.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 166);
            this.label5.Name = "label5";
            this.label5.TabIndex = 24;
            this.label5.Text = "時間:";
            // 
            // aStartTime
            // 
            this.aStartTime.CustomFormat = "HH:mm";
            this.aStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartTime.Location = new System.Drawing.Point(110, 160);
            this.aStartTime.Name = "aStartTime";
            this.aStartTime.ShowUpDown = true;
            this.aStartTime.Size = new System.Drawing.Size(95, 28);
            this.aStartTime.TabIndex = 5;
            // 
            // aEndTime
            // 
            this.aEndTime.CustomFormat = "HH:mm";
            this.aEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndTime.Location = new System.Drawing.Point(230, 160);
            this.aEndTime.Name = "aEndTime";
            this.aEndTime.ShowUpDown = true;
            this.aEndTime.Size = new System.Drawing.Size(95, 28);
            this.aEndTime.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(210, 164);
            this.label6.Name = "label6";
            this.label6.TabIndex = 25;
            this.label6.Text = "-";
            // 
            // aCancel
            // 
            this.aCancel.AutoSize = true;
            this.aCancel.ForeColor = System.Drawing.Color.Red;
            this.aCancel.Location = new System.Drawing.Point(110, 200);
            this.aCancel.Name = "aCancel";
            this.aCancel.TabIndex = 7;
            this.aCancel.Text = "取消預約";
            // 
            // aSchedulePanel
            // 
            this.aSchedulePanel.Controls.Add(this.aCouponPanel);
            this.aSchedulePanel.Controls.Add(this.aRemark);
            this.aSchedulePanel.Controls.Add(this.label7);
            this.aSchedulePanel.Controls.Add(this.aActualTime);
            this.aSchedulePanel.Controls.Add(this.aActualTimeCaption);
            this.aSchedulePanel.Location = new System.Drawing.Point(0, 198);
            this.aSchedulePanel.Name = "aSchedulePanel";
            this.aSchedulePanel.Size = new System.Drawing.Size(460, 196);
            this.aSchedulePanel.TabIndex = 8;
            this.aSchedulePanel.Visible = false;
            // 
            // aActualTimeCaption
            // 
            this.aActualTimeCaption.AutoSize = true;
            this.aActualTimeCaption.Location = new System.Drawing.Point(10, 6);
            this.aActualTimeCaption.Name = "aActualTimeCaption";
            this.aActualTimeCaption.TabIndex = 20;
            this.aActualTimeCaption.Text = "扣數時間:";
            // 
            // aActualTime
            // 
            this.aActualTime.DecimalPlaces = 1;
            this.aActualTime.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.aActualTime.Location = new System.Drawing.Point(180, 2);
            this.aActualTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.aActualTime.Name = "aActualTime";
            this.aActualTime.Size = new System.Drawing.Size(90, 28);
            this.aActualTime.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 42);
            this.label7.Name = "label7";
            this.label7.TabIndex = 21;
            this.label7.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(110, 38);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(335, 56);
            this.aRemark.TabIndex = 1;
            // 
            // aCouponPanel
            // 
            this.aCouponPanel.Controls.Add(this.aCouponRemark);
            this.aCouponPanel.Controls.Add(this.label10);
            this.aCouponPanel.Controls.Add(this.aCouponNo);
            this.aCouponPanel.Controls.Add(this.label9);
            this.aCouponPanel.Controls.Add(this.aCoupon);
            this.aCouponPanel.Controls.Add(this.label8);
            this.aCouponPanel.Location = new System.Drawing.Point(0, 98);
            this.aCouponPanel.Name = "aCouponPanel";
            this.aCouponPanel.Size = new System.Drawing.Size(460, 96);
            this.aCouponPanel.TabIndex = 2;
            this.aCouponPanel.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 4);
            this.label8.Name = "label8";
            this.label8.TabIndex = 20;
            this.label8.Text = "Coupon:";
            // 
            // aCoupon
            // 
            this.aCoupon.AutoSize = true;
            this.aCoupon.Location = new System.Drawing.Point(110, 4);
            this.aCoupon.Name = "aCoupon";
            this.aCoupon.TabIndex = 21;
            this.aCoupon.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 36);
            this.label9.Name = "label9";
            this.label9.TabIndex = 22;
            this.label9.Text = "Coupon 編號:";
            // 
            // aCouponNo
            // 
            this.aCouponNo.Location = new System.Drawing.Point(130, 32);
            this.aCouponNo.Name = "aCouponNo";
            this.aCouponNo.Size = new System.Drawing.Size(315, 28);
            this.aCouponNo.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 68);
            this.label10.Name = "label10";
            this.label10.TabIndex = 23;
            this.label10.Text = "Coupon 備註:";
            // 
            // aCouponRemark
            // 
            this.aCouponRemark.Location = new System.Drawing.Point(130, 64);
            this.aCouponRemark.Name = "aCouponRemark";
            this.aCouponRemark.Size = new System.Drawing.Size(315, 28);
            this.aCouponRemark.TabIndex = 1;
            // 
            // aOk
            // 
            this.aOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aOk.Caption = "確定";
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(230, 400);
            this.aOk.Name = "aOk";
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOk.Size = new System.Drawing.Size(105, 40);
            this.aOk.TabIndex = 9;
            this.aOk.TabStop = false;
            this.aOk.Text = "確定";
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aClose
            // 
            this.aClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aClose.Caption = "關閉";
            this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aClose.Key = null;
            this.aClose.Location = new System.Drawing.Point(340, 400);
            this.aClose.Name = "aClose";
            this.aClose.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aClose.Size = new System.Drawing.Size(105, 40);
            this.aClose.TabIndex = 10;
            this.aClose.TabStop = false;
            this.aClose.Text = "關閉";
            this.aClose.UseVisualStyleBackColor = false;
            this.aClose.WidthCount = 1;
            // 
            // BookingSingleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aClose);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aSchedulePanel);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aEndTime);
            this.Controls.Add(this.aStartTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aCoach);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aCourse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aCustomerSelect);
            this.Controls.Add(this.aCustomer);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BookingSingleEdit";
            this.Size = new System.Drawing.Size(460, 450);
            this.aSchedulePanel.ResumeLayout(false);
            this.aSchedulePanel.PerformLayout();
            this.aCouponPanel.ResumeLayout(false);
            this.aCouponPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCustomer;
        private memdb.controls.button aCustomerSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aCourse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox aCoach;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker aStartTime;
        private System.Windows.Forms.DateTimePicker aEndTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox aCancel;
        private System.Windows.Forms.Panel aSchedulePanel;
        private System.Windows.Forms.Label aActualTimeCaption;
        private System.Windows.Forms.NumericUpDown aActualTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Panel aCouponPanel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label aCoupon;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aCouponNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aCouponRemark;
        private memdb.controls.button aOk;
        private memdb.controls.button aClose;
    }
}
