namespace rental.Master
{
    partial class CourseSelectEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseSelectEdit));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.aCancel = new memdb.controls.button();
            this.aOk = new memdb.controls.button();
            this.aCourse = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.aTimesCaption = new System.Windows.Forms.Label();
            this.aTimes = new memdb.controls.numberinput();
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aInputPanel = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.aExpiryDate = new System.Windows.Forms.DateTimePicker();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aCourseType = new System.Windows.Forms.ComboBox();
            this.aDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aRegisterDate = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            this.aInputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.Add("ok", new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add("cancel", new System.Drawing.Bitmap(16, 16));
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
            this.aCancel.Location = new System.Drawing.Point(259, 453);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(125, 42);
            this.aCancel.TabIndex = 5;
            this.aCancel.Text = "取消";
            this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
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
            this.aOk.Location = new System.Drawing.Point(124, 453);
            this.aOk.Name = "aOk";
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOk.Size = new System.Drawing.Size(125, 42);
            this.aOk.TabIndex = 4;
            this.aOk.Text = "選擇";
            this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            // 
            // aCourse
            // 
            this.aCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCourse.FormattingEnabled = true;
            this.aCourse.Location = new System.Drawing.Point(91, 13);
            this.aCourse.Name = "aCourse";
            this.aCourse.Size = new System.Drawing.Size(310, 28);
            this.aCourse.TabIndex = 0;
            this.aCourse.SelectedIndexChanged += new System.EventHandler(this.aCourse_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.TabIndex = 73;
            this.label11.Text = "課程:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 72;
            this.label9.Text = "金額:";
            // 
            // aPrice
            // 
            this.aPrice.AllowDecimal = false;
            this.aPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aPrice.Location = new System.Drawing.Point(91, 37);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(116, 28);
            this.aPrice.TabIndex = 2;
            this.aPrice.Text = "0";
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice.TextChanged += new System.EventHandler(this.aPrice_TextChanged);
            // 
            // aTimesCaption
            // 
            this.aTimesCaption.Location = new System.Drawing.Point(207, 38);
            this.aTimesCaption.Name = "aTimesCaption";
            this.aTimesCaption.Size = new System.Drawing.Size(73, 28);
            this.aTimesCaption.TabIndex = 77;
            this.aTimesCaption.Text = "次數:";
            this.aTimesCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aTimes
            // 
            this.aTimes.AllowDecimal = true;
            this.aTimes.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aTimes.Location = new System.Drawing.Point(285, 38);
            this.aTimes.Name = "aTimes";
            this.aTimes.Size = new System.Drawing.Size(116, 28);
            this.aTimes.TabIndex = 3;
            this.aTimes.Text = "0";
            this.aTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aTimes.TextChanged += new System.EventHandler(this.aTimes_TextChanged);
            // 
            // aMainSplit
            // 
            this.aMainSplit.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Appearance.Options.UseFont = true;
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.aMainSplit.Location = new System.Drawing.Point(0, 0);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Panel1.Appearance.Options.UseFont = true;
            this.aMainSplit.Panel1.Controls.Add(this.aInputPanel);
            this.aMainSplit.Panel1.Controls.Add(this.aOk);
            this.aMainSplit.Panel1.Controls.Add(this.aCourseType);
            this.aMainSplit.Panel1.Controls.Add(this.aDescription);
            this.aMainSplit.Panel1.Controls.Add(this.aCancel);
            this.aMainSplit.Panel1.Controls.Add(this.label2);
            this.aMainSplit.Panel1.Controls.Add(this.label11);
            this.aMainSplit.Panel1.Controls.Add(this.aCourse);
            this.aMainSplit.Panel1.Text = "Panel1";
            this.aMainSplit.Panel2.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Panel2.Appearance.Options.UseFont = true;
            this.aMainSplit.Panel2.Text = "Panel2";
            this.aMainSplit.Size = new System.Drawing.Size(1000, 650);
            this.aMainSplit.SplitterPosition = 488;
            this.aMainSplit.TabIndex = 78;
            this.aMainSplit.Text = "splitContainerControl1";
            // 
            // aInputPanel
            // 
            this.aInputPanel.Controls.Add(this.label1);
            this.aInputPanel.Controls.Add(this.aRegisterDate);
            this.aInputPanel.Controls.Add(this.label10);
            this.aInputPanel.Controls.Add(this.aExpiryDate);
            this.aInputPanel.Controls.Add(this.label9);
            this.aInputPanel.Controls.Add(this.aRemark);
            this.aInputPanel.Controls.Add(this.aTimes);
            this.aInputPanel.Controls.Add(this.label3);
            this.aInputPanel.Controls.Add(this.aPrice);
            this.aInputPanel.Controls.Add(this.aTimesCaption);
            this.aInputPanel.Location = new System.Drawing.Point(4, 208);
            this.aInputPanel.Name = "aInputPanel";
            this.aInputPanel.Size = new System.Drawing.Size(500, 239);
            this.aInputPanel.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(252, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 20);
            this.label10.TabIndex = 83;
            this.label10.Text = "到期日期:";
            // 
            // aExpiryDate
            // 
            this.aExpiryDate.Checked = false;
            this.aExpiryDate.CustomFormat = "yyyy/MM/dd";
            this.aExpiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aExpiryDate.Location = new System.Drawing.Point(335, 3);
            this.aExpiryDate.Name = "aExpiryDate";
            this.aExpiryDate.ShowCheckBox = true;
            this.aExpiryDate.Size = new System.Drawing.Size(158, 28);
            this.aExpiryDate.TabIndex = 1;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(91, 72);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(406, 150);
            this.aRemark.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 81;
            this.label3.Text = "備註:";
            // 
            // aCourseType
            // 
            this.aCourseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCourseType.FormattingEnabled = true;
            this.aCourseType.Location = new System.Drawing.Point(407, 13);
            this.aCourseType.Name = "aCourseType";
            this.aCourseType.Size = new System.Drawing.Size(90, 28);
            this.aCourseType.TabIndex = 1;
            this.aCourseType.SelectedIndexChanged += new System.EventHandler(this.aCourseType_SelectedIndexChanged);
            // 
            // aDescription
            // 
            this.aDescription.Location = new System.Drawing.Point(91, 54);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(406, 151);
            this.aDescription.TabIndex = 2;
            this.aDescription.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 79;
            this.label2.Text = "內容:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 85;
            this.label1.Text = "開始日期:";
            // 
            // aRegisterDate
            // 
            this.aRegisterDate.Checked = false;
            this.aRegisterDate.CustomFormat = "yyyy/MM/dd";
            this.aRegisterDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRegisterDate.Location = new System.Drawing.Point(91, 3);
            this.aRegisterDate.Name = "aRegisterDate";
            this.aRegisterDate.Size = new System.Drawing.Size(135, 28);
            this.aRegisterDate.TabIndex = 0;
            // 
            // CourseSelectEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CourseSelectEdit";
            this.Size = new System.Drawing.Size(1000, 650);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            this.aInputPanel.ResumeLayout(false);
            this.aInputPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private memdb.controls.button aCancel;
        private memdb.controls.button aOk;
        private System.Windows.Forms.ComboBox aCourse;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label aTimesCaption;
        private memdb.controls.numberinput aTimes;
        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        private System.Windows.Forms.Label aDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker aExpiryDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox aCourseType;
        private System.Windows.Forms.Panel aInputPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aRegisterDate;
    }
}
