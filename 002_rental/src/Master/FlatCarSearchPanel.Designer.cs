namespace rental.Master
{
    partial class FlatCarSearchPanel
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
            this.aDateRangePanel = new System.Windows.Forms.Panel();
            this.aMainPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.aSearch = new memdb.controls.button();
            this.label3 = new System.Windows.Forms.Label();
            this.aRangeStartDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.aRangeEndDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.aDoneStatus = new System.Windows.Forms.ComboBox();
            this.aDateRangePanel.SuspendLayout();
            this.aMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aDateRangePanel
            // 
            this.aDateRangePanel.Controls.Add(this.label3);
            this.aDateRangePanel.Controls.Add(this.aRangeStartDate);
            this.aDateRangePanel.Controls.Add(this.label4);
            this.aDateRangePanel.Controls.Add(this.aRangeEndDate);
            this.aDateRangePanel.Controls.Add(this.label5);
            this.aDateRangePanel.Controls.Add(this.aDoneStatus);
            this.aDateRangePanel.Location = new System.Drawing.Point(0, 40);
            this.aDateRangePanel.Name = "aDateRangePanel";
            this.aDateRangePanel.Size = new System.Drawing.Size(1000, 40);
            this.aDateRangePanel.TabIndex = 0;
            this.aDateRangePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aDateRangePanel.Visible = false;
            // 
            // aMainPanel
            // 
            this.aMainPanel.Controls.Add(this.label1);
            this.aMainPanel.Controls.Add(this.aCode);
            this.aMainPanel.Controls.Add(this.label2);
            this.aMainPanel.Controls.Add(this.aOwner);
            this.aMainPanel.Controls.Add(this.aSearch);
            this.aMainPanel.Location = new System.Drawing.Point(0, 0);
            this.aMainPanel.Name = "aMainPanel";
            this.aMainPanel.Size = new System.Drawing.Size(1000, 40);
            this.aMainPanel.TabIndex = 1;
            this.aMainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "車牌:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(64, 6);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(120, 28);
            this.aCode.TabIndex = 3;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(192, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            this.label2.Text = "車主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(250, 6);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(200, 28);
            this.aOwner.TabIndex = 5;
            this.aOwner.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // aSearch
            // 
            this.aSearch.Location = new System.Drawing.Point(458, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(88, 31);
            this.aSearch.TabIndex = 6;
            this.aSearch.Caption = "尋找";
            this.aSearch.Text = "尋找";
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.TabIndex = 7;
            this.label3.Text = "日期:";
            // 
            // aRangeStartDate
            // 
            this.aRangeStartDate.CustomFormat = "yyyy/MM/dd";
            this.aRangeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRangeStartDate.Location = new System.Drawing.Point(64, 6);
            this.aRangeStartDate.Name = "aRangeStartDate";
            this.aRangeStartDate.Size = new System.Drawing.Size(130, 28);
            this.aRangeStartDate.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(202, 10);
            this.label4.Name = "label4";
            this.label4.TabIndex = 9;
            this.label4.Text = "至";
            // 
            // aRangeEndDate
            // 
            this.aRangeEndDate.CustomFormat = "yyyy/MM/dd";
            this.aRangeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aRangeEndDate.Location = new System.Drawing.Point(228, 6);
            this.aRangeEndDate.Name = "aRangeEndDate";
            this.aRangeEndDate.Size = new System.Drawing.Size(130, 28);
            this.aRangeEndDate.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(366, 10);
            this.label5.Name = "label5";
            this.label5.TabIndex = 11;
            this.label5.Text = "狀態:";
            // 
            // aDoneStatus
            // 
            this.aDoneStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aDoneStatus.Location = new System.Drawing.Point(424, 6);
            this.aDoneStatus.Name = "aDoneStatus";
            this.aDoneStatus.Size = new System.Drawing.Size(100, 28);
            this.aDoneStatus.TabIndex = 12;
            this.aDoneStatus.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            // 
            // FlatCarSearchPanel
            // 
            this.Controls.Add(this.aDateRangePanel);
            this.Controls.Add(this.aMainPanel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatCarSearchPanel";
            this.Size = new System.Drawing.Size(1000, 40);
            this.aDateRangePanel.ResumeLayout(false);
            this.aDateRangePanel.PerformLayout();
            this.aMainPanel.ResumeLayout(false);
            this.aMainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel aDateRangePanel;
        private System.Windows.Forms.Panel aMainPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aOwner;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker aRangeStartDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker aRangeEndDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox aDoneStatus;
    }
}
