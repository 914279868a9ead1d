namespace rental.Master
{
    partial class CustomerSearchPanel
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerSearchPanel));
            this.aBarcode = new System.Windows.Forms.TextBox();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aTel = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.aSearch = new memdb.controls.button();
            this.aLockerPanel = new System.Windows.Forms.Panel();
            this.aLockerStatus = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aLocker = new System.Windows.Forms.TextBox();
            this.aTotalCountCaption = new System.Windows.Forms.Label();
            this.aTotalCount = new System.Windows.Forms.Label();
            this.aDateRange = new rental.General.DateRangeSearch();
            this.aLockerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aBarcode
            // 
            this.aBarcode.Location = new System.Drawing.Point(66, 12);
            this.aBarcode.MaxLength = 50;
            this.aBarcode.Name = "aBarcode";
            this.aBarcode.Size = new System.Drawing.Size(138, 28);
            this.aBarcode.TabIndex = 0;
            this.aBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(269, 12);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(138, 28);
            this.aCode.TabIndex = 1;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(214, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 87;
            this.label8.Text = "編號:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(417, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(45, 20);
            this.label18.TabIndex = 86;
            this.label18.Text = "名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(472, 12);
            this.aCustomerName.MaxLength = 50;
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(138, 28);
            this.aCustomerName.TabIndex = 2;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aTel
            // 
            this.aTel.Location = new System.Drawing.Point(675, 12);
            this.aTel.MaxLength = 50;
            this.aTel.Name = "aTel";
            this.aTel.Size = new System.Drawing.Size(138, 28);
            this.aTel.TabIndex = 3;
            this.aTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(620, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(45, 20);
            this.label22.TabIndex = 85;
            this.label22.Text = "電話:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 20);
            this.label10.TabIndex = 88;
            this.label10.Text = "條碼:";
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(823, 11);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(93, 30);
            this.aSearch.TabIndex = 5;
            this.aSearch.TabStop = false;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aLockerPanel
            // 
            this.aLockerPanel.Controls.Add(this.aLockerStatus);
            this.aLockerPanel.Controls.Add(this.label2);
            this.aLockerPanel.Controls.Add(this.label1);
            this.aLockerPanel.Controls.Add(this.aLocker);
            this.aLockerPanel.Location = new System.Drawing.Point(3, 46);
            this.aLockerPanel.Name = "aLockerPanel";
            this.aLockerPanel.Size = new System.Drawing.Size(491, 40);
            this.aLockerPanel.TabIndex = 4;
            // 
            // aLockerStatus
            // 
            this.aLockerStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aLockerStatus.FormattingEnabled = true;
            this.aLockerStatus.Location = new System.Drawing.Point(362, 4);
            this.aLockerStatus.Name = "aLockerStatus";
            this.aLockerStatus.Size = new System.Drawing.Size(109, 28);
            this.aLockerStatus.TabIndex = 1;
            this.aLockerStatus.SelectedIndexChanged += new System.EventHandler(this.aLockerStatus_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(311, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 91;
            this.label2.Text = "狀態:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 90;
            this.label1.Text = "儲物櫃編號:";
            // 
            // aLocker
            // 
            this.aLocker.Location = new System.Drawing.Point(108, 3);
            this.aLocker.MaxLength = 50;
            this.aLocker.Name = "aLocker";
            this.aLocker.Size = new System.Drawing.Size(186, 28);
            this.aLocker.TabIndex = 0;
            this.aLocker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aTotalCountCaption
            // 
            this.aTotalCountCaption.AutoSize = true;
            this.aTotalCountCaption.Location = new System.Drawing.Point(736, 94);
            this.aTotalCountCaption.Name = "aTotalCountCaption";
            this.aTotalCountCaption.Size = new System.Drawing.Size(77, 20);
            this.aTotalCountCaption.TabIndex = 90;
            this.aTotalCountCaption.Text = "項目總數:";
            this.aTotalCountCaption.Visible = false;
            // 
            // aTotalCount
            // 
            this.aTotalCount.AutoSize = true;
            this.aTotalCount.Location = new System.Drawing.Point(819, 94);
            this.aTotalCount.Name = "aTotalCount";
            this.aTotalCount.Size = new System.Drawing.Size(18, 20);
            this.aTotalCount.TabIndex = 90;
            this.aTotalCount.Text = "0";
            this.aTotalCount.Visible = false;
            // 
            // aDateRange
            // 
            this.aDateRange.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDateRange.Location = new System.Drawing.Point(0, 85);
            this.aDateRange.Margin = new System.Windows.Forms.Padding(5);
            this.aDateRange.Month = -1;
            this.aDateRange.Name = "aDateRange";
            this.aDateRange.Size = new System.Drawing.Size(728, 39);
            this.aDateRange.TabIndex = 89;
            this.aDateRange.Visible = false;
            this.aDateRange.Year = -1;
            // 
            // CustomerSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aTotalCount);
            this.Controls.Add(this.aTotalCountCaption);
            this.Controls.Add(this.aDateRange);
            this.Controls.Add(this.aLockerPanel);
            this.Controls.Add(this.aSearch);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aBarcode);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.aTel);
            this.Controls.Add(this.label22);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CustomerSearchPanel";
            this.Size = new System.Drawing.Size(1011, 129);
            this.aLockerPanel.ResumeLayout(false);
            this.aLockerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox aBarcode;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.TextBox aTel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label10;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.Panel aLockerPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aLocker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aLockerStatus;
        private rental.General.DateRangeSearch aDateRange;
        private System.Windows.Forms.Label aTotalCountCaption;
        private System.Windows.Forms.Label aTotalCount;
    }
}
