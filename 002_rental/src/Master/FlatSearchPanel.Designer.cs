namespace rental.Master
{
    partial class FlatSearchPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.aDateRangePanel = new System.Windows.Forms.Panel();
            this.aDatePanel = new System.Windows.Forms.Panel();
            this.aOwnerPanel = new System.Windows.Forms.Panel();
            this.aBottomPanel = new System.Windows.Forms.Panel();
            this.aMainPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aArea = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aFloor = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aBlock = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aContract = new System.Windows.Forms.TextBox();
            this.aSearch = new memdb.controls.button();
            this.label7 = new System.Windows.Forms.Label();
            this.aStatus = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.aDays = new memdb.controls.numberinput();
            this.aDaysUnit = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aRangeStartDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.aRangeEndDate = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.aDoneStatus = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.aCustomerTel = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.aCustomerEmail = new System.Windows.Forms.TextBox();
            this.aCustomerPanel.SuspendLayout();
            this.aDateRangePanel.SuspendLayout();
            this.aDatePanel.SuspendLayout();
            this.aOwnerPanel.SuspendLayout();
            this.aBottomPanel.SuspendLayout();
            this.aMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.label14);
            this.aCustomerPanel.Controls.Add(this.aCustomerName);
            this.aCustomerPanel.Controls.Add(this.label15);
            this.aCustomerPanel.Controls.Add(this.aCustomerTel);
            this.aCustomerPanel.Controls.Add(this.label16);
            this.aCustomerPanel.Controls.Add(this.aCustomerEmail);
            this.aCustomerPanel.Location = new System.Drawing.Point(0, 220);
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(1000, 40);
            this.aCustomerPanel.TabIndex = 0;
            this.aCustomerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCustomerPanel.Visible = false;
            // 
            // aDateRangePanel
            // 
            this.aDateRangePanel.Controls.Add(this.label11);
            this.aDateRangePanel.Controls.Add(this.aRangeStartDate);
            this.aDateRangePanel.Controls.Add(this.label12);
            this.aDateRangePanel.Controls.Add(this.aRangeEndDate);
            this.aDateRangePanel.Controls.Add(this.label13);
            this.aDateRangePanel.Controls.Add(this.aDoneStatus);
            this.aDateRangePanel.Location = new System.Drawing.Point(0, 180);
            this.aDateRangePanel.Name = "aDateRangePanel";
            this.aDateRangePanel.Size = new System.Drawing.Size(1000, 40);
            this.aDateRangePanel.TabIndex = 1;
            this.aDateRangePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aDateRangePanel.Visible = false;
            // 
            // aDatePanel
            // 
            this.aDatePanel.Controls.Add(this.label9);
            this.aDatePanel.Controls.Add(this.aDate);
            this.aDatePanel.Controls.Add(this.label10);
            this.aDatePanel.Controls.Add(this.aDays);
            this.aDatePanel.Controls.Add(this.aDaysUnit);
            this.aDatePanel.Location = new System.Drawing.Point(0, 140);
            this.aDatePanel.Name = "aDatePanel";
            this.aDatePanel.Size = new System.Drawing.Size(1000, 40);
            this.aDatePanel.TabIndex = 2;
            this.aDatePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aDatePanel.Visible = false;
            // 
            // aOwnerPanel
            // 
            this.aOwnerPanel.Controls.Add(this.label8);
            this.aOwnerPanel.Controls.Add(this.aOwner);
            this.aOwnerPanel.Location = new System.Drawing.Point(0, 100);
            this.aOwnerPanel.Name = "aOwnerPanel";
            this.aOwnerPanel.Size = new System.Drawing.Size(1000, 40);
            this.aOwnerPanel.TabIndex = 3;
            this.aOwnerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aOwnerPanel.Visible = false;
            // 
            // aBottomPanel
            // 
            this.aBottomPanel.Controls.Add(this.label7);
            this.aBottomPanel.Controls.Add(this.aStatus);
            this.aBottomPanel.Location = new System.Drawing.Point(0, 60);
            this.aBottomPanel.Name = "aBottomPanel";
            this.aBottomPanel.Size = new System.Drawing.Size(1000, 40);
            this.aBottomPanel.TabIndex = 4;
            this.aBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // aMainPanel
            // 
            this.aMainPanel.Controls.Add(this.label1);
            this.aMainPanel.Controls.Add(this.aArea);
            this.aMainPanel.Controls.Add(this.label2);
            this.aMainPanel.Controls.Add(this.aNumber);
            this.aMainPanel.Controls.Add(this.label3);
            this.aMainPanel.Controls.Add(this.aFloor);
            this.aMainPanel.Controls.Add(this.label4);
            this.aMainPanel.Controls.Add(this.aBlock);
            this.aMainPanel.Controls.Add(this.label5);
            this.aMainPanel.Controls.Add(this.aCode);
            this.aMainPanel.Controls.Add(this.label6);
            this.aMainPanel.Controls.Add(this.aContract);
            this.aMainPanel.Controls.Add(this.aSearch);
            this.aMainPanel.Location = new System.Drawing.Point(0, 0);
            this.aMainPanel.Name = "aMainPanel";
            this.aMainPanel.Size = new System.Drawing.Size(1000, 40);
            this.aMainPanel.TabIndex = 5;
            this.aMainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 6;
            this.label1.Text = "大廈:";
            // 
            // aArea
            // 
            this.aArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aArea.Location = new System.Drawing.Point(64, 6);
            this.aArea.Name = "aArea";
            this.aArea.Size = new System.Drawing.Size(130, 28);
            this.aArea.TabIndex = 7;
            this.aArea.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 8;
            this.label2.Text = "幢:";
            // 
            // aNumber
            // 
            this.aNumber.Location = new System.Drawing.Point(244, 6);
            this.aNumber.Name = "aNumber";
            this.aNumber.Size = new System.Drawing.Size(60, 28);
            this.aNumber.TabIndex = 9;
            this.aNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(312, 10);
            this.label3.Name = "label3";
            this.label3.TabIndex = 10;
            this.label3.Text = "樓:";
            // 
            // aFloor
            // 
            this.aFloor.Location = new System.Drawing.Point(354, 6);
            this.aFloor.Name = "aFloor";
            this.aFloor.Size = new System.Drawing.Size(60, 28);
            this.aFloor.TabIndex = 11;
            this.aFloor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(422, 10);
            this.label4.Name = "label4";
            this.label4.TabIndex = 12;
            this.label4.Text = "物業:";
            // 
            // aBlock
            // 
            this.aBlock.Location = new System.Drawing.Point(480, 6);
            this.aBlock.Name = "aBlock";
            this.aBlock.Size = new System.Drawing.Size(60, 28);
            this.aBlock.TabIndex = 13;
            this.aBlock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(548, 10);
            this.label5.Name = "label5";
            this.label5.TabIndex = 14;
            this.label5.Text = "物業號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(622, 6);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(100, 28);
            this.aCode.TabIndex = 15;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(730, 10);
            this.label6.Name = "label6";
            this.label6.TabIndex = 16;
            this.label6.Text = "租約號碼:";
            // 
            // aContract
            // 
            this.aContract.Location = new System.Drawing.Point(820, 6);
            this.aContract.Name = "aContract";
            this.aContract.Size = new System.Drawing.Size(100, 28);
            this.aContract.TabIndex = 17;
            this.aContract.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aSearch
            // 
            this.aSearch.Location = new System.Drawing.Point(928, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(88, 31);
            this.aSearch.TabIndex = 18;
            this.aSearch.Caption = "尋找";
            this.aSearch.Text = "尋找";
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 10);
            this.label7.Name = "label7";
            this.label7.TabIndex = 19;
            this.label7.Text = "狀態:";
            // 
            // aStatus
            // 
            this.aStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aStatus.Location = new System.Drawing.Point(64, 6);
            this.aStatus.Name = "aStatus";
            this.aStatus.Size = new System.Drawing.Size(100, 28);
            this.aStatus.TabIndex = 20;
            this.aStatus.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 10);
            this.label8.Name = "label8";
            this.label8.TabIndex = 21;
            this.label8.Text = "業主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(64, 6);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(200, 28);
            this.aOwner.TabIndex = 22;
            this.aOwner.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 10);
            this.label9.Name = "label9";
            this.label9.TabIndex = 23;
            this.label9.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(64, 6);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(130, 28);
            this.aDate.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(202, 10);
            this.label10.Name = "label10";
            this.label10.TabIndex = 25;
            this.label10.Text = "到期:";
            // 
            // aDays
            // 
            this.aDays.Location = new System.Drawing.Point(260, 6);
            this.aDays.Name = "aDays";
            this.aDays.Size = new System.Drawing.Size(60, 28);
            this.aDays.TabIndex = 26;
            this.aDays.AllowDecimal = false;
            this.aDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aDaysUnit
            // 
            this.aDaysUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aDaysUnit.Location = new System.Drawing.Point(328, 6);
            this.aDaysUnit.Name = "aDaysUnit";
            this.aDaysUnit.Size = new System.Drawing.Size(60, 28);
            this.aDaysUnit.TabIndex = 27;
            this.aDaysUnit.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 10);
            this.label11.Name = "label11";
            this.label11.TabIndex = 28;
            this.label11.Text = "日期:";
            // 
            // aRangeStartDate
            // 
            this.aRangeStartDate.CustomFormat = "yyyy/MM/dd";
            this.aRangeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRangeStartDate.Location = new System.Drawing.Point(64, 6);
            this.aRangeStartDate.Name = "aRangeStartDate";
            this.aRangeStartDate.Size = new System.Drawing.Size(130, 28);
            this.aRangeStartDate.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(202, 10);
            this.label12.Name = "label12";
            this.label12.TabIndex = 30;
            this.label12.Text = "至";
            // 
            // aRangeEndDate
            // 
            this.aRangeEndDate.CustomFormat = "yyyy/MM/dd";
            this.aRangeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRangeEndDate.Location = new System.Drawing.Point(228, 6);
            this.aRangeEndDate.Name = "aRangeEndDate";
            this.aRangeEndDate.Size = new System.Drawing.Size(130, 28);
            this.aRangeEndDate.TabIndex = 31;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(366, 10);
            this.label13.Name = "label13";
            this.label13.TabIndex = 32;
            this.label13.Text = "狀態:";
            // 
            // aDoneStatus
            // 
            this.aDoneStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aDoneStatus.Location = new System.Drawing.Point(424, 6);
            this.aDoneStatus.Name = "aDoneStatus";
            this.aDoneStatus.Size = new System.Drawing.Size(100, 28);
            this.aDoneStatus.TabIndex = 33;
            this.aDoneStatus.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 10);
            this.label14.Name = "label14";
            this.label14.TabIndex = 34;
            this.label14.Text = "會員名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(96, 6);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(130, 28);
            this.aCustomerName.TabIndex = 35;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(234, 10);
            this.label15.Name = "label15";
            this.label15.TabIndex = 36;
            this.label15.Text = "電話:";
            // 
            // aCustomerTel
            // 
            this.aCustomerTel.Location = new System.Drawing.Point(292, 6);
            this.aCustomerTel.Name = "aCustomerTel";
            this.aCustomerTel.Size = new System.Drawing.Size(120, 28);
            this.aCustomerTel.TabIndex = 37;
            this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(420, 10);
            this.label16.Name = "label16";
            this.label16.TabIndex = 38;
            this.label16.Text = "電郵:";
            // 
            // aCustomerEmail
            // 
            this.aCustomerEmail.Location = new System.Drawing.Point(478, 6);
            this.aCustomerEmail.Name = "aCustomerEmail";
            this.aCustomerEmail.Size = new System.Drawing.Size(160, 28);
            this.aCustomerEmail.TabIndex = 39;
            this.aCustomerEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // FlatSearchPanel
            // 
            this.Controls.Add(this.aCustomerPanel);
            this.Controls.Add(this.aDateRangePanel);
            this.Controls.Add(this.aDatePanel);
            this.Controls.Add(this.aOwnerPanel);
            this.Controls.Add(this.aBottomPanel);
            this.Controls.Add(this.aMainPanel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatSearchPanel";
            this.Size = new System.Drawing.Size(1000, 80);
            this.aCustomerPanel.ResumeLayout(false);
            this.aCustomerPanel.PerformLayout();
            this.aDateRangePanel.ResumeLayout(false);
            this.aDateRangePanel.PerformLayout();
            this.aDatePanel.ResumeLayout(false);
            this.aDatePanel.PerformLayout();
            this.aOwnerPanel.ResumeLayout(false);
            this.aOwnerPanel.PerformLayout();
            this.aBottomPanel.ResumeLayout(false);
            this.aBottomPanel.PerformLayout();
            this.aMainPanel.ResumeLayout(false);
            this.aMainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel aCustomerPanel;
        private System.Windows.Forms.Panel aDateRangePanel;
        private System.Windows.Forms.Panel aDatePanel;
        private System.Windows.Forms.Panel aOwnerPanel;
        private System.Windows.Forms.Panel aBottomPanel;
        private System.Windows.Forms.Panel aMainPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aArea;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aFloor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aBlock;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aContract;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox aStatus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox aOwner;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Label label10;
        private memdb.controls.numberinput aDays;
        private System.Windows.Forms.ComboBox aDaysUnit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker aRangeStartDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker aRangeEndDate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox aDoneStatus;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox aCustomerTel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox aCustomerEmail;
    }
}
