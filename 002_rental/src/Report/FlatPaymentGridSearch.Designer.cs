namespace rental.Report
{
    partial class FlatPaymentGridSearch
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatPaymentGridSearch));
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aInvoiceCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aSearch = new memdb.controls.button();
            this.aDateStart = new System.Windows.Forms.DateTimePicker();
            this.aDateEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.aContractNo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aCustomerName
            // 
            this.aCustomerName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerName.Location = new System.Drawing.Point(746, 12);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(149, 28);
            this.aCustomerName.TabIndex = 3;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label4.Location = new System.Drawing.Point(669, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 69;
            this.label4.Text = "會員名稱:";
            // 
            // aInvoiceCode
            // 
            this.aInvoiceCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInvoiceCode.Location = new System.Drawing.Point(86, 11);
            this.aInvoiceCode.Name = "aInvoiceCode";
            this.aInvoiceCode.Size = new System.Drawing.Size(149, 28);
            this.aInvoiceCode.TabIndex = 0;
            this.aInvoiceCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 70;
            this.label1.Text = "收據編號:";
            // 
            // aCode
            // 
            this.aCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCode.Location = new System.Drawing.Point(289, 11);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(149, 28);
            this.aCode.TabIndex = 1;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label2.Location = new System.Drawing.Point(244, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 67;
            this.label2.Text = "編號:";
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
            this.aSearch.Location = new System.Drawing.Point(808, 44);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 6;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aDateStart
            // 
            this.aDateStart.CustomFormat = "yyyy/MM/dd";
            this.aDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateStart.Location = new System.Drawing.Point(86, 44);
            this.aDateStart.Name = "aDateStart";
            this.aDateStart.Size = new System.Drawing.Size(130, 28);
            this.aDateStart.TabIndex = 4;
            // 
            // aDateEnd
            // 
            this.aDateEnd.CustomFormat = "yyyy/MM/dd";
            this.aDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateEnd.Location = new System.Drawing.Point(244, 44);
            this.aDateEnd.Name = "aDateEnd";
            this.aDateEnd.Size = new System.Drawing.Size(130, 28);
            this.aDateEnd.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label3.Location = new System.Drawing.Point(222, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label5.Location = new System.Drawing.Point(3, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 70;
            this.label5.Text = "繳款日期:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label6.Location = new System.Drawing.Point(440, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 70;
            this.label6.Text = "租約號碼:";
            // 
            // aContractNo
            // 
            this.aContractNo.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aContractNo.Location = new System.Drawing.Point(518, 11);
            this.aContractNo.Name = "aContractNo";
            this.aContractNo.Size = new System.Drawing.Size(149, 28);
            this.aContractNo.TabIndex = 2;
            this.aContractNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // FlatPaymentGridSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDateEnd);
            this.Controls.Add(this.aDateStart);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aContractNo);
            this.Controls.Add(this.aInvoiceCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aSearch);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatPaymentGridSearch";
            this.Size = new System.Drawing.Size(900, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aInvoiceCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.DateTimePicker aDateStart;
        private System.Windows.Forms.DateTimePicker aDateEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aContractNo;
    }
}
