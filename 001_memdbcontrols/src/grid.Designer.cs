namespace memdb.controls
{
    partial class grid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aGrid
            // 
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGrid.Location = new System.Drawing.Point(0, 0);
            this.aGrid.MultiSelect = false;
            this.aGrid.Name = "aGrid";
            this.aGrid.ReadOnly = true;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Size = new System.Drawing.Size(400, 300);
            this.aGrid.TabIndex = 0;
            this.aGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.aGrid_CellDoubleClick);
            this.aGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.aGrid_CellFormatting);
            this.aGrid.CurrentCellChanged += new System.EventHandler(this.aGrid_CurrentCellChanged);
            // 
            // grid
            // 
            this.Controls.Add(this.aGrid);
            this.Name = "grid";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView aGrid;
    }
}
