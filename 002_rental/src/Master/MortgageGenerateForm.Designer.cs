namespace rental.Master
{
    partial class MortgageGenerateForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.label2 = new System.Windows.Forms.Label();
            this.aPeriod = new memdb.controls.numberinput();
            this.label3 = new System.Windows.Forms.Label();
            this.aRate = new memdb.controls.numberinput();
            this.label4 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.aCalculate = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.aMonthly = new System.Windows.Forms.Label();
            this.aGrid = new System.Windows.Forms.DataGridView();
            this.aItemDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aItemAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aItemInterest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aItemTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aItemPaid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aGenerate = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.AutoSize = true;
            this.aCaption.Location = new System.Drawing.Point(12, 10);
            this.aCaption.Name = "aCaption";
            this.aCaption.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "按揭金額:";
            // 
            // aPrice
            // 
            this.aPrice.Location = new System.Drawing.Point(122, 40);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(150, 28);
            this.aPrice.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "期數(月):";
            // 
            // aPeriod
            // 
            this.aPeriod.Location = new System.Drawing.Point(122, 74);
            this.aPeriod.Name = "aPeriod";
            this.aPeriod.Size = new System.Drawing.Size(150, 28);
            this.aPeriod.TabIndex = 4;
            this.aPeriod.AllowDecimal = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 112);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "利率(%):";
            // 
            // aRate
            // 
            this.aRate.Location = new System.Drawing.Point(122, 108);
            this.aRate.Name = "aRate";
            this.aRate.Size = new System.Drawing.Size(150, 28);
            this.aRate.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 146);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "完結日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(122, 142);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(150, 28);
            this.aDate.TabIndex = 8;
            // 
            // aCalculate
            // 
            this.aCalculate.Location = new System.Drawing.Point(290, 40);
            this.aCalculate.Name = "aCalculate";
            this.aCalculate.Size = new System.Drawing.Size(110, 33);
            this.aCalculate.TabIndex = 9;
            this.aCalculate.Text = "計算";
            this.aCalculate.Click += new System.EventHandler(this.aCalculate_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(290, 84);
            this.label5.Name = "label5";
            this.label5.TabIndex = 10;
            this.label5.Text = "每月供款:";
            // 
            // aMonthly
            // 
            this.aMonthly.AutoSize = true;
            this.aMonthly.Location = new System.Drawing.Point(290, 110);
            this.aMonthly.Name = "aMonthly";
            this.aMonthly.TabIndex = 11;
            // 
            // aGrid
            // 
            this.aGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aItemDate,
            this.aItemAmount,
            this.aItemInterest,
            this.aItemTotal,
            this.aItemPaid});
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.MultiSelect = false;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Location = new System.Drawing.Point(12, 180);
            this.aGrid.Name = "aGrid";
            this.aGrid.Size = new System.Drawing.Size(620, 300);
            this.aGrid.TabIndex = 12;
            this.aGrid.ReadOnly = true;
            this.aGrid.RowTemplate.Height = 24;
            // 
            // aItemDate
            // 
            this.aItemDate.Width = 110;
            this.aItemDate.HeaderText = "日期";
            this.aItemDate.Name = "aItemDate";
            this.aItemDate.DataPropertyName = "flp_date";
            // 
            // aItemAmount
            // 
            this.aItemAmount.Width = 110;
            this.aItemAmount.HeaderText = "本金";
            this.aItemAmount.Name = "aItemAmount";
            this.aItemAmount.DataPropertyName = "flp_amount";
            // 
            // aItemInterest
            // 
            this.aItemInterest.Width = 110;
            this.aItemInterest.HeaderText = "利息";
            this.aItemInterest.Name = "aItemInterest";
            this.aItemInterest.DataPropertyName = "flp_interest";
            // 
            // aItemTotal
            // 
            this.aItemTotal.Width = 110;
            this.aItemTotal.HeaderText = "總數";
            this.aItemTotal.Name = "aItemTotal";
            this.aItemTotal.DataPropertyName = "flp_total";
            // 
            // aItemPaid
            // 
            this.aItemPaid.Width = 60;
            this.aItemPaid.HeaderText = "已付";
            this.aItemPaid.Name = "aItemPaid";
            this.aItemPaid.DataPropertyName = "paid";
            // 
            // aGenerate
            // 
            this.aGenerate.Location = new System.Drawing.Point(450, 490);
            this.aGenerate.Name = "aGenerate";
            this.aGenerate.Size = new System.Drawing.Size(88, 33);
            this.aGenerate.TabIndex = 13;
            this.aGenerate.Text = "產生";
            this.aGenerate.Click += new System.EventHandler(this.aGenerate_Click);
            // 
            // aCancel
            // 
            this.aCancel.Location = new System.Drawing.Point(544, 490);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(88, 33);
            this.aCancel.TabIndex = 14;
            this.aCancel.Text = "關閉";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // MortgageGenerateForm
            // 
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aPeriod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aRate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.aCalculate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aMonthly);
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aGenerate);
            this.Controls.Add(this.aCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 535);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MortgageGenerateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按揭供款";
            this.CancelButton = this.aCancel;
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aCaption;
        private System.Windows.Forms.Label label1;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label label2;
        private memdb.controls.numberinput aPeriod;
        private System.Windows.Forms.Label label3;
        private memdb.controls.numberinput aRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Button aCalculate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label aMonthly;
        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aItemDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn aItemAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aItemInterest;
        private System.Windows.Forms.DataGridViewTextBoxColumn aItemTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aItemPaid;
        private System.Windows.Forms.Button aGenerate;
        private System.Windows.Forms.Button aCancel;
    }
}
