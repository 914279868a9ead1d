namespace rental.Master
{
    partial class FlatCarContractGridControl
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
            this.aTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDriver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aSubDriver1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aSubDriver2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aGrid
            // 
            this.aGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aName,
            this.aTel,
            this.aStartDate,
            this.aEndDate,
            this.aDriver,
            this.aSubDriver1,
            this.aSubDriver2});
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
            this.aGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.aGrid_CellDoubleClick);
            // 
            // aName
            // 
            this.aName.Width = 150;
            this.aName.HeaderText = "租客名稱";
            this.aName.Name = "aName";
            this.aName.DataPropertyName = "cus_name";
            // 
            // aTel
            // 
            this.aTel.Width = 110;
            this.aTel.HeaderText = "電話";
            this.aTel.Name = "aTel";
            this.aTel.DataPropertyName = "cus_tel";
            // 
            // aStartDate
            // 
            this.aStartDate.Width = 100;
            this.aStartDate.HeaderText = "開始日期";
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.DataPropertyName = "fcc_startdate";
            // 
            // aEndDate
            // 
            this.aEndDate.Width = 100;
            this.aEndDate.HeaderText = "結束日期";
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.DataPropertyName = "fcc_enddate";
            // 
            // aDriver
            // 
            this.aDriver.Width = 110;
            this.aDriver.HeaderText = "司機";
            this.aDriver.Name = "aDriver";
            this.aDriver.DataPropertyName = "fcc_driver";
            // 
            // aSubDriver1
            // 
            this.aSubDriver1.Width = 110;
            this.aSubDriver1.HeaderText = "副司機";
            this.aSubDriver1.Name = "aSubDriver1";
            this.aSubDriver1.DataPropertyName = "fcc_subdriver1";
            // 
            // aSubDriver2
            // 
            this.aSubDriver2.Width = 110;
            this.aSubDriver2.HeaderText = "副司機";
            this.aSubDriver2.Name = "aSubDriver2";
            this.aSubDriver2.DataPropertyName = "fcc_subdriver2";
            // 
            // FlatCarContractGridControl
            // 
            this.Controls.Add(this.aGrid);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatCarContractGridControl";
            this.Size = new System.Drawing.Size(700, 250);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aName;
        private System.Windows.Forms.DataGridViewTextBoxColumn aTel;
        private System.Windows.Forms.DataGridViewTextBoxColumn aStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn aEndDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDriver;
        private System.Windows.Forms.DataGridViewTextBoxColumn aSubDriver1;
        private System.Windows.Forms.DataGridViewTextBoxColumn aSubDriver2;
    }
}
