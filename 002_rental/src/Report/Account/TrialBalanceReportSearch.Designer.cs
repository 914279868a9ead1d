namespace rental.Report.Account
{
    partial class TrialBalanceReportSearch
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
            this.label1 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.aType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aFlat = new System.Windows.Forms.ComboBox();
            this.aSearch = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(52, 6);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(130, 28);
            this.aDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(192, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "類別:";
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.Location = new System.Drawing.Point(238, 6);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(100, 28);
            this.aType.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(348, 10);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "業主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(394, 6);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(150, 28);
            this.aOwner.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(554, 10);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "物業號:";
            // 
            // aFlat
            // 
            this.aFlat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aFlat.Location = new System.Drawing.Point(616, 6);
            this.aFlat.Name = "aFlat";
            this.aFlat.Size = new System.Drawing.Size(130, 28);
            this.aFlat.TabIndex = 7;
            // 
            // aSearch
            // 
            this.aSearch.Location = new System.Drawing.Point(760, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(88, 31);
            this.aSearch.TabIndex = 8;
            this.aSearch.Caption = "尋找";
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // TrialBalanceReportSearch
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aOwner);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aFlat);
            this.Controls.Add(this.aSearch);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "TrialBalanceReportSearch";
            this.Size = new System.Drawing.Size(1000, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox aOwner;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox aFlat;
        private memdb.controls.button aSearch;
    }
}
