namespace memdb.controls
{
    partial class editform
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
            this.aButtonPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // aButtonPanel
            // 
            this.aButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.aButtonPanel.Name = "aButtonPanel";
            this.aButtonPanel.Size = new System.Drawing.Size(784, 48);
            this.aButtonPanel.TabIndex = 0;
            // 
            // editform
            // 
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.aButtonPanel);
            this.Name = "editform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel aButtonPanel;
    }
}
