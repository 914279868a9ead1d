namespace rental
{
    partial class RulesGenerateForm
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
            this.aTopPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.aTo = new System.Windows.Forms.DateTimePicker();
            this.aStart = new System.Windows.Forms.Button();
            this.aClose = new System.Windows.Forms.Button();
            this.aStatus = new System.Windows.Forms.Label();
            this.aResult = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.aTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aTopPanel
            // 
            this.aTopPanel.Controls.Add(this.label1);
            this.aTopPanel.Controls.Add(this.aFrom);
            this.aTopPanel.Controls.Add(this.label2);
            this.aTopPanel.Controls.Add(this.aTo);
            this.aTopPanel.Controls.Add(this.aStart);
            this.aTopPanel.Controls.Add(this.aClose);
            this.aTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aTopPanel.Location = new System.Drawing.Point(0, 0);
            this.aTopPanel.Name = "aTopPanel";
            this.aTopPanel.Size = new System.Drawing.Size(684, 52);
            this.aTopPanel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "由:";
            // 
            // aFrom
            // 
            this.aFrom.CustomFormat = "yyyy/MM/dd";
            this.aFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aFrom.Location = new System.Drawing.Point(47, 11);
            this.aFrom.Name = "aFrom";
            this.aFrom.Size = new System.Drawing.Size(140, 28);
            this.aFrom.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "至:";
            // 
            // aTo
            // 
            this.aTo.CustomFormat = "yyyy/MM/dd";
            this.aTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aTo.Location = new System.Drawing.Point(232, 11);
            this.aTo.Name = "aTo";
            this.aTo.Size = new System.Drawing.Size(140, 28);
            this.aTo.TabIndex = 1;
            // 
            // aStart
            // 
            this.aStart.Location = new System.Drawing.Point(388, 9);
            this.aStart.Name = "aStart";
            this.aStart.Size = new System.Drawing.Size(120, 32);
            this.aStart.TabIndex = 2;
            this.aStart.Text = "開始生成";
            this.aStart.UseVisualStyleBackColor = true;
            this.aStart.Click += new System.EventHandler(this.aStart_Click);
            // 
            // aClose
            // 
            this.aClose.Location = new System.Drawing.Point(518, 9);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(100, 32);
            this.aClose.TabIndex = 3;
            this.aClose.Text = "關閉";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new System.EventHandler(this.aClose_Click);
            // 
            // aStatus
            // 
            this.aStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aStatus.Location = new System.Drawing.Point(0, 417);
            this.aStatus.Name = "aStatus";
            this.aStatus.Size = new System.Drawing.Size(684, 28);
            this.aStatus.TabIndex = 2;
            this.aStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aResult
            // 
            this.aResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.aResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aResult.FullRowSelect = true;
            this.aResult.GridLines = true;
            this.aResult.Location = new System.Drawing.Point(0, 52);
            this.aResult.Name = "aResult";
            this.aResult.Size = new System.Drawing.Size(684, 365);
            this.aResult.TabIndex = 1;
            this.aResult.UseCompatibleStateImageBehavior = false;
            this.aResult.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "日期";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "編號";
            this.columnHeader2.Width = 140;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "款項名稱";
            this.columnHeader3.Width = 260;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "金額";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 120;
            // 
            // RulesGenerateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 445);
            this.Controls.Add(this.aResult);
            this.Controls.Add(this.aStatus);
            this.Controls.Add(this.aTopPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "RulesGenerateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成費用";
            this.aTopPanel.ResumeLayout(false);
            this.aTopPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel aTopPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker aTo;
        private System.Windows.Forms.Button aStart;
        private System.Windows.Forms.Button aClose;
        private System.Windows.Forms.Label aStatus;
        private System.Windows.Forms.ListView aResult;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
