namespace rental.Master
{
    partial class LockerSelectEdit
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計師產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockerSelectEdit));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.aDescription = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aCancel = new memdb.controls.button();
            this.aOk = new memdb.controls.button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.aNo = new System.Windows.Forms.TextBox();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.aLockerStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.Add("ok", new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add("cancel", new System.Drawing.Bitmap(16, 16));
            // 
            // aDescription
            // 
            this.aDescription.Location = new System.Drawing.Point(115, 54);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(316, 42);
            this.aDescription.TabIndex = 1;
            this.aDescription.Text = "-";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(115, 165);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(316, 125);
            this.aRemark.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 81;
            this.label3.Text = "備註:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 80;
            this.label2.Text = "內容:";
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
            this.aCancel.Location = new System.Drawing.Point(235, 308);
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
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aOk.ImageIndex = 0;
            this.aOk.ImageList = this.imageList1;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(104, 308);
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
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 103);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 20);
            this.label10.TabIndex = 78;
            this.label10.Text = "日期:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 20);
            this.label11.TabIndex = 77;
            this.label11.Text = "儲物櫃編號:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 76;
            this.label9.Text = "金額:";
            // 
            // aPrice
            // 
            this.aPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aPrice.Location = new System.Drawing.Point(115, 132);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(116, 28);
            this.aPrice.TabIndex = 4;
            this.aPrice.Text = "0";
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice.TextChanged += new System.EventHandler(this.aPrice_TextChanged);
            // 
            // aNo
            // 
            this.aNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aNo.Location = new System.Drawing.Point(115, 18);
            this.aNo.Name = "aNo";
            this.aNo.Size = new System.Drawing.Size(245, 28);
            this.aNo.TabIndex = 0;
            this.aNo.Enter += new System.EventHandler(this.aNo_Enter);
            this.aNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aNo_KeyDown);
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(287, 99);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(144, 28);
            this.aEndDate.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(265, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 20);
            this.label1.TabIndex = 85;
            this.label1.Text = "-";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(115, 99);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(144, 28);
            this.aStartDate.TabIndex = 2;
            // 
            // aLockerStatus
            // 
            this.aLockerStatus.ForeColor = System.Drawing.Color.Red;
            this.aLockerStatus.Location = new System.Drawing.Point(366, 21);
            this.aLockerStatus.Name = "aLockerStatus";
            this.aLockerStatus.Size = new System.Drawing.Size(96, 25);
            this.aLockerStatus.TabIndex = 86;
            this.aLockerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LockerSelectEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aLockerStatus);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.aNo);
            this.Controls.Add(this.aDescription);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aPrice);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "LockerSelectEdit";
            this.Size = new System.Drawing.Size(465, 368);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label aDescription;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private memdb.controls.button aCancel;
        private memdb.controls.button aOk;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.TextBox aNo;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label aLockerStatus;
    }
}
