namespace rental.Master
{
    partial class PaymentGridControl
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
            this.aGrid = new System.Windows.Forms.DataGridView();
            this.aFilterPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aChartOfAccount = new System.Windows.Forms.ComboBox();
            this.aDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aBank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aInterest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aPaid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.aFilterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aGrid
            // 
            this.aGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aDate,
            this.aAccount,
            this.aBank,
            this.aAmount,
            this.aInterest,
            this.aTotal,
            this.aPaid,
            this.aRemark});
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.MultiSelect = false;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Location = new System.Drawing.Point(0, 36);
            this.aGrid.Name = "aGrid";
            this.aGrid.Size = new System.Drawing.Size(700, 214);
            this.aGrid.TabIndex = 0;
            this.aGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGrid.RowTemplate.Height = 24;
            this.aGrid.ReadOnly = true;
            // 
            // aFilterPanel
            // 
            this.aFilterPanel.Controls.Add(this.label1);
            this.aFilterPanel.Controls.Add(this.aChartOfAccount);
            this.aFilterPanel.Location = new System.Drawing.Point(0, 0);
            this.aFilterPanel.Name = "aFilterPanel";
            this.aFilterPanel.Size = new System.Drawing.Size(700, 36);
            this.aFilterPanel.TabIndex = 1;
            this.aFilterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "會計科目:";
            // 
            // aChartOfAccount
            // 
            this.aChartOfAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aChartOfAccount.Location = new System.Drawing.Point(90, 4);
            this.aChartOfAccount.Name = "aChartOfAccount";
            this.aChartOfAccount.Size = new System.Drawing.Size(250, 28);
            this.aChartOfAccount.TabIndex = 3;
            this.aChartOfAccount.SelectedIndexChanged += new System.EventHandler(this.aChartOfAccount_SelectedIndexChanged);
            // 
            // aDate
            // 
            this.aDate.Width = 100;
            this.aDate.HeaderText = "日期";
            this.aDate.Name = "aDate";
            this.aDate.DataPropertyName = "flp_date";
            // 
            // aAccount
            // 
            this.aAccount.Width = 150;
            this.aAccount.HeaderText = "會計科目";
            this.aAccount.Name = "aAccount";
            this.aAccount.DataPropertyName = "coa_name";
            // 
            // aBank
            // 
            this.aBank.Width = 120;
            this.aBank.HeaderText = "銀行";
            this.aBank.Name = "aBank";
            this.aBank.DataPropertyName = "lst_name";
            // 
            // aAmount
            // 
            this.aAmount.Width = 90;
            this.aAmount.HeaderText = "本金";
            this.aAmount.Name = "aAmount";
            this.aAmount.DataPropertyName = "flp_amount";
            // 
            // aInterest
            // 
            this.aInterest.Width = 90;
            this.aInterest.HeaderText = "利息";
            this.aInterest.Name = "aInterest";
            this.aInterest.DataPropertyName = "flp_interest";
            // 
            // aTotal
            // 
            this.aTotal.Width = 90;
            this.aTotal.HeaderText = "總數";
            this.aTotal.Name = "aTotal";
            this.aTotal.DataPropertyName = "flp_total";
            // 
            // aPaid
            // 
            this.aPaid.Width = 60;
            this.aPaid.HeaderText = "已付";
            this.aPaid.Name = "aPaid";
            this.aPaid.DataPropertyName = "paid";
            // 
            // aRemark
            // 
            this.aRemark.Width = 150;
            this.aRemark.HeaderText = "備註";
            this.aRemark.Name = "aRemark";
            this.aRemark.DataPropertyName = "flp_remark";
            // 
            // PaymentGridControl
            // 
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aFilterPanel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PaymentGridControl";
            this.Size = new System.Drawing.Size(700, 250);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.aFilterPanel.ResumeLayout(false);
            this.aFilterPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.Panel aFilterPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aChartOfAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aBank;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aInterest;
        private System.Windows.Forms.DataGridViewTextBoxColumn aTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aRemark;
    }
}
