namespace rental.FloorPlan
{
    partial class ListEditorForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.aList = new System.Windows.Forms.TextBox();
            this.aOk = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "每行一個編號:";
            // 
            // aList
            // 
            this.aList.AcceptsReturn = true;
            this.aList.Location = new System.Drawing.Point(12, 38);
            this.aList.Multiline = true;
            this.aList.Name = "aList";
            this.aList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aList.Size = new System.Drawing.Size(256, 260);
            this.aList.TabIndex = 1;
            // 
            // aOk
            // 
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.Location = new System.Drawing.Point(86, 310);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(88, 33);
            this.aOk.TabIndex = 2;
            this.aOk.Text = "確定";
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(180, 310);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(88, 33);
            this.aCancel.TabIndex = 3;
            this.aCancel.Text = "關閉";
            // 
            // ListEditorForm
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aList);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 355);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "區域格位編號";
            this.CancelButton = this.aCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aList;
        private System.Windows.Forms.Button aOk;
        private System.Windows.Forms.Button aCancel;
    }
}
