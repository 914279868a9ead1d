namespace rental.Master
{
    partial class FloorPlanContractEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloorPlanContractEdit));
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPaidType = new System.Windows.Forms.ComboBox();
            this.aCodeCaption = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.aRent = new memdb.controls.numberinput();
            this.label8 = new System.Windows.Forms.Label();
            this.aMainTab = new System.Windows.Forms.TabControl();
            this.aContractTabPage = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.aContractType = new System.Windows.Forms.ComboBox();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.aRef = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aDeposit = new memdb.controls.numberinput();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.aFlatAddress = new System.Windows.Forms.TextBox();
            this.aBuilding = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aFloor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.aBlock = new System.Windows.Forms.TextBox();
            this.aContract = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aCustomerTabPage = new System.Windows.Forms.TabPage();
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.aLoadWeb = new System.Windows.Forms.Button();
            this.aEditCustomer = new System.Windows.Forms.Button();
            this.aClearCustomer = new System.Windows.Forms.Button();
            this.aSearch = new System.Windows.Forms.Button();
            this.aCustomer = new CustomerEdit();
            this.aContactList = new System.Windows.Forms.ComboBox();
            this.aLoadContract = new System.Windows.Forms.Button();
            this.aBottomPanel = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.aSource = new ListingCommand();
            this.aMainTab.SuspendLayout();
            this.aContractTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.aCustomerTabPage.SuspendLayout();
            this.aCustomerPanel.SuspendLayout();
            this.aBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 20);
            this.label15.TabIndex = 43;
            this.label15.Text = "租期:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(265, 50);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(25, 20);
            this.label16.TabIndex = 44;
            this.label16.Text = "至";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(105, 46);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(138, 28);
            this.aStartDate.TabIndex = 2;
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(307, 46);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(138, 28);
            this.aEndDate.TabIndex = 3;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(105, 185);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(340, 118);
            this.aRemark.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(256, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 50;
            this.label2.Text = "租約:";
            // 
            // aPaidType
            // 
            this.aPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aPaidType.FormattingEnabled = true;
            this.aPaidType.Location = new System.Drawing.Point(307, 83);
            this.aPaidType.Name = "aPaidType";
            this.aPaidType.Size = new System.Drawing.Size(138, 28);
            this.aPaidType.TabIndex = 5;
            this.aPaidType.SelectedIndexChanged += new System.EventHandler(this.aPaidType_SelectedIndexChanged);
            // 
            // aCodeCaption
            // 
            this.aCodeCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCodeCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCodeCaption.Location = new System.Drawing.Point(0, 0);
            this.aCodeCaption.Name = "aCodeCaption";
            this.aCodeCaption.Size = new System.Drawing.Size(914, 42);
            this.aCodeCaption.TabIndex = 0;
            this.aCodeCaption.Text = "-";
            this.aCodeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 20);
            this.label7.TabIndex = 53;
            this.label7.Text = "租金:";
            // 
            // aRent
            // 
            this.aRent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aRent.Location = new System.Drawing.Point(105, 83);
            this.aRent.Name = "aRent";
            this.aRent.Size = new System.Drawing.Size(138, 28);
            this.aRent.TabIndex = 4;
            this.aRent.Text = "0";
            this.aRent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 188);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 55;
            this.label8.Text = "備註:";
            // 
            // aMainTab
            // 
            this.aMainTab.Controls.Add(this.aContractTabPage);
            this.aMainTab.Controls.Add(this.aCustomerTabPage);
            this.aMainTab.Location = new System.Drawing.Point(9, 45);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedIndex = 0;
            this.aMainTab.Size = new System.Drawing.Size(894, 394);
            this.aMainTab.TabIndex = 3;
            // 
            // aContractTabPage
            // 
            this.aContractTabPage.Controls.Add(this.label23);
            this.aContractTabPage.Controls.Add(this.aSource);
            this.aContractTabPage.Controls.Add(this.label13);
            this.aContractTabPage.Controls.Add(this.aContractType);
            this.aContractTabPage.Controls.Add(this.aDate);
            this.aContractTabPage.Controls.Add(this.label12);
            this.aContractTabPage.Controls.Add(this.aRef);
            this.aContractTabPage.Controls.Add(this.label11);
            this.aContractTabPage.Controls.Add(this.aDeposit);
            this.aContractTabPage.Controls.Add(this.label9);
            this.aContractTabPage.Controls.Add(this.groupBox1);
            this.aContractTabPage.Controls.Add(this.aContract);
            this.aContractTabPage.Controls.Add(this.label2);
            this.aContractTabPage.Controls.Add(this.label6);
            this.aContractTabPage.Controls.Add(this.aEndDate);
            this.aContractTabPage.Controls.Add(this.aStartDate);
            this.aContractTabPage.Controls.Add(this.label8);
            this.aContractTabPage.Controls.Add(this.label16);
            this.aContractTabPage.Controls.Add(this.aRent);
            this.aContractTabPage.Controls.Add(this.label15);
            this.aContractTabPage.Controls.Add(this.label7);
            this.aContractTabPage.Controls.Add(this.aRemark);
            this.aContractTabPage.Controls.Add(this.aPaidType);
            this.aContractTabPage.Location = new System.Drawing.Point(4, 29);
            this.aContractTabPage.Name = "aContractTabPage";
            this.aContractTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.aContractTabPage.Size = new System.Drawing.Size(886, 361);
            this.aContractTabPage.TabIndex = 0;
            this.aContractTabPage.Text = "租約資料";
            this.aContractTabPage.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(256, 121);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 20);
            this.label13.TabIndex = 65;
            this.label13.Text = "類別:";
            // 
            // aContractType
            // 
            this.aContractType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aContractType.FormattingEnabled = true;
            this.aContractType.Location = new System.Drawing.Point(307, 117);
            this.aContractType.Name = "aContractType";
            this.aContractType.Size = new System.Drawing.Size(138, 28);
            this.aContractType.TabIndex = 7;
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(307, 11);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(138, 28);
            this.aDate.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(256, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 20);
            this.label12.TabIndex = 63;
            this.label12.Text = "日期:";
            // 
            // aRef
            // 
            this.aRef.Location = new System.Drawing.Point(105, 151);
            this.aRef.Name = "aRef";
            this.aRef.Size = new System.Drawing.Size(340, 28);
            this.aRef.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 155);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 20);
            this.label11.TabIndex = 61;
            this.label11.Text = "智能卡號碼:";
            // 
            // aDeposit
            // 
            this.aDeposit.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aDeposit.Location = new System.Drawing.Point(105, 117);
            this.aDeposit.Name = "aDeposit";
            this.aDeposit.Size = new System.Drawing.Size(138, 28);
            this.aDeposit.TabIndex = 6;
            this.aDeposit.Text = "0";
            this.aDeposit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 59;
            this.label9.Text = "按金:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.aName);
            this.groupBox1.Controls.Add(this.aFlatAddress);
            this.groupBox1.Controls.Add(this.aBuilding);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.aFloor);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.aBlock);
            this.groupBox1.Location = new System.Drawing.Point(509, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 331);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "迷你倉資料";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(30, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 20);
            this.label10.TabIndex = 54;
            this.label10.Text = "地址:";
            // 
            // aName
            // 
            this.aName.Enabled = false;
            this.aName.Location = new System.Drawing.Point(81, 44);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(237, 28);
            this.aName.TabIndex = 0;
            // 
            // aFlatAddress
            // 
            this.aFlatAddress.Enabled = false;
            this.aFlatAddress.Location = new System.Drawing.Point(81, 112);
            this.aFlatAddress.Multiline = true;
            this.aFlatAddress.Name = "aFlatAddress";
            this.aFlatAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aFlatAddress.Size = new System.Drawing.Size(237, 90);
            this.aFlatAddress.TabIndex = 2;
            // 
            // aBuilding
            // 
            this.aBuilding.Enabled = false;
            this.aBuilding.Location = new System.Drawing.Point(81, 78);
            this.aBuilding.Name = "aBuilding";
            this.aBuilding.Size = new System.Drawing.Size(237, 28);
            this.aBuilding.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 50;
            this.label3.Text = "名稱:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            this.label5.TabIndex = 53;
            this.label5.Text = "大廈:";
            // 
            // aFloor
            // 
            this.aFloor.Enabled = false;
            this.aFloor.Location = new System.Drawing.Point(81, 208);
            this.aFloor.Name = "aFloor";
            this.aFloor.Size = new System.Drawing.Size(90, 28);
            this.aFloor.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(177, 212);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 51;
            this.label1.Text = "單位:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 212);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.TabIndex = 52;
            this.label4.Text = "樓層:";
            // 
            // aBlock
            // 
            this.aBlock.Enabled = false;
            this.aBlock.Location = new System.Drawing.Point(228, 208);
            this.aBlock.Name = "aBlock";
            this.aBlock.Size = new System.Drawing.Size(90, 28);
            this.aBlock.TabIndex = 4;
            // 
            // aContract
            // 
            this.aContract.Enabled = false;
            this.aContract.Location = new System.Drawing.Point(105, 11);
            this.aContract.Name = "aContract";
            this.aContract.Size = new System.Drawing.Size(138, 28);
            this.aContract.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 57;
            this.label6.Text = "租約號碼:";
            // 
            // aCustomerTabPage
            // 
            this.aCustomerTabPage.Controls.Add(this.aCustomerPanel);
            this.aCustomerTabPage.Controls.Add(this.aCustomer);
            this.aCustomerTabPage.Location = new System.Drawing.Point(4, 29);
            this.aCustomerTabPage.Name = "aCustomerTabPage";
            this.aCustomerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.aCustomerTabPage.Size = new System.Drawing.Size(886, 361);
            this.aCustomerTabPage.TabIndex = 1;
            this.aCustomerTabPage.Text = "租客資料";
            this.aCustomerTabPage.UseVisualStyleBackColor = true;
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.aLoadWeb);
            this.aCustomerPanel.Controls.Add(this.aEditCustomer);
            this.aCustomerPanel.Controls.Add(this.aClearCustomer);
            this.aCustomerPanel.Controls.Add(this.aSearch);
            this.aCustomerPanel.Location = new System.Drawing.Point(6, 6);
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(874, 47);
            this.aCustomerPanel.TabIndex = 0;
            // 
            // aLoadWeb
            // 
            this.aLoadWeb.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aLoadWeb.Location = new System.Drawing.Point(12, 6);
            this.aLoadWeb.Name = "aLoadWeb";
            this.aLoadWeb.Size = new System.Drawing.Size(127, 33);
            this.aLoadWeb.TabIndex = 0;
            this.aLoadWeb.Text = "下載資料";
            this.aLoadWeb.UseVisualStyleBackColor = true;
            this.aLoadWeb.Click += new System.EventHandler(this.aLoadWeb_Click);
            // 
            // aEditCustomer
            // 
            this.aEditCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aEditCustomer.Location = new System.Drawing.Point(603, 6);
            this.aEditCustomer.Name = "aEditCustomer";
            this.aEditCustomer.Size = new System.Drawing.Size(76, 33);
            this.aEditCustomer.TabIndex = 1;
            this.aEditCustomer.Text = "修改";
            this.aEditCustomer.UseVisualStyleBackColor = true;
            this.aEditCustomer.Click += new System.EventHandler(this.aEditCustomer_Click);
            // 
            // aClearCustomer
            // 
            this.aClearCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aClearCustomer.Location = new System.Drawing.Point(785, 6);
            this.aClearCustomer.Name = "aClearCustomer";
            this.aClearCustomer.Size = new System.Drawing.Size(76, 33);
            this.aClearCustomer.TabIndex = 3;
            this.aClearCustomer.Text = "清除";
            this.aClearCustomer.UseVisualStyleBackColor = true;
            this.aClearCustomer.Click += new System.EventHandler(this.aClearCustomer_Click);
            // 
            // aSearch
            // 
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aSearch.Location = new System.Drawing.Point(703, 6);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(76, 33);
            this.aSearch.TabIndex = 2;
            this.aSearch.Text = "尋找";
            this.aSearch.UseVisualStyleBackColor = true;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aCustomer
            // 
            this.aCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomer.Location = new System.Drawing.Point(3, 47);
            this.aCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.aCustomer.Name = "aCustomer";
            this.aCustomer.Size = new System.Drawing.Size(880, 311);
            this.aCustomer.TabIndex = 4;
            // 
            // aContactList
            // 
            this.aContactList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aContactList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aContactList.FormattingEnabled = true;
            this.aContactList.Location = new System.Drawing.Point(13, 4);
            this.aContactList.Name = "aContactList";
            this.aContactList.Size = new System.Drawing.Size(463, 28);
            this.aContactList.TabIndex = 1;
            this.aContactList.TabStop = false;
            // 
            // aLoadContract
            // 
            this.aLoadContract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aLoadContract.Location = new System.Drawing.Point(482, 4);
            this.aLoadContract.Name = "aLoadContract";
            this.aLoadContract.Size = new System.Drawing.Size(56, 28);
            this.aLoadContract.TabIndex = 2;
            this.aLoadContract.TabStop = false;
            this.aLoadContract.Text = "查看";
            this.aLoadContract.UseVisualStyleBackColor = true;
            this.aLoadContract.Click += new System.EventHandler(this.aLoadContract_Click);
            // 
            // aBottomPanel
            // 
            this.aBottomPanel.Controls.Add(this.aLoadContract);
            this.aBottomPanel.Controls.Add(this.aContactList);
            this.aBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aBottomPanel.Location = new System.Drawing.Point(0, 443);
            this.aBottomPanel.Name = "aBottomPanel";
            this.aBottomPanel.Size = new System.Drawing.Size(914, 38);
            this.aBottomPanel.TabIndex = 4;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 314);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(45, 20);
            this.label23.TabIndex = 68;
            this.label23.Text = "來源:";
            // 
            // aSource
            // 
            this.aSource.Caption = "";
            this.aSource.CheckSql = "";
            this.aSource.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aSource.CheckSqlList")));
            this.aSource.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSource.Location = new System.Drawing.Point(102, 307);
            this.aSource.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aSource.Name = "aSource";
            this.aSource.SelectedValue = null;
            this.aSource.ShowAmount = false;
            this.aSource.Size = new System.Drawing.Size(299, 41);
            this.aSource.TabIndex = 67;
            this.aSource.Type = ListingType.Area;
            // 
            // FloorPlanContractEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Controls.Add(this.aCodeCaption);
            this.Controls.Add(this.aBottomPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FloorPlanContractEdit";
            this.Size = new System.Drawing.Size(914, 481);
            this.aMainTab.ResumeLayout(false);
            this.aContractTabPage.ResumeLayout(false);
            this.aContractTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.aCustomerTabPage.ResumeLayout(false);
            this.aCustomerPanel.ResumeLayout(false);
            this.aBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aPaidType;
        private System.Windows.Forms.Label aCodeCaption;
        private System.Windows.Forms.Label label7;
        private memdb.controls.numberinput aRent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabControl aMainTab;
        private System.Windows.Forms.TabPage aContractTabPage;
        private System.Windows.Forms.TabPage aCustomerTabPage;
        private System.Windows.Forms.Button aSearch;
        private System.Windows.Forms.Button aClearCustomer;
        private System.Windows.Forms.TextBox aContract;
        private System.Windows.Forms.Label label6;
        private CustomerEdit aCustomer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.TextBox aFlatAddress;
        private System.Windows.Forms.TextBox aBuilding;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aFloor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aBlock;
        private System.Windows.Forms.Button aEditCustomer;
        private System.Windows.Forms.Button aLoadWeb;
        private memdb.controls.numberinput aDeposit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox aRef;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel aCustomerPanel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox aContractType;
        private System.Windows.Forms.ComboBox aContactList;
        private System.Windows.Forms.Button aLoadContract;
        private System.Windows.Forms.Panel aBottomPanel;
        private System.Windows.Forms.Label label23;
        private ListingCommand aSource;
    }
}
