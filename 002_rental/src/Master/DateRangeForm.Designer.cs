namespace rental.Master
{
    partial class DateRangeForm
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
            this.aStartCaption = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.aEndCaption = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.aOk = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // aStartCaption
            // 
            this.aStartCaption.AutoSize = true;
            this.aStartCaption.Location = new System.Drawing.Point(20, 24);
            this.aStartCaption.Name = "aStartCaption";
            this.aStartCaption.TabIndex = 0;
            this.aStartCaption.Text = "開始日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(160, 20);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(150, 28);
            this.aStartDate.TabIndex = 1;
            // 
            // aEndCaption
            // 
            this.aEndCaption.AutoSize = true;
            this.aEndCaption.Location = new System.Drawing.Point(20, 58);
            this.aEndCaption.Name = "aEndCaption";
            this.aEndCaption.TabIndex = 2;
            this.aEndCaption.Text = "結束日期:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(160, 54);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(150, 28);
            this.aEndDate.TabIndex = 3;
            // 
            // aOk
            // 
            this.aOk.Location = new System.Drawing.Point(120, 100);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(88, 33);
            this.aOk.TabIndex = 4;
            this.aOk.Text = "確定";
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aCancel
            // 
            this.aCancel.Location = new System.Drawing.Point(214, 100);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(88, 33);
            this.aCancel.TabIndex = 5;
            this.aCancel.Text = "關閉";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // DateRangeForm
            // 
            this.Controls.Add(this.aStartCaption);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.aEndCaption);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 150);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateRangeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "選擇日期";
            this.AcceptButton = this.aOk;
            this.CancelButton = this.aCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aStartCaption;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label aEndCaption;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Button aOk;
        private System.Windows.Forms.Button aCancel;
    }
}
