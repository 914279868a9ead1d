namespace rental.Master
{
    partial class RulesGridControl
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
            this.aName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDayDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aInterval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aRepeat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aPause = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aTotalCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.aName,
            this.aAccount,
            this.aAmount,
            this.aDay,
            this.aDayDisplay,
            this.aInterval,
            this.aRepeat,
            this.aPause,
            this.aTotalCount});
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
            this.aGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.aGrid_DataError);
            // 
            // aName
            // 
            this.aName.Width = 150;
            this.aName.HeaderText = "名稱";
            this.aName.Name = "aName";
            this.aName.DataPropertyName = "flr_name";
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
            this.aAmount.DataPropertyName = "flr_amount";
            // 
            // aDay
            // 
            this.aDay.Width = 60;
            this.aDay.HeaderText = "日";
            this.aDay.Name = "aDay";
            this.aDay.DataPropertyName = "flr_day";
            // 
            // aDayDisplay
            // 
            this.aDayDisplay.Width = 90;
            this.aDayDisplay.HeaderText = "收費日";
            this.aDayDisplay.Name = "aDayDisplay";
            this.aDayDisplay.DataPropertyName = "day_display";
            this.aDayDisplay.ReadOnly = true;
            // 
            // aInterval
            // 
            this.aInterval.Width = 80;
            this.aInterval.HeaderText = "每隔(月)";
            this.aInterval.Name = "aInterval";
            this.aInterval.DataPropertyName = "flr_interval";
            // 
            // aRepeat
            // 
            this.aRepeat.Width = 70;
            this.aRepeat.HeaderText = "次數";
            this.aRepeat.Name = "aRepeat";
            this.aRepeat.DataPropertyName = "flr_repeat";
            // 
            // aPause
            // 
            this.aPause.Width = 60;
            this.aPause.HeaderText = "暫停";
            this.aPause.Name = "aPause";
            this.aPause.DataPropertyName = "pause";
            this.aPause.ReadOnly = true;
            // 
            // aTotalCount
            // 
            this.aTotalCount.Width = 70;
            this.aTotalCount.HeaderText = "已產生";
            this.aTotalCount.Name = "aTotalCount";
            this.aTotalCount.DataPropertyName = "totalcount";
            this.aTotalCount.ReadOnly = true;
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
            // RulesGridControl
            // 
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aButtonPanel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "RulesGridControl";
            this.Size = new System.Drawing.Size(700, 250);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aName;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDayDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn aInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn aRepeat;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aPause;
        private System.Windows.Forms.DataGridViewTextBoxColumn aTotalCount;
        private AccountCellBox aAccountBox;
        private System.Windows.Forms.Panel aButtonPanel;
        private System.Windows.Forms.Button aAdd;
        private System.Windows.Forms.Button aDelete;
    }
}
