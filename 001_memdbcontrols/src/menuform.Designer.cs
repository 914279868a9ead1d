namespace memdb.controls
{
    partial class menuform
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
            this.aTitle = new System.Windows.Forms.Label();
            this.aButtonPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // aTitle
            // 
            this.aTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.aTitle.Font = new System.Drawing.Font("Microsoft JhengHei UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aTitle.Location = new System.Drawing.Point(0, 0);
            this.aTitle.Name = "aTitle";
            this.aTitle.Size = new System.Drawing.Size(675, 51);
            this.aTitle.TabIndex = 0;
            this.aTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aButtonPanel
            // 
            this.aButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aButtonPanel.Location = new System.Drawing.Point(0, 51);
            this.aButtonPanel.Name = "aButtonPanel";
            this.aButtonPanel.Size = new System.Drawing.Size(675, 320);
            this.aButtonPanel.TabIndex = 1;
            // 
            // menuform
            // 
            this.ClientSize = new System.Drawing.Size(675, 371);
            this.Controls.Add(this.aButtonPanel);
            this.Controls.Add(this.aTitle);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "menuform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label aTitle;
        private System.Windows.Forms.Panel aButtonPanel;
    }
}
