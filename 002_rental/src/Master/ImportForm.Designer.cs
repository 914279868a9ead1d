namespace rental.Master
{
    partial class ImportForm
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
            this.aColumns = new System.Windows.Forms.Label();
            this.aFile = new System.Windows.Forms.TextBox();
            this.aBrowse = new System.Windows.Forms.Button();
            this.aGrid = new System.Windows.Forms.DataGridView();
            this.aImport = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aColumns
            // 
            this.aColumns.AutoSize = true;
            this.aColumns.Location = new System.Drawing.Point(12, 10);
            this.aColumns.Name = "aColumns";
            this.aColumns.TabIndex = 0;
            // 
            // aFile
            // 
            this.aFile.Location = new System.Drawing.Point(12, 40);
            this.aFile.Name = "aFile";
            this.aFile.Size = new System.Drawing.Size(500, 28);
            this.aFile.TabIndex = 1;
            this.aFile.ReadOnly = true;
            // 
            // aBrowse
            // 
            this.aBrowse.Location = new System.Drawing.Point(518, 37);
            this.aBrowse.Name = "aBrowse";
            this.aBrowse.Size = new System.Drawing.Size(100, 33);
            this.aBrowse.TabIndex = 2;
            this.aBrowse.Text = "選擇檔案";
            this.aBrowse.Click += new System.EventHandler(this.aBrowse_Click);
            // 
            // aGrid
            // 
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.MultiSelect = false;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Location = new System.Drawing.Point(12, 78);
            this.aGrid.Name = "aGrid";
            this.aGrid.Size = new System.Drawing.Size(700, 360);
            this.aGrid.TabIndex = 3;
            this.aGrid.ReadOnly = true;
            this.aGrid.RowTemplate.Height = 24;
            // 
            // aImport
            // 
            this.aImport.Location = new System.Drawing.Point(530, 448);
            this.aImport.Name = "aImport";
            this.aImport.Size = new System.Drawing.Size(88, 33);
            this.aImport.TabIndex = 4;
            this.aImport.Text = "匯入";
            this.aImport.Click += new System.EventHandler(this.aImport_Click);
            // 
            // aCancel
            // 
            this.aCancel.Location = new System.Drawing.Point(624, 448);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(88, 33);
            this.aCancel.TabIndex = 5;
            this.aCancel.Text = "關閉";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ImportForm
            // 
            this.Controls.Add(this.aColumns);
            this.Controls.Add(this.aFile);
            this.Controls.Add(this.aBrowse);
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aImport);
            this.Controls.Add(this.aCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 492);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "匯入";
            this.CancelButton = this.aCancel;
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aColumns;
        private System.Windows.Forms.TextBox aFile;
        private System.Windows.Forms.Button aBrowse;
        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.Button aImport;
        private System.Windows.Forms.Button aCancel;
    }
}
