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
            this.aAccountBox = new AccountCellBox();
            this.aButtonPanel = new System.Windows.Forms.Panel();
            this.aAdd = new System.Windows.Forms.Button();
            this.aDelete = new System.Windows.Forms.Button();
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
            this.aGrid.Controls.Add(this.aAccountBox);
            this.aGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.aGrid_CellBeginEdit);
            this.aGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.aGrid_DataError);
            // 
            // aHistory
            // 
            this.aHistory.Width = 25;
            this.aHistory.HeaderText = " ";
            this.aHistory.Name = "aHistory";
            this.aHistory.DataPropertyName = "is_history_result";
            this.aHistory.ReadOnly = true;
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
            this.aCode.ReadOnly = true;
            // 
            // aAccount
            // 
            this.aAccount.Width = 150;
            this.aAccount.HeaderText = "項目";
            this.aAccount.Name = "aAccount";
            this.aAccount.DataPropertyName = "acc_name";
            this.aAccount.ReadOnly = true;
            // 
            // aAccountBox
            // 
            this.aAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aAccountBox.Name = "aAccountBox";
            this.aAccountBox.Visible = false;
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
            // aButtonPanel
            // 
            this.aButtonPanel.Controls.Add(this.aAdd);
            this.aButtonPanel.Controls.Add(this.aDelete);
            this.aButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aButtonPanel.Name = "aButtonPanel";
            this.aButtonPanel.Size = new System.Drawing.Size(700, 40);
            // 
            // aAdd
            // 
            this.aAdd.Location = new System.Drawing.Point(3, 3);
            this.aAdd.Name = "aAdd";
            this.aAdd.Size = new System.Drawing.Size(90, 34);
            this.aAdd.Text = "加入";
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aDelete
            // 
            this.aDelete.Location = new System.Drawing.Point(99, 3);
            this.aDelete.Name = "aDelete";
            this.aDelete.Size = new System.Drawing.Size(90, 34);
            this.aDelete.Text = "刪除";
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // CostGridControl
            // 
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aButtonPanel);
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
        private AccountCellBox aAccountBox;
        private System.Windows.Forms.Panel aButtonPanel;
        private System.Windows.Forms.Button aAdd;
        private System.Windows.Forms.Button aDelete;
    }
}
