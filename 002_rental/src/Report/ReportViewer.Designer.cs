namespace rental.Report
{
    partial class ReportViewer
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
            this.aButtonPanel = new System.Windows.Forms.Panel();
            this.aPrint = new memdb.controls.button();
            this.aClose = new memdb.controls.button();
            this.aHeader = new System.Windows.Forms.Label();
            this.aGrid = new System.Windows.Forms.DataGridView();
            this.aFooter = new System.Windows.Forms.Label();
            this.aButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aButtonPanel
            // 
            this.aButtonPanel.Controls.Add(this.aPrint);
            this.aButtonPanel.Controls.Add(this.aClose);
            this.aButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.aButtonPanel.Name = "aButtonPanel";
            this.aButtonPanel.Size = new System.Drawing.Size(1000, 48);
            this.aButtonPanel.TabIndex = 0;
            // 
            // aPrint
            // 
            this.aPrint.Location = new System.Drawing.Point(4, 4);
            this.aPrint.Name = "aPrint";
            this.aPrint.Size = new System.Drawing.Size(110, 40);
            this.aPrint.TabIndex = 0;
            this.aPrint.Caption = "列印";
            this.aPrint.Click += new System.EventHandler(this.aPrint_Click);
            // 
            // aClose
            // 
            this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aClose.Location = new System.Drawing.Point(118, 4);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(110, 40);
            this.aClose.TabIndex = 1;
            this.aClose.Caption = "關閉";
            // 
            // aHeader
            // 
            this.aHeader.AutoSize = true;
            this.aHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.aHeader.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Bold);
            this.aHeader.Location = new System.Drawing.Point(0, 48);
            this.aHeader.Name = "aHeader";
            this.aHeader.Padding = new System.Windows.Forms.Padding(6);
            this.aHeader.TabIndex = 1;
            this.aHeader.Text = "-";
            // 
            // aGrid
            // 
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.aGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGrid.Name = "aGrid";
            this.aGrid.ReadOnly = true;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.TabIndex = 2;
            this.aGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.aGrid_CellFormatting);
            // 
            // aFooter
            // 
            this.aFooter.AutoSize = true;
            this.aFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aFooter.Name = "aFooter";
            this.aFooter.Padding = new System.Windows.Forms.Padding(6);
            this.aFooter.TabIndex = 3;
            this.aFooter.Text = "";
            // 
            // ReportViewer
            // 
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aFooter);
            this.Controls.Add(this.aHeader);
            this.Controls.Add(this.aButtonPanel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aClose;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ReportViewer";
            this.aButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel aButtonPanel;
        private memdb.controls.button aPrint;
        private memdb.controls.button aClose;
        private System.Windows.Forms.Label aHeader;
        private System.Windows.Forms.DataGridView aGrid;
        private System.Windows.Forms.Label aFooter;
    }
}
