namespace rental.Master
{
    partial class ProductSelectionEditByBarCode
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSelectionEditByBarCode));
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.aDescription = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aTypeName = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.aCouponGroup = new System.Windows.Forms.GroupBox();
            this.aExpiryDate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.aCouponTotal = new memdb.controls.numberinput();
            this.aCouponCount = new memdb.controls.numberinput();
            this.aTotal = new memdb.controls.numberinput();
            this.aQty = new memdb.controls.numberinput();
            this.aCancel = new memdb.controls.button();
            this.aOk = new memdb.controls.button();
            this.aSearch = new memdb.controls.button();
            this.aPrice = new memdb.controls.numberinput();
            this.groupBox1.SuspendLayout();
            this.aCouponGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // aBarCode
            // 
            this.aBarCode.Location = new System.Drawing.Point(62, 22);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(211, 28);
            this.aBarCode.TabIndex = 0;
            this.aBarCode.Enter += new System.EventHandler(this.aBarCode_Enter);
            this.aBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 20);
            this.label12.TabIndex = 73;
            this.label12.Text = "條碼:";
            // 
            // aCode
            // 
            this.aCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aCode.Location = new System.Drawing.Point(338, 22);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(134, 28);
            this.aCode.TabIndex = 1;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(287, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 72;
            this.label2.Text = "編號:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(73, 247);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(266, 127);
            this.aRemark.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 80;
            this.label9.Text = "價錢:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 79;
            this.label1.Text = "備註:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(62, 56);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(410, 28);
            this.aName.TabIndex = 2;
            this.aName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 78;
            this.label3.Text = "名稱:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(287, 97);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.TabIndex = 81;
            this.label11.Text = "類別:";
            // 
            // aDescription
            // 
            this.aDescription.Location = new System.Drawing.Point(15, 127);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(457, 66);
            this.aDescription.TabIndex = 81;
            this.aDescription.Text = "-";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.aTypeName);
            this.groupBox1.Controls.Add(this.aCode);
            this.groupBox1.Controls.Add(this.aDescription);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.aBarCode);
            this.groupBox1.Controls.Add(this.aSearch);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.aName);
            this.groupBox1.Location = new System.Drawing.Point(7, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(603, 201);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "搜尋";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 20);
            this.label4.TabIndex = 83;
            this.label4.Text = "貨品備註";
            // 
            // aTypeName
            // 
            this.aTypeName.AutoSize = true;
            this.aTypeName.Location = new System.Drawing.Point(338, 97);
            this.aTypeName.Name = "aTypeName";
            this.aTypeName.Size = new System.Drawing.Size(16, 20);
            this.aTypeName.TabIndex = 82;
            this.aTypeName.Text = "-";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.Add("ok", new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add("cancel", new System.Drawing.Bitmap(16, 16));
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 217);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            this.label5.TabIndex = 82;
            this.label5.Text = "數量:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(382, 217);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 20);
            this.label6.TabIndex = 84;
            this.label6.Text = "總數:";
            // 
            // aCouponGroup
            // 
            this.aCouponGroup.Controls.Add(this.aExpiryDate);
            this.aCouponGroup.Controls.Add(this.label8);
            this.aCouponGroup.Controls.Add(this.aCouponTotal);
            this.aCouponGroup.Controls.Add(this.label7);
            this.aCouponGroup.Controls.Add(this.aCouponCount);
            this.aCouponGroup.Controls.Add(this.label19);
            this.aCouponGroup.Enabled = false;
            this.aCouponGroup.Location = new System.Drawing.Point(345, 249);
            this.aCouponGroup.Name = "aCouponGroup";
            this.aCouponGroup.Size = new System.Drawing.Size(265, 125);
            this.aCouponGroup.TabIndex = 5;
            this.aCouponGroup.TabStop = false;
            this.aCouponGroup.Text = "Coupon";
            // 
            // aExpiryDate
            // 
            this.aExpiryDate.CustomFormat = "yyyy/MM/dd";
            this.aExpiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aExpiryDate.Location = new System.Drawing.Point(123, 26);
            this.aExpiryDate.Name = "aExpiryDate";
            this.aExpiryDate.Size = new System.Drawing.Size(136, 28);
            this.aExpiryDate.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 20);
            this.label8.TabIndex = 79;
            this.label8.Text = "最後可用日期:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 20);
            this.label7.TabIndex = 78;
            this.label7.Text = "總共堂數:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 61);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(45, 20);
            this.label19.TabIndex = 76;
            this.label19.Text = "堂數:";
            // 
            // aCouponTotal
            // 
            this.aCouponTotal.AllowDecimal = true;
            this.aCouponTotal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aCouponTotal.Location = new System.Drawing.Point(183, 88);
            this.aCouponTotal.Name = "aCouponTotal";
            this.aCouponTotal.ReadOnly = true;
            this.aCouponTotal.Size = new System.Drawing.Size(76, 28);
            this.aCouponTotal.TabIndex = 2;
            this.aCouponTotal.Text = "0";
            this.aCouponTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aCouponCount
            // 
            this.aCouponCount.AllowDecimal = true;
            this.aCouponCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aCouponCount.Location = new System.Drawing.Point(183, 57);
            this.aCouponCount.Name = "aCouponCount";
            this.aCouponCount.Size = new System.Drawing.Size(76, 28);
            this.aCouponCount.TabIndex = 1;
            this.aCouponCount.Text = "0";
            this.aCouponCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aCouponCount.TextChanged += new System.EventHandler(this.aCouponCount_TextChanged);
            // 
            // aTotal
            // 
            this.aTotal.AllowDecimal = true;
            this.aTotal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aTotal.Location = new System.Drawing.Point(437, 213);
            this.aTotal.Name = "aTotal";
            this.aTotal.ReadOnly = true;
            this.aTotal.Size = new System.Drawing.Size(138, 28);
            this.aTotal.TabIndex = 3;
            this.aTotal.TabStop = false;
            this.aTotal.Text = "0";
            this.aTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aQty
            // 
            this.aQty.AllowDecimal = true;
            this.aQty.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aQty.Location = new System.Drawing.Point(249, 213);
            this.aQty.Name = "aQty";
            this.aQty.Size = new System.Drawing.Size(90, 28);
            this.aQty.TabIndex = 2;
            this.aQty.Text = "0";
            this.aQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aQty.TextChanged += new System.EventHandler(this.aQty_TextChanged);
            // 
            // aCancel
            // 
            this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
            this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCancel.Caption = "取消";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCancel.ImageIndex = 1;
            this.aCancel.ImageList = this.imageList1;
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(299, 400);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(125, 42);
            this.aCancel.TabIndex = 7;
            this.aCancel.Text = "取消";
            this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aOk
            // 
            this.aOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aOk.BackgroundImage")));
            this.aOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aOk.Caption = "選擇";
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aOk.ImageIndex = 0;
            this.aOk.ImageList = this.imageList1;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(168, 400);
            this.aOk.Name = "aOk";
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOk.Size = new System.Drawing.Size(125, 42);
            this.aOk.TabIndex = 6;
            this.aOk.Text = "選擇";
            this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(497, 21);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 3;
            this.aSearch.TabStop = false;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aPrice
            // 
            this.aPrice.AllowDecimal = false;
            this.aPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aPrice.Location = new System.Drawing.Point(73, 213);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(90, 28);
            this.aPrice.TabIndex = 1;
            this.aPrice.Text = "0";
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice.TextChanged += new System.EventHandler(this.aPrice_TextChanged);
            // 
            // ProductSelectionEditByBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aCouponGroup);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aTotal);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aQty);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ProductSelectionEditByBarCode";
            this.Size = new System.Drawing.Size(619, 459);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.aCouponGroup.ResumeLayout(false);
            this.aCouponGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox aBarCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label aDescription;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ImageList imageList1;
        private memdb.controls.button aCancel;
        private memdb.controls.button aOk;
        private System.Windows.Forms.Label aTypeName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aQty;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aTotal;
        private System.Windows.Forms.GroupBox aCouponGroup;
        private memdb.controls.numberinput aCouponTotal;
        private System.Windows.Forms.Label label7;
        private memdb.controls.numberinput aCouponCount;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker aExpiryDate;
    }
}
