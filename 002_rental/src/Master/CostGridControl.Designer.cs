namespace rental.Master
{
    partial class CostGridControl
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
            this.aHistory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aGrid
            // 
            this.aGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aHistory,
            this.aDate,
            this.aCode,
            this.aAccount,
            this.aAmount,
            this.aRemark});
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.MultiSelect = false;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Location = new System.Drawing.Point(0, 0);
            this.aGrid.Name = "aGrid";
            this.aGrid.Size = new System.Drawing.Size(700, 250);
            this.aGrid.TabIndex = 0;
            this.aGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGrid.RowTemplate.Height = 24;
            this.aGrid.ReadOnly = true;
            // 
            // aHistory
            // 
            this.aHistory.Width = 25;
            this.aHistory.HeaderText = " ";
            this.aHistory.Name = "aHistory";
            this.aHistory.DataPropertyName = "is_history_result";
            // 
            // aDate
            // 
            this.aDate.Width = 100;
            this.aDate.HeaderText = "日期";
            this.aDate.Name = "aDate";
            this.aDate.DataPropertyName = "exp_date";
            // 
            // aCode
            // 
            this.aCode.Width = 100;
            this.aCode.HeaderText = "物業號";
            this.aCode.Name = "aCode";
            this.aCode.DataPropertyName = "flat_code";
            // 
            // aAccount
            // 
            this.aAccount.Width = 150;
            this.aAccount.HeaderText = "項目";
            this.aAccount.Name = "aAccount";
            this.aAccount.DataPropertyName = "acc_name";
            // 
            // aAmount
            // 
            this.aAmount.Width = 90;
            this.aAmount.HeaderText = "金額";
            this.aAmount.Name = "aAmount";
            this.aAmount.DataPropertyName = "exp_amount";
            // 
            // aRemark
            // 
            this.aRemark.Width = 200;
            this.aRemark.HeaderText = "備註";
            this.aRemark.Name = "aRemark";
            this.aRemark.DataPropertyName = "exp_description";
            // 
            // CostGridControl
            // 
            this.Controls.Add(this.aGrid);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CostGridControl";
            this.Size = new System.Drawing.Size(700, 250);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn aCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aRemark;
    }
}
