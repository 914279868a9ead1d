namespace rental.General
{
    partial class DateRangeSearch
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
            this.aUseDefaultDate = new System.Windows.Forms.RadioButton();
            this.aYearCaption = new System.Windows.Forms.Label();
            this.aUseDateRange = new System.Windows.Forms.RadioButton();
            this.aYear = new System.Windows.Forms.ComboBox();
            this.aDateRange = new rental.Master.DateRangeControl();
            this.aMonthCaption = new System.Windows.Forms.Label();
            this.aMonth = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aUseDefaultDate
            // 
            this.aUseDefaultDate.AutoSize = true;
            this.aUseDefaultDate.Checked = true;
            this.aUseDefaultDate.Location = new System.Drawing.Point(11, 12);
            this.aUseDefaultDate.Name = "aUseDefaultDate";
            this.aUseDefaultDate.Size = new System.Drawing.Size(14, 13);
            this.aUseDefaultDate.TabIndex = 52;
            this.aUseDefaultDate.TabStop = true;
            this.aUseDefaultDate.UseVisualStyleBackColor = true;
            this.aUseDefaultDate.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // aYearCaption
            // 
            this.aYearCaption.AutoSize = true;
            this.aYearCaption.Location = new System.Drawing.Point(31, 8);
            this.aYearCaption.Name = "aYearCaption";
            this.aYearCaption.Size = new System.Drawing.Size(45, 20);
            this.aYearCaption.TabIndex = 0;
            this.aYearCaption.Text = "年份:";
            // 
            // aUseDateRange
            // 
            this.aUseDateRange.AutoSize = true;
            this.aUseDateRange.Location = new System.Drawing.Point(317, 12);
            this.aUseDateRange.Name = "aUseDateRange";
            this.aUseDateRange.Size = new System.Drawing.Size(14, 13);
            this.aUseDateRange.TabIndex = 51;
            this.aUseDateRange.UseVisualStyleBackColor = true;
            this.aUseDateRange.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // aYear
            // 
            this.aYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aYear.FormattingEnabled = true;
            this.aYear.IntegralHeight = false;
            this.aYear.Location = new System.Drawing.Point(84, 4);
            this.aYear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aYear.MaxDropDownItems = 10;
            this.aYear.Name = "aYear";
            this.aYear.Size = new System.Drawing.Size(84, 28);
            this.aYear.TabIndex = 1;
            // 
            // aDateRange
            // 
            this.aDateRange.Enabled = false;
            this.aDateRange.EndDate = new System.DateTime(2016, 5, 3, 17, 7, 17, 797);
            this.aDateRange.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDateRange.Location = new System.Drawing.Point(329, 0);
            this.aDateRange.Margin = new System.Windows.Forms.Padding(5);
            this.aDateRange.Name = "aDateRange";
            this.aDateRange.Size = new System.Drawing.Size(393, 40);
            this.aDateRange.StartDate = new System.DateTime(2016, 5, 3, 17, 7, 17, 800);
            this.aDateRange.TabIndex = 5;
            // 
            // aMonthCaption
            // 
            this.aMonthCaption.AutoSize = true;
            this.aMonthCaption.Location = new System.Drawing.Point(176, 8);
            this.aMonthCaption.Name = "aMonthCaption";
            this.aMonthCaption.Size = new System.Drawing.Size(45, 20);
            this.aMonthCaption.TabIndex = 50;
            this.aMonthCaption.Text = "月份:";
            // 
            // aMonth
            // 
            this.aMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aMonth.FormattingEnabled = true;
            this.aMonth.IntegralHeight = false;
            this.aMonth.Location = new System.Drawing.Point(229, 4);
            this.aMonth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aMonth.MaxDropDownItems = 10;
            this.aMonth.Name = "aMonth";
            this.aMonth.Size = new System.Drawing.Size(70, 28);
            this.aMonth.TabIndex = 2;
            // 
            // DateRangeSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aUseDefaultDate);
            this.Controls.Add(this.aYearCaption);
            this.Controls.Add(this.aUseDateRange);
            this.Controls.Add(this.aYear);
            this.Controls.Add(this.aDateRange);
            this.Controls.Add(this.aMonthCaption);
            this.Controls.Add(this.aMonth);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "DateRangeSearch";
            this.Size = new System.Drawing.Size(736, 39);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton aUseDefaultDate;
        private System.Windows.Forms.Label aYearCaption;
        private System.Windows.Forms.RadioButton aUseDateRange;
        private System.Windows.Forms.ComboBox aYear;
        private rental.Master.DateRangeControl aDateRange;
        private System.Windows.Forms.Label aMonthCaption;
        private System.Windows.Forms.ComboBox aMonth;
    }
}
